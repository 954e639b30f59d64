/*
 * Shows a modal error dialog with the system error icon, a message, an optional expandable details
 * box and a link that composes a support email. The static Show overloads all end in the
 * five-argument one, which builds a new instance, keeps it in f and shows it modal to the owner or
 * on its own. The form height follows the Stato value, which the Dettagli button toggles between
 * collapsed and expanded.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;

namespace Start
{
	/// <summary>
	/// Summary description for FinestraEccezione.
	/// </summary>
	public class FinestraEccezione : System.Windows.Forms.Form
	{
		/// <summary>
		/// Values are form heights in pixels: 136 shows message and buttons, and 280 also reveals
		/// the details box at y 112, 128 high.
		/// </summary>
		enum Stato
		{
			Aperto = 280,
			Chiuso = 136
		}
		private System.Windows.Forms.LinkLabel linkNotificaEmail;
		/// <summary>
		/// Starts collapsed; the constructor applies it to Height.
		/// </summary>
		private Stato stato = Stato.Chiuso;
		private System.Windows.Forms.Label LTesto;
		/// <summary>
		/// Holds the latest dialog; each Show call replaces it.
		/// </summary>
		private static FinestraEccezione f;
		private System.Windows.Forms.Button BDettagli;
		private System.Windows.Forms.TextBox TBDettagli;
		private System.Windows.Forms.Button BOk;
		private System.Windows.Forms.PictureBox PBImmagine;
		private System.ComponentModel.Container components;
		public static void Show( string testo , string titolo , bool isNotificaEmail)
		{
			Show( testo , titolo , string.Empty , isNotificaEmail);
		}
		public static void Show( string testo , string titolo , Form owner , bool isNotificaEmail)
		{
			Show( testo , titolo , string.Empty , owner , isNotificaEmail);
		}
		public static void Show( string testo , string titolo , string dettagli , bool isNotificaEmail)
		{
			Show( testo , titolo , dettagli , null , isNotificaEmail);
		}
		/// <summary>
		/// ShowDialog blocks the caller until the dialog is closed.
		/// </summary>
		public static void Show( string testo , string titolo , string dettagli , Form owner, bool isNotificaEmail )
		{
			f = new FinestraEccezione( testo , titolo , dettagli , owner , isNotificaEmail);
			if( owner != null )
			{
				f.ShowDialog( owner );
			}
			else
			{
				f.ShowDialog();
			}
		}
		private FinestraEccezione( string testo , string titolo , string dettagli , Form owner, bool isNotificaEmail)
		{
			InitializeComponent();
			BDettagli.Text = Properties.Resources.DettagliApri;
			BOk.Text       = Properties.Resources.Ok;
			this.linkNotificaEmail.Text = Properties.Resources.InviaEmailSupporto;
			// Without an owner, TopMost keeps the dialog above other windows.
			if( owner != null )
				Owner   = owner;
			else
				TopMost = true;
			Height			= (int) stato;
			Text			= titolo;
			LTesto.Text		= testo;
			// The details button is enabled only when dettagli is not empty; the overloads without
			// details pass string.Empty.
			if( dettagli != string.Empty )
			{
				BDettagli.Enabled	= true;
				TBDettagli.Text		= dettagli;
			}
			else
			{
				BDettagli.Enabled	= false;
			}
			// Converts the system error icon to a bitmap and makes its top-left pixel colour
			// transparent.
			Bitmap bmp = Bitmap.FromHicon( SystemIcons.Error.Handle );
			bmp.MakeTransparent( bmp.GetPixel(0,0) );
			PBImmagine.Image	= bmp;
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinestraEccezione));
			this.BDettagli = new System.Windows.Forms.Button();
			this.TBDettagli = new System.Windows.Forms.TextBox();
			this.BOk = new System.Windows.Forms.Button();
			this.PBImmagine = new System.Windows.Forms.PictureBox();
			this.linkNotificaEmail = new System.Windows.Forms.LinkLabel();
			this.LTesto = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.PBImmagine)).BeginInit();
			this.SuspendLayout();
			// 
			// BDettagli
			// 
			this.BDettagli.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BDettagli.Location = new System.Drawing.Point(270, 72);
			this.BDettagli.Name = "BDettagli";
			this.BDettagli.Size = new System.Drawing.Size(83, 23);
			this.BDettagli.TabIndex = 2;
			this.BDettagli.Text = "Dettagli >>";
			this.BDettagli.Click += new System.EventHandler(this.BDettagli_Click);
			// 
			// TBDettagli
			// 
			this.TBDettagli.Location = new System.Drawing.Point(24, 112);
			this.TBDettagli.Multiline = true;
			this.TBDettagli.Name = "TBDettagli";
			this.TBDettagli.ReadOnly = true;
			this.TBDettagli.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.TBDettagli.Size = new System.Drawing.Size(328, 128);
			this.TBDettagli.TabIndex = 3;
			this.TBDettagli.Visible = false;
			// 
			// BOk
			// 
			this.BOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BOk.Location = new System.Drawing.Point(181, 72);
			this.BOk.Name = "BOk";
			this.BOk.Size = new System.Drawing.Size(83, 23);
			this.BOk.TabIndex = 1;
			this.BOk.Text = "Ok";
			this.BOk.Click += new System.EventHandler(this.BOk_Click);
			// 
			// PBImmagine
			// 
			this.PBImmagine.Location = new System.Drawing.Point(30, 25);
			this.PBImmagine.Name = "PBImmagine";
			this.PBImmagine.Size = new System.Drawing.Size(34, 34);
			this.PBImmagine.TabIndex = 3;
			this.PBImmagine.TabStop = false;
			// 
			// linkNotificaEmail
			// 
			this.linkNotificaEmail.Location = new System.Drawing.Point(24, 72);
			this.linkNotificaEmail.Name = "linkNotificaEmail";
			this.linkNotificaEmail.Size = new System.Drawing.Size(151, 23);
			this.linkNotificaEmail.TabIndex = 4;
			this.linkNotificaEmail.TabStop = true;
			this.linkNotificaEmail.Text = "Invia email a supporto";
			this.linkNotificaEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkNotificaEmail.Visible = false;
			this.linkNotificaEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkNotificaEmail_LinkClicked);
			// 
			// LTesto
			// 
			this.LTesto.Location = new System.Drawing.Point(72, 25);
			this.LTesto.Name = "LTesto";
			this.LTesto.Size = new System.Drawing.Size(280, 34);
			this.LTesto.TabIndex = 0;
			this.LTesto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FinestraEccezione
			// 
			this.AcceptButton = this.BOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(376, 248);
			this.Controls.Add(this.LTesto);
			this.Controls.Add(this.linkNotificaEmail);
			this.Controls.Add(this.PBImmagine);
			this.Controls.Add(this.BOk);
			this.Controls.Add(this.BDettagli);
			this.Controls.Add(this.TBDettagli);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FinestraEccezione";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.FinestraEccezione_Load);
			((System.ComponentModel.ISupportInitialize)(this.PBImmagine)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#region EventHandlers

		/// <summary>
		/// Visibility and height change together, so the details box is never shown while the form
		/// is collapsed.
		/// </summary>
		private void BDettagli_Click(object sender, System.EventArgs e)
		{
			if( stato == Stato.Aperto )
			{
				stato = Stato.Chiuso;
				BDettagli.Text = Properties.Resources.DettagliApri;
				TBDettagli.Visible = false;
			}
			else
			{
				stato = Stato.Aperto;
				BDettagli.Text = Properties.Resources.DettagliChiudi;
				TBDettagli.Visible = true;
			}
			Height = (int) stato;
		}

		private void BOk_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		#endregion

		/// <summary>
		/// Builds a mailto URI with the message as subject and a body from the resource format, {0}
		/// the message and {1} the details; "&amp;" becomes "AND" in the body, so "A &amp; B" reads
		/// "A AND B".
		/// </summary>
		private void LinkNotificaEmail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("mailto:framework@support.example");
			sb.Append("?subject=");
			sb.Append(this.LTesto.Text);
			sb.Append("&body=");
			sb.AppendFormat(Properties.Resources.TestoEmailSupporto, this.LTesto.Text.Replace("&", "AND"), this.TBDettagli.Text.Replace("&", "AND"));
			ExecuteFile(sb.ToString());
		}

		/// <summary>
		/// Shell execution opens the URI with its default handler; any failure to start shows an
		/// error message instead.
		/// </summary>
		private void ExecuteFile(string fileName)
		{
			try
			{
				System.Diagnostics.Process p = new System.Diagnostics.Process();
				p.StartInfo.FileName = fileName;
				p.StartInfo.UseShellExecute = true;
				p.StartInfo.RedirectStandardOutput = false;
				p.Start();
				p.Dispose();
			}
			catch
			{
				MessageBox.Show(Properties.Resources.ErrAperturaClientPosta);
			}
		}

		/// <summary>
		/// Replaces the designer icon only when Start.GetIcon returns one.
		/// </summary>
		private void FinestraEccezione_Load(object sender, System.EventArgs e)
		{
			Icon iconaPredeskStandard = Start.GetIcon();
			if (iconaPredeskStandard != null)
				this.Icon = iconaPredeskStandard;
		}
	}
}
