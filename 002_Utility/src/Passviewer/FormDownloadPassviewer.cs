/*
 * Dialog that downloads one file asynchronously from the given address into the application's
 * startup folder and shows the progress. It closes with OK on success, or with Cancel on an empty
 * address, a download error or the cancel button. Load starts the download, and the WebClient
 * events update the bar and set DialogResult, which closes the modal dialog. NomeFile gives the
 * saved file's name, taken from the last path segment of the address.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;

namespace Utility.Passviewer
{
	public partial class FormDownloadPassviewer : Form
	{
		string mIndirizzo;
		WebClient webClient;
		string mNomeFile;

		public FormDownloadPassviewer(string indirizzo)
		{
			this.InitializeComponent();
			this.mBAnnulla.Text = Multilingua.GetRisorsa("Annulla");
			this.Text = Multilingua.GetRisorsa("DownloadPassviewer");
			this.mIndirizzo = indirizzo;
		}

		public string NomeFile
		{
			get
			{
				return this.mNomeFile;
			}
		}

		void FormDownloadPassviewer_Load(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(this.mIndirizzo))
			{
				MessageBox.Show(this, Multilingua.GetRisorsa("IndirizzoNonValido"), Multilingua.GetRisorsa("Errore"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Setting DialogResult here closes the modal dialog before any download starts.
				this.DialogResult = DialogResult.Cancel;
				return;
			}

			this.DownloadFile(this.mIndirizzo);
		}

		void DownloadFile(string indirizzo)
		{
			// For an address ending in "dir/pv.zip" this gives "pv.zip", which becomes the local
			// file name.
			this.mNomeFile = System.IO.Path.GetFileName(indirizzo);
			this.webClient = new WebClient();
			this.webClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.Completed);
			this.webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.ProgressChanged);
			this.webClient.DownloadFileAsync(new Uri(indirizzo), System.IO.Path.Combine(Application.StartupPath, this.mNomeFile));
			this.progressBar1.Value = 0;
		}

		void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			this.progressBar1.Value = e.ProgressPercentage;
		}

		void Completed(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				MessageBox.Show(this, Multilingua.GetRisorsa("ErrDownloadPassviewer") + ": " + e.Error.Message, Multilingua.GetRisorsa("Errore"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DialogResult = DialogResult.Cancel;
				return;
			}

			this.DialogResult = DialogResult.OK;
		}

		void mBAnnulla_Click(object sender, EventArgs e)
		{
			if (this.webClient != null)
			{
				// The null check covers a click before Load has created the client; setting
				// DialogResult afterwards closes the dialog.
				this.webClient.CancelAsync();
			}
			this.DialogResult = DialogResult.Cancel;
		}
	}
}
