// Stand-in for the phone as XLabs' IDevice: it opens no browser and calls no network; it prints the
// address that it was asked to open.
using System;
using System.Threading.Tasks;
using XLabs.Platform.Device;

namespace Welronia.Apps.Apq.Host
{
    public class HeadlessDevice : IDevice
    {
        public Task<bool> LaunchUriAsync(Uri uri)
        {
            Console.WriteLine("Abrir: " + uri.OriginalString);
            return Task.FromResult(true);
        }
    }
}
