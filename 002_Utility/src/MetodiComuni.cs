using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections;
using System.IO;
using System.Media;


namespace Utility
{
	/// <summary>
	/// Summary description for MetodiComuni.
	/// </summary>
    public class MetodiComuni
    {
        /// <summary>
        /// These delegates are empty until the host assigns them through the properties below.
        /// Callers must check for null before invoking.
        /// </summary>
        private static Delegate.DelegateAvviaTastiera mDelegateAvviaTastiera;
        private static Delegate.DelegateChiudiTastiera mDelegateChiudiTastiera;
        private static Delegate.DelegateIsTastieraCreata mDelegateIsTastieraCreata;
        private static Delegate.DelegateIsTastieraAttiva mDelegateIsTastieraAttiva;
        private static Delegate.DelegateIsTastieraAttiva mDelegateIsTastieraAperturaManuale;
        private static Delegate.DelegateMostraTastiera mDelegateMostraTastiera;
        private static Delegate.DelegateSetLocationTastiera mDelegateSetLocationTastiera;
        private static Delegate.DelegateNascondiTastiera mDelegateNascondiTastiera;
        private static Delegate.DelegateSetStileTastiera mDelegateSetStileTastiera;

        ///<summary>
        /// Effettuo l'inverso del valore passato
        ///</summary>
        ///<param name="color">Colore da invertire</param>
        ///<returns>Il colore invertito</returns>
        public static Color GetColoreInverso(Color color)
		{
			// Alpha is not kept. The result is always opaque, e.g. (10,200,255) → (245,55,0).
			return Color.FromArgb(255 - color.R, 255 - color.G, 255 - color.B);
		}
        ///<summary>
        /// Costruisco il valore del colore grigio
        ///</summary>
        ///<param name="startColor">Colore iniziale da cui impostare il grigio</param>
        ///<returns>Ritorno il valore del colore grigio</returns>
        public static Color GetGrayColor(Color startColor)
		{
            // A plain average of the three channels, without perceptual weights, e.g. (255,0,0) →
            // 85.
            int value = (startColor.R + startColor.G + startColor.B) / 3;
			return Color.FromArgb(value, value, value);
		}

		#region Funzioni adatte a trasformare un colore come valore RGB in HSL e viceversa 
		public static void HSLToRGB(float h, float s, float l, ref int r, ref int g, ref int b) 
		{
			float r1 = (float)r;
			float g1 = (float)g;
			float b1 = (float)b;
			
			// Inputs use a 0–240 scale for each of h, s and l. Hue is rescaled to degrees and s, l
			// to 0–1. Example: h = 120 → 180°, s = 240 → 1, l = 120 → 0.5.
			h = (h / 240f) * 360f;
			s /= 240;
			l /= 240;

			r1 = r1 / 255f;
			g1 = g1 / 255f;
			b1 = b1 / 255f;


			float mySaturation, myLuminosity;

			// The usual HSL helper value: for l ≤ 0.5 it is l·(1+s), otherwise l+s−l·s. Example: l
			// = 0.5, s = 1 gives 1, and the other helper at line 82 becomes 2·0.5−1 = 0.
			if (l <= 0.5) 
            {
				myLuminosity = l * (1 + s);
            }
			else 
            {
				myLuminosity = l + s - l * s;
            }

			mySaturation = 2 * l - myLuminosity;

			// Zero saturation is a grey, so all three channels equal the lightness whatever the
			// hue.
			if (s == 0) 
			{
				float tmp = l;
				b1 = tmp;
				g1 = tmp;
				r1 = tmp;
			}
			else 
			{
				// Red, green and blue read the hue curve at offsets of +120°, 0° and −120°.
				// getRGBValue wraps values outside 0–360.
				r1 = getRGBValue(mySaturation, myLuminosity, h + 120);
				g1 = getRGBValue(mySaturation, myLuminosity, h);
				b1 = getRGBValue(mySaturation, myLuminosity, h  - 120);
			}

			// The cast to int truncates rather than rounds, e.g. 0.999·255 = 254.7 → 254.
			r1 = r1 * 255;
			g1 = g1 * 255;
			b1 = b1 * 255;

			r = (int)r1;
			g = (int)g1;
			b = (int)b1;
		}

		private static float getRGBValue(float n1, float n2, float hue)
		{
			float tmp = 0.0f;
			
			// Only a single wrap is done, which is enough because callers pass h ± 120 with h in
			// 0–360.
			if (hue > 360) 
			{
				hue = hue - 360;
			}
			else if (hue < 0) 
			{
				hue = hue + 360;
			}
			// This is the piecewise hue curve. It rises from n1 to n2 over 0–60°, stays at n2 up
			// to 180°, falls back over 180–240° and stays at n1 after that.
			if (hue < 60) 
			{
				tmp = (float)(n1 + (((n2 - n1) * hue) / 60));
			}
			else if (hue < 180) 
			{
				tmp = n2;
			}
			else if (hue < 240) 
			{
				tmp = (float)(n1 + (((n2 - n1) * (240 - hue)) / 60));
			}
			else 
			{
				tmp = n1;
			} 
			return tmp;
		}

		public static void RGBToHSL(int r, int g, int b, ref float h, ref float s, ref float l) 
		{
			float myCMax, myCMin, myDelta;

			float RR = ((float)r) / 255;
			float GG = ((float)g) / 255;
			float BB = ((float)b) / 255;

			myCMax = Math.Max(RR, Math.Max(GG, BB));
			myCMin = Math.Min(RR, Math.Min(GG, BB));

			// Lightness is the mean of the largest and smallest channel, in 0–1 before the final
			// rescale.
			l = (myCMax + myCMin) / 2;
			// Equal max and min is a grey. Saturation is 0 and hue is set to 240 on the degree
			// scale, which line 189 turns into 160 on the 0–240 scale.
			if (myCMax == myCMin) 
			{
				s = 0;
				h = 240;
			}
			else 
			{
				myDelta = myCMax - myCMin;

				// Dividing by (max+min) or by (2−max−min) keeps saturation in 0–1 for both dark
				// and light colours.
				if (l < .5) 
                {
					s = myDelta / (myCMax + myCMin);
                }
				else 
                {
					s = myDelta / (2 - (myCMax + myCMin));
                }

				
				// The hue sector depends on which channel is the largest. Red gives −1..1, green
				// 1..3 and blue 3..5, in units of 60°.
				if (RR == myCMax) 
                {
					h = (GG - BB) / myDelta;
                }
                else if (GG == myCMax) 
				{
					h = 2 + (BB - RR) / myDelta;
				}
				else if (BB == myCMax) 
				{
					h = 4 + (RR - GG) / myDelta;
				}
				h = h * 60;
				// A negative hue (red max with blue > green) wraps into 300–360°.
				if (h < 0) 
				{
					h = h + 360;
				}
			}
            // The results are returned on the same 0–240 scale that HSLToRGB expects. Example:
            // pure red (255,0,0) gives h = 0, s = 240, l = 120.
            l *= 240;
			s *= 240;
			h = (h / 360) * 240;

		}
		#endregion

        #region Funzioni per la creazione / disegno di immagini 
        ///<summary>
        /// Crea la sfumatura con i colori passati in input
        ///</summary>
        ///<param name="background">Colore sfondo</param>
        ///<returns>La lista dei colori cosi' calcolati</returns>
        public static Bitmap BuildStyleBackground(Color background)
		{
			// The start colour is the same colour at alpha 150, so the gradient fades from partly
			// transparent to opaque at 90°, top to bottom.
			return BuildStyleBackground(Color.FromArgb(150, background), background, 90);
		}
        ///<summary>
        /// Crea la sfumatura con i colori passati in input
        ///</summary>
        ///<param name="color1">Colore 1</param>
        ///<param name="color2">Colore 2</param>
        ///<param name="angle">Angolo di visualizzazione</param> 
        ///<returns>La sfumatura</returns>
        public static Bitmap BuildStyleBackground(Color color1, Color color2, float angle)
		{
			//Rettangolo
			Rectangle rect = new Rectangle(0, 0, 10, 15);
			//Disegno la mappa
			Bitmap b = new Bitmap(rect.Width, rect.Height);
			using (Graphics g = Graphics.FromImage(b))
			{
				//Disegno la sfumatura su tutto il rettangolo
				using (LinearGradientBrush brush = new LinearGradientBrush(rect, color1, color2, angle))
				{
					g.FillRectangle(brush, rect);
				}
			}
			return b;
		}
        ///<summary>
        /// Trasforma un valore in pixel in Twips
        ///</summary>
        ///<param name="pixel">Pixel</param>
        ///<returns>Il valore in twips corrispondente</returns> 
        public static int PixelToTwips(int pixel)
		{
			// 15 twips per pixel matches 1440 twips per inch at 96 pixels per inch. The actual
			// screen DPI is not consulted.
			return (pixel * 15);
		}
        ///<summary>
        /// Trasforma un valore in Twips in Pixel
        ///</summary>
        ///<param name="twips">Twips</param>
        ///<returns>Il valore in pixel corrispondente</returns> 
        public static double TwipsToPixel(double twips)
		{
			return (twips / 15);
		}
        ///<summary>
        /// Trasforma un valore dei pollici in Twips
        ///</summary>
        ///<param name="pollici">Pollici</param>
        ///<returns>Il valore in twips corrispondente</returns> 
        public static double PolliciToTwips(double pollici)
		{
			// 1440 twips per inch, so 0.5 in = 720 twips.
			return (1440 * pollici);
		}
        ///<summary>
        /// Trasforma un valore dei Twips in Pollici
        ///</summary>
        ///<param name="twips">Twips</param>
        ///<returns>Il valore in pollici corrispondente</returns>
        public static double TwipsToPollici(int twips)
		{
			return (Convert.ToDouble(twips) / Convert.ToDouble(1440));
		}
        ///<summary>
        /// Converto centimetri in pollici
        ///</summary>
        ///<param name="cm">Centimetri</param>
        ///<returns>Il valore in pollici</returns>
        public static double CmToPollici(double cm)
		{
			return cm / 2.54;
		}
        ///<summary>
        /// Converto pollici in centimetri
        ///</summary>
        ///<param name="pollici">Pollici</param>
        ///<returns>Il valore in centimetri</returns>
        public static double PolliciToCm(double pollici)
		{
			return pollici * 2.54;
		}
        ///<summary>
        /// Converto millimetri in pollici
        ///</summary>
        ///<param name="mm">Millimetri</param>
        ///<returns>Il valore in pollici</returns>
        public static double MmToPollici(double mm)
		{
			return mm / 25.4;
		}
        ///<summary>
        /// Converto pollici in millimetri
        ///</summary>
        ///<param name="pollici">Pollici</param>
        ///<returns>Il valore in millimetri</returns>
        public static double PolliciToMm(double pollici)
		{
			return pollici * 25.4;
		}
        ///<summary>
        /// Trasforma un valore in centimetri in Twips
        ///</summary>
        ///<param name="cm">Centimetri</param>
        ///<returns>Il valore in twips</returns>
        public static double CmToTwips(double cm)
		{
			// Example: 2.54 cm → 1 in → 1440 twips.
			double pollici = CmToPollici(cm);
			return PolliciToTwips(pollici);
		}
        ///<summary>
        /// Trasforma un valore in twips in centimetri
        ///</summary>
        ///<param name="twips">Twips</param>
        ///<returns>Il valore in centimetri</returns>
        public static double TwipsToCm(int twips)
		{
			double pollici = TwipsToPollici(twips);
			return PolliciToCm(pollici);
		}
        ///<summary>
        /// Trasforma un valore in millimetri in Twips
        ///</summary>
        ///<param name="mm">Millimetri</param>
        ///<returns>Il valore in twips</returns>
        public static double MmToTwips(double mm)
		{
			double pollici = MmToPollici(mm);
			return PolliciToTwips(pollici);
		}
        ///<summary>
        /// Trasforma un valore in twips in millimetri
        ///</summary>
        ///<param name="twips">Twips</param>
        ///<returns>Il valore in millimetri</returns>
        public static double TwipsToMm(int twips)
		{
			double pollici = TwipsToPollici(twips);
			return PolliciToMm(pollici);
		}

        ///<summary>
        /// Trasforma un valore in pixel in pollici
        ///</summary>
        ///<param name="pixel">Pixel</param>
        ///<returns>Il valore in pollici corrispondente</returns> 
        public static int PixelToPollici(int pixel)
		{
			// Integer truncation. Example: 100 px → 1500 twips → 1.04 in → 1. Anything under 96 px
			// gives 0.
			return (int)TwipsToPollici(PixelToTwips(pixel));
		}
        ///<summary>
        /// Trasforma un valore in pollici in pixel
        ///</summary>
        ///<param name="pollici">Pollici</param>
        ///<returns>Il valore in pixel corrispondente</returns> 
        public static int PolliciToPixel(double pollici)
		{
			// Example: 1.5 in → 2160 twips → 144 px. Fractions of a pixel are truncated.
			return (int)TwipsToPixel(PolliciToTwips(pollici));
		}
        ///<summary>
        /// Effettuo l'arrotondamento, in base alla precisione passata
        /// in input alla dimensione
        ///</summary>
        ///<param name="sizef"></param>
        ///<param name="precisione"></param>
        ///<returns>SizeF arrotondata</returns>
        public static System.Drawing.SizeF ArrotondaDimensione(System.Drawing.SizeF sizef, int precisione)
        {
            // A negative precision raises a localized error before any rounding.
            if (precisione < 0)
                throw new Exception(Multilingua.GetRisorsa("ErrArrotondaDimensionePrecisioneNonValida"));

            // Empty (0,0) is returned as is. Any other value is rounded per axis with banker's
            // rounding from Math.Round, e.g. 2.5 → 2 at precision 0.
            if(sizef != System.Drawing.SizeF.Empty)
                return new System.Drawing.SizeF((float)Math.Round((double)sizef.Width, precisione), (float)Math.Round((double)sizef.Height, precisione));
            return System.Drawing.SizeF.Empty;
        }
        ///<summary>
        /// Effettuo l'arrotondamento, in base alla precisione passata
        /// in input al punto
        ///</summary>
        ///<param name="pointf"></param>
        ///<param name="precisione"></param>
        ///<returns>PointF arrotondato</returns>
        public static System.Drawing.PointF ArrotondaPunto(System.Drawing.PointF pointf, int precisione)
        {
            if (precisione < 0)
                throw new Exception(Multilingua.GetRisorsa("ErrArrotondaPuntoPrecisioneNonValida"));

            if (pointf != System.Drawing.PointF.Empty)
                return new System.Drawing.PointF((float)Math.Round((double)pointf.X, precisione), (float)Math.Round((double)pointf.Y, precisione));
            return System.Drawing.PointF.Empty;
        }
        ///<summary>
        /// Questa funzione restituisce l'immagine a partire da un array di byte
        ///</summary>
        ///<param name="array">Image</param>
        ///<returns>Image</returns>
        public static Image GetImmagineFromArray(byte[] array)
		{
			if (array != null && array.Length > 0)
			{
				try
				{
					// The stream is left open because GDI+ needs it for the whole lifetime of an
					// Image loaded from a stream. Data that cannot be decoded gives null, not an
					// exception.
					MemoryStream ms = new MemoryStream();
					ms.Write(array, 0, array.Length);
					return Image.FromStream(ms);
				}
				catch
				{
					return null;
				}
			}
			return null;
		}
        ///<summary>
        /// Effettuo la verifica se il tipo e' un numero
        ///</summary>
        ///<param name="o"></param>
        ///<returns>True se il valore è un numero, false altrimenti</returns>
        public static bool IsNumero(object o)
        {
            // Only these five exact boxed types count. short, byte, uint and the like return
            // false. A null argument throws, since GetType is called on it.
            if (
                (
                    o.GetType() == typeof(int) ||
                    o.GetType() == typeof(double) ||
                    o.GetType() == typeof(float) ||
                    o.GetType() == typeof(decimal) ||
                    o.GetType() == typeof(long)
                )
            )
                return true;
            else
                return false;
        }
        ///<summary>
        /// Effettuo la verifica se il tipo e' un numerico
        ///</summary>
        ///<param name="tipo"></param>
        ///<returns>True se il tipo è numerico, false altrimenti</returns>
        public static bool IsNumerico(Type tipo)
		{
			if (tipo == typeof(int) ||
				 tipo == typeof(double) ||
				 tipo == typeof(float) ||
				 tipo == typeof(decimal) ||
				 tipo == typeof(long))
				return true;
			else
				return false;
		}

        ///<summary>
        /// Verifico che le due liste siano uguali
        ///</summary>
        ///<param name="lista1"></param>
        ///<param name="lista2"></param>
        ///<returns>True se le due liste sono uguali</returns> 
        /// <remarks>
        /// Due liste sono uguali se tute gli elementi sono identici e nello stesso ordine
        /// </remarks>
        public static bool IsListeUguali(IList lista1, IList lista2)
		{
			bool uguale = true;

			// Lists of different length are never equal. Items are compared with the object !=
			// operator, which for boxed values and for most reference types compares references,
			// not contents.
			if (lista1.Count != lista2.Count)
				uguale = false;
			else
			{
				for (int i = 0; i < lista1.Count; i++)
				{
					if (lista1[i] != lista2[i])
					{
						uguale = false;
						break;
					}
				}
			}
			return uguale;
		}

        ///<summary>
        /// Devo ordinare un array,
        ///</summary>
        ///<param name="lista">La lista da ordinare</param>
        ///<param name="isOrdinamentoDiscendente">Variabile booleana per sapere se devo ordinare la lista in modo discendente</param>
		/// <remarks>
		/// L'ordinamento scelto e' in ordine crescente, se apIsOrdinamentoDiscendente e' true
		/// allora la funzione inverte la lista.
		/// Suso come tipo di dato e' utilizzato un SortedList perche' veloce e comodo da poter ordinare.
		/// </remarks>
		public static IDictionary OrdinaLista(IDictionary lista, bool isOrdinamentoDiscendente)
		{
			// convertiamo la lista in sortedlist che e' immediatamente ordinato
			SortedList ordinata = new SortedList(lista);

			// The entries are first copied into the SortedList, so clearing the input does not
			// lose them. All keys must be comparable with each other or the SortedList constructor
			// throws. The same dictionary instance is refilled and returned.
			lista.Clear();

			if (isOrdinamentoDiscendente)
			{
				ArrayList chiavi = new ArrayList(ordinata.Count);
				IDictionaryEnumerator en = ordinata.GetEnumerator();
				while (en.MoveNext())
					chiavi.Add(en.Key);

				// Descending order is obtained by reversing the ascending keys and re-inserting
				// them with their values.
				chiavi.Reverse();
				IEnumerator value = chiavi.GetEnumerator();
				while (value.MoveNext())
					lista.Add(value.Current, ordinata[value.Current]);
			}
			else
			{
				IDictionaryEnumerator en = ordinata.GetEnumerator();
				while (en.MoveNext())
					lista.Add(en.Key, en.Value);
			}
			return lista;
		}

        ///<summary>
        /// Funzione che ritorna la bitmap e la posiziona in memoria (bitmap)
        ///</summary>
        ///<param name="control">Controllo da disegnare</param>
        ///<param name="bitmap">Bitmap da generare</param>
        ///<returns>True se la funzione ha avuto successo, false altrimenti</returns> 
        public static Boolean CaptureWindow(System.Windows.Forms.Control control, ref System.Drawing.Bitmap bitmap)
        {
            System.Drawing.Graphics g;
            System.IntPtr hDC, lParam;

            g = System.Drawing.Graphics.FromImage(bitmap);

            // These are the WM_PRINT flags that ask the control to paint its client area and erase
            // its background into the given device context.
            const int PRF_CLIENT = 4;
            const int PRF_ERASEBKGND = 8;

            lParam = new System.IntPtr(PRF_CLIENT | PRF_ERASEBKGND);

            hDC = g.GetHdc();

            // 0x0317 is WM_PRINT. The control paints itself synchronously into the bitmap's DC, so
            // the bitmap must already be sized by the caller. The method always returns true.
            WindowsAPI.SendMessage(control.Handle, 0x0317, hDC, lParam);

            // The HDC must be released before the Graphics is used or disposed, otherwise GDI+
            // keeps the bitmap locked.
            g.ReleaseHdc(hDC);
            g.Dispose();

            return true;
        }
        /// <summary>
        /// Ritorna lo stato delle scroll bars. Questo metodo non dice se tali barre sono visibili o meno
        /// perche' dipende dalla proprieta' ScrollBars dell'oggetto C1FlexGrid.
        /// </summary>
        /// <returns>
        /// ScrollBars.Both se la griglia contiene sia la vertical che l'horizontal scrollbar
        /// ScrollBars.Horizontal se la griglia contiene la sola horizontal scrollbar
        /// ScrollBars.Vertical se la griglia contiene la sola vertical scrollbar
        /// ScrollBars.None altrimenti
        /// </returns>
        /// <remarks>
        /// Il calcolo della dimensione delle scrollbars potrebbe non essere preciso.
        /// Se il controllo contiene un bordo, allora va' sommata la larghezza del bordo
        /// che va' calcolata in base allo stile del bordo e se e' disabilitato
        /// </remarks>
        public static ScrollBars CheckScrollBars(Control fg)
        {
            int vScrollWidth = SystemInformation.VerticalScrollBarWidth;
            int hScrollWidth = SystemInformation.HorizontalScrollBarHeight;

            Rectangle r = fg.Bounds;
            Rectangle cltRect = fg.ClientRectangle;

            // A scrollbar is inferred when the window is larger than its client area by at least a
            // scrollbar's thickness. A thick border alone can therefore also count as a scrollbar.
            bool hasVScroll = (r.Width - cltRect.Width) >= vScrollWidth;
            bool hasHScroll = (r.Height - cltRect.Height) >= hScrollWidth;

            if (hasVScroll && hasHScroll)
                return ScrollBars.Both;
            if (hasVScroll)
                return ScrollBars.Vertical;
            if (hasHScroll)
                return ScrollBars.Horizontal;

            return ScrollBars.None;
        }

        ///<summary>
        /// Ritorna la larghezza in pixel della stringa disegnata con il font passato
        ///</summary>
        ///<param name="stringa">Stringa da misurare</param>
        ///<param name="g">Device context</param>
        ///<param name="f">Font della stringa</param>
        ///<returns>La larghezza della stringa</returns>
        public static int GetLunghezzaStringa(string stringa, Graphics g, Font f)
        {
            // MeasureString includes some extra padding, and ToSize rounds up, so the width is a
            // little larger than the glyphs.
            return g.MeasureString(stringa, f).ToSize().Width;
        }

        ///<summary>
        /// Ritorna la dimensione occupata dal testo all'interno dell'area passata
        ///</summary>
        ///<param name="graphics">Device context</param>
        ///<param name="text">Testo da misurare</param>
        ///<param name="font">Font del testo</param>
        ///<param name="size">Dimensione dell'area di contenimento</param>
        ///<returns>La dimensione del testo</returns>
        public static Size GetTextSize(Graphics graphics, string text, Font font, Size size)
        {
            return GetTextSize(graphics, text, font, size, new StringFormat());
        }

        ///<summary>
        /// Ritorna la dimensione occupata dal testo all'interno dell'area passata
        ///</summary>
        ///<param name="graphics">Device context</param>
        ///<param name="text">Testo da misurare</param>
        ///<param name="font">Font del testo</param>
        ///<param name="size">Dimensione dell'area di contenimento</param>
        ///<param name="sf">Format della stringa</param>
        ///<returns>La dimensione del testo</returns>
        public static Size GetTextSize(Graphics graphics, string text, Font font, Size size, StringFormat sf)
        {
            // Empty text returns Size.Empty without measuring. A null text throws.
            if (text.Length == 0)
                return Size.Empty;

            // The caller's StringFormat is cloned so adding FitBlackBox and the measurable range
            // does not change it.
            StringFormat format = sf.Clone() as StringFormat;
            format.FormatFlags |= StringFormatFlags.FitBlackBox;
            RectangleF layout = new RectangleF(0, 0, size.Width, size.Height);
            // A single range covering the whole string, so regions[0] bounds all the text as laid
            // out inside the given size.
            CharacterRange[] ranges = new CharacterRange[] { new CharacterRange(0, text.Length) };
            format.SetMeasurableCharacterRanges(ranges);
            Region[] regions = graphics.MeasureCharacterRanges(text, font, layout, format);
            // The bounds are rounded to whole pixels, so the result can differ by one from
            // MeasureString.
            Rectangle bounds = Rectangle.Round(regions[0].GetBounds(graphics));
            return new Size(bounds.Width, bounds.Height);
        }

        ///<summary>
        /// Effettuo l'assegnamento a delegate
        ///</summary>
        public static Delegate.DelegateAvviaTastiera AvviaTastiera
        {
            get{return mDelegateAvviaTastiera;}
            set{mDelegateAvviaTastiera = value;}
        }

        ///<summary>
        /// Effettuo l'assegnamento a delegate
        ///</summary>
        public static Delegate.DelegateChiudiTastiera ChiudiTastiera
        {
            get { return mDelegateChiudiTastiera; }
            set { mDelegateChiudiTastiera = value; }
        }

        ///<summary>
        /// Effettuo l'assegnamento a delegate
        ///</summary>
        public static Delegate.DelegateIsTastieraCreata IsTastieraCreata
        {
            get { return mDelegateIsTastieraCreata; }
            set { mDelegateIsTastieraCreata = value; }
        }
        ///<summary>
        /// Effettuo l'assegnamento a delegate
        ///</summary>
        public static Delegate.DelegateIsTastieraAttiva IsTastieraAttiva
        {
            get { return mDelegateIsTastieraAttiva; }
            set { mDelegateIsTastieraAttiva = value; }
        }
        ///<summary>
        /// Effettuo l'assegnamento a delegate
        ///</summary>
        public static Delegate.DelegateIsTastieraAttiva IsTastieraAperturaManuale
        {
            get { return mDelegateIsTastieraAperturaManuale; }
            set { mDelegateIsTastieraAperturaManuale = value; }
        }
        ///<summary>
        /// Effettuo l'assegnamento a delegate
        ///</summary>
        public static Delegate.DelegateMostraTastiera MostraTastiera
        {
            get { return mDelegateMostraTastiera; }
            set { mDelegateMostraTastiera = value; }
        }
        ///<summary>
        /// Effettuo l'assegnamento a delegate
        ///</summary>
        public static Delegate.DelegateSetLocationTastiera SetLocationTastiera
        {
            get { return mDelegateSetLocationTastiera; }
            set { mDelegateSetLocationTastiera = value; }
        }
        ///<summary>
        /// Effettuo l'assegnamento a delegate
        ///</summary>
        public static Delegate.DelegateNascondiTastiera NascondiTastiera
        {
            get { return mDelegateNascondiTastiera; }
            set { mDelegateNascondiTastiera = value; }
        }
        ///<summary>
        /// Effettuo l'assegnamento a delegate
        ///</summary>
        public static Delegate.DelegateSetStileTastiera SetStileTastiera
        {
            get { return mDelegateSetStileTastiera; }
            set { mDelegateSetStileTastiera = value; }
        }

        ///<summary>
        /// Ritorna il minimo
        ///</summary>
        ///<param name="lista">Lista di int</param>
        ///<returns>Il minimo</returns>
        public static int GetMinimo(int[] lista)
        {
            // An empty or null array returns 0, which cannot be told apart from a real minimum of
            // 0.
            int minimo = 0;

            if (lista != null && lista.Length > 0)
            {
                minimo = Int32.MaxValue;
                for (int i = 0; i < lista.Length; i++)
                    minimo = Math.Min(minimo, lista[i]);
            }

            return minimo;
        }

        ///<summary>
        /// Ritorna il massimo
        ///</summary>
        ///<param name="lista">Lista di int</param>
        ///<returns>Il massimo</returns>
        public static int GetMassimo(int[] lista)
        {
            // An empty or null array returns 0, the same as a real maximum of 0.
            int massimo = 0;

            if (lista != null && lista.Length > 0)
            {
                massimo = Int32.MinValue;
                for (int i = 0; i < lista.Length; i++)
                    massimo = Math.Max(massimo, lista[i]);
            }

            return massimo;
        }

        ///<summary>
        /// Controlla l'esistenza del valore nella lista
        ///</summary>
        ///<param name="lista">Lista di stringhe</param>
        ///<param name="valore">String value</param>
        public static bool IsContenuto(string[] lista, string valore)
        {
            bool bFind = false;
            // The array must not be null. The match is an exact, case-sensitive string comparison,
            // and a null valore matches a null entry.
            foreach (string s in lista)
            {
                if(s == valore)
                {
                    bFind = true;
                    break;
                }
            }
            return bFind;
        }

        ///<summary>
        /// Converte l'angolo in Radianti
        ///</summary>
        ///<param name="gradi">Angolo in gradi</param>
        ///<returns>Radianti</returns>
        public static float GetRadianti(float gradi)
        {
            // Example: 180° → π ≈ 3.1416 rad.
            return (float)(gradi * (Math.PI / 180));
        }

        ///<summary>
        /// Converto la misura dei radianti, nella plausibile misura dei gradi
        ///</summary>
        ///<paramref name="radianti"/>
        public static float GetGradi(float radianti)
        {
            // Example: π/2 rad → 90°.
            return (float)((double)radianti * (180 / Math.PI));
        }

        ///<summary>
        /// Metodo che disegna lo sfondo dei bottoni contestuali: Stampa, Visualizza, Esci
        /// del client nello stile Windows XP
        ///</summary>
        ///<param name="g">Device context</param>
        ///<param name="r">Rettangolo in cui disegnare il bottoni contestuali</param>
        ///<param name="stato">Stato del controllo: Normale, MouseOver, Premuto</param>
        ///<param name="enabled">Stato di Abilitazione: true, abilitato; false, disabilitato</param>
        ///<param name="disegnaSeparatore">Variabile booleana per sapere se devo disegnare il separatore</param>
        public static void DisegnaSfondoBottoneControlli(System.Drawing.Graphics g, Rectangle r, StatoControllo stato, bool enabled, bool disegnaSeparatore)
        {
            //Non disegno lo sfondo dei bottoni della toolbar quando sono disabilitati
            //oppure quando sono nello stato normale
            if (!enabled || stato == StatoControllo.Normale)
                return;

            // Style4 has a flat blue fill with no gradient, border or highlight. The early return
            // above already leaves disabled and normal buttons unpainted.
            if (Tema.Corrente.ViewStyle == ClientViewStyle.Style4)
            {
                //Disegno lo sfondo Blu del bottone solo se e' abilitato e non nello stato normale
                if (enabled && stato != StatoControllo.Normale)
                {
                    using (SolidBrush sb = new SolidBrush(Color.FromArgb(138, 181, 225)))
                    {
                        g.FillRectangle(sb, r);
                    }
                }
                return;
            }

            Color bottoneStart = Color.FromArgb(235, 235, 235),
                bottoneEnd = Color.FromArgb(207, 207, 207),
                bottoneEvidenziazione = Color.FromArgb(70, 255, 255, 255),
                bordoEsterno = Color.FromArgb(200, 255, 255, 255),
                bordoInterno = Color.Black;

            switch (stato)
            {
                case StatoControllo.MouseOver:
                    bottoneStart = Color.FromArgb(216, 246, 255);
                    bottoneEnd = Color.FromArgb(167, 217, 245);
                    bottoneEvidenziazione = Color.FromArgb(50, 255, 255, 255);
                    break;
                case StatoControllo.Premuto:
                    bottoneStart = Color.FromArgb(202, 241, 255);
                    bottoneEnd = Color.FromArgb(104, 179, 219);
                    bottoneEvidenziazione = Color.FromArgb(50, 255, 255, 255);
                    bordoInterno = Color.FromArgb(100, 125, 137, 145);
                    break;
            }

            // LinearGradientBrush throws for a zero-sized rectangle, so empty rectangles skip all
            // drawing.
            if (r.Width > 0 && r.Height > 0)
            {
                //Disegno lo sfondo del bottone
                using (Brush bottoneBrush = new LinearGradientBrush(r, bottoneStart, bottoneEnd, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(bottoneBrush, r);
                }

                // The separator is a dark outer line and a white inner line on each side, one
                // pixel apart.
                if (disegnaSeparatore)
                {
                    using (Pen evidenziazioneBordoEsterno = new Pen(Color.FromArgb(60, 127, 177)))
                    {
                        g.DrawLine(evidenziazioneBordoEsterno, r.Left, r.Top, r.Left, r.Bottom - 1);
                        g.DrawLine(evidenziazioneBordoEsterno, r.Right, r.Top, r.Right, r.Bottom - 1);
                        evidenziazioneBordoEsterno.Color = Color.White;
                        g.DrawLine(evidenziazioneBordoEsterno, r.Left + 1, r.Top, r.Left + 1, r.Bottom - 1);
                        g.DrawLine(evidenziazioneBordoEsterno, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                    }
                }

                //Disegno la sfumatura sulla parte superiore del bottone
                r = new Rectangle(r.X, r.Y, r.Width, (int)(Math.Truncate((decimal)r.Height / 2)));
                //Disegno del rettangolo interno
                using (Brush evidenziazioneBrush = new SolidBrush(bottoneEvidenziazione))
                {
                    g.FillRectangle(evidenziazioneBrush, r);
                }
            }
        }

        ///<summary>
        /// Metodo che disegna il controllo drop-down (che si trova sul componente TextBox) del client 
        /// nello stile Windows XP
        ///</summary>
        ///<param name="g">Device Context</param>
        ///<param name="rect">Rettangolo in cui disegnare il controllo drop-down</param>
        ///<param name="backColor">Colore di sfondo del controllo</param>
        ///<param name="stato">Stato del controllo: Normale, MouseOver, Premuto</param>
        ///<param name="enabled">Stato di abilitazione del controllo: true, abilitato; false, disabilitato</param>
        public static void DisegnaDropDown(System.Drawing.Graphics g, Rectangle rect, Color backColor, StatoControllo stato, bool enabled)
        {
            // The back colour is filled first, so the themed background from the call below is
            // drawn on top of it.
            using (Brush background = new SolidBrush(backColor))
            {
                g.FillRectangle(background, rect.X, rect.Y, rect.Width, rect.Height);
            }

            DisegnaSfondoBottoneControlli(g, rect, stato, enabled, true);

            // viene utilizzata solo l'immagine lista
            #region Disegno dell'immagine corrispondente
            Image img = null;
            switch (stato)
            {
                case StatoControllo.Normale:
                default:
                    img = RisorseApplicazione.ImgListaBlack;
                    break;
                case StatoControllo.MouseOver:
                    img = RisorseApplicazione.ImgLista;
                    break;
                case StatoControllo.Premuto:
                    img = RisorseApplicazione.ImgLista;
                    break;
            }

            // The glyph is centred in the rectangle, e.g. a 7-pixel image in a 17-pixel box starts
            // 5 pixels in.
            int x = rect.Left + (rect.Width - img.Width) / 2;
            int y = rect.Top + (rect.Height - img.Height) / 2;
            g.DrawImage(img, x, y);
            #endregion
        }

        ///<summary>
        /// Metodo che disegna il rettangolo con il look and feel del Client nello stile Windows XP
        ///</summary>
        ///<param name="rect">Il rettangolo da disegnare</param>
        ///<param name="g">Device context su cui disegnare il rettangolo</param>
        ///<param name="colore">Colore da usare per il disegno del rettangolo</param>
        ///<param name="colore2">Secondo il colore dal quale effettuare il colore sfumato del rettangolo</param>
        ///<param name="viewStyle">Tipo visualizzazione, per poter sapere cosa devo fisicamente disegnare</param>
        public static void DisegnaRettangolo(Rectangle rect, Graphics g, Color colore, Color colore2, ClientViewStyle viewStyle)
        {
            switch (viewStyle)
            {
                // pennello di colore solido
                case ClientViewStyle.Style1:
                // Style1 and any unknown style fall back to a solid fill.
                default:
                   
                    using (SolidBrush brush = new SolidBrush(colore))
                        g.FillRectangle(brush, rect);
                    break;

                // pennello con sfumatura verticale
                case ClientViewStyle.Style2:
                 
                    using (LinearGradientBrush gBrush = new LinearGradientBrush(rect, colore, colore2, LinearGradientMode.Vertical))
                        g.FillRectangle(gBrush, rect);
                    break;

                // pennello con sfumatura verticale tipo Style3 Mac
                case ClientViewStyle.Style3:
                    {
                        // Style3 draws the full gradient first and then a semi-transparent white
                        // gloss over the upper half, so the order of the two fills matters.
                        RectangleF upRect = new RectangleF(rect.X, rect.Y, rect.Width, (float)rect.Height / 2f);
                        RectangleF downRect = new RectangleF(rect.X, (float)rect.Y + (float)rect.Height/2f, rect.Width, rect.Height / 2f);
                        using (LinearGradientBrush upBrush = new LinearGradientBrush(upRect, Color.FromArgb(200, 255, 255, 255), Color.FromArgb(100, 255, 255, 255), LinearGradientMode.Vertical))
                        using (LinearGradientBrush downBrush = new LinearGradientBrush(rect, Dark(colore, 30), Light(colore, 20), LinearGradientMode.Vertical))
                        { 
                            g.FillRectangle(downBrush, rect);
                            g.FillRectangle(upBrush, upRect);
                        }
                    }
                    break;
            }
        }

        ///<summary>
        /// Questo metodo permette di settare il numero di cifre decimali da utilizzare per la formattazione dei valori numerici
        ///</summary>
        ///<param name="numDec">Numero di cifre decimali da utilizzare</param>
        public static void SetNumeroCifreDecimali(int numDec)
        {
            if (numDec >= 0)
            {
                // Example: numDec = 2 gives "###,##0.00", and 0 gives "###,##0". Negative values
                // leave the current format unchanged.
                string format = "###,##0";
                if (numDec > 0)
                    format += "." + new string('0', numDec);

                Costanti.FormatoNumericoDecimale = format;
            }
        }

        ///<summary>
        /// Metodo che ritorna il rapporto tra la risoluzione architetturale del client 
        /// e la risoluzione della schermata corrente
        ///</summary>
        public static float GetRateScreen()
        {
            float rate = 1;

            Rectangle r = Screen.PrimaryScreen.Bounds;

            // When auto-sizing is disabled the rate is always 1, whatever the screen.
            if (!ImpostazioniGenerali.IsDisabilitaAutoDimensione)
            {
                // Sizes are scaled against a 1024×768 layout. The smaller of the two ratios is
                // used, so the content keeps its aspect and fits. Example: 1920×1080 gives
                // min(1.875, 1.406) = 1.406.
                if (r.Width != 1024 || r.Height != 768)
                {
                    float rateWidth = (float)r.Width / 1024;
                    float rateHeight = (float)r.Height / 768;
                    rate = Math.Min(rateWidth, rateHeight);
                }
            }

            return rate;
        }

        ///<summary>
        /// Metodo che adatta l'altezza e la larghezza di un'immagine alla dimensione 
        /// della cella corrente della griglia
        ///</summary>
        ///<param name="image">L'immagine da adattare</param>
        ///<param name="s">Size contenente la dimensione della cella di destinazione</param>
        ///<returns>Una nuova immagine della dimesione s</returns>
        public static Image GetImageScaled(Image image, Size s)
        {
            int width = image.Width;
            int height = image.Height;

            // Height is fitted first and width second, each keeping the aspect ratio. Example:
            // 200×100 into 50×50 goes to 100×50 and then to 50×25.
            if (height > s.Height)
            {
                float rate = (float)s.Height / (float)height;
                width = (int)((float)width * rate);
                height = s.Height;
            }

            if (width > s.Width)
            {
                float rate = (float)s.Width / (float)width;
                height = (int)((float)height * rate);
                width = s.Width;
            }

            // Images that are already smaller are copied at their own size, never enlarged. The
            // caller owns the new Bitmap.
            return new Bitmap(image, new Size(width, height));
        }
        //-----------------------------------------------------------------------------
        ///<summary>
        /// Metodo che ritorna un colore scurito del 'factor' %
        ///</summary>
        ///<param name="color">Colore da scurire</param>
        ///<param name="factor">Percentuale di scurimento</param>
        ///<returns>Colore scurito</returns> 
        public static Color Dark(Color color, int factor)
        {
            float hTemp = 0, sTemp = 0, lTemp = 0;
            MetodiComuni.RGBToHSL(color.R, color.G, color.B, ref hTemp, ref sTemp, ref lTemp);
            // The factor is subtracted on the 0–240 lightness scale, not as a percentage. Example:
            // l = 120 with factor 30 gives 90. The result is clamped at 0.
            lTemp = (float)(lTemp - factor);
            if (lTemp < 0)
                lTemp = 0F;
            int tempR = 0, tempG = 0, tempB = 0;
            MetodiComuni.HSLToRGB(
                hTemp,
                sTemp,
                lTemp,
                ref tempR,
                ref tempG,
                ref tempB);
            return Color.FromArgb(tempR, tempG, tempB);
        }

        ///<summary>
        /// Metodo che ritorna un colore schiarito del 'factor' %
        ///</summary>
        ///<param name="color">Colore da schiarire</param>
        ///<param name="factor">Percentuale di schiaritura</param>
        ///<returns>Colore schiarito</returns>
        public static Color Light(Color color, int factor)
        {
            float hTemp = 0, sTemp = 0, lTemp = 0;
            MetodiComuni.RGBToHSL(color.R, color.G, color.B, ref hTemp, ref sTemp, ref lTemp);
            // The factor is added on the 0–240 scale and clamped at 240 (white). Example: l = 200
            // with factor 60 gives 240.
            lTemp = (float)(lTemp + factor);
            if (lTemp > 240)
                lTemp = 240F;
            int tempR = 0, tempG = 0, tempB = 0;
            MetodiComuni.HSLToRGB(
                hTemp,
                sTemp,
                lTemp,
                ref tempR,
                ref tempG,
                ref tempB);
            return Color.FromArgb(tempR, tempG, tempB);
        }

        ///<summary>
        /// Metodo che ritorna il rettangolo arrotondato 
        ///</summary>
        ///<param name="r">Rettangolo su cui effettuare l'arrotondamento</param>
        ///<param name="raggio">Raggio del rettangolo</param>
        ///<returns>Percorso grafico</returns>
        public static GraphicsPath RoundRect(RectangleF r, float raggio)
        {
            // Passing the same radius for all four corners gives a uniformly rounded rectangle.
            return RoundRect(r, raggio, raggio, raggio, raggio);
        }
        ///<summary>
        /// Metodo che ritorna il rettangolo arrotondato 
        ///</summary>
        ///<param name="r">Rettangolo da cui effettuare l'arrotondamento</param>
        ///<param name="rTopLeft">Top Left</param>
        ///<param name="rTopRight">Top Right</param>
        ///<param name="rBottomRight">Bottom Right</param>
        ///<param name="rBottomLeft">Bottom Left</param>
        ///<returns>Percorso grafico</returns>
        private static GraphicsPath RoundRect(RectangleF r, float rTopLeft, float rTopRight, float rBottomRight, float rBottomLeft)
        {
            float l = r.X;
            float t = r.Y;
            float w = r.Width;
            float h = r.Height;

            GraphicsPath gp = new GraphicsPath();

            // Each corner is a Bézier whose two control points meet near the corner, which
            // approximates a quarter circle of the given radius. The radii are not clamped, so
            // they must not exceed half the width or height.
            gp.AddBezier(l, t + rTopLeft, l, t, l + rTopLeft, t, l + rTopLeft, t);
            gp.AddLine(l + rTopLeft, t, l + w - rTopRight, t);
            gp.AddBezier(l + w - rTopRight, t, l + w, t, l + w, t + rTopRight, l + w, t + rTopRight);
            gp.AddLine(l + w, t + rTopRight, l + w, t + h - rBottomRight);
            gp.AddBezier(l + w, t + h - rBottomRight, l + w, t + h, l + w - rBottomRight, t + h, l + w - rBottomRight, t + h);
            gp.AddLine(l + w - rBottomRight, t + h, l + rBottomLeft, t + h);
            gp.AddBezier(l + rBottomLeft, t + h, l, t + h, l, t + h - rBottomLeft, l, t + h - rBottomLeft);
            gp.AddLine(l, t + h - rBottomLeft, l, t + rTopLeft);

            return gp;
        }

        ///<summary>
        /// Chiamata del metodo PlaySound passando come parametro il path per effettuare il play del suono 
        ///</summary>
        ///<param name="path">Path del file wav da suonare</param>
        ///<remarks>
        /// Il suono viene suonato in asincrono in quanto non modale, inoltre non sono previsti all'utente dispositivi 
        /// quali midi 
        /// (come per esempio il riferimento della libreria dove è presente la funzione PlaySound)
        ///</remarks>
        public static void PlaySound(string path)
        {
            // A missing file plays nothing. Load and playback errors are swallowed.
            if (System.IO.File.Exists(path))
            {
                try
                {
                    SoundPlayer player = new SoundPlayer();
                    player.SoundLocation = path;
                    player.Load();
                    // Play returns immediately and the sound continues in the background, so the
                    // UI thread is not blocked.
                    player.Play();
                }
                catch
                {
                }
            }

            return;
        }

        ///<summary>
        /// Metodo che ruota l'immagine di un certo angolo 
        ///</summary>
        ///<param name="bmpSrc">Immagine da ruotare</param>
        ///<param name="theta">Angolo di rotazione</param>
        public static Bitmap RotateCenter(Image bmpSrc, float theta)
        {
            Matrix mRotate = new Matrix();
            // The matrix moves the image centre to the origin and then rotates around it. So the
            // rotation is about the image centre, e.g. a 100×50 image is shifted by (−50, −25).
            mRotate.Translate(-bmpSrc.Width / 2, -bmpSrc.Height / 2, MatrixOrder.Append);
            mRotate.RotateAt(theta, new Point(0, 0), MatrixOrder.Append);
            using (GraphicsPath gp = new GraphicsPath())
            {  // transform image points by rotation matrix
                // DrawImage with three points maps them to the upper-left, upper-right and
                // lower-left corners. The rotated parallelogram is described by transforming
                // exactly these three corners.
                gp.AddPolygon(new PointF[] { new PointF(0, 0), new PointF(bmpSrc.Width, 0), new PointF(0, bmpSrc.Height) });
                gp.Transform(mRotate);
                PointF[] pts = gp.PathPoints;
                // create destination bitmap sized to contain rotated source image
                Rectangle bbox = BoundingBox(bmpSrc, mRotate);
                Bitmap bmpDest = new Bitmap(bbox.Width, bbox.Height);
                using (Graphics gDest = Graphics.FromImage(bmpDest))
                {  // draw source into dest
                    Matrix mDest = new Matrix();
                    // The drawing origin is moved to the centre of the destination, to match the
                    // source centred on (0,0).
                    mDest.Translate(bmpDest.Width / 2f, bmpDest.Height / 2f, MatrixOrder.Append);
                    gDest.Transform = mDest;
                    gDest.DrawImage(bmpSrc, pts);
                    return bmpDest;
                }
            }
        }

        ///<summary>
        /// Metodo che mi fornisce il rettangolo che conterrà l'immagine, questo metodo viene utilizzano 
        /// durante la rotazione di un immagine 
        ///</summary>
        ///<param name="img">Immagine</param>
        ///<param name="matrix">Matrice di Transizione</param>
        ///<returns>Rettangolo</returns>
        private static Rectangle BoundingBox(Image img, Matrix matrix)
        {
            GraphicsUnit gu = new GraphicsUnit();
            // GetBounds reports the image rectangle in its own unit, which for a bitmap is pixels
            // starting at (0,0).
            Rectangle rImg = Rectangle.Round(img.GetBounds(ref gu));
            // transform the four points of our image
            Point topLeft = new Point(rImg.Left, rImg.Top);
            Point topRight = new Point(rImg.Right, rImg.Top);
            Point bottomRight = new Point(rImg.Right, rImg.Bottom);
            Point bottomLeft = new Point(rImg.Left, rImg.Bottom);
            Point[] points = new Point[] { topLeft, topRight, bottomRight, bottomLeft };
            // The four corners form a closed polygon, so the transformed path bounds cover the
            // whole rotated image.
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath(
                points,
                new byte[] { (byte)System.Drawing.Drawing2D.PathPointType.Start, (byte)System.Drawing.Drawing2D.PathPointType.Line, 
                              (byte)System.Drawing.Drawing2D.PathPointType.Line, (byte)System.Drawing.Drawing2D.PathPointType.Line });
            gp.Transform(matrix);
            // then find the bounds of the path defined 
            return Rectangle.Round(gp.GetBounds());
        }
        #endregion

        #region Funzione del disegno dei controlli nello stile del client ( controlli come CheckBox e ButtonRadio )
        /// <summary>
        /// Disegno un checkBox
        /// </summary>
        /// <param name="g">Device context</param>
        /// <param name="p">Punto da cui spostarsi per disegnare il check</param>
        /// <param name="stato">Stato del checkbox</param>
        /// <param name="abilitato">Variabile per sapere se il check box e' abilitato         </param>
        /// <param name="mousehover">Variabile per sapere se il mouse e' sopra il check box</param>
        /// <remarks>
        /// Questo metodo e' utilizzata da varie parti del client perche' effettua esclusivamente il disegno
        /// semplicemente a partire dal DeviceContext
        /// </remarks>
        public static void DisegnaCheck(Graphics g, Point p, CheckState stato, bool abilitato, bool mousehover)
        {
            Image i = null;
            switch (stato)
            {
                case CheckState.Checked:
                    // Disabled wins over hover, so a disabled box never shows the hover image.
                    if (!abilitato)
                        i = Risorse.GetRisorsaImg(TipoRisorsa.ImgCheckBox_Checked_Disabilitato);
                    else if (mousehover)
                        i = Risorse.GetRisorsaImg(TipoRisorsa.ImgCheckBox_Checked_MouseHover);
                    else
                        i = Risorse.GetRisorsaImg(TipoRisorsa.ImgCheckBox_Checked);
                    break;

                case CheckState.Indeterminate:
                    if (!abilitato)
                        i = Risorse.GetRisorsaImg(TipoRisorsa.ImgCheckBox_Undef_Disabilitato);
                    else if (mousehover)
                        i = Risorse.GetRisorsaImg(TipoRisorsa.ImgCheckBox_Undef_MouseHover);
                    else
                        i = Risorse.GetRisorsaImg(TipoRisorsa.ImgCheckBox_Undef);
                    break;

                case CheckState.Unchecked:
                default:
                    if (!abilitato)
                        i = Risorse.GetRisorsaImg(TipoRisorsa.ImgCheckBox_Disabilitato);
                    else if (mousehover)
                        i = Risorse.GetRisorsaImg(TipoRisorsa.ImgCheckBox_MouseHover);
                    else
                        i = Risorse.GetRisorsaImg(TipoRisorsa.ImgCheckBox);
                    break;
            }
            // A missing resource image skips drawing instead of throwing.
            if (i != null)
                g.DrawImage(i, p.X, p.Y, i.Width, i.Height);
        }


        ///<summary>
        /// Disegno un RadioButton
        ///</summary>
        ///<param name="g">Device context</param>
        ///<param name="p">Punto da cui spostarsi per disegnare il RadioButton</param>
        ///<param name="isChecked">Variabile per sapere se il controllo e' stato selezionato</param>
        ///<param name="abilitato">Variabile per sapere se il controllo e' abilitato</param>
        ///<param name="mousehover">Variabile per sapere se il mouse e' sopra il controllo</param> 
        ///<remarks>
        /// Questo metodo e' utilizzata da varie parti del client perche' effettua esclusivamente il disegno
        /// semplicemente a partire dal DeviceContext
        /// </remarks>
        public static void DisegnaRadio(Graphics g, Point p, bool isChecked, bool abilitato, bool mousehover)
        {
            Image i = null;
            if (isChecked)
            {
                // As for check boxes, the disabled image takes priority over hover.
                if (!abilitato)
                {
                    i = Risorse.GetRisorsaImg(TipoRisorsa.ImgRadioButton_Checked_Disabilitato);
                }
                else if (mousehover)
                {
                    i = Risorse.GetRisorsaImg(TipoRisorsa.ImgRadioButton_Checked_MouseHover);
                }
                else
                {
                    i = Risorse.GetRisorsaImg(TipoRisorsa.ImgRadioButton_Checked);
                }
            }
            else
            {
                if (!abilitato)
                {
                    i = Risorse.GetRisorsaImg(TipoRisorsa.ImgRadioButton_Disabilitato);
                }
                else if (mousehover)
                {
                    i = Risorse.GetRisorsaImg(TipoRisorsa.ImgRadioButton_MouseHover);
                }
                else
                {
                    i = Risorse.GetRisorsaImg(TipoRisorsa.ImgRadioButton);
                }
            }
            if (i != null)
                g.DrawImage(i, p.X, p.Y, i.Width, i.Height);
        }
        #endregion

        #region Disegno del bottone nello stile del client 
        ///<summary>
        /// Metodo che disegna il bottone nello stile del client 
        ///</summary>
        ///<param name="g">Il Device Context</param>
        ///<param name="rect">Il rettangolo al cui interno disegnare il bottone</param>
        ///<param name="text">Il testo da visualizzare nel bottone</param>
        ///<param name="font">Il Font del testo da visualizzare</param>
        ///<param name="image">L'immagine eventualmente da disegnare</param>
        ///<param name="backColor">Il colore di sfondo</param>
        ///<param name="foreColor">Il colore di primo piano</param>
        ///<param name="backColorParent">Il colore sfondo del parent</param>
        ///<param name="stato">Lo stato del controllo. Sono previsti: Normale, MouseOver, Premuto</param>
        ///<param name="sf">Oggetto StringFormat per la visualizzazione del testo</param>
        ///<param name="enabled">variabile booleana che indica se il controllo è abilitato</param>
        ///<param name="isFocused">variabile booleana che indica se il controllo ha il fuoco</param>
        ///<param name="isBottoneDefault">variabile booleana che indica se il bottone è di default</param>
        ///<param name="soloSfondo">Variabile booleana che indica se vado a disegnare solo lo sfondo o il bottone totale compreso di testo</param>
        ///<param name="stile">Enumerativo per definire lo stile del bottone da applicare</param>
        /// <param name="adattaFont">Variabile booleana che indica se il font utilizzato
        /// deve essere adattato alla dimensione del testo da disegnare o deve essere usato il font
        /// originario, ma viene disegnato solo quello che entra nel riquadro</param>
        ///<param name="quantita">Quantità da visualizzare sul bottone</param>
        public static void DisegnaBottone(System.Drawing.Graphics g, Rectangle rect, string text, System.Drawing.Font font, System.Drawing.Image image, Nullable<Color> backColor, Nullable<Color> foreColor, 
                                                System.Drawing.Color backColorParent, StatoControllo stato, StringFormat sf,
                                                 bool enabled, bool isFocused, bool isBottoneDefault, bool soloSfondo, StileBottone stile, bool adattaFont, int quantita = 0)
        {

            switch (Tema.Corrente.ViewStyle)
            {
                case ClientViewStyle.Style3:
                case ClientViewStyle.Style1:
                case ClientViewStyle.Style2:
                    DisegnaBottoneStile3(g,
                        rect, text, font, image, backColor, foreColor,
                        backColorParent, stato, sf,
                        enabled, isFocused, isBottoneDefault, soloSfondo, stile, adattaFont, quantita);
                    break;

                case ClientViewStyle.Style4:
                    DisegnaBottoneStile4(g,
                        rect, text, font, image, backColor, foreColor,
                        backColorParent, stato, sf,
                        enabled, isFocused, isBottoneDefault, soloSfondo, stile, adattaFont, quantita);
                    break;
            }

            // Disegno quantità del bottone
            System.Drawing.Drawing2D.SmoothingMode preSmoothing = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // The quantity badge is a 22-pixel circle inset 2 pixels from the top-right corner. It
            // is drawn only when the button is enabled and the quantity is non-zero, so negative
            // quantities are shown too.
            if (enabled && quantita != 0)
            {
                int spazioDaBordi = 2;
                int dim = 22;
                Rectangle rQuantity = new Rectangle(
                    rect.X + rect.Width - dim - spazioDaBordi,//X
                    rect.Y + spazioDaBordi,//Y
                    dim,//width
                    dim//height
                    );
                g.FillEllipse(System.Drawing.Brushes.White, rQuantity);
                g.DrawEllipse(System.Drawing.Pens.Gray, rQuantity);
                Font fQuantity = new Font(font.FontFamily, 10);
                StringFormat stringFormatQuantity = new StringFormat();
                string sQuantity = quantita.ToString();
                // One- and three-digit numbers are nudged by a pixel so they look centred inside
                // the circle. Two-digit numbers are left as measured.
                if (sQuantity.Length == 1)
                    rQuantity.Offset(1, 1);
                else if (sQuantity.Length == 3)
                    rQuantity.Offset(0, 1);
                stringFormatQuantity.Alignment = StringAlignment.Center;
                stringFormatQuantity.LineAlignment = StringAlignment.Center;
                // AdattaFont can only shrink the 10-point badge font here, down to its 8-point
                // floor. A number too wide even at 8 points is drawn at 8 points without further
                // shrinking.
                fQuantity = MetodiComuni.AdattaFont(g, sQuantity, fQuantity, rQuantity.Size, stringFormatQuantity, false);
                g.DrawString(sQuantity, fQuantity, System.Drawing.Brushes.Black, rQuantity, stringFormatQuantity);
                // Disposing here also releases the font returned by AdattaFont, which is always a
                // new instance and never the caller's font.
                fQuantity.Dispose();
                stringFormatQuantity.Dispose();
            }
            // The smoothing mode is restored after the badge, so the caller's Graphics keeps its
            // own setting.
            g.SmoothingMode = preSmoothing;
        }

        private static void DisegnaBottoneStile4(System.Drawing.Graphics g, Rectangle rect, string text, System.Drawing.Font font, System.Drawing.Image image, Nullable<Color> backColor, Nullable<Color> foreColor,
                                                System.Drawing.Color backColorParent, StatoControllo stato, StringFormat sf,
                                                 bool enabled, bool isFocused, bool isBottoneDefault, bool soloSfondo, StileBottone stile, bool adattaFont, int quantita)
        {
            System.Drawing.Drawing2D.SmoothingMode smothingModePre = g.SmoothingMode;
            System.Drawing.Drawing2D.InterpolationMode interpolationModePre = g.InterpolationMode;
            // Zero-sized rectangles return before anything is drawn. The graphics modes have not
            // been changed yet, so there is nothing to restore.
            if (rect == Rectangle.Empty || rect.Width == 0 || rect.Height == 0)
                return;

            Rectangle rectExterio = rect;

            Color clrSfondo = Color.FromArgb(217, 217, 217);
            Color clrRetino = Color.FromArgb(188, 188, 188);
            Color clrTesto = Color.Black;

            //- L'unica condizione in cui rimane di spessore due pixel è quando il bottone ha il focus... ed è 
            //comunque esternamente circondato da due linee celeste e arancio una dentro l'altra
            float penSize = 1;
            // A given fore colour always overrides the default black, even for a pressed button,
            // whose white text is set below only when no back colour is given.
            if (foreColor != null)
            {
                clrTesto = (Color)foreColor;
            }
            if (enabled)
            {
                // A custom back colour disables the pressed-state colours, so such buttons look
                // the same when pressed.
                if (backColor != null)
                {
                    clrSfondo = (Color)backColor;
                }
                else
                {
                    switch (stato)
                    {
                        case StatoControllo.Normale:
                        case StatoControllo.MouseOver:
                        default:
                            break;
                        case StatoControllo.Premuto:
                            clrSfondo = Color.FromArgb(166, 166, 166);
                            clrTesto = Color.White;
                            break;
                    }
                }

                // Focus shows as a blue border 2 pixels wide, the only case where the border is
                // thicker than one pixel.
                if (isFocused)
                {
                    clrRetino = Color.FromArgb(131, 165, 220);
                    penSize = 2;
                }
            }
            else
            {
                if (Tema.Corrente.ViewStyle == ClientViewStyle.Style4 && backColor != null)
                {
                    // A disabled button with a custom colour is lightened by 30 and then turned to
                    // grey, so its hue is still hinted at.
                    clrSfondo = MetodiComuni.GetGrayColor(MetodiComuni.Light((Color)backColor, 30));
                    clrRetino = MetodiComuni.GetGrayColor(clrRetino);
                }
                else
                {
                    clrSfondo = Color.FromArgb(230, 230, 230);
                    clrRetino = Color.FromArgb(237, 237, 237);
                }
                rectExterio.Inflate(-1, -1);
            }

            using (SolidBrush brsSfondoBottone = new SolidBrush(clrSfondo))
                g.FillRectangle(brsSfondoBottone, rect);
            using (Pen pnRetino = new Pen(clrRetino, penSize))
                g.DrawRectangle(pnRetino, rect);

            if (!soloSfondo)
            {
                // spazio tra bordi e immagini
                int spaceImagesToBordersW = 7;
                //spazio tra immagine e testo
                int spaceImageWithText = 7;

                //recupero le coordinate
                int x = rect.X;
                int y = rect.Y;
                int w = rect.Width;
                int h = rect.Height;
                int xImage = 0;
                int yImage = 0;

                PointF ptDrawText;

                if (image != null)
                {
                    // An image with no text is centred horizontally. With text it sits at the left
                    // margin.
                    if (text.Length == 0)
                        xImage = x + (w - image.Width) / 2;
                    else
                        xImage = x + spaceImagesToBordersW;

                    yImage = y + (h - image.Height) / 2;
                    // With an image, the text starts after a 7-pixel margin, the image and a
                    // 7-pixel gap. Example: a 16-pixel image at x = 0 puts the text at 30.
                    ptDrawText = new PointF(x + spaceImagesToBordersW + image.Width + spaceImageWithText, y + (h - font.Height) / 2);
                }
                else
                {
                    // recupero l'array delle posizioni
                    SizeF strSize = g.MeasureString(text.Replace("&", ""), font);
                    float textWidth = strSize.Width;
                    ptDrawText = new PointF(x + (w - textWidth) / 2, y + (h - font.Height) / 2);
                }

                // BUTTON DISABLED
                if (!enabled)
                {
                    if (image != null)//disegno l'immagine
                        ControlPaint.DrawImageDisabled(g, image, xImage, yImage, backColorParent);

                    if (!string.IsNullOrEmpty(text)) // disegno il testo
                    {
                        using (SolidBrush brsText = new SolidBrush(clrTesto))
                        using (StringFormat sfText = new StringFormat(sf))
                        {
                            sfText.LineAlignment = StringAlignment.Center;
                            sfText.Trimming = StringTrimming.EllipsisCharacter;
                            if (image != null)
                            {
                                g.DrawImage(image, xImage, yImage, image.Width, image.Height);
                                rect.Location = new Point((int)ptDrawText.X, rect.Y);
                                rect.Size = new Size((int)(rect.Width - ptDrawText.X), rect.Height);
                                rect.Inflate(-3, 0);
                                // Shrinking the area can make its width negative while a control
                                // is being resized, and nothing is drawn then.
                                if (rect.Width >= 0 && rect.Height >= 0)
                                    g.DrawString(text, font, brsText, rect, sfText);
                            }
                            else
                            {
                                rect.Inflate(-3, 0);
                                Font fontScaled = font;
                                if (adattaFont)
                                    fontScaled = MetodiComuni.AdattaFont(g, text, font, rect.Size, sfText);
                                if (rect.Width >= 0 && rect.Height >= 0)
                                    g.DrawString(text, fontScaled, brsText, rect, sfText);
                            }
                        }
                    }

                    return;
                }

                if (image != null)
                    g.DrawImage(image, xImage, yImage, image.Width, image.Height);

                if (!string.IsNullOrEmpty(text))
                {
                    using (SolidBrush brsText = new SolidBrush(clrTesto))
                    using (StringFormat sfText = new StringFormat(sf))
                    {
                        sfText.LineAlignment = StringAlignment.Center;
                        sfText.Trimming = StringTrimming.EllipsisCharacter;
                        Font fontScaled = font;
                        if (adattaFont)
                            fontScaled = MetodiComuni.AdattaFont(g, text, font, rect.Size, sfText);
                        if (image != null)
                        {
                            g.DrawImage(image, xImage, yImage, image.Width, image.Height);
                            rect.Location = new Point((int)ptDrawText.X, rect.Y);
                            rect.Size = new Size((int)(rect.Width - ptDrawText.X), rect.Height);
                            rect.Inflate(-3, 0);
                            if (rect.Width >= 0 && rect.Height >= 0)
                                g.DrawString(text, fontScaled, brsText, rect, sfText);
                        }
                        else
                        {
                            rect.Inflate(-3, 0);
                            if (rect.Width >= 0 && rect.Height >= 0)
                                g.DrawString(text, fontScaled, brsText, rect, sfText);
                        }
                    }
                }
            }
            g.SmoothingMode = smothingModePre;
            g.InterpolationMode = interpolationModePre;
        }

        private static void DisegnaBottoneStile3(
                    System.Drawing.Graphics g, Rectangle rect, string text,
                    System.Drawing.Font font, System.Drawing.Image image, Nullable<Color> backColor, Nullable<Color> foreColor,
                    System.Drawing.Color backColorParent, StatoControllo stato, StringFormat sf,
                    bool enabled, bool isFocused, bool isBottoneDefault, bool soloSfondo, StileBottone stile, bool adattaFont, int quantita
            )
        {
            System.Drawing.Drawing2D.SmoothingMode smothingModePre = g.SmoothingMode;
            System.Drawing.Drawing2D.InterpolationMode interpolationModePre = g.InterpolationMode;
            // Zero-sized rectangles return early, before any brush that would throw on an empty
            // rectangle is created.
            if (rect == Rectangle.Empty || rect.Width == 0 || rect.Height == 0)
                return;

            // Corner radius of the rounded border in pixels.
            float curvature = 2.0f;
            Rectangle rectExterio = rect;

            Color bottoneStart = Color.FromArgb(235, 235, 235),
                bottoneEnd = Color.FromArgb(207, 207, 207),
                bottoneEvidenziazione = Color.FromArgb(100, 255, 255, 255),
                bordoEsterno = Color.FromArgb(112, 112, 112),
                bordoInterno = Color.FromArgb(200, 255, 255, 255),
                testo = Color.Black;

            if (foreColor != null)
            {
                testo = (Color)foreColor;
            }

            if (enabled)
            {
                switch (stato)
                {
                    case StatoControllo.Normale:
                    default:
                        switch (stile)
                        {
                            case StileBottone.Light:
                                bottoneStart = Color.FromArgb(240, 240, 240);
                                bottoneEnd = Color.FromArgb(231, 231, 231);
                                break;
                            case StileBottone.Dark:
                                bottoneEnd = Color.FromArgb(172, 186, 208);
                                bottoneStart = Color.FromArgb(212, 219, 231);
                                bottoneEvidenziazione = Color.FromArgb(50, 255, 255, 255);
                                break;
                            case StileBottone.Normale:
                            default:
                                break;
                        }
                        if (isFocused)
                        {
                            bordoInterno = Color.FromArgb(72, 216, 251);
                            bordoEsterno = Color.FromArgb(60, 127, 177);
                        }
                        break;
                    case StatoControllo.MouseOver:
                        bottoneStart = Color.FromArgb(216, 246, 255);
                        bottoneEnd = Color.FromArgb(167, 217, 245);
                        bordoEsterno = Color.FromArgb(60, 127, 177);
                        bottoneEvidenziazione = Color.FromArgb(90, 255, 255, 255);
                        break;
                    case StatoControllo.Premuto:
                        switch (stile)
                        {
                            case StileBottone.Normale:
                            default:
                                bottoneStart = Color.FromArgb(202, 241, 255);
                                bottoneEnd = Color.FromArgb(104, 179, 219);
                                bordoEsterno = Color.FromArgb(44, 98, 139);
                                bottoneEvidenziazione = Color.FromArgb(100, 255, 255, 255);
                                bordoInterno = Color.FromArgb(100, 125, 137, 145);
                                break;

                            case StileBottone.Light:
                                bottoneStart = Color.FromArgb(210, 242, 254);
                                bottoneEnd = Color.FromArgb(175, 220, 241);
                                bordoEsterno = Color.FromArgb(44, 98, 139);
                                bottoneEvidenziazione = Color.FromArgb(50, 255, 255, 255);
                                bordoInterno = Color.FromArgb(100, 125, 137, 145);
                                break;

                            case StileBottone.Dark:
                                bottoneEnd = Color.FromArgb(104, 129, 169);
                                bottoneStart = Color.FromArgb(144, 162, 192);
                                bordoEsterno = Color.FromArgb(44, 98, 139);
                                bottoneEvidenziazione = Color.FromArgb(50, 255, 255, 255);
                                bordoInterno = Color.FromArgb(100, 125, 137, 145);
                                break;
                        }
                        break;
                }

                //Abbasso lo spessore di un pixel per disegnare anche le zone interne al bordo
                rectExterio.Inflate(-1, -1);

                if (rectExterio.Width > 0 && rectExterio.Height > 0)
                {
                    //Disegno lo sfondo del bottone
                    using (Brush bottoneBrush = new LinearGradientBrush(rectExterio, bottoneStart, bottoneEnd, LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(bottoneBrush, rectExterio);
                    }

                    //Disegno la sfumatura sulla parte superiore del bottone
                    rectExterio = new Rectangle(rectExterio.X, rectExterio.Y, rectExterio.Width, (int)(Math.Truncate((decimal)rectExterio.Height / 2)));
                    //Disegno del rettangolo interno
                    using (Brush evidenziazioneBrush = new SolidBrush(bottoneEvidenziazione))
                    {
                        g.FillRectangle(evidenziazioneBrush, rectExterio);
                    }
                }
            }
            else // BUTTON DISABLED
            {
                testo = Color.FromArgb(175, 175, 175);
                bordoEsterno = Color.FromArgb(173, 178, 181);

                //Abbasso lo spessore di un pixel per disegnare anche le zone
                //interne al bordo
                rectExterio.Inflate(-1, -1);

                if (rectExterio.Width > 0 && rectExterio.Height > 0)
                {
                    using (Brush backBrush = new SolidBrush(Color.FromArgb(244, 244, 244)))
                    {
                        g.FillRectangle(backBrush, rectExterio);
                    }
                }
            }

            //Disegno del bordo
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            Rectangle r = rect;
            // Width and height are reduced by one so the 1-pixel pen of DrawPath stays inside the
            // rectangle on the right and bottom.
            r.Width = r.Width - 1;
            r.Height = r.Height - 1;

            if (r.Width > 0 && r.Height > 0)
            {
                // RoundRect deve avere gli stessi parametri di SoccorsoIstruttore..., tranne curvature
                using (GraphicsPath gp = RoundRect(r, curvature))
                using (Pen pen1 = new Pen(bordoEsterno))
                {
                    g.DrawPath(pen1, gp);
                }
            }

            // The inner border is inset one pixel on every side, hence −1 for the offset and −3 in
            // total with the pen width.
            r = rect;
            r.X += 1;
            r.Y += 1;
            r.Width -= 3;
            r.Height -= 3;

            if (r.Width > 0 && r.Height > 0)
            {
                // RoundRect deve avere gli stessi parametri di SoccorsoIstruttore..., tranne curvature
                using (GraphicsPath gp = RoundRect(r, curvature))
                using (Pen pen2 = new Pen(bordoInterno))
                {
                    g.DrawPath(pen2, gp);
                }
            }

            // These metods draw the button inside using the background, image and text

            // Disegno del testo e dell' immagine
            if (!soloSfondo)
            {
                // spazio tra bordi e immagini
                int spaceImagesToBordersW = 7;
                //spazio tra immagine e testo
                int spaceImageWithText = 7;

                //recupero le coordinate
                int x = rect.X;
                int y = rect.Y;
                int w = rect.Width;
                int h = rect.Height;
                int xImage = 0;
                int yImage = 0;

                PointF ptDrawText;

                if (image != null)
                {
                    if (text.Length == 0)
                        xImage = x + (w - image.Width) / 2;
                    else
                        xImage = x + spaceImagesToBordersW;

                    yImage = y + (h - image.Height) / 2;
                    ptDrawText = new PointF(x + spaceImagesToBordersW + image.Width + spaceImageWithText, y + (h - font.Height) / 2);
                }
                else
                {
                    // recupero l'array delle posizioni
                    SizeF strSize = g.MeasureString(text.Replace("&", ""), font);
                    float textWidth = strSize.Width;
                    ptDrawText = new PointF(x + (w - textWidth) / 2, y + (h - font.Height) / 2);
                }

                // BUTTON DISABLED
                if (!enabled)
                {
                    if (image != null)//disegno l'immagine
                        ControlPaint.DrawImageDisabled(g, image, xImage, yImage, backColorParent);

                    using (SolidBrush textBrush = new SolidBrush(testo))
                    {
                        using (StringFormat format = new StringFormat(sf))
                        {
                            format.LineAlignment = StringAlignment.Center;
                            format.Trimming = StringTrimming.EllipsisCharacter;
                            if (image != null)
                            {
                                g.DrawImage(image, xImage, yImage, image.Width, image.Height);
                                rect.Location = new Point((int)ptDrawText.X, rect.Y);
                                rect.Size = new Size((int)(rect.Width - ptDrawText.X), rect.Height);
                                rect.Inflate(-3, 0);
                                // durante un'espansione del controllo la larghezza puo' passare per valori negativi
                                if (rect.Width >= 0 && rect.Height >= 0)
                                    g.DrawString(text, font, textBrush, rect, format);
                            }
                            else
                            {
                                rect.Inflate(-3, 0);
                                Font fontScaled = font;
                                if (adattaFont)
                                    fontScaled = MetodiComuni.AdattaFont(g, text, font, rect.Size, format);
                                // la larghezza potrebbe passare per valori negativi
                                if (rect.Width >= 0 && rect.Height >= 0)
                                    g.DrawString(text, fontScaled, textBrush, rect, format);
                            }
                        }
                    }
                    return;
                }

                // BUTTON ENABLED
                using (SolidBrush textBrush = new SolidBrush(testo))
                {
                    using (StringFormat format = new StringFormat(sf))
                    {
                        format.LineAlignment = StringAlignment.Center;
                        format.Trimming = StringTrimming.EllipsisCharacter;

                        // The font is fitted to the whole button before the area is narrowed for
                        // the image, so next to an image it can still be clipped, and trimming
                        // then adds an ellipsis.
                        Font fontScaled = font;
                        if (adattaFont)
                            fontScaled = MetodiComuni.AdattaFont(g, text, font, rect.Size, format);
                        if (image != null)
                        {
                            g.DrawImage(image, xImage, yImage, image.Width, image.Height);
                            rect.Location = new Point((int)ptDrawText.X, rect.Y);
                            rect.Size = new Size((int)(rect.Width - ptDrawText.X), rect.Height);
                            rect.Inflate(-3, 0);
                            if (rect.Width >= 0 && rect.Height >= 0)
                                g.DrawString(text, fontScaled, textBrush, rect, format);
                        }
                        else
                        {
                            rect.Inflate(-3, 0);
                            if (rect.Width >= 0 && rect.Height >= 0)
                                g.DrawString(text, fontScaled, textBrush, rect, format);
                        }
                    }
                }
            }
            g.SmoothingMode = smothingModePre;
            g.InterpolationMode = interpolationModePre;
        }

        ///<summary>
        /// Metodo per disegnare il bottone nello stile del WinXP
        ///</summary>
        ///<param name="g">Il Device Context</param>
        ///<param name="rect">Il rettangolo al cui interno disegnare il bottone</param>
        ///<param name="text">Il testo da visualizzare nel bottone</param>
        ///<param name="font">Il Font del testo da visualizzare</param>
        ///<param name="image">L'immagine eventualmente da disegnare</param>
        ///<param name="backColor">Il colore di sfondo</param>
        ///<param name="foreColor">Il colore di primo piano</param>
        ///<param name="backColorParent">Il colore sfondo del parent</param>
        ///<param name="stato">Lo stato del controllo. Sono previsti: Normale, MouseOver, Premuto</param>
        ///<param name="sf">Oggetto StringFormat per la visualizzazione del testo</param>
        ///<param name="enabled">variabile booleana che indica se il controllo è abilitato</param>
        ///<param name="isFocused">variabile booleana che indica se il controllo ha il fuoco</param>
        ///<param name="isBottoneDefault">variabile booleana che indica se il bottone è di default</param>
        public static void DisegnaBottoneXP(
            System.Drawing.Graphics g, Rectangle rect, string text,
            System.Drawing.Font font, System.Drawing.Image image, Nullable<Color> backColor, Nullable<Color> foreColor,
            System.Drawing.Color backColorParent, StatoControllo stato, StringFormat sf,
            bool enabled, bool isFocused, bool isBottoneDefault
            )
        {

            #region Inizializzo i colori per lo stile XP
            Color bordoEsternoInternoNormale1 = Color.FromArgb(236, 235, 230),
                bordoEsternoInternoNormale2 = Color.FromArgb(226, 223, 214),
                bordoEsternoInternoNormale3 = Color.FromArgb(214, 208, 197),
                bordoButtonDefault1 = Color.FromArgb(206, 231, 255),
                bordoButtonDefault2 = Color.FromArgb(188, 212, 246),
                bordoButtonDefault3 = Color.FromArgb(137, 173, 228),
                bordoButtonDefault4 = Color.FromArgb(105, 130, 238),
                bordoInternoMouseOver1 = Color.FromArgb(255, 240, 207),
                bordoInternoMouseOver2 = Color.FromArgb(253, 216, 137),
                bordoInternoMouseOver3 = Color.FromArgb(248, 178, 48),
                bordoInternoMouseOver4 = Color.FromArgb(229, 151, 0),
                bordoEsternoXP1 = Color.FromArgb(0, 60, 116),
                bordoEsternoXP2 = Color.FromArgb(85, 125, 162),
                bordoEsternoXP3 = Color.FromArgb(192, 85, 125, 162),
                bordoGhostPremuto1 = Color.FromArgb(209, 204, 192),
                bordoGhostPremuto2 = Color.FromArgb(220, 216, 207),
                bordoGhostPremuto3 = Color.FromArgb(234, 233, 227),
                bordoGhostPremuto4 = Color.FromArgb(242, 241, 238),
                bordoGhostDisable1 = Color.FromArgb(201, 199, 186),
                bordoGhostDisable2 = Color.FromArgb(170, 201, 199, 186);
            #endregion

            #region Inizializzo le misure di spazi interni e di immagini
            int spaceImagesToBordersW = 7, //spazio tra bordi e immagini
                spaceImageWithText = 7; //spazio tra immagine e testo
                #endregion

            #region Recupero coordinate per bottone e immagini

            //recupero le coordinate
            int x = rect.X;
            int y = rect.Y;
            int w = rect.Width;
            int h = rect.Height;
            int xImage = 0;
            int yImage = 0;
            PointF ptDrawText;

            // The two vertical strips just inside the left and right edges are coloured for
            // default and hover buttons.
            Rectangle[] claims = new Rectangle[]
			{
				new Rectangle(x+2, y+4, 2,h-8),
				new Rectangle(x+w-4, y+4, 2, h-8)
			};
            // Eight 2×2 squares at the corners soften the rounded XP corners once they are filled
            // translucently.
            Rectangle[] ghost = new Rectangle[]
			{
				new Rectangle(x+2, y+1, 2,2),
				new Rectangle(x+1, y+2, 2,2),
				new Rectangle(x+w-4, y+1, 2,2),
				new Rectangle(x+w-3, y+2, 2,2),
				new Rectangle(x+2, y+h-3, 2,2),
				new Rectangle(x+1, y+h-4, 2,2),
				new Rectangle(x+w-4, y+h-3, 2,2),
				new Rectangle(x+w-3, y+h-4, 2,2)
			};
            #endregion

            Pen p1 = new Pen(bordoEsternoInternoNormale1);

            #region Recupero informazioni relative all'immagine e al testo da disegnare
            if (image != null)
            {
                if (text.Length == 0)
                    xImage = x + (w - image.Width) / 2;
                else
                    xImage = x + spaceImagesToBordersW;

                yImage = y + (h - image.Height) / 2;
                ptDrawText = new PointF(x + spaceImagesToBordersW + image.Width + spaceImageWithText, y + (h - font.Height) / 2);
            }
            else
            {
                // recupero l'array delle posizioni
                SizeF strSize = g.MeasureString(text.Replace("&", ""), font);
                float textWidth = strSize.Width;
                ptDrawText = new PointF(x + (w - textWidth) / 2, y + (h - font.Height) / 2);
            }
            #endregion

            // Gamma-corrected compositing is set on the caller's Graphics and is not restored
            // afterwards.
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.GammaCorrected;

            if (!enabled)
            {
                //BUTTON DISABLED

                #region Disegno il bordo del controllo ( per i bottoni con stato disable )

                // disegna il retino del bottone
                using (SolidBrush brs = new SolidBrush(Color.FromArgb(245, 244, 234)))
                {
                    // The disabled background leaves a 2-pixel frame for the border lines drawn
                    // next.
                    g.FillRectangle(brs, x + 2, y + 2, w - 4, h - 4);
                }
                p1.Color = bordoGhostDisable1;
                g.DrawLine(p1, x + 3, y + 1, x + w - 4, y + 1);
                g.DrawLine(p1, x + 3, y + h - 2, x + w - 4, y + h - 2);
                g.DrawLine(p1, x + 1, y + 3, x + 1, y + h - 4);
                g.DrawLine(p1, x + w - 2, y + 3, x + w - 2, y + h - 4);

                p1.Color = bordoGhostDisable2;
                // The short diagonal strokes at each corner, drawn in a semi-transparent colour,
                // round the outline.
                g.DrawLine(p1, x + 1, y + 2, x + 2, y + 1);
                g.DrawLine(p1, x + 1, y + h - 3, x + 2, y + h - 2);
                g.DrawLine(p1, x + w - 2, y + 2, x + w - 3, y + 1);
                g.DrawLine(p1, x + w - 2, y + h - 3, x + w - 3, y + h - 2);

                using (SolidBrush brs = new SolidBrush(Color.FromArgb(64, 201, 199, 186)))
                {
                    g.FillRectangles(brs, ghost);
                }
                #endregion

                #region Disegno l'immagine all'interno del controllo
                if (image != null)//disegno l'immagine
                    ControlPaint.DrawImageDisabled(g, image, xImage, yImage, backColorParent);
                #endregion

                #region Disegno il testo all'interno del controllo
                using (SolidBrush textBrushDisabled = new SolidBrush(Color.FromArgb(93, 93, 93)))
                {
                    if (foreColor != null)
                        textBrushDisabled.Color = (Color)foreColor;

                    using (StringFormat format = new StringFormat(sf))
                    {
                        format.LineAlignment = StringAlignment.Center;
                        format.Trimming = StringTrimming.EllipsisCharacter;
                        if (image != null)
                        {
                            g.DrawImage(image, xImage, yImage, image.Width, image.Height);
                            rect.Location = new Point((int)ptDrawText.X, rect.Y);
                            rect.Size = new Size((int)(rect.Width - ptDrawText.X), rect.Height);
                            rect.Inflate(-3, 0);
                            g.DrawString(text, font, textBrushDisabled, rect, format);
                        }
                        else
                        {
                            rect.Inflate(-3, 0);
                            // Without an image the font is always fitted to the area here,
                            // whatever the caller asks for elsewhere.
                            Font fontScaled = MetodiComuni.AdattaFont(g, text, font, rect.Size, format);
                            g.DrawString(text, fontScaled, textBrushDisabled, rect, format);
                        }
                    }
                }
                #endregion

                // The gradient pens are not created yet on this path, so only p1 needs disposing
                // before returning.
                p1.Dispose();
                return;
            }

            Pen pGradient1;
            using (LinearGradientBrush gr1 = new LinearGradientBrush(
                       rect,
                       Color.FromArgb(245, 244, 242),
                       Color.FromArgb(64, 186, 174, 160),
                       90
                   ))
            {
                pGradient1 = new Pen(gr1);
            }

            Pen pGradient2;
            using (LinearGradientBrush gr1 = new LinearGradientBrush(
                        rect,
                        Color.FromArgb(240, 238, 234),
                        Color.FromArgb(64, 175, 168, 142),
                        90
                    ))
            {
                pGradient2 = new Pen(gr1);
            }

            Pen pGradient3;
            using (LinearGradientBrush gr1 = new LinearGradientBrush(
                    rect,
                    Color.FromArgb(216, 212, 203),
                    Color.FromArgb(218, 216, 207),
                    90
                ))
            {
                pGradient3 = new Pen(gr1);
            }

            Pen pGradient4;
            using (LinearGradientBrush gr1 = new LinearGradientBrush(
                    rect,
                    Color.FromArgb(221, 218, 209),
                    Color.FromArgb(223, 222, 214),
                    90
                ))
            {
                pGradient4 = new Pen(gr1);
            }


            using (Brush gr1 = new LinearGradientBrush(
                rect,
                Color.FromArgb(64, 171, 168, 137),
                Color.FromArgb(92, 255, 255, 255),
                85
            ))
            {
                // A translucent overlay over the whole rectangle gives the XP shading under every
                // enabled state.
                g.FillRectangle(gr1, new Rectangle(x, y, w, h));
            }


            // Without a custom colour the gradient ends on the standard XP face colour.
            Color backColorStart = backColor != null ? (Color)backColor : Color.FromArgb(240, 240, 234);

            switch (stato)
            {
                #region Stato Normal
                case StatoControllo.Normale:

                    #region Disegno il bordo del controllo ( per i bottoni con stato normal)

                    // disegna il retino del bottone
                    using (Brush brs = new LinearGradientBrush(
                            rect,
                            Color.FromArgb(255, 255, 255),
                            backColorStart,
                            90))
                    {
                        g.FillRectangle(brs, x + 2, y + 2, w - 4, h - 4);
                    }

                    // The shaded lower edge, the right-hand gradient lines and the default-button
                    // border are drawn only with the standard colour. A custom back colour shows
                    // only its own gradient.
                    if (backColor == null)
                    {
                        p1.Color = bordoEsternoInternoNormale1;
                        g.DrawLine(p1, x + 2, y + h - 5, x + w - 2, y + h - 5);
                        p1.Color = bordoEsternoInternoNormale2;
                        g.DrawLine(p1, x + 2, y + h - 4, x + w - 2, y + h - 4);
                        p1.Color = bordoEsternoInternoNormale3;
                        g.DrawLine(p1, x + 2, y + h - 3, x + w - 2, y + h - 3);

                        g.DrawLine(pGradient1, x + w - 4, y + 4, x + w - 4, y + h - 5);
                        g.DrawLine(pGradient2, x + w - 3, y + 4, x + w - 3, y + h - 5);

                        if (isBottoneDefault)
                        {
                            // disegno il retino del bottone secondo lo stile default
                            using (Brush backBrush = new LinearGradientBrush(
                                               rect,
                                               Color.FromArgb(186, 211, 245),
                                               Color.FromArgb(137, 173, 228),
                                               90))
                            {
                                g.FillRectangles(backBrush, claims);
                            }

                            #region Disegno bordo per i bottoni di default ( hanno un bordo particolare )
                            p1.Color = bordoButtonDefault1;
                            g.DrawLine(p1, x + 2, y + 2, x + w - 3, y + 2);
                            p1.Color = bordoButtonDefault2;
                            g.DrawLine(p1, x + 2, y + 3, x + w - 3, y + 3);

                            p1.Color = bordoButtonDefault3;
                            g.DrawLine(p1, x + 2, y + h - 4, x + w - 3, y + h - 4);
                            p1.Color = bordoButtonDefault4;
                            g.DrawLine(p1, x + 2, y + h - 3, x + w - 3, y + h - 3);
                            #endregion
                        }
                    }
                    #endregion

                    break;
                #endregion
                #region Stato MouseOver
                case StatoControllo.MouseOver:

                    #region Disegno il bordo del controllo ( per i bottoni con stato mouse over )

                    // disegna il retino del bottone
                    using (Brush brs = new LinearGradientBrush(
                            rect,
                            Color.FromArgb(255, 255, 255),
                            backColorStart,
                            90))
                    {
                        g.FillRectangle(brs, x + 2, y + 2, x + w - 4, y + (h - 1) - 6);
                    }

                    if (backColor == null)
                    {
                        p1.Color = bordoEsternoInternoNormale1;
                        g.DrawLine(p1, x + 2, y + (h - 1) - 4, x + w - 4, y + (h - 1) - 4);
                        p1.Color = bordoEsternoInternoNormale2;
                        g.DrawLine(p1, x + 2, y + (h - 1) - 3, x + w - 4, y + (h - 1) - 3);
                        p1.Color = bordoEsternoInternoNormale3;
                        g.DrawLine(p1, x + 2, y + (h - 1) - 2, x + w - 4, y + (h - 1) - 2);

                        g.DrawLine(pGradient1, x + w - 4, y + 4, x + w - 4, y + h - 5);
                        g.DrawLine(pGradient2, x + w - 3, y + 4, x + w - 3, y + h - 5);

                        #region Disegno il colore di sfondo del bordo
                        // disegna retino secondario del bottone
                        using (Brush brs = new LinearGradientBrush(
                                rect,
                                Color.FromArgb(253, 216, 137),
                                Color.FromArgb(248, 178, 48),
                                90))
                        {
                            g.FillRectangles(brs, claims);
                        }
                        #endregion

                        #region Disegno la linea di delimitazione ( per i bottoni con stato mouse over )
                        p1.Color = bordoInternoMouseOver3;
                        g.DrawLine(p1, x + 2, y + (h - 1) - 3, x + w - 3, y + (h - 1) - 3);
                        p1.Color = bordoInternoMouseOver4;
                        g.DrawLine(p1, x + 2, y + (h - 1) - 2, x + w - 3, y + (h - 1) - 2);
                        p1.Color = bordoInternoMouseOver1;
                        g.DrawLine(p1, x + 2, y + 2, x + w - 3, y + 2);
                        p1.Color = bordoInternoMouseOver2;
                        g.DrawLine(p1, x + 2, y + 3, x + w - 3, y + 3);

                        // The last two lower lines are drawn again so they stay on top of
                        // everything drawn before them.
                        p1.Color = bordoInternoMouseOver3;
                        g.DrawLine(p1, x + 2, y + (h - 1) - 3, x + w - 3, y + (h - 1) - 3);
                        p1.Color = bordoInternoMouseOver4;
                        g.DrawLine(p1, x + 2, y + (h - 1) - 2, x + w - 3, y + (h - 1) - 2);
                        #endregion
                    }
                    #endregion

                    break;
                #endregion
                #region Stato Premuto del controllo
                case StatoControllo.Premuto:

                    #region Disegno il bordo del controllo ( per i bottoni con stato premuto )

                    // disegna il retino del bottone
                    using (Brush brs = new LinearGradientBrush(
                            rect,
                            Color.FromArgb(229, 228, 221),
                            Color.FromArgb(226, 226, 218),
                            90))
                    {
                        // In the pressed state the face starts 4 pixels down, and the top lines
                        // are darker, which makes the button look pushed in.
                        g.FillRectangle(brs, x + 2, y + 4, w - 4, h - 8);
                    }

                    g.DrawLine(pGradient3, x + 2, y + 3, x + 2, y + h - 4);
                    g.DrawLine(pGradient4, x + 3, y + 3, x + 3, y + h - 4);

                    p1.Color = bordoGhostPremuto1;
                    g.DrawLine(p1, x + 2, y + 2, x + w - 3, y + 2);
                    p1.Color = bordoGhostPremuto2;
                    g.DrawLine(p1, x + 2, y + 3, x + w - 3, y + 3);

                    p1.Color = bordoGhostPremuto3;
                    g.DrawLine(p1, x + 2, y + h - 4, x + w - 3, y + h - 4);
                    p1.Color = bordoGhostPremuto4;
                    g.DrawLine(p1, x + 2, y + h - 3, x + w - 3, y + h - 3);
                    #endregion

                    break;
                    #endregion
            }

            #region Disegno il bordo del controllo comune a tutti gli stati tranne: disable
            // The outer border and the corner squares below are drawn for every enabled state,
            // after the state-specific drawing so they stay on top.
            p1.Color = bordoEsternoXP2;
            g.DrawLine(p1, x + 1, y + 3, x + 3, y + 1);
            g.DrawLine(p1, x + w - 2, y + 3, x + w - 4, y + 1);
            g.DrawLine(p1, x + 1, y + h - 4, x + 3, y + h - 2);
            g.DrawLine(p1, x + w - 2, y + h - 4, x + w - 4, y + h - 2);

            p1.Color = bordoEsternoXP3;
            g.DrawLine(p1, x + 1, y + 2, x + 2, y + 1);
            g.DrawLine(p1, x + 1, y + h - 3, x + 2, y + h - 2);
            g.DrawLine(p1, x + w - 2, y + 2, x + w - 3, y + 1);
            g.DrawLine(p1, x + w - 2, y + h - 3, x + w - 3, y + h - 2);


            p1.Color = bordoEsternoXP1;
            g.DrawLine(p1, x + 3, y + 1, x + w - 4, y + 1);
            g.DrawLine(p1, x + 3, y + h - 2, x + w - 4, y + h - 2);
            g.DrawLine(p1, x + 1, y + 3, x + 1, y + h - 4);
            g.DrawLine(p1, x + w - 2, y + 3, x + w - 2, y + h - 4);

            using (Brush brs = new SolidBrush(Color.FromArgb(92, 85, 125, 162)))
            {
                g.FillRectangles(brs, ghost);
            }
            #endregion

            #region Disegno del rettangolo perimetrale per cambiare stile di focus, quando il controllo entra in focus
            // The dotted focus rectangle sits 3 pixels inside the edge, inside the XP border.
            if (isFocused)
            {
                ControlPaint.DrawFocusRectangle(
                    g,
                    new Rectangle(x + 3, y + 3, w - 6, h - 6),
                    Color.Black,
                    Color.FromArgb(240, 240, 234)
                    );
            }
            #endregion

            #region Disegno l'immagine e il testo da visualizzare della label dello strumento
            // The system brush is shared and must not be disposed. Only a brush created from
            // foreColor is disposed below.
            Brush textBrush = SystemBrushes.ControlText;
            if (foreColor != null)
                textBrush = new SolidBrush((Color)foreColor);

            using (StringFormat format = new StringFormat(sf))
            {
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                if (image != null)
                {
                    g.DrawImage(image, xImage, yImage, image.Width, image.Height);
                    rect.Location = new Point((int)ptDrawText.X, rect.Y);
                    rect.Size = new Size((int)(rect.Width - ptDrawText.X), rect.Height);
                    rect.Inflate(-3, 0);
                    g.DrawString(text, font, textBrush, rect, format);
                }
                else
                {
                    rect.Inflate(-3, 0);
                    Font fontScaled = MetodiComuni.AdattaFont(g, text, font, rect.Size, format);
                    g.DrawString(text, fontScaled, textBrush, rect, format);
                }
            }

            if (foreColor != null)
                textBrush.Dispose();
            #endregion

            pGradient1.Dispose();
            pGradient2.Dispose();
            pGradient3.Dispose();
            pGradient4.Dispose();

            p1.Dispose();
        }

        ///<summary>
        /// Questo metodo permette di adattare il font del testo in base alla dimensione del
        /// controllo in cui viene disegnato
        /// Viene inizialmente aumentato il font nel caso in cui con i due passi precedentemente eseguiti
        /// ancora il font non è delle dimensioni esatte per scrivere la stringa all'interno delle bounds del controllo
        /// e viene chiamata la MeasureString restituisce la dimensione che la stringa occupa in parallelo viene
        /// adattato il font per far entrare la stringa all'interno del controllo
        /// </summary>
        /// <param name="g">Graphics sul quale opero la trasformazione</param>
        /// <param name="text">Testo di cui calcolare le dimensioni</param>
        /// <param name="fontStart">Font iniziale</param>
        /// <param name="bounds">bounds di contenimento della stringa</param>
        ///<param name="sf">Format della stringa da disegnare</param>
        public static Font AdattaFont(Graphics g, string text, Font fontStart, Size bounds, StringFormat sf, bool onlyHeight = false)
        {
            float minDimFont = 8;
            return AdattaFont(g, text, fontStart, bounds, sf, false, false, minDimFont, onlyHeight);
        }
        public static Font AdattaFont(Graphics g, string text, Font fontStart, Size bounds, StringFormat sf, bool includiCaratteriSpeciali, bool canGrow, bool onlyHeight = false)
        {
            float minDimFont = 8;
            return AdattaFont(g, text, fontStart, bounds, sf, canGrow, includiCaratteriSpeciali, minDimFont, onlyHeight);
        }
        public static Font AdattaFont(Graphics g, string text, Font fontStart, Size bounds, StringFormat sf, bool canGrow, bool includiCaratteriSpeciali, float minDimFont, bool onlyHeight = false)
        {
            // The result is always a new Font, even when no resizing happens, so the caller owns
            // it and must dispose it. The font passed in is never modified.
            Font fontScaled = fontStart.Clone() as Font;

            if (!string.IsNullOrEmpty(text))
            {
                #region Elimino gli spazi iniziali e finali e i caratteri speciali dal testo
                // Unless special characters are kept, line breaks, tabs and the punctuation . , ;
                // - _ become spaces. This lets word wrapping break at them, so a long code like
                // "A-B-C" can wrap instead of forcing a smaller font.
                if (!includiCaratteriSpeciali)
                {
                    text = text.Trim();
                    text = text.Replace(System.Environment.NewLine, " ");
                    text = text.Replace("\n", " ");
                    text = text.Replace("\r", " ");
                    text = text.Replace(".", " ");
                    text = text.Replace("\t", " ");
                    text = text.Replace(",", " ");
                    text = text.Replace(";", " ");
                    text = text.Replace("-", " ");
                    text = text.Replace("_", " ");
                }
                #endregion

                bool replaceFont = true;
                sf = sf.Clone() as StringFormat;
                // The StringFormat is cloned before its flags are changed, so the caller's format
                // stays untouched. The clone is disposed at the end of this block.
                sf.FormatFlags |= StringFormatFlags.NoClip;
                sf.FormatFlags |= StringFormatFlags.FitBlackBox;
                // Measurement uses TextRenderer with word wrapping inside the given bounds. So the
                // width check fails only when a single word is wider than the area, and the height
                // check fails when the wrapped lines are too many.
                SizeF strSize = (SizeF)TextRenderer.MeasureText(text, fontScaled, bounds, TextFormatFlags.HorizontalCenter | TextFormatFlags.NoClipping | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding);

                if (strSize.Width > bounds.Width || strSize.Height > bounds.Height)
                {
                    // Each pass lowers the size by half a point, e.g. 12 → 11.5 → 11 … The loop
                    // stops as soon as the text fits.
                    while (strSize.Width > bounds.Width || strSize.Height > bounds.Height)
                    {
                        if (!replaceFont)
                            //se non c'è più un font da utilizzare esco
                            break;
                        //la dimensione del font viene ridotta di 0,5 punti a ogni passo
                        float newSizeInPix = fontScaled.SizeInPoints - 0.5f;
                        // When the next step would fall below minDimFont, the loop stops and the
                        // last size tried is returned even if the text still does not fit. With
                        // the default floor of 8, text is never shrunk below 8 points.
                        if (newSizeInPix < minDimFont)
                            replaceFont = false;
                        else
                        {
                            // Resized fonts always use the theme's font family, not the family of
                            // fontStart. Only the size and the style are carried over.
                            fontScaled = new Font(Tema.GetFontFamily(), newSizeInPix, fontScaled.Style);
                            strSize = (SizeF)TextRenderer.MeasureText(text, fontScaled, bounds, TextFormatFlags.HorizontalCenter | TextFormatFlags.NoClipping | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding);
                        }
                    }
                }
                else
                {
                    if (canGrow)
                    {
                        // Growth starts from the size rounded to a whole point, e.g. 9.3 → 9.
                        fontScaled = new Font(Tema.GetFontFamily(), (float)Math.Round(fontScaled.SizeInPoints), fontScaled.Style);
                        //+0.5f è perché altrimenti il range di ingrandimento che mi derivava dalla classe MeasureString era troppo stretto e non entrava nei <=
                        while (strSize.Height < bounds.Height && (onlyHeight || strSize.Width < bounds.Width))
                        {
                            float newSizeInPix = fontScaled.SizeInPoints + 0.5f;
                            fontScaled = new Font(Tema.GetFontFamily(), newSizeInPix, fontScaled.Style);
                            // The growth loop measures with Graphics.MeasureString, without
                            // wrapping or bounds, unlike the shrink loop, so the two loops can
                            // disagree near the limit.
                            strSize = g.MeasureString(text, fontScaled);
                        }
                        // The loop exits on the first size that no longer fits, so half a point is
                        // taken back. Example: 10.5 fits and 11 does not, giving 10.5.
                        fontScaled = new Font(Tema.GetFontFamily(), fontScaled.SizeInPoints - 0.5f, fontScaled.Style);
                    }
                }
                sf.Dispose();
            }
            return fontScaled;
        }

        // Verifico se il messaggio è riconducibile all'interazione con mouse/tastiera
        public static bool IsMessaggioInterazione(Message m)
        {
            // Keyboard messages, button presses and double clicks on both client and non-client
            // areas, plus activation and the wheel, count as interaction. Client-area mouse moves
            // and client-area button-up messages do not.
            if (
                    m.Msg == 0x06 //WM_ACTIVATE

                    || m.Msg == 0x21 //WM_MOUSEACTIVATE
                    || m.Msg == 0xa0 //WM_NCMOUSEMOVE
                    || m.Msg == 0xa1 //WM_NCLBUTTONDOWN
                    || m.Msg == 0xa2 //WM_NCLBUTTONUP
                    || m.Msg == 0xa3 //WM_NCLBUTTONDBLCLK
                    || m.Msg == 0xa4 //WM_NCRBUTTONDOWN
                    || m.Msg == 0xa5 //WM_NCRBUTTONUP
                    || m.Msg == 0xa6 //WM_NCRBUTTONDBLCLK
                    || m.Msg == 0xa7 //WM_NCMBUTTONDOWN
                    || m.Msg == 0xa8 //WM_NCMBUTTONUP
                    || m.Msg == 0xa9 //WM_NCMBUTTONDBLCLK
                    || m.Msg == 0xab //WM_NCXBUTTONDOWN
                    || m.Msg == 0xac //WM_NCXBUTTONUP
                    || m.Msg == 0x100 //WM_KEYDOWN
                    || m.Msg == 0x101 //WM_KEYUP
                    || m.Msg == 0x102 //WM_CHAR
                    || m.Msg == 0x104 //WM_SYSKEYDOWN
                    || m.Msg == 0x105 //WM_SYSKEYUP
                    || m.Msg == 0x106 //WM_SYSCHAR
                    || m.Msg == 0x108 //WM_KEYLAST
                    || m.Msg == 0x201 //WM_LBUTTONDOWN
                    || m.Msg == 0x203 //WM_LBUTTONDBLCLK
                    || m.Msg == 0x204 //WM_RBUTTONDOWN
                    || m.Msg == 0x206 //WM_RBUTTONDBLCLK
                    || m.Msg == 0x207 //WM_MBUTTONDOWN
                    || m.Msg == 0x209 //WM_MBUTTONDBLCLK
                    || m.Msg == 0x20A //WM_MOUSEWHEEL
                    || m.Msg == 0x20B //WM_XBUTTONDOWN
                    || m.Msg == 0x20D //WM_XBUTTONDBLCLK
                )
                return true;
            return false;
        }

        ///<summary>
        /// Questo metodo serve per capire se l'errore è occorso per problematiche di rete
        ///</summary>
        ///<param name="e">Exception</param>
        ///<returns>True se l'eccezione occorre per problemi di rete, false altrimenti</returns>
        public static bool IsEccezioneRete(Exception e)
        {
            bool isErroreRete = false;
            // Remoting, socket and web exceptions are treated as network failures. Inner
            // exceptions are not inspected, so a wrapped network error returns false.
            if (e is System.Runtime.Remoting.RemotingException ||
                e is System.Net.Sockets.SocketException ||
                e is System.Net.WebException
                )
                isErroreRete = true;
            return isErroreRete;
        }
        #endregion

        /// <summary>
        /// Classe per la gestione dei log
        /// </summary>
        public static class Log
        {
            ///<summary>
            /// Funzione che scrive un entry nel registro di sistema, con i dettagli passati. Per 
            /// vedere le informazioni scritte bisogna utilizzare il visualizzatore di eventi 
            /// (eventvwr.exe)
            ///</summary>
            ///<param name="entry">L'informazione da scrivere</param>
            ///<param name="tipo">Tipo dell'evento</param>
            ///<remarks>
            /// Il registro di sistema puo' contenere vari tipi di informazione:
            ///	- Errore
            ///	- Avviso
            ///	- Informazioni
            ///	- Errore di validita' di un servizio
            ///	- Errore di invalidita' di un servizio
            ///	 
            ///	I registri di sistema mantengono anche informazioni quali:
            ///	- Data e ora in cui viene registrato l'evento
            ///	- Categoria (categoria del contenuto [es. un componente .NET])
            ///	- Utente
            ///	- Computer
            ///	</remarks>
            public static void ScriviRegistroEventi(string entry, EventLogEntryType tipo)
            {
                try
                {
                    EventLog eventLog = new EventLog();
                    // Writing needs this event source to be registered. If it is missing and the
                    // process cannot create it, the exception is swallowed and nothing is logged.
                    eventLog.Source = "Lanrotia client";
                    eventLog.WriteEntry(entry, tipo);
                }
                catch
                {
                    //Nel caso non possa loggare l'errore nel registro di sistema non faccio niente 
                    //perchè non è così grave come errore di programma
                }
            }
        }

        /// <summary>
        /// Consiste in una lista di funzioni usate all'interno del progetto. Non richiedono dipendenze.
        /// </summary>
        public static class Generici
        {
            ///<summary>
            /// Effettuo l'apertura del link passato in input 
            ///</summary>
            ///<param name="url">Url da aprire</param>
            ///<param name="argomenti">Argomento stringa da passare in input</param>
            ///<remarks>
            /// La funzione in pratica crea un processo detacched per poter far partire i file eseguibili, 
            /// questo permette di non bloccare il main thread del client
            ///</remarks>
            public static void ApriLink(string url, string argomenti = null)
            {
                if (!string.IsNullOrEmpty(url))
                {
                    // Only names ending exactly in lower-case ".exe" or ".bat" are started as a
                    // new process with arguments. The comparison is case-sensitive, so ".EXE" goes
                    // to the shell branch and its arguments are dropped.
                    if (url.EndsWith(".exe") || url.EndsWith(".bat"))
                    {
                        Process p = new Process();
                        p.StartInfo.FileName = url;

                        if (!string.IsNullOrEmpty(argomenti))
                            p.StartInfo.Arguments = argomenti;

                        // The working directory is the folder of the program, so relative paths
                        // inside it resolve there. A bare file name gives an empty directory,
                        // meaning the current one.
                        p.StartInfo.WorkingDirectory = Path.GetDirectoryName(url);

                        // Start returns without waiting for the process to end, so the calling
                        // thread is not blocked.
                        p.Start();
                    }
                    else
                        Process.Start(url);
                }
            }
        }
    }
}
