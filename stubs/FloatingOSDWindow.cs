// Stand-in for the OSD.Drawing library, which no registry serves: plain WinForms windows with
// only the members that ClassLibrary1 calls, and no user32 calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OSD.Drawing
{
	/// <summary>
	/// A borderless, top-most window that is not in the taskbar.
	/// </summary>
	public class FloatingWindow : Form
	{
		/// <summary>
		/// How the window leaves: Blend… fades it out, Slide… moves it that way.
		/// </summary>
		public enum AnimateMode
		{
			BlendOut,
			BlendOutSlideLeft,
			BlendOutSlideRight,
			BlendOutSlideUp,
			SlideDown
		}

		public FloatingWindow()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			TopMost = true;
		}
	}

	/// <summary>
	/// Shows a text for a time, then leaves over animateTime ms and is hidden.
	/// </summary>
	public class FloatingOSDWindow : FloatingWindow
	{
		private Timer _timer = new Timer();

		private Point _pt;

		private double _opacity;

		private AnimateMode _mode;

		private uint _animateTime;

		private bool _leaving;

		private DateTime _leaveStart;

		public FloatingOSDWindow()
		{
			_timer.Tick += OnTick;
		}

		public void Show(Point pt, byte alpha, Color textColor, Font textFont, int textTime, AnimateMode mode, uint animateTime, string text)
		{
			_timer.Stop();
			_pt = pt;
			_opacity = alpha / 255.0;
			_mode = mode;
			_animateTime = animateTime;
			_leaving = false;
			Text = text;
			ForeColor = textColor;
			Font = textFont;
			ClientSize = TextRenderer.MeasureText(text, textFont);
			Location = pt;
			Opacity = _opacity;
			Invalidate();
			Show();
			_timer.Interval = textTime;
			_timer.Start();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			TextRenderer.DrawText(e.Graphics, Text, Font, Point.Empty, ForeColor);
		}

		private void OnTick(object sender, EventArgs e)
		{
			if (!_leaving)
			{
				_leaving = true;
				_leaveStart = DateTime.Now;
				_timer.Interval = 15;
			}
			double done = _animateTime == 0 ? 1 : (DateTime.Now - _leaveStart).TotalMilliseconds / _animateTime;
			if (done >= 1)
			{
				_timer.Stop();
				Hide();
				return;
			}
			if (_mode != AnimateMode.SlideDown)
			{
				Opacity = _opacity * (1 - done);
			}
			int dx = _mode == AnimateMode.BlendOutSlideLeft ? -Width : _mode == AnimateMode.BlendOutSlideRight ? Width : 0;
			int dy = _mode == AnimateMode.BlendOutSlideUp ? -Height : _mode == AnimateMode.SlideDown ? Height : 0;
			Location = new Point(_pt.X + (int)(dx * done), _pt.Y + (int)(dy * done));
		}
	}
}
