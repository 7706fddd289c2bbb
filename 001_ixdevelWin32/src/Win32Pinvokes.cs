using System;
using System.Runtime.InteropServices;

namespace ixdevel.Win32
{
	/// <summary>
	/// The native user32 functions that Win32NonImported wraps.
	/// </summary>
	public class Win32Pinvokes
	{
		[DllImport("user32.dll")]
		public static extern short GetAsyncKeyState(int vKey);

		[DllImport("user32.dll")]
		public static extern IntPtr GetDC(IntPtr hWnd);
	}
}
