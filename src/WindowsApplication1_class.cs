/*
 * Exposes a COM class whose four on-screen display slots are held as parallel arrays, so index i
 * of every array describes window i. The constructor creates the windows and fills every slot with
 * fixed defaults, some of them scaled from the primary screen size. PrintOSD reconfigures only
 * slot 0 from numeric codes, shows that window, then releases any font it replaced. MyAdd and
 * MyStrCat are plain arithmetic and concatenation.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OSD.Drawing;

namespace ClassLibrary1
{
	/// <summary>
	/// With ClassInterfaceType.None no class interface is generated, so COM clients reach these
	/// members through the Test interface.
	/// </summary>
	[Guid("6FAE8EEA-F005-45a2-8DC6-BAB6B9645DE1")]
	[ClassInterface(ClassInterfaceType.None)]
	public class OsdWindowManager : Test
	{
		private FloatingOSDWindow[] _osd = new FloatingOSDWindow[4];

		private Point[] _pnt = new Point[4];

		private byte[] _alpha = new byte[4];

		private Color[] _textColor = new Color[4];

		private Font[] _textFont = new Font[4];

		private int[] _textTime = new int[4];

		private FloatingWindow.AnimateMode[] _mode = new FloatingWindow.AnimateMode[4];

		private uint[] _animateTime = new uint[4];

		private string[] _text = new string[4];

		/// <summary>
		/// Read once when the object is built, so later display changes do not move the scaled
		/// default positions.
		/// </summary>
		private Rectangle _rScreen = Screen.PrimaryScreen.Bounds;

		public OsdWindowManager()
		{
			for (int i = 0; i < _osd.Length; i++)
			{
				_osd[i] = new FloatingOSDWindow();
			}
			_pnt[0] = new Point(20, 45);
			// On a 1920x1080 screen this gives (240, 540), slot 2 gives (320, 270) and slot 3
			// gives (100, 405).
			_pnt[1] = new Point(_rScreen.Width / 8, _rScreen.Height / 2);
			_pnt[2] = new Point(_rScreen.Width / 6, _rScreen.Height / 2 - _rScreen.Height / 4);
			_pnt[3] = new Point(100, _rScreen.Height / 2 - _rScreen.Height / 8);
			_alpha[0] = 120;
			_alpha[1] = 231;
			_alpha[2] = 90;
			_alpha[3] = 122;
			_textColor[0] = Color.Lime;
			_textColor[1] = Color.DarkCyan;
			_textColor[2] = Color.RoyalBlue;
			_textColor[3] = Color.DarkMagenta;
			_textFont[0] = new Font("Comic Sans MS", 26f, FontStyle.Bold);
			_textFont[1] = new Font("Microsoft Sans Serif", 26f, FontStyle.Regular);
			_textFont[2] = new Font("Courier New", 26f, FontStyle.Underline | FontStyle.Bold);
			_textFont[3] = new Font("Verdana", 26f, FontStyle.Italic | FontStyle.Bold);
			_textTime[0] = 3000;
			_textTime[1] = 1800;
			_textTime[2] = 3900;
			_textTime[3] = 2400;
			_mode[0] = FloatingWindow.AnimateMode.BlendOut;
			_mode[1] = FloatingWindow.AnimateMode.BlendOutSlideLeft;
			_mode[2] = FloatingWindow.AnimateMode.BlendOutSlideRight;
			_mode[3] = FloatingWindow.AnimateMode.BlendOutSlideUp;
			_animateTime[0] = 200u;
			_animateTime[1] = 0u;
			_animateTime[2] = 0u;
			_animateTime[3] = 370u;
		}

		public int MyAdd(int a, int b)
		{
			return a + b;
		}

		public string MyStrCat(string s1, string s2)
		{
			return s1 + s2;
		}

		/// <summary>
		/// Every call overwrites position, alpha, colour, timing, mode and text of slot 0; slots 1
		/// to 3 keep their constructor values.
		/// </summary>
		public void PrintOSD(string Word, int X, int Y, int FontColor, int FontSize, int FontStylution, int AlwaysOn)
		{
			_pnt[0] = new Point(X, Y);
			_alpha[0] = 120;
			// Codes 0, 1, 2, 4, 5 and 8 map to named colours; 3, 6, 7, negatives and anything else
			// fall through to black.
			if (FontColor == 0)
			{
				_textColor[0] = Color.Red;
			}
			else if (FontColor == 1)
			{
				_textColor[0] = Color.Yellow;
			}
			else if (FontColor == 2)
			{
				_textColor[0] = Color.Blue;
			}
			else if (FontColor == 4)
			{
				_textColor[0] = Color.Green;
			}
			else if (FontColor == 5)
			{
				_textColor[0] = Color.White;
			}
			else if (FontColor == 8)
			{
				_textColor[0] = Color.Transparent;
			}
			else
			{
				_textColor[0] = Color.Black;
			}
			if (AlwaysOn == 1)
			{
				// Gives the window 28800 times the 3000 used when AlwaysOn is anything other than
				// 1.
				_textTime[0] = 86400000;
			}
			else
			{
				_textTime[0] = 3000;
			}
			_mode[0] = FloatingWindow.AnimateMode.SlideDown;
			_animateTime[0] = 1000u;
			_text[0] = Word;
			// Kept so the previous font can be disposed once the window has been handed the new
			// one.
			Font oldFont = _textFont[0];
			// Styles 0, 1 and 2 pick a family; any other value selects italic Verdana. A FontSize
			// outside 0 to 2 matches no case, so the previous font is reused, e.g. FontStylution 1
			// with FontSize 7 keeps whatever font slot 0 last had.
			if (FontStylution == 0)
			{
				switch (FontSize)
				{
				case 0:
					_textFont[0] = new Font("Comic Sans MS", 20f, FontStyle.Bold);
					break;
				case 1:
					_textFont[0] = new Font("Comic Sans MS", 26f, FontStyle.Bold);
					break;
				case 2:
					_textFont[0] = new Font("Comic Sans MS", 32f, FontStyle.Bold);
					break;
				}
			}
			else if (FontStylution == 1)
			{
				switch (FontSize)
				{
				case 0:
					_textFont[0] = new Font("Microsoft Sans Serif", 20f, FontStyle.Regular);
					break;
				case 1:
					_textFont[0] = new Font("Microsoft Sans Serif", 26f, FontStyle.Regular);
					break;
				case 2:
					_textFont[0] = new Font("Microsoft Sans Serif", 32f, FontStyle.Regular);
					break;
				}
			}
			else if (FontStylution == 2)
			{
				switch (FontSize)
				{
				case 0:
					_textFont[0] = new Font("Courier New", 20f, FontStyle.Bold);
					break;
				case 1:
					_textFont[0] = new Font("Courier New", 26f, FontStyle.Bold);
					break;
				case 2:
					_textFont[0] = new Font("Courier New", 32f, FontStyle.Bold);
					break;
				}
			}
			else
			{
				switch (FontSize)
				{
				case 0:
					_textFont[0] = new Font("Verdana", 20f, FontStyle.Italic);
					break;
				case 1:
					_textFont[0] = new Font("Verdana", 26f, FontStyle.Italic);
					break;
				case 2:
					_textFont[0] = new Font("Verdana", 32f, FontStyle.Italic);
					break;
				}
			}
			_osd[0].Show(_pnt[0], _alpha[0], _textColor[0], _textFont[0], _textTime[0], _mode[0], _animateTime[0], _text[0]);
			// The window now draws with the new font, so the one it replaced is released.
			if (_textFont[0] != oldFont)
			{
				oldFont.Dispose();
			}
		}
	}

	/// <summary>
	/// COM interface carrying the three members callers can invoke on the class.
	/// </summary>
	[Guid("7FEA291E-C7F3-40ef-BEEB-6E9D8291A8DC")]
	public interface Test
	{
		int MyAdd(int a, int b);

		string MyStrCat(string s1, string s2);

		void PrintOSD(string Word, int X, int Y, int FontColor, int FontSize, int FontStylution, int AlwaysOn);
	}
}
