/*
 * Checks OsdWindowManager the way a script calls it, through Test: MyAdd and MyStrCat results, and
 * for PrintOSD the window it leaves, found by its text in Application.OpenForms and checked for
 * place, colour, font, opacity and lifetime.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ClassLibrary1.Tests
{
	/// <summary>
	/// Calls OsdWindowManager the way a script does, through Test, and reads the OSD window
	/// through Application.OpenForms.
	/// </summary>
	public class OsdWindowManagerTests
	{
		private static Form Osd(string word)
		{
			// Last takes the most recently opened form with that text, as windows from earlier
			// calls can still be listed.
			return Application.OpenForms.Cast<Form>().Last(f => f.Text == word);
		}

		[Fact]
		public void MyAddAddsTwoNumbers()
		{
			Test test = new OsdWindowManager();
			Assert.Equal(5, test.MyAdd(2, 3));
		}

		[Fact]
		public void MyStrCatJoinsTwoStrings()
		{
			Test test = new OsdWindowManager();
			Assert.Equal("OnScreen", test.MyStrCat("On", "Screen"));
		}

		[Fact]
		public void PrintOSDShowsTheWord()
		{
			Test test = new OsdWindowManager();
			test.PrintOSD("Hello", 100, 120, 0, 1, 0, 0);
			Form osd = Osd("Hello");
			Assert.True(osd.Visible);
			Assert.Equal(new Point(100, 120), osd.Location);
			Assert.Equal(Color.Red, osd.ForeColor);
			Assert.Equal(new Font("Comic Sans MS", 26f, FontStyle.Bold), osd.Font);
			// Opacity is compared to three decimal places, not exactly.
			Assert.Equal(120 / 255.0, osd.Opacity, 3);
			Font first = osd.Font;
			test.PrintOSD("Hello", 100, 120, 0, 1, 0, 0);
			// Expects the second call to dispose the font of the first, so GetHeight on it throws
			// ArgumentException.
			Assert.Throws<ArgumentException>(() => first.GetHeight());
		}

		[Theory]
		[InlineData(5, "White")]
		[InlineData(3, "Black")]
		public void PrintOSDColourCodes(int code, string colour)
		{
			Test test = new OsdWindowManager();
			test.PrintOSD("Colour" + code, 0, 0, code, 1, 0, 0);
			Assert.Equal(Color.FromName(colour), Osd("Colour" + code).ForeColor);
		}

		[Fact]
		public void PrintOSDFontSizeOutsideRangeKeepsFontBefore()
		{
			Test test = new OsdWindowManager();
			test.PrintOSD("Font", 0, 0, 0, 0, 7, 0);
			Assert.Equal(new Font("Verdana", 20f, FontStyle.Italic), Osd("Font").Font);
			// Size 9 is outside the accepted range, so the earlier font must stay even though the
			// other code changes.
			test.PrintOSD("Font", 0, 0, 0, 9, 2, 0);
			Assert.Equal(new Font("Verdana", 20f, FontStyle.Italic), Osd("Font").Font);
		}

		[Fact]
		public void PrintOSDAlwaysOnKeepsTheWindowUp()
		{
			Test always = new OsdWindowManager();
			Test once = new OsdWindowManager();
			always.PrintOSD("Always", 0, 0, 0, 1, 0, 1);
			once.PrintOSD("Once", 0, 0, 0, 1, 0, 0);
			Stopwatch watch = Stopwatch.StartNew();
			// WinForms timers only tick while messages are pumped, so DoEvents runs for 4.5 s to
			// let the non-always window leave.
			while (watch.ElapsedMilliseconds < 4500)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.True(Osd("Always").Visible);
			Assert.False(Osd("Once").Visible);
		}
	}
}
