/*
 * Abstract control that bounces an image between its left and right edges. A 30 ms timer moves the
 * position by a signed step, reverses the step at either edge and invalidates the control. OnPaint
 * then draws the forward or the reverse image depending on the step's sign. Derived classes supply
 * both images through CreateImage; until the forward image exists, nothing moves.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BusyBar
{
	/// <summary>
	/// Controllo busybar: un'immagine che scorre avanti e indietro nel controllo.
	/// </summary>
	public abstract class FadeBusyBar : Control
	{
		protected Image _imageForward;
		protected Image _imageReverse;
		private bool _showBorder = true;
		private int _posizione;
		private int _passo = 4;
		private Timer _timer = new Timer();

		protected FadeBusyBar()
		{
			// Double-buffered user painting, so the repaint on each tick does not flicker.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
			_timer.Interval = 30;
			_timer.Tick += delegate { Avanza(); };
			_timer.Start();
		}

		/// <summary>
		/// Indica se disegnare il bordo del controllo.
		/// </summary>
		public bool ShowBorder
		{
			get { return _showBorder; }
			set { _showBorder = value; Invalidate(); }
		}

		/// <summary>
		/// Crea le immagini che scorrono nel controllo.
		/// </summary>
		protected abstract void CreateImage();

		private void Avanza()
		{
			if (_imageForward == null)
				return;
			_posizione += _passo;
			// Example with width 100, image 20 and step 4: position 80 gives 80+20 >= 100, so the
			// step becomes -4 and the next ticks move left.
			if (_posizione <= 0 || _posizione + _imageForward.Width >= Width)
				_passo = -_passo;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			lock (this)
			{
				int bordo = _showBorder ? 1 : 0;
				// A positive step draws the forward image and a negative one the reverse image.
				Image img = _passo > 0 ? _imageForward : _imageReverse;
				if (img != null)
					e.Graphics.DrawImage(img, _posizione, bordo, img.Width, img.Height);
				if (_showBorder)
					ControlPaint.DrawBorder(e.Graphics, ClientRectangle, ForeColor, ButtonBorderStyle.Solid);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
