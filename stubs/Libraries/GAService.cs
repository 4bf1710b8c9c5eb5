// Stand-in for the maker's Google Analytics page tracker, which can't be had: it writes the page
// name to the console.
using System;

namespace Welronia.Apps.Common.Helpers
{
    public static class GAService
    {
        /// <summary>
        /// Records that a page appeared.
        /// </summary>
        public static void TrackPage(string page)
        {
            Console.WriteLine("GAService: " + page);
        }
    }
}
