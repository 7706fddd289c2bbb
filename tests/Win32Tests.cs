/*
 * Checks Win32NonImported on a non-Windows X server: key state driven by xdotool, a Control's
 * device context, BGR colour packing and the OS flags.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ixdevel.Win32;
using Xunit;

public class Win32Tests
{
	static void Xdotool(string args)
	{
		// Waiting for xdotool ensures the key event reaches the X server before the next check.
		var p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false });
		p.WaitForExit();
	}

	[Fact]
	public void KeyStateFollowsTheXServer()
	{
		// The first call opens the stand-in's X connection, so Xvfb keeps the pressed key.
		Assert.False(Win32NonImported.IsKeyPressed(Keys.A));
		Xdotool("keydown a");
		Assert.True(Win32NonImported.IsKeyPressed(Keys.A));
		Xdotool("keyup a");
		Assert.False(Win32NonImported.IsKeyPressed(Keys.A));
	}

	[Fact]
	public void ControlDCCreatesTheWindow()
	{
		using (var control = new Control())
		{
			Assert.NotEqual(IntPtr.Zero, Win32NonImported.ControlDC(control));
			Assert.True(control.IsHandleCreated);
		}
	}

	[Fact]
	public void ColourPackingIsBBGGRR()
	{
		// Red goes in the low byte, green next, blue third: (0x11, 0x22, 0x33) packs to
		// 0x00332211.
		Assert.Equal(0x00332211, Win32NonImported.ColorToInt(Color.FromArgb(0x11, 0x22, 0x33)));
		Color c = Win32NonImported.IntToColor(0x00332211);
		Assert.Equal(new byte[] { 0x11, 0x22, 0x33 }, new[] { c.R, c.G, c.B });
	}

	[Fact]
	public void NotWindowsHere()
	{
		Assert.False(Win32NonImported.Windows || Win32NonImported.WinVista || Win32NonImported.WinXP);
	}
}
