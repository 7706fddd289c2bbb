using System;

namespace ixdevel
{
    /// <summary>
    /// The class that manages all the console operation
    /// </summary>
    public static class CMS
    {
        #region Color Handling
        /// <summary>
        /// Holds the last background color used on the system.
        /// </summary>
        public static ConsoleColor LBGColor;
        /// <summary>
        /// Holds the last foreground color used on the system.
        /// </summary>
        public static ConsoleColor LFGColor;
        /// <summary>
        /// Sets the background color for the program.
        /// </summary>
        /// <param name="NewColor">The new color to be set</param>
        public static void SetBackgroundColor(ConsoleColor NewColor)
        {
            // Only one previous colour is kept, so calling this twice before a restore loses the
            // first colour.
            LBGColor = Console.BackgroundColor;
            Console.BackgroundColor = NewColor;
        }


        /// <summary>
        /// Sets the foreground color for the program.
        /// </summary>
        /// <param name="NewColor">The new color to be set</param>
        public static void SetForegroundColor(ConsoleColor NewColor)
        {
            // Only one previous colour is kept, so a second set before a restore overwrites the
            // saved foreground.
            LFGColor = Console.ForegroundColor;
            Console.ForegroundColor = NewColor;
        }


        /// <summary>
        /// Sets what colors both the foreground and background will be in this console.
        /// </summary>
        /// <param name="BackgroundColor">The new color of the background</param>
        /// <param name="ForegroundColor">The new color of the foreground</param>
        public static void SetColors(ConsoleColor BackgroundColor, ConsoleColor ForegroundColor)
        {
            // Each half records its own previous colour, so RestoreColors can undo both in one
            // call.
            SetBackgroundColor(BackgroundColor);
            SetForegroundColor(ForegroundColor);
        }



        /// <summary>
        /// Restores the background color to the last color set.
        /// </summary>
        public static void RestoreBackgroundColor()
        {
            // Swaps rather than just restores: the current colour becomes the saved one, so a
            // second restore returns to the colour that was undone.
            ConsoleColor newLBG = Console.BackgroundColor;
            Console.BackgroundColor = LBGColor;
            LBGColor = newLBG;
        }


        /// <summary>
        /// Restores the foreground color to the last color set.
        /// </summary>
        public static void RestoreForegroundColor()
        {
            // Swaps the current and saved foreground, so calling restore twice in a row toggles
            // back.
            ConsoleColor newLFG = Console.ForegroundColor;
            Console.ForegroundColor = LFGColor;
            LFGColor = newLFG;
        }


        /// <summary>
        /// Restores both the background and foreground color to the colors the were set before the colors were changed.
        /// </summary>
        public static void RestoreColors()
        {
            // Safe to pair with SetColors only when no other colour change happened between the
            // two calls, since each side holds a single saved value.
            RestoreBackgroundColor();
            RestoreForegroundColor();
        }
        #endregion


        #region Buffer Handling
        /// <summary>
        /// Last buffer width.
        /// </summary>
        public static int LastBufferWidth;

        /// <summary>
        /// Last buffer height.
        /// </summary>
        public static int LastBufferHeight;


        /// <summary>
        /// Sets the console's buffer width.
        /// </summary>
        /// <param name="NewWidth">New width of the buffer</param>
        public static void SetBufferWidth(int NewWidth)
        {
            // The console throws if the new width is smaller than the current window width or too
            // large for the system, and the saved width is then already overwritten.
            LastBufferWidth = Console.BufferWidth;
            Console.BufferWidth = NewWidth;
        }


        /// <summary>
        /// Sets the console's buffer height.
        /// </summary>
        /// <param name="NewHeight">New height of the buffer</param>
        public static void SetBufferHeight(int NewHeight)
        {
            // The console throws if the new height is smaller than the current window height;
            // LastBufferHeight is updated before the attempt either way.
            LastBufferHeight = Console.BufferHeight;
            Console.BufferHeight = NewHeight;
        }


        /// <summary>
        /// Sets both the console's width and height.
        /// </summary>
        /// <param name="NewWidth">New buffer width.</param>
        /// <param name="NewHeight">New buffer height.</param>
        public static void SetBuffers(int NewWidth, int NewHeight)
        {
            // Width is set before height, so a failure on the height leaves the width already
            // changed and LastBufferWidth pointing at the old value.
            SetBufferWidth(NewWidth);
            SetBufferHeight(NewHeight);
        }


        /// <summary>
        /// Restores the console's buffer width to the last buffer width that was made by another buffer width set.
        /// </summary>
        public static void RestoreBufferWidth()
        {
            // Swaps the current and saved widths, so a second call undoes the first; before any
            // set, the saved width is zero and the console rejects it.
            int newBBufferWidth = Console.BufferWidth;
            Console.BufferWidth = LastBufferWidth;
            LastBufferWidth = newBBufferWidth;
        }


        /// <summary>
        /// Restores the console's buffer height to the last buffer height that was made by another buffer height set.
        /// </summary>
        public static void RestoreBufferHeight()
        {
            // Swaps like the width version; with no prior set the saved height is zero, which the
            // console does not accept.
            int newBBufferHeight = Console.BufferHeight;
            Console.BufferHeight = LastBufferHeight;
            LastBufferHeight = newBBufferHeight;
        }


        /// <summary>
        /// Restores both the console's buffer width and height.
        /// </summary>
        public static void RestoreBuffers()
        {
            RestoreBufferWidth();
            RestoreBufferHeight();
        }
        #endregion


        #region Window Handling
        /// <summary>
        /// Last Window Width
        /// </summary>
        public static int LastWindowWidth;
        /// <summary>
        /// Last Window Height
        /// </summary>
        public static int LastWindowHeight;


        /// <summary>
        /// Sets the console's window width.
        /// </summary>
        /// <param name="NewWidth">New console window width.</param>
        public static void SetWindowWidth(int NewWidth)
        {
            // The window cannot be wider than the buffer, so a width above Console.BufferWidth
            // throws after the old width has been recorded.
            LastWindowWidth = Console.WindowWidth;
            Console.WindowWidth = NewWidth;
        }


        /// <summary>
        /// Sets the console's window height.
        /// </summary>
        /// <param name="NewHeight">New console window height.</param>
        public static void SetWindowHeight(int NewHeight)
        {
            // The window cannot be taller than the buffer; the old height is recorded before the
            // attempt.
            LastWindowHeight = Console.WindowHeight;
            Console.WindowHeight = NewHeight;
        }


        /// <summary>
        /// Sets both the console's window width and height.
        /// </summary>
        /// <param name="NewWidth">New console window width.</param>
        /// <param name="NewHeight">New console window height.</param>
        public static void SetWindow(int NewWidth, int NewHeight)
        {
            // Width is set first, so a failing height leaves the width changed.
            SetWindowWidth(NewWidth);
            SetWindowHeight(NewHeight);
        }


        /// <summary>
        /// Restores the console's window width to the last window width that was made by another window width set.
        /// </summary>
        public static void RestoreWindowWidth()
        {
            // Swaps the current and saved window widths, so repeated calls toggle between the two.
            int newBWindowWidth = Console.WindowWidth;
            Console.WindowWidth = LastWindowWidth;
            LastWindowWidth = newBWindowWidth;
        }


        /// <summary>
        /// Restores the console's window height to the last window height that was made by another window height set.
        /// </summary>
        public static void RestoreWindowHeight()
        {
            // Swaps the current and saved window heights, so repeated calls toggle between the
            // two.
            int newBWindowHeight = Console.WindowHeight;
            Console.WindowHeight = LastWindowHeight;
            LastWindowHeight = newBWindowHeight;
        }


        /// <summary>
        /// Restores both the console's window width and height to what they were by the last window width and height settings.
        /// </summary>
        public static void RestoreWindow()
        {
            RestoreWindowWidth();
            RestoreWindowHeight();
        }
        #endregion


        #region Text Effects
        /// <summary>
        /// Write a line.
        /// </summary>
        /// <param name="Line">The line</param>
        public static void WriteFill(string Line)
        {
            Console.WriteLine(Line);
        }

        public static void WriteFillnb(String Line)
        {
            Console.Write(Line);
        }

        public static void WriteException(Exception Ex)
        {
            // Each field goes through WriteError, so every line gets its own colour set and
            // restore.
            WriteError("[Managed Exception Occured]");
            WriteError("Message: " + Ex.Message);
            WriteError("Source: " + Ex.Source);
            WriteError("StackTrace: " + Ex.StackTrace);
            WriteError("TargetSite: " + Ex.TargetSite);
            WriteError("InnerException: " + Ex.InnerException);
            WriteError("TargetSite.Name: " + Ex.TargetSite?.Name);
            WriteError("TargetSite.MemberType: " + Ex.TargetSite?.MemberType);
            // Prints the type name of the Data dictionary, not its entries.
            WriteError("Data: " + Ex.Data);
        }

        /// <summary>
        /// Print a message with red background
        /// </summary>
        /// <param name="Line">The line</param>
        public static void WriteError(string Line)
        {
            // Restoring right after writing keeps the saved colours pointing at what was on screen
            // before the message.
            SetColors(ConsoleColor.Red, ConsoleColor.Black);
            WriteFill(Line);
            RestoreColors();
        }

        public static void WriteDebug(string Line)
        {
            SetColors(ConsoleColor.Black, ConsoleColor.DarkGray);
            Console.WriteLine(Line);
            RestoreColors();
        }

        public static void WriteLine(string Line)
        {
            Console.WriteLine(Line);
        }

        /// <summary>
        /// The background is always forced to black; the caller chooses only the text colour.
        /// </summary>
        public static void WriteLine(String Line, ConsoleColor textcolro)
        {
            SetColors(ConsoleColor.Black, textcolro);
            WriteFill(Line);
            RestoreColors();
        }

        /// <summary>
        /// Write the content
        /// </summary>
        /// <param name="Line">The string</param>
        public static void Write(string Line)
        {
            Console.Write(Line);
        }

        /// <summary>
        /// Write the line without line feed
        /// </summary> 
        /// <param name="Line">The string</param>
        /// <param name="textcolro">Change the foregoround color for current line</param>
        public static void Write(string Line, ConsoleColor textcolro)
        {
            // Same colour handling as the WriteLine overload, but no line break, so later text
            // goes on the same line with the restored colours.
            SetColors(ConsoleColor.Black, textcolro);
            WriteFillnb(Line);
            RestoreColors();
        }
        #endregion

        #region Main
        /// <summary>
        /// Allow the user to provide input and terminate the line when finished.
        /// </summary>
        public static string ReadLine()
        {
            return Console.ReadLine();
        }


        /// <summary>
        /// Clears the console.
        /// </summary>
        public static void Clear()
        {
            Console.Clear();
        }


        /// <summary>
        /// Gets or sets the title above the console window.
        /// </summary>
        public static string Title
        {
            get { return Console.Title; }
            set { Console.Title = value; }
        }
        #endregion
    }
}
