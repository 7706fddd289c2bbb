/*
 * Sets up the console at startup: builds a title from the product name, version and OS, enlarges
 * the buffer, sets colors and prints a status line.
 */
using System;

namespace ixdevel
{
    class Program
    {
        internal static string ServerVer = string.Empty;
        static void Main(string[] args)
        {
         
            ServerVer = System.Windows.Forms.Application.ProductName + " " + System.Windows.Forms.Application.ProductVersion + "(" + System.Environment.OSVersion.VersionString + ")";
            Console.CursorSize = 100;
            CMS.Title = ServerVer;
            CMS.SetBuffers(1000, 2000);
            // The yellow line below saves and then restores these colors, so later plain output
            // stays gray on black.
            CMS.SetColors(ConsoleColor.Black, ConsoleColor.Gray);
            CMS.WriteLine("Reading configs in ./cfg ...................", ConsoleColor.Yellow);
        }
    }
}
