/*
 * Exercises the CMS console helper under Mono with output redirected, so nothing shows on screen
 * and only the saved state and text can be checked. Tests run one at a time because they replace
 * the process-wide Console.Out and Console.In and share CMS's static Last fields. Each swap test
 * seeds those fields with non-default values, calls a setter or a restore, and then expects the
 * values the console reported, which shows that each call overwrites what was saved.
 */
using System;
using System.Diagnostics;
using System.IO;
using ixdevel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// With output redirected, Mono's console ignores colour and size setters and its getters
// give Black and 0, so these check what CMS saves and swaps.
public class CMSTests
{
	[Fact]
	public void ProgramStarts()
	{
		// Runs the built executable under mono from the test output directory, with stdout piped
		// so its startup banner can be read.
		var start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ixdevel.exe"))
			{ UseShellExecute = false, RedirectStandardOutput = true };
		using (var p = Process.Start(start))
		{
			// Reading to the end before WaitForExit keeps the child from blocking on a full pipe.
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			Assert.Equal(0, p.ExitCode);
			Assert.Contains("Reading configs in ./cfg", output);
		}
	}

	[Fact]
	public void ColoursAreSavedAndSwapped()
	{
		CMS.LBGColor = ConsoleColor.Blue;
		CMS.LFGColor = ConsoleColor.Red;
		CMS.SetColors(ConsoleColor.Yellow, ConsoleColor.Green);
		// The seeded Blue and Red are replaced by the console's current colours, which read as
		// Black here.
		Assert.Equal(ConsoleColor.Black, CMS.LBGColor);
		Assert.Equal(ConsoleColor.Black, CMS.LFGColor);
		CMS.LBGColor = ConsoleColor.Blue;
		CMS.LFGColor = ConsoleColor.Red;
		// Restoring also swaps, so the saved fields again take the console's current values
		// instead of keeping Blue and Red.
		CMS.RestoreColors();
		Assert.Equal(ConsoleColor.Black, CMS.LBGColor);
		Assert.Equal(ConsoleColor.Black, CMS.LFGColor);
	}

	[Fact]
	public void BufferSizesAreSavedAndSwapped()
	{
		CMS.LastBufferWidth = CMS.LastBufferHeight = 5;
		CMS.SetBuffers(1000, 2000);
		// A sum of 0 means both fields took the console's reported 0; had either kept the seeded
		// 5, the sum would be 5 or 10.
		Assert.Equal(0, CMS.LastBufferWidth + CMS.LastBufferHeight);
		CMS.LastBufferWidth = CMS.LastBufferHeight = 5;
		CMS.RestoreBuffers();
		Assert.Equal(0, CMS.LastBufferWidth + CMS.LastBufferHeight);
	}

	[Fact]
	public void WindowSizesAreSavedAndSwapped()
	{
		CMS.LastWindowWidth = CMS.LastWindowHeight = 5;
		CMS.SetWindow(80, 25);
		Assert.Equal(0, CMS.LastWindowWidth + CMS.LastWindowHeight);
		CMS.LastWindowWidth = CMS.LastWindowHeight = 5;
		CMS.RestoreWindow();
		Assert.Equal(0, CMS.LastWindowWidth + CMS.LastWindowHeight);
	}

	[Fact]
	public void MessagesPrintTheirText()
	{
		var output = new StringWriter();
		TextWriter saved = Console.Out;
		Console.SetOut(output);
		CMS.WriteLine("a");
		CMS.Write("b");
		CMS.WriteFill("c");
		CMS.WriteFillnb("d");
		CMS.WriteLine("e", ConsoleColor.Yellow);
		CMS.Write("f", ConsoleColor.Red);
		CMS.WriteError("g");
		CMS.WriteDebug("h");
		try { throw new InvalidOperationException("boom"); }
		catch (Exception ex) { CMS.WriteException(ex); }
		Console.SetOut(saved);
		string nl = Environment.NewLine;
		// The expected text shows that Write and WriteFillnb add no line break while WriteFill,
		// WriteLine, WriteError and WriteDebug do. StartsWith is used because WriteException
		// prints more than the message line.
		Assert.StartsWith("a" + nl + "bc" + nl + "de" + nl + "fg" + nl + "h" + nl, output.ToString());
		Assert.Contains("Message: boom" + nl, output.ToString());
	}

	[Fact]
	public void ReadsInputClearsAndSetsTheTitle()
	{
		Console.SetIn(new StringReader("typed" + Environment.NewLine));
		// The returned line has its terminator stripped.
		Assert.Equal("typed", CMS.ReadLine());
		// Clear and setting Title have no asserts, so this passes as long as neither throws with
		// redirected streams.
		CMS.Clear();
		CMS.Title = "ixdevel";
	}
}
