using System.IO;

namespace Welronia.Apps.Common.Helpers
{
    /// <summary>
    /// The platform's file storage.
    /// </summary>
    public interface IFileService
    {
        /// <summary>
        /// Saves the stream to a file of that name and returns the file's path.
        /// </summary>
        string SaveStream(Stream stream, string fileName);
    }
}
