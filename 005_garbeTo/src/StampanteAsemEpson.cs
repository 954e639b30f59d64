/*
 * Adapts the Epson driver to an ASEM-compatible device by overriding what differs. Item
 * descriptions are limited to 38 characters and the customer display to 16 columns. Start and end
 * of print, paper feed, invoice cancel and invoice end do nothing and report success. Customer
 * rows, invoice start, display messages and payments are built here as fixed-width command strings
 * and sent through EseguiComando with false. Courtesy and fixed lines are printed one at a time as
 * additional item descriptions. Both StampaDGFE overloads throw NotImplementedException with a
 * localized message.
 */
namespace garbeTo
{
	/// <summary>
    /// Stampante Epson compatibile ASEM
	/// </summary>
	public class StampanteAsemEpson : StampanteEpson
	{
		public StampanteAsemEpson(EnumLingua lingua) : base(lingua)
		{
			// StampaPagamento pads or cuts the payment label to this length, so every payment
			// command carries a 38-character description field.
			this.NumeroCaratteriDescrizione = 38;
		}

		public override int GetNumeroColonneDisplay()
		{
			return 16;
		}

		public override bool InizioStampa()
		{
			// non c'è
			return true;
		}

		public override bool FineStampa()
		{
			return true;
		}

		public override bool AvanzamentoCarta(int numRighe)
		{
			// Non gestito
			return true;
		}

		#region Fiscale
		/// <summary>
		/// Sends one command per customer row, with each row padded or cut to NumeroColonne. The
		/// value returned is that of the last command sent.
		/// </summary>
		public bool StampaDatiClienteFattura(string[] stringa)
		{
			bool ritorno = true;
			int numero = 0;
			if (stringa == null || stringa.Length == 0)
			{
				// Empty input still sends five blank customer rows (indices 01 to 05), so the
				// invoice header is cleared rather than left with earlier data.
				for (int i = 0; i < 5; i++)
				{
					// For i from 0 to 4 the row number is "01" to "05". The row body is
					// NumeroColonne spaces.
					string comando = "1078" + this.SOperatore + "6" + (i + 1).ToString("00").Substring(0, 2) + "01" + new string(' ', this.NumeroColonne);
					ritorno = this.EseguiComando(comando, false);
				}
			}
			else
			{
				foreach (string s in stringa)
				{
					// Row numbers start at 01, as in the empty case above, with selector "6".
					numero += 1;
					// Two digits for rows 1 to 99. For example, the seventh row gives "07".
					string n = numero.ToString("00");
					string str = this.GetStringaFormattata(s);
					int numCols = this.NumeroColonne;
					// Forces every row to exactly NumeroColonne characters. With 32 columns, for
					// example, a 40-character row loses its last 8 characters and a 10-character
					// row gains 22 spaces.
					if (str.Length > numCols)
					{
						str = str.Substring(0, numCols);
					}
					else if (str.Length < numCols)
					{
						str = str.PadRight(numCols, ' ');
					}

					string comando = "1078" + this.SOperatore + "6" + n.Substring(0, 2) + "01" + str;
					ritorno = this.EseguiComando(comando, false);
				}
			}
			return ritorno;
		}

		public override bool InizioFattura(string numero, decimal totale)
		{
			bool ritorno = true;
			// The invoice number is appended exactly as given. The total is not sent.
			string comando = "1089" + this.SOperatore + numero;
			ritorno = this.EseguiComando(comando, false);

			return ritorno;
		}

		public override bool AnnullaFattura()
		{
			// il comando non c'è
			return true;
		}

		public override bool FineFattura(string descrizione, decimal totale)
		{
			// non necessario
			return true;
		}
		#endregion

		#region Display

		/// <summary>
		/// The message is formatted and prefixed with four spaces, then fitted to the display width
		/// of 16. This leaves 12 visible characters for the text: "TOTALE 12,50 EUR" becomes "
		/// TOTALE 12,50".
		/// </summary>
		public override bool VisualizzaMessaggioDisplay(string stringa)
		{
			bool ritorno = true;
			stringa = this.GetStringaFormattata(stringa);
			stringa = "    " + stringa;
			int numCols = this.GetNumeroColonneDisplay();
			if (stringa.Length > numCols)
			{
				stringa = stringa.Substring(0, numCols);
			}
			else if (stringa.Length < numCols)
			{
				stringa = stringa.PadRight(numCols, ' ');
			}

			// The fixed "0" before the text and "01" after it frame the 16-character display
			// field.
			string comando = "1062" + this.SOperatore + "0" + stringa + "01";
			ritorno = this.EseguiComando(comando, false);

			return ritorno;
		}

		#endregion

		public override bool StampaBarcode(string valore, Enumerazioni.EnumCodiciABarre tipoCodice)
		{
			return base.StampaBarcode(valore, tipoCodice);
		}

		public override bool StampaDGFE(System.DateTime data, int daNumero, int aNumero)
		{
			throw new System.NotImplementedException(string.Format(this.GetRisorsa("ComandoNonGestitoParametro"), "StampaDGFE"));
		}

		public override bool StampaDGFE(System.DateTime daData, System.DateTime aData)
		{
			throw new System.NotImplementedException(string.Format(this.GetRisorsa("ComandoNonGestitoParametro"), "StampaDGFE"));
		}

		/// <summary>
		/// Every line is attempted even after one fails. The result is false if any line failed,
		/// and true for an empty array.
		/// </summary>
		public override bool StampaRigheCortesia(string[] messaggio)
		{
			bool ritorno = true;
			int i = 0;
			foreach (string s in messaggio)
			{
				i++;
				if (!this.StampaDescrizioneAggiuntivaArticolo(s))
				{
					ritorno = false;
				}
			}

			return ritorno;
		}

		/// <summary>
		/// Same behaviour as StampaRigheCortesia: every line is printed as an additional
		/// description, and the result is false if any line failed.
		/// </summary>
		public override bool StampaRigheFisse(string[] messaggio)
		{
			bool ritorno = true;
			int i = 0;
			foreach (string s in messaggio)
			{
				i++;
				if (!this.StampaDescrizioneAggiuntivaArticolo(s))
				{
					ritorno = false;
				}
			}

			return ritorno;
		}

		/// <summary>
		/// The description argument is ignored. The label comes from resources according to the
		/// payment type, and unknown types fall into the cash branch.
		/// </summary>
		public override bool StampaPagamento(decimal importo, Enumerazioni.TipoPagamento tipo, string descrizione)
		{
			bool ritorno = true;

			// Expresses the amount in cents as nine digits. For example, 12.50 becomes 1250 and
			// then "000001250".
			string importoStr = (importo * 100).ToString("000000000");
			char modalitaPag;
			string tipoPag = "00";
			string desc = string.Empty;
			switch (tipo)
			{
				case Enumerazioni.TipoPagamento.Assegno:
					desc = this.GetRisorsa("PagAssegno");
					modalitaPag = '1';
					tipoPag = "01";
					break;
				case Enumerazioni.TipoPagamento.BuonoPasto:
					desc = this.GetRisorsa("PagBuoniPasto");
					modalitaPag = '3';
					tipoPag = "01";
					break;
				case Enumerazioni.TipoPagamento.Sospeso:
					desc = this.GetRisorsa("PagSospeso");
					modalitaPag = '3';
					tipoPag = "05";
					break;
				case Enumerazioni.TipoPagamento.CartaDiCredito:
					desc = this.GetRisorsa("PagCartaCredito");
					modalitaPag = '2';
					tipoPag = "01";
					break;
				case Enumerazioni.TipoPagamento.Bancomat:
					desc = this.GetRisorsa("PagBancomat");
					modalitaPag = '0';
					tipoPag = "01";
					break;
				case Enumerazioni.TipoPagamento.Contanti:
				default:
					desc = this.GetRisorsa("PagContanti");
					modalitaPag = '0';
					tipoPag = "00";
					break;
			}
			// Pads and then cuts to exactly NumeroCaratteriDescrizione. A 10-character label gains
			// 28 trailing spaces.
			desc = desc.PadRight(this.NumeroCaratteriDescrizione).Substring(0, this.NumeroCaratteriDescrizione);
			// Field order: command prefix, operator, 38-character label, 9-digit amount, one mode
			// character, two-character type and a final "1".
			string comando = "1084" + this.SOperatore + desc + importoStr + modalitaPag + tipoPag + "1";
			ritorno = this.EseguiComando(comando, false);

			return ritorno;
		}
	}
}
