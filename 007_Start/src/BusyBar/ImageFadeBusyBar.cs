using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace BusyBar
{
	/// <summary>
	/// Classe usata per creare un controllo busybar a partire da un immagine definita dall'utente.
	/// </summary>
	public class ImageFadeBusyBar : FadeBusyBar
	{
		/// <summary>
		/// Creates a new object of type <see cref="ImageFadeBusyBar"/>.
		/// </summary>
		public ImageFadeBusyBar()
		{
			// The default gradient must exist before CreateImage runs, because CreateImage clones
			// _imageForward.
			CreateInitialImage();
			CreateImage();
		}

		/// <summary>
		/// Immagine da visualizzare ciclicamente nel controllo.
		/// </summary>
		public Image Image
		{
			get
			{
				return _imageForward;
			}
			set
			{
				lock(this)
				{
					// A null image falls back to the generated gradient, so the control always has
					// something to draw.
					if (value == null)
						CreateInitialImage();
					else
						_imageForward = value;

					CreateImage();

					this.Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Creates the initial image.
		/// </summary>
		protected void CreateInitialImage()
		{
			lock(this)
			{
				int height = this.Height;
				if (this.ShowBorder)
					height -= 2;
        
				// The width is fixed at 30 pixels. With a border the height is two pixels smaller,
				// so the image fits inside it.
				_imageForward = new Bitmap(30, height, PixelFormat.Format24bppRgb);
				Graphics g = Graphics.FromImage(_imageForward);

				for (int i=0; i < _imageForward.Width; i++)
				{
					// Integer gradient from BackColor toward ForeColor. With R going from 0 to 255
					// over width 30, column 15 gives 127 and the last column (29) gives 246, so
					// ForeColor itself is never reached.
					int dR = (this.ForeColor.R - this.BackColor.R) * i / _imageForward.Width;
					int dG = (this.ForeColor.G - this.BackColor.G) * i / _imageForward.Width;
					int dB = (this.ForeColor.B - this.BackColor.B) * i / _imageForward.Width;

					Color c = Color.FromArgb(this.BackColor.R + dR,
						this.BackColor.G + dG,
						this.BackColor.B + dB);

					g.DrawLine(new Pen(new SolidBrush(c)), i, 0, i, height);
				}
			}
		}

		/// <summary>
		/// Creates the scrolling image used.
		/// </summary>
		protected override void CreateImage()
		{
			lock(this)
			{
				_imageReverse = (Image)_imageForward.Clone();
				// The reverse image is a rotated copy, so _imageForward stays as it was.
				_imageReverse.RotateFlip(RotateFlipType.Rotate180FlipNone);
			}
		}
	}
}
