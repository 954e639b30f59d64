// Stand-in for BrokerFacade, the application server's facade (the server is not here); compiled into
// ComFacadeGUI, whose types it shares. It is published by UtilityComFacGui.ConfiguraCanaleServer at
// gtcp://host:port/BrokerFacade and keeps the entities in memory: PutEntita stores them (a record with the
// same logical key is replaced), GetEntita answers with the stored ones that match the filters, the list
// query gives a table of one entity and the stock totals add up the MovimentoMagazzino entities. The types
// of the attributes come from the EntitaBusiness classes of the assemblies beside the host.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Xml;
using BrokerEntitaRemote;
using frwsys;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	public class BrokerFacade : MarshalByRefObject
	{
		private static readonly RSACryptoServiceProvider mRsa = new RSACryptoServiceProvider();
		private static readonly Dictionary<string, List<XmlElement>> mArchivio = new Dictionary<string, List<XmlElement>>();
		private static readonly XmlDocument mDocumento = new XmlDocument();
		// il client scrive date e decimali in italiano
		private static readonly CultureInfo mCultura = new CultureInfo("it-IT");

		public BrokerFacade()
		{
			Errore = string.Empty;
		}

		/// <param name="verifica">Costruzione sul server per verificare che il broker sia disponibile.</param>
		public BrokerFacade(bool verifica) : this()
		{
		}

		/// <summary>Errore di avvio del broker; vuoto se disponibile.</summary>
		public string Errore { get; private set; }

		public override object InitializeLifetimeService()
		{
			return null;
		}

		public object GetChiavePubblica()
		{
			return mRsa.ExportParameters(false);
		}

		/// <summary>
		/// Tabella con un attributo per colonna e un'entita' per riga.
		/// </summary>
		public DataTable ServiceExecuteQuery(DatiLogin datiLogin, RichiestaLista richiesta)
		{
			DataTable tabella = new DataTable(richiesta.Entita);
			foreach (PropertyInfo proprieta in TipoEntita(richiesta.Entita).GetProperties())
				if (!typeof(ILista).IsAssignableFrom(proprieta.PropertyType))
					tabella.Columns.Add(proprieta.Name, Nullable.GetUnderlyingType(proprieta.PropertyType) ?? proprieta.PropertyType);
			lock (mArchivio)
				foreach (XmlElement record in Record(richiesta.Entita))
				{
					DataRow riga = tabella.NewRow();
					foreach (DataColumn colonna in tabella.Columns)
						riga[colonna] = Converti(Valore(record, colonna.ColumnName), colonna.DataType) ?? DBNull.Value;
					tabella.Rows.Add(riga);
				}
			return tabella;
		}

		/// <summary>
		/// Somma dei movimenti di magazzino fino alla data; l'esistenza e' inventario + carico - scarico.
		/// </summary>
		public Dictionary<string, ValoreProgressivi> ServiceGetProgressivi(DatiLogin datiLogin, List<string> codiciArticolo, string nomeMagazzino, DateTime data)
		{
			Dictionary<string, ValoreProgressivi> progressivi = new Dictionary<string, ValoreProgressivi>();
			lock (mArchivio)
				foreach (string codice in codiciArticolo)
				{
					ValoreProgressivi valore = new ValoreProgressivi();
					foreach (XmlElement movimento in Record("MovimentoMagazzino"))
						if (Valore(movimento, "CodiceArticolo") == codice && Valore(movimento, "Magazzino") == nomeMagazzino
							&& (DateTime)Converti(Valore(movimento, "Data"), typeof(DateTime)) <= data)
						{
							valore.Carico += Decimale(movimento, "Carico");
							valore.Scarico += Decimale(movimento, "Scarico");
							valore.Inventario += Decimale(movimento, "Inventario");
						}
					valore.Esistenza = valore.Inventario + valore.Carico - valore.Scarico;
					progressivi[codice] = valore;
				}
			return progressivi;
		}

		/// <summary>
		/// Risposta a una RichiestaServizio: PutEntita o GetEntita.
		/// </summary>
		public string RichiestaServizio(string richiesta)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(richiesta);
			XmlElement dati = doc.DocumentElement["DatiRichiesta"];
			XmlDocument risposta = new XmlDocument();
			risposta.LoadXml("<RispostaServizio><DatiRisposta /></RispostaServizio>");
			lock (mArchivio)
			{
				switch (doc.DocumentElement["Servizio"].InnerText)
				{
					case "PutEntita":
						foreach (XmlElement entita in dati["PUT"]["ListaElementi"].ChildNodes)
							Salva(entita);
						break;
					case "GetEntita":
						string nome = dati["GET"]["ENTITA"].InnerText;
						Type tipo = TipoEntita(nome);
						List<XmlElement> trovate = Record(nome).FindAll(delegate (XmlElement r) { return SoddisfaFiltri(r, dati["GET"]["FILTRI"], tipo); });
						// nessuna entita': DatiRisposta resta vuoto
						if (trovate.Count > 0)
						{
							XmlElement lista = risposta.CreateElement("ListaElementi");
							foreach (XmlElement entita in trovate)
								lista.AppendChild(ConTipi((XmlElement)risposta.ImportNode(entita, true), tipo, string.Empty));
							risposta.DocumentElement["DatiRisposta"].AppendChild(lista);
						}
						break;
					default:
						throw new ErroreServizioBrokerFacade("Servizio non previsto: " + doc.DocumentElement["Servizio"].InnerText);
				}
			}
			return risposta.OuterXml;
		}

		private static List<XmlElement> Record(string nome)
		{
			if (!mArchivio.ContainsKey(nome))
				mArchivio[nome] = new List<XmlElement>();
			return mArchivio[nome];
		}

		private static void Salva(XmlElement entita)
		{
			XmlElement copia = (XmlElement)mDocumento.ImportNode(entita, true);
			List<PropertyInfo> chiave = new List<PropertyInfo>();
			foreach (PropertyInfo proprieta in TipoEntita(entita.Name).GetProperties())
				if (proprieta.IsDefined(typeof(MetaChiaveLogica), false))
					chiave.Add(proprieta);
			Record(entita.Name).RemoveAll(delegate (XmlElement r)
			{
				return chiave.Count > 0 && chiave.TrueForAll(delegate (PropertyInfo p) { return Valore(r, p.Name) == Valore(copia, p.Name); });
			});
			Record(entita.Name).Add(copia);
		}

		/// <summary>
		/// Vero se l'entita' soddisfa i filtri: quelli senza raggruppamento tutti, di quelli di una batteria almeno uno.
		/// </summary>
		private static bool SoddisfaFiltri(XmlElement record, XmlElement filtri, Type tipo)
		{
			Dictionary<string, bool> batterie = new Dictionary<string, bool>();
			foreach (XmlElement filtro in filtri.ChildNodes)
			{
				bool esito = Soddisfa(record, filtro, tipo);
				if (filtro["RAGGRUPPAMENTO"] == null)
				{
					if (!esito)
						return false;
				}
				else
				{
					string batteria = filtro["RAGGRUPPAMENTO"].InnerText;
					batterie[batteria] = esito || (batterie.ContainsKey(batteria) && batterie[batteria]);
				}
			}
			return !batterie.ContainsValue(false);
		}

		private static bool Soddisfa(XmlElement record, XmlElement filtro, Type tipo)
		{
			string attributo = filtro["NOME-ATTRIBUTO"].InnerText;
			PropertyInfo proprieta = tipo.GetProperty(attributo);
			Type tipoValore = proprieta == null ? typeof(string) : proprieta.PropertyType;
			IComparable valore = (IComparable)Converti(Valore(record, attributo), tipoValore);
			Operatore operatore = (Operatore)Enum.Parse(typeof(Operatore), filtro["OPERATORE"].InnerText);

			if (filtro["PRIMO-VALORE"] != null)
				return valore != null && valore.CompareTo(Converti(filtro["PRIMO-VALORE"].InnerText, tipoValore)) >= 0
					&& valore.CompareTo(Converti(filtro["SECONDO-VALORE"].InnerText, tipoValore)) <= 0;
			if (operatore == Operatore.BETWEEN)
				// SelezioneData: lo stesso giorno
				return valore != null && ((DateTime)valore).Date == ((DateTime)Converti(filtro["VALORE"].InnerText, typeof(DateTime))).Date;
			if (filtro["VALORI"] != null)
			{
				bool presente = false;
				foreach (XmlElement elemento in filtro["VALORI"].ChildNodes)
					presente |= valore != null && valore.CompareTo(Converti(elemento.InnerText, tipoValore)) == 0;
				return operatore == Operatore.NOTIN ? !presente : presente;
			}

			string testo = filtro["VALORE"].InnerText;
			switch (operatore)
			{
				case Operatore.IS: return valore == null;
				case Operatore.ISNOT: return valore != null;
				case Operatore.like:
					return valore != null && Regex.IsMatch(valore.ToString(), "^" + Regex.Escape(testo).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase);
			}
			if (valore == null)
				return false;
			int confronto = valore.CompareTo(Converti(testo, tipoValore));
			switch (operatore)
			{
				case Operatore.maggiore: return confronto > 0;
				case Operatore.maggioreUguale: return confronto >= 0;
				case Operatore.minore: return confronto < 0;
				case Operatore.minoreUguale: return confronto <= 0;
				case Operatore.uguale: return confronto == 0;
				case Operatore.diverso: return confronto != 0;
				default: throw new ErroreServizioBrokerFacade("Operatore non previsto: " + operatore);
			}
		}

		/// <summary>
		/// Testo dell'attributo; Cliente_Codice e' l'elemento Codice dentro Cliente.
		/// </summary>
		private static string Valore(XmlElement record, string attributo)
		{
			XmlNode nodo = record.SelectSingleNode(attributo.Replace('_', '/'));
			return nodo == null ? string.Empty : nodo.InnerText;
		}

		private static decimal Decimale(XmlElement record, string attributo)
		{
			object valore = Converti(Valore(record, attributo), typeof(decimal));
			return valore == null ? 0 : (decimal)valore;
		}

		/// <summary>
		/// Valore del testo nel tipo dell'attributo; null se vuoto.
		/// </summary>
		private static object Converti(string testo, Type tipo)
		{
			tipo = Nullable.GetUnderlyingType(tipo) ?? tipo;
			if (string.IsNullOrEmpty(testo))
				return null;
			if (tipo.IsEnum)
				return Enum.Parse(tipo, testo);
			if (tipo == typeof(byte[]))
				return Convert.FromBase64String(testo);
			return Convert.ChangeType(testo, tipo, mCultura);
		}

		/// <summary>
		/// Aggiunge a ogni attributo il TipoAttributo (e il TipoEnumerazione) che il client legge.
		/// </summary>
		private static XmlElement ConTipi(XmlElement entita, Type tipo, string prefisso)
		{
			foreach (XmlElement attributo in entita.ChildNodes)
			{
				PropertyInfo proprieta = tipo.GetProperty(prefisso + attributo.Name);
				Type tipoValore = proprieta == null ? null : Nullable.GetUnderlyingType(proprieta.PropertyType) ?? proprieta.PropertyType;
				string tipoAttributo;
				if (proprieta == null)
				{
					// entita' scritta come attributi Cliente_Codice, Cliente_Nome
					tipoAttributo = "Entita";
					ConTipi(attributo, tipo, prefisso + attributo.Name + "_");
				}
				else if (typeof(ILista).IsAssignableFrom(tipoValore))
				{
					tipoAttributo = tipoValore.IsSubclassOf(typeof(ListaEntitaAssociative)) ? "ListaAssociativa" : "ListaDetail";
					foreach (XmlElement elemento in attributo.ChildNodes)
						ConTipi(elemento, TipoEntita(elemento.Name), string.Empty);
				}
				else if (tipoValore.IsEnum)
				{
					tipoAttributo = "Enumerazione";
					attributo.SetAttribute("TipoEnumerazione", tipoValore.FullName.Substring("EntitaBusiness.".Length));
				}
				else
					tipoAttributo = tipoValore == typeof(bool) ? "Booleano" : tipoValore == typeof(DateTime) ? "Data" : tipoValore == typeof(int) ? "Intero"
						: tipoValore == typeof(long) ? "Lungo" : tipoValore == typeof(decimal) ? "Decimale" : tipoValore == typeof(byte[]) ? "ByteArray" : "Stringa";
				attributo.SetAttribute("TipoAttributo", tipoAttributo);
			}
			return entita;
		}

		private static readonly Dictionary<string, Type> mTipi = new Dictionary<string, Type>();

		/// <summary>
		/// Classe EntitaBusiness.nome di un assembly accanto al programma (cercata una volta per nome).
		/// </summary>
		private static Type TipoEntita(string nome)
		{
			lock (mTipi)
			{
				if (mTipi.ContainsKey(nome))
					return mTipi[nome];
				foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
				{
					try
					{
						Type tipo = Assembly.LoadFrom(file).GetType("EntitaBusiness." + nome);
						if (tipo != null)
							return mTipi[nome] = tipo;
					}
					catch (BadImageFormatException)
					{
					}
				}
			}
			throw new ErroreServizioBrokerFacade("Entita' non prevista: " + nome);
		}
	}
}
