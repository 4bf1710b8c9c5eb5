// Stand-in for the phone's file storage: the files go to the app's own folder beside the host.
using System.IO;
using Welronia.Apps.Common.Helpers;

namespace Welronia.Apps.Apq.Host
{
    public class FileService : IFileService
    {
        public string SaveStream(Stream stream, string fileName)
        {
            Directory.CreateDirectory(HeadlessPlatform.AppFolder);
            var path = Path.Combine(HeadlessPlatform.AppFolder, fileName);
            using (var file = File.Create(path))
            {
                stream.CopyTo(file);
            }
            return path;
        }
    }
}
