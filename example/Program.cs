/*
 * Prints the About and License texts and the IsOEM flag from the static VendorInfo calls, then
 * fetches the SplashScreen image twice, as a WPF BitmapSource and as a System.Drawing Image, and
 * prints each one's size.
 */
using System;
using System.Drawing;
using System.Windows.Media.Imaging;
using QuavoLor;

namespace Example
{
    /// <summary>
    /// Calls each VendorInfo job once and prints what it gives.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine("About: " + VendorInfo.GetText("About"));
            Console.WriteLine("License: " + VendorInfo.GetText("License"));
            Console.WriteLine("IsOEM: " + VendorInfo.IsOEM);

            BitmapSource splash = VendorInfo.GetImage("SplashScreen");
            // PixelWidth and PixelHeight give the size in pixels; a BitmapSource's Width and
            // Height would give device-independent units instead.
            Console.WriteLine("SplashScreen (WPF): " + splash.PixelWidth + "x" + splash.PixelHeight);

            Image splashLegacy = VendorInfo.GetImageLegacy("SplashScreen");
            Console.WriteLine("SplashScreen (System.Drawing): " + splashLegacy.Width + "x" + splashLegacy.Height);
        }
    }
}
