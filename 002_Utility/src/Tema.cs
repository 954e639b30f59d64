using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Utility
{
	/// <summary>
	/// Tema grafico del client: stile e carattere dei controlli disegnati.
	/// </summary>
	public class Tema
	{
		private static Tema mCorrente = new Tema();

		public Tema()
		{
			ViewStyle = ClientViewStyle.Style1;
			FontFamily = SystemFonts.DefaultFont.FontFamily;
		}

		/// <summary>Il tema in uso.</summary>
		public static Tema Corrente
		{
			get { return mCorrente; }
			set { mCorrente = value; }
		}

		public ClientViewStyle ViewStyle { get; set; }

		public FontFamily FontFamily { get; set; }

		/// <summary>Carattere del tema in uso.</summary>
		public static FontFamily GetFontFamily()
		{
			return mCorrente.FontFamily;
		}
	}

	/// <summary>
	/// Impostazioni generali dell'interfaccia del client.
	/// </summary>
	public static class ImpostazioniGenerali
	{
		/// <summary>Se vero le dimensioni non vengono adattate alla risoluzione dello schermo.</summary>
		public static bool IsDisabilitaAutoDimensione { get; set; }

		/// <summary>Stile dell'interfaccia quando le opzioni dell'utente non lo indicano.</summary>
		public static EnumStileInterfaccia StileInterfacciaDefault { get; set; }
	}

	/// <summary>
	/// Formati comuni del client.
	/// </summary>
	public static class Costanti
	{
		/// <summary>Formato dei numeri decimali (impostato da MetodiComuni.SetNumeroCifreDecimali).</summary>
		public static string FormatoNumericoDecimale = "###,##0.00";
	}

	/// <summary>
	/// Funzioni di Windows.
	/// </summary>
	public static class WindowsAPI
	{
		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
	}

	/// <summary>
	/// Messaggi del client.
	/// </summary>
	public static class MyMessageBox
	{
		public static DialogResult Show(string testo, string titolo, MessageBoxButtons bottoni, MessageBoxIcon icona)
		{
			return MessageBox.Show(testo, titolo, bottoni, icona);
		}
	}

	/// <summary>
	/// Immagini delle risorse dell'applicazione.
	/// </summary>
	public enum TipoRisorsa
	{
		ImgCheckBox,
		ImgCheckBox_Checked,
		ImgCheckBox_Checked_Disabilitato,
		ImgCheckBox_Checked_MouseHover,
		ImgCheckBox_Disabilitato,
		ImgCheckBox_MouseHover,
		ImgCheckBox_Undef,
		ImgCheckBox_Undef_Disabilitato,
		ImgCheckBox_Undef_MouseHover,
		ImgRadioButton,
		ImgRadioButton_Checked,
		ImgRadioButton_Checked_Disabilitato,
		ImgRadioButton_Checked_MouseHover,
		ImgRadioButton_Disabilitato,
		ImgRadioButton_MouseHover
	}

	/// <summary>
	/// Accesso alle risorse dell'applicazione (RisorseApplicazione): per lo stile Style4 si usa la
	/// variante "_V4" dell'immagine, se c'e'.
	/// </summary>
	public static class Risorse
	{
		public static Image GetRisorsaImg(TipoRisorsa tipo)
		{
			string nome = tipo.ToString();
			object immagine = null;
			if (Tema.Corrente.ViewStyle == ClientViewStyle.Style4)
				immagine = RisorseApplicazione.ResourceManager.GetObject(nome + "_V4", RisorseApplicazione.Culture);
			return (Image)(immagine ?? RisorseApplicazione.ResourceManager.GetObject(nome, RisorseApplicazione.Culture));
		}
	}

	/// <summary>
	/// Bottone disegnato in stile XP (MetodiComuni.DisegnaBottoneXP) secondo lo stato del mouse.
	/// </summary>
	public class BottoneXP : Button
	{
		private StatoControllo mStato = StatoControllo.Normale;

		public StatoControllo Stato
		{
			get { return mStato; }
		}

		private void ImpostaStato(StatoControllo stato)
		{
			mStato = stato;
			Invalidate();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			ImpostaStato(StatoControllo.MouseOver);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			ImpostaStato(StatoControllo.Normale);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			ImpostaStato(StatoControllo.Premuto);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			ImpostaStato(ClientRectangle.Contains(e.Location) ? StatoControllo.MouseOver : StatoControllo.Normale);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
			{
				Color sfondo = Parent == null ? BackColor : Parent.BackColor;
				MetodiComuni.DisegnaBottoneXP(e.Graphics, ClientRectangle, Text, Font, Image, BackColor, ForeColor, sfondo, mStato, sf, Enabled, Focused, IsDefault);
			}
		}
	}
}
