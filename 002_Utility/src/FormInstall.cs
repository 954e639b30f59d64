/*
 * Edits the server connections kept in Remoting.config in the program's folder, and also offers a
 * modal message dialog with a clickable link. The form loads the file into an XmlDocument once and
 * lists each Canale element's nome. It keeps list positions matched one to one with the Canale
 * elements, and Aggiungi, Modifica and Rimuovi change both together. Selecting an entry copies its
 * attributes into the fields, Controlla checks the fields, and ScriviCanale writes them back into
 * an element. Nothing reaches the disk until Salva, which may first add a connection that was
 * typed but not yet added, then writes the whole document.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Utility
{
	/// <summary>
	/// Impostazione delle connessioni ai server: modifica i Canale di Remoting.config accanto al
	/// programma (nome, ordine, url canale://indirizzo:porta/BrokerFacade) e, se richiesti, gli attributi
	/// live e Mexal che lo Start legge.
	/// </summary>
	public class FormInstall : Form
	{
		public const string NomeFileRemoting = "Remoting.config";

		private readonly bool mInstallazione;
		private readonly ListBox lstConnessioni = new ListBox { Name = "lstConnessioni" };
		private readonly TextBox txtNome = new TextBox { Name = "txtNome" };
		private readonly TextBox txtIndirizzo = new TextBox { Name = "txtIndirizzo" };
		private readonly TextBox txtPorta = new TextBox { Name = "txtPorta" };
		private readonly ComboBox cmbCanale = new ComboBox { Name = "cmbCanale", DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly CheckBox chkLive = new CheckBox { Name = "chkLive" };
		private readonly TextBox txtDominio = new TextBox { Name = "txtDominio" };
		private readonly TextBox txtServer = new TextBox { Name = "txtServer" };
		private readonly TextBox txtUtenteMxl = new TextBox { Name = "txtUtenteMxl" };
		private readonly TextBox txtPasswordMxl = new TextBox { Name = "txtPasswordMxl", UseSystemPasswordChar = true };
		private readonly TextBox txtAziendaMxl = new TextBox { Name = "txtAziendaMxl" };
		private readonly TextBox txtAnnoMxl = new TextBox { Name = "txtAnnoMxl" };
		private readonly Label lblErrore = new Label { Name = "lblErrore", ForeColor = Color.Red, AutoSize = true };
		/// <summary>
		/// In-memory copy of the file, whose root holds the Canale elements; the i-th Canale child
		/// is the one shown at list index i.
		/// </summary>
		private readonly XmlDocument mDocumento = new XmlDocument();

		/// <param name="installazione">Aperta dall'installazione: Annulla interrompe l'installazione.</param>
		/// <param name="visualizzaTuttiCanali">Si puo' scegliere il tipo di canale (altrimenti gtcp).</param>
		/// <param name="visualizzaLive">Mostra gli attributi live (dominio, server PreDesk).</param>
		/// <param name="visualizzaMexal">Mostra le credenziali Mexal.</param>
		public FormInstall(bool installazione, bool visualizzaTuttiCanali, bool visualizzaLive, bool visualizzaMexal)
		{
			mInstallazione = installazione;
			Text = Multilingua.GetRisorsa("Connessione");
			StartPosition = FormStartPosition.CenterScreen;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			ClientSize = new Size(520, 360);

			cmbCanale.Items.AddRange(new object[] { "gtcp", "tcp", "http" });
			cmbCanale.SelectedIndex = 0;
			lstConnessioni.SetBounds(10, 10, 180, 300);
			// Selecting an entry reloads every field from its element, overwriting whatever was
			// typed.
			lstConnessioni.SelectedIndexChanged += (s, e) => MostraCanale();
			Controls.Add(lstConnessioni);

			// The running row position grows only for visible fields, so hidden ones take no
			// space.
			int y = 10;
			AggiungiCampo("Nome", txtNome, true, ref y);
			AggiungiCampo("Indirizzo", txtIndirizzo, true, ref y);
			AggiungiCampo("Porta", txtPorta, true, ref y);
			AggiungiCampo("Canale", cmbCanale, visualizzaTuttiCanali, ref y);
			AggiungiCampo("Live", chkLive, visualizzaLive, ref y);
			AggiungiCampo("Dominio", txtDominio, visualizzaLive, ref y);
			AggiungiCampo("Server", txtServer, visualizzaLive, ref y);
			AggiungiCampo("UtenteMexal", txtUtenteMxl, visualizzaMexal, ref y);
			AggiungiCampo("PasswordMexal", txtPasswordMxl, visualizzaMexal, ref y);
			AggiungiCampo("AziendaMexal", txtAziendaMxl, visualizzaMexal, ref y);
			AggiungiCampo("AnnoMexal", txtAnnoMxl, visualizzaMexal, ref y);
			// The error label sits just below the last visible field, wherever that ends.
			lblErrore.Location = new Point(200, y);
			Controls.Add(lblErrore);

			Button btnAggiungi = Bottone("btnAggiungi", "Aggiungi", 10, (s, e) => Aggiungi());
			Button btnModifica = Bottone("btnModifica", "Modifica", 95, (s, e) => Modifica());
			Bottone("btnRimuovi", "Rimuovi", 180, (s, e) => Rimuovi());
			Button btnOk = Bottone("btnOk", "Salva", 350, (s, e) => Salva());
			// Closes with Cancel without saving, so every in-memory change is dropped.
			Button btnAnnulla = Bottone("btnAnnulla", "Annulla", 435, (s, e) => { DialogResult = DialogResult.Cancel; Close(); });
			AcceptButton = btnOk;
			CancelButton = btnAnnulla;

			// Runs last, after all controls exist, so the list can be filled.
			CaricaFile();
		}

		/// <summary>Cartella del programma, dove sta Remoting.config.</summary>
		public static string Cartella
		{
			get { return Path.GetDirectoryName(typeof(FormInstall).Assembly.Location); }
		}

		public static string PathFileRemoting
		{
			get { return Path.Combine(Cartella, NomeFileRemoting); }
		}

		private void AggiungiCampo(string idTitolo, Control campo, bool visibile, ref int y)
		{
			// A hidden field is never added to Controls, so its Parent stays null; ScriviCanale
			// relies on that to skip its attributes.
			if (!visibile)
				return;
			Controls.Add(new Label { Text = Multilingua.GetRisorsa(idTitolo), Location = new Point(200, y + 3), Size = new Size(100, 20) });
			campo.SetBounds(305, y, 200, 20);
			Controls.Add(campo);
			// Each visible field takes 26 pixels: with only the four always-visible fields, y goes
			// from 10 to 114.
			y += 26;
		}

		private Button Bottone(string nome, string idTitolo, int x, EventHandler click)
		{
			Button bottone = new Button { Name = nome, Text = Multilingua.GetRisorsa(idTitolo), Location = new Point(x, 325), Size = new Size(80, 25) };
			bottone.Click += click;
			Controls.Add(bottone);
			return bottone;
		}

		/// <summary>Valori proposti per una nuova connessione.</summary>
		public void ImpostaDefaultCampi(string nome, string indirizzo, int porta)
		{
			// With no selection, Salva treats the proposed values as a new connection.
			// MostraCanale, raised by the selection change, returns early because nothing is
			// selected.
			lstConnessioni.ClearSelected();
			txtNome.Text = nome;
			txtIndirizzo.Text = indirizzo;
			txtPorta.Text = porta.ToString();
		}

		private void CaricaFile()
		{
			// A missing file starts an empty Canali root, so the list begins empty and Salva
			// creates the file.
			if (File.Exists(PathFileRemoting))
				mDocumento.Load(PathFileRemoting);
			else
				mDocumento.LoadXml("<Canali />");
			// Only direct Canale children are read; an element without nome shows as an empty
			// string.
			foreach (XmlElement canale in mDocumento.DocumentElement.SelectNodes("Canale"))
				lstConnessioni.Items.Add(canale.GetAttribute("nome"));
		}

		private XmlElement CanaleSelezionato
		{
			get
			{
				// Maps the list index to the Canale child at the same position; this holds only
				// while every add, rename and remove updates the list and the document together.
				return lstConnessioni.SelectedIndex < 0 ? null : (XmlElement)mDocumento.DocumentElement.SelectNodes("Canale")[lstConnessioni.SelectedIndex];
			}
		}

		private void MostraCanale()
		{
			XmlElement canale = CanaleSelezionato;
			if (canale == null)
				return;
			Uri url;
			txtNome.Text = canale.GetAttribute("nome");
			if (Uri.TryCreate(canale.GetAttribute("url"), UriKind.Absolute, out url))
			{
				txtIndirizzo.Text = url.Host;
				txtPorta.Text = url.Port.ToString();
				cmbCanale.SelectedItem = url.Scheme;
			}
			// Only the exact text "true" ticks the box.
			chkLive.Checked = canale.GetAttribute("live") == "true";
			txtDominio.Text = canale.GetAttribute("dominio");
			txtServer.Text = canale.GetAttribute("server");
			txtUtenteMxl.Text = canale.GetAttribute("utenteMxl");
			txtPasswordMxl.Text = canale.GetAttribute("passwordMxl");
			txtAziendaMxl.Text = canale.GetAttribute("aziendaMxl");
			txtAnnoMxl.Text = canale.GetAttribute("annoMxl");
		}

		/// <summary>
		/// Nome e indirizzo obbligatori, porta tra 1 e 65535; il primo errore resta visibile nel form.
		/// </summary>
		private bool Controlla()
		{
			int porta;
			string errore = null;
			// The checks run in order and stop at the first failure, so only one message is shown.
			if (txtNome.Text.Trim().Length == 0)
				errore = string.Format(Multilingua.GetRisorsa("CampoObbligatorio"), Multilingua.GetRisorsa("Nome"));
			else if (txtIndirizzo.Text.Trim().Length == 0)
				errore = string.Format(Multilingua.GetRisorsa("CampoObbligatorio"), Multilingua.GetRisorsa("Indirizzo"));
			else if (Uri.CheckHostName(txtIndirizzo.Text.Trim()) == UriHostNameType.Unknown)
				errore = Multilingua.GetRisorsa("IndirizzoNonValido");
			else if (!int.TryParse(txtPorta.Text.Trim(), out porta) || porta < 1 || porta > 65535)
				errore = Multilingua.GetRisorsa("PortaNonValida");
			// On success the label is cleared, removing any earlier message.
			lblErrore.Text = errore ?? string.Empty;
			return errore == null;
		}

		private void ScriviCanale(XmlElement canale)
		{
			canale.SetAttribute("nome", txtNome.Text.Trim());
			canale.SetAttribute("url", string.Format("{0}://{1}:{2}/BrokerFacade", cmbCanale.SelectedItem, txtIndirizzo.Text.Trim(), txtPorta.Text.Trim()));
			// Hidden fields leave the element's existing live and Mexal attributes untouched.
			if (chkLive.Parent != null)
			{
				canale.SetAttribute("live", chkLive.Checked ? "true" : "false");
				canale.SetAttribute("dominio", txtDominio.Text.Trim());
				canale.SetAttribute("server", txtServer.Text.Trim());
			}
			if (txtUtenteMxl.Parent != null)
			{
				// Unlike the other fields, the Mexal values are stored without trimming.
				canale.SetAttribute("utenteMxl", txtUtenteMxl.Text);
				canale.SetAttribute("passwordMxl", txtPasswordMxl.Text);
				canale.SetAttribute("aziendaMxl", txtAziendaMxl.Text);
				canale.SetAttribute("annoMxl", txtAnnoMxl.Text);
			}
		}

		private void Aggiungi()
		{
			if (!Controlla())
				return;
			XmlElement canale = mDocumento.CreateElement("Canale");
			// ordine is the count before the append, so it is zero-based: with three connections,
			// the new one gets "3".
			canale.SetAttribute("ordine", mDocumento.DocumentElement.SelectNodes("Canale").Count.ToString());
			ScriviCanale(canale);
			mDocumento.DocumentElement.AppendChild(canale);
			// Items.Add returns the new index; selecting it runs MostraCanale, which reloads the
			// fields from the saved element.
			lstConnessioni.SelectedIndex = lstConnessioni.Items.Add(canale.GetAttribute("nome"));
		}

		private void Modifica()
		{
			XmlElement canale = CanaleSelezionato;
			if (canale == null || !Controlla())
				return;
			ScriviCanale(canale);
			// Replacing the item text keeps the list showing the new name at the same position.
			lstConnessioni.Items[lstConnessioni.SelectedIndex] = canale.GetAttribute("nome");
		}

		/// <summary>Toglie la connessione selezionata; le altre mantengono l'ordine relativo.</summary>
		private void Rimuovi()
		{
			XmlElement canale = CanaleSelezionato;
			if (canale == null)
				return;
			// The element is removed from both the document and the list, so the remaining
			// positions still match.
			mDocumento.DocumentElement.RemoveChild(canale);
			lstConnessioni.Items.RemoveAt(lstConnessioni.SelectedIndex);
			// Renumbers in document order: removing the middle one of 0, 1, 2 leaves 0, 1.
			int ordine = 0;
			foreach (XmlElement altro in mDocumento.DocumentElement.SelectNodes("Canale"))
				altro.SetAttribute("ordine", (ordine++).ToString());
		}

		/// <summary>
		/// Una nuova connessione scritta nei campi e non ancora aggiunta viene aggiunta; poi il file viene salvato.
		/// </summary>
		private void Salva()
		{
			// Adds when nothing is selected and either a name was typed or the list is empty. With
			// an empty list and no name, Controlla fails and the form stays open showing the
			// error.
			if (lstConnessioni.SelectedIndex < 0 && (txtNome.Text.Length > 0 || lstConnessioni.Items.Count == 0))
			{
				// Checking first lets a failure return before anything is written; Aggiungi then
				// checks again.
				if (!Controlla())
					return;
				Aggiungi();
			}
			// Overwrites the whole file with the in-memory document.
			mDocumento.Save(PathFileRemoting);
			DialogResult = DialogResult.OK;
			Close();
		}
	}

	/// <summary>
	/// Messaggio con un link.
	/// </summary>
	public static class LinkMessageBox
	{
		/// <summary>
		/// Opens a modal dialog and disposes it when it closes. Clicking the link opens the url and
		/// leaves the dialog open. The OK button returns OK.
		/// </summary>
		public static DialogResult Show(string titolo, string testo, string testoLink, string url, Icon icona)
		{
			using (Form form = new Form())
			{
				form.Text = titolo;
				form.StartPosition = FormStartPosition.CenterScreen;
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.ClientSize = new Size(460, 200);
				form.Controls.Add(new PictureBox { Image = icona.ToBitmap(), Location = new Point(10, 10), Size = new Size(32, 32) });
				form.Controls.Add(new Label { Text = testo, Location = new Point(50, 10), Size = new Size(400, 120) });
				LinkLabel link = new LinkLabel { Name = "link", Text = testoLink, Location = new Point(50, 135), AutoSize = true };
				link.LinkClicked += (s, e) => MetodiComuni.Generici.ApriLink(url);
				form.Controls.Add(link);
				Button ok = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(370, 165) };
				form.Controls.Add(ok);
				form.AcceptButton = ok;
				return form.ShowDialog();
			}
		}
	}
}
