using System;
using System.Windows.Forms;
using System.Drawing;

namespace ixdevel.Win32
{
	/// <summary>
	/// Contains helpers around native win32 functions that we need.
	/// DO NOT DOCUMENT!
	/// </summary>
	public class Win32NonImported
	{
		public static bool Windows
		{
			get
			{return System.Environment.OSVersion.Platform==PlatformID.Win32NT;}
		}

		/// <summary>
		/// Vista and later report major version 6 or higher; XP is major 5.
		/// </summary>
		public static bool WinVista
		{
			get
			{return Windows && !(Environment.OSVersion.Version.Major<6);}
		}

		public static bool WinXP
		{
			get
			{return Windows && (Environment.OSVersion.Version.Major>=5);}
		}

		public static bool IsKeyPressed(Keys k)
		{
			int retVal = Win32Pinvokes.GetAsyncKeyState((int)k);

			//retVal : most signifigant bit indicates if it's pressed
			// so remove least sig ignored bit (15 bits down)
			retVal = (retVal & 0x8000) >>15;
			return (retVal==1);
		}

        /// <summary>
        /// Reading Handle creates the control's window if it does not exist yet.
        /// </summary>
        public static IntPtr ControlDC(Control control)
        {
            return Win32Pinvokes.GetDC(control.Handle);
        }

		public static int ColorToInt(Color color)
		{
			// Packs as 0x00BBGGRR, red in the low byte, so R=0x11, G=0x22, B=0x33 gives
			// 0x00332211. Alpha is dropped.
			return (color.B<<16) |
				   (color.G<<8 ) |
				    color.R      ;
		}

		/// <summary>
		/// Reverses ColorToInt: the low byte becomes red and bits 16-23 blue, so 0x00332211 gives
		/// R=0x11, G=0x22, B=0x33. Alpha is always 255.
		/// </summary>
		public static Color IntToColor(int color)
		{
			int r,g,b;
			b = (color>>16) & 0xff ;
			g = (color>>8 ) & 0xff ;
			r =  color      & 0xff ;
			return Color.FromArgb(r,g,b);
		}
	}
}
