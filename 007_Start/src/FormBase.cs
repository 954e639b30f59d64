/*
 * Base form with a stretched logo picture filling the top and a fixed 96-pixel bottom panel,
 * panelControlli, for derived forms' controls. Inizializza loads SfondoStart.jpg from the startup
 * folder, or removes the logo area when the file is missing; the constructor does not call it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace Start
{
	public class FormBase : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panelLogo;
		protected System.Windows.Forms.Panel panelControlli;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Without the image the form shrinks by panelLogo's height, e.g. 296 of client height 392,
		/// leaving the 96-pixel controls panel.
		/// </summary>
		protected void Inizializza()
		{
			string appPath = Path.Combine(Application.StartupPath, "SfondoStart.jpg");
			if ( File.Exists(appPath) )
			{
				Image img = Image.FromFile(appPath);
				pictureBox1.Image = img;
			}
			else
				this.Height -= panelLogo.Height;
		}

		public FormBase()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null)) 
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Codice generato da Windows Form Designer
		private void InitializeComponent()
		{
			this.panelControlli = new System.Windows.Forms.Panel();
			this.panelLogo = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelLogo.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControlli
			// 
			this.panelControlli.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControlli.Location = new System.Drawing.Point(0, 296);
			this.panelControlli.Name = "panelControlli";
			this.panelControlli.Size = new System.Drawing.Size(421, 96);
			this.panelControlli.TabIndex = 9;
			// 
			// panelLogo
			// 
			this.panelLogo.Controls.Add(this.label1);
			this.panelLogo.Controls.Add(this.pictureBox1);
			this.panelLogo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelLogo.Location = new System.Drawing.Point(0, 0);
			this.panelLogo.Name = "panelLogo";
			this.panelLogo.Size = new System.Drawing.Size(421, 296);
			this.panelLogo.TabIndex = 10;
			// 
			// label1
			// 
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label1.Location = new System.Drawing.Point(0, 294);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(421, 2);
			this.label1.TabIndex = 1;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(421, 296);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// FormBase
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(421, 392);
			this.Controls.Add(this.panelLogo);
			this.Controls.Add(this.panelControlli);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormBase";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormBase";
			this.Load += new System.EventHandler(this.FormBase_Load);
			this.panelLogo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Uses the same Start.GetIcon rule as the error dialog.
		/// </summary>
		private void FormBase_Load(object sender, System.EventArgs e)
		{
			Icon icona = Start.GetIcon();
			if (icona != null)
				this.Icon = icona;
		}
	}
}
