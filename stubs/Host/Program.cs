// Starts the app on the headless stand-in for the phone: as a phone, or as a tablet with the
// argument "tablet".
using System.Linq;
using Xamarin.Forms;

namespace Welronia.Apps.Apq.Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            HeadlessPlatform.Init(args.Contains("tablet") ? TargetIdiom.Tablet : TargetIdiom.Phone);
            HeadlessPlatform.Start();
        }
    }
}
