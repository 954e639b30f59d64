/*
 * Holds the serializable configuration of one printer: its kind (Windows driver, fiscal, receipt
 * or text), and for fiscal devices the model plus either serial parameters or file-output paths.
 * It also carries many printing, timeout, e-mail and ordering options as plain properties. The
 * nested ParametriSeriale struct turns a port number and either a fiscal model or this class's own
 * parity, stop-bit and flow-control enums into System.IO.Ports values, and the static methods map
 * those values back. Constructors fix the kind, the fiscal model, the protocol XML and the program
 * path, none of which have public setters; the remaining options keep their field defaults until
 * set.
 */
using System;
using System.IO.Ports;
using frwsys;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Binary serialization writes every field, including the nested struct, and is keyed by field
	/// names and types, so renaming or retyping a field changes the serialized form that stored
	/// settings have to match.
	/// </summary>
	[Serializable]
	public class ImpostazioniStampante
	{
		#region enumeratori

		/// <summary>
		/// WindowsDriver is 0, so it is the kind left in place by the constructors that take no
		/// type.
		/// </summary>
		public enum TipoStampante
		{
			WindowsDriver,
			Fiscale,
			Receipt,
			Testuale
		}

		/// <summary>
		/// Nessuna is 0, so an instance built without a fiscal model reports Nessuna.
		/// </summary>
		public enum TipoStampanteFiscale
		{
			Nessuna,
			FiscaleXonXoff,
			FiscaleEpsonFP90,
			FiscaleCustom,
			RegCassaSweda,
			FiscaleSuFile,
			RegCassaMicrelec,
			RegCassaOlivetti57mm,
			RegCassaOlivetti80mm,
			RegCassaRCH,
			MiniDisplay,
			RegCassaDitron,
			FiscaleXonXoffDiretto,
			FiscaleAxon,
			/// <summary>
			/// Pinned to 15, so no member has 14 and the next two are 16 and 17; adding a member
			/// earlier in the list shifts the numeric value of every implicit member after it, up
			/// to this one.
			/// </summary>
			FiscaleAsemEpson = 15,
			DisplayOPOS,
			FiscaleAxon57mm
		}

		/// <summary>
		/// Starts at 1, so the zero that mTipoConnessione holds until TipoConnessioneStampante is
		/// set matches neither member.
		/// </summary>
		public enum TipoConnessione
		{
			Seriale = 1,
			Ethernet
		}

		/// <summary>
		/// Ordered differently from System.IO.Ports.Parity (None 0, Odd 1, Even 2), so convert
		/// through the switches here rather than by casting; casting Parity.Even (2) would give
		/// Nessuna.
		/// </summary>
		public enum Parita
		{
			Pari,
			Mark,
			Nessuna,
			Dispari,
			Spazio
		}

		/// <summary>
		/// Also ordered differently from StopBits, where Two is 2 and OnePointFive 3: casting
		/// StopBits.Two would yield UnoPuntoCinque, hence the explicit mappings.
		/// </summary>
		public enum BitDiStop
		{
			Nessuna,
			Uno,
			UnoPuntoCinque,
			Due
		}

		/// <summary>
		/// Handshake's values (None 0, XOnXOff 1, RequestToSend 2) do not line up with these, so
		/// conversion goes through the switches, with Hardware meaning RequestToSend.
		/// </summary>
		public enum ControlloDiFlusso
		{
			Nessuno,
			Hardware,
			XonXoff
		}

		public enum ModalitaOperativaStampaFatturaSuFiscale
		{
			Modalita1,
			Modalita2,
			Modalita3,
			Modalita4,
			ComeFatturaSenzareso
		}

		public enum ModalitaFileEsito
		{
			Nessuno,
			Successo,
			Errore
		}

		/// <summary>
		/// Values start at 1; the field using this enum is initialised to Lunga, not to zero.
		/// </summary>
		public enum EnumModalitaChiusuraGiornalieraDitron
		{
			Lunga = 1,
			Corta,
			Media
		}

		#endregion enumeratori

		#region struttura

		/// <summary>
		/// Immutable after construction: only the two constructors assign the fields, and the
		/// properties are getters. It has to be [Serializable] for the outer class to serialize it.
		/// default(ParametriSeriale) has a null port and zero speeds, which IsNullo reports as
		/// true.
		/// </summary>
		[Serializable]
		public struct ParametriSeriale
		{
			#region stato

			/// <summary>
			/// Built as "COM" plus the number passed, e.g. 3 gives "COM3"; null only in a
			/// default-initialised struct.
			/// </summary>
			private string mNomePorta;
			private int mBitPerSecondo;
			private short mBitDiDati;

			private Parity mParita;
			private StopBits mBitDiStop;
			private Handshake mControlloDiFlusso;

			#endregion stato

			#region costruttori

			/// <summary>
			/// Picks a fixed line profile per fiscal model; models listed together share one, e.g.
			/// both Axon variants get 115200 baud, 8 data bits, no parity, one stop bit, no flow
			/// control. Nessuna, FiscaleSuFile, RegCassaDitron, FiscaleAsemEpson and DisplayOPOS
			/// have no case and throw, so those models need the explicit-parameter constructor or
			/// no serial settings.
			/// </summary>
			public ParametriSeriale(int nomePorta, TipoStampanteFiscale tipoStampante)
			{
				this.mNomePorta = "COM" + nomePorta.ToString();

				switch (tipoStampante)
				{
					case TipoStampanteFiscale.FiscaleEpsonFP90:
						mBitPerSecondo = 38400;
						mBitDiDati = 8;
						mParita = Parity.None;
						mBitDiStop = StopBits.One;
						mControlloDiFlusso = Handshake.RequestToSend;
						break;

					case TipoStampanteFiscale.FiscaleCustom:
						mBitPerSecondo = 19200;
						mBitDiDati = 8;
						mParita = Parity.Odd;
						mBitDiStop = StopBits.One;
						mControlloDiFlusso = Handshake.RequestToSend;
						break;

					case TipoStampanteFiscale.FiscaleXonXoff:
					case TipoStampanteFiscale.FiscaleXonXoffDiretto:
						mBitPerSecondo = 9600;
						mBitDiDati = 8;
						mParita = Parity.None;
						mBitDiStop = StopBits.One;
						mControlloDiFlusso = Handshake.XOnXOff;
						break;

					// The only profile with 7 data bits and even parity, at the lowest speed in
					// the table, 2400 baud.
					case TipoStampanteFiscale.RegCassaSweda:
						mBitPerSecondo = 2400;
						mBitDiDati = 7;
						mParita = Parity.Even;
						mBitDiStop = StopBits.One;
						mControlloDiFlusso = Handshake.None;
						break;

					case TipoStampanteFiscale.RegCassaMicrelec:
						mBitPerSecondo = 9600;
						mBitDiDati = 8;
						mParita = Parity.None;
						mBitDiStop = StopBits.One;
						mControlloDiFlusso = Handshake.None;
						break;

					case TipoStampanteFiscale.FiscaleAxon:
					case TipoStampanteFiscale.FiscaleAxon57mm:
						mBitPerSecondo = 115200;
						mBitDiDati = 8;
						mParita = Parity.None;
						mBitDiStop = StopBits.One;
						mControlloDiFlusso = Handshake.None;
						break;

					// These differ from the other 9600-baud profiles only by using two stop bits.
					case TipoStampanteFiscale.RegCassaOlivetti57mm:
					case TipoStampanteFiscale.RegCassaOlivetti80mm:
						mBitPerSecondo = 9600;
						mBitDiDati = 8;
						mParita = Parity.None;
						mBitDiStop = StopBits.Two;
						mControlloDiFlusso = Handshake.None;
						break;

					case TipoStampanteFiscale.RegCassaRCH:
						mBitPerSecondo = 9600;
						mBitDiDati = 8;
						mParita = Parity.None;
						mBitDiStop = StopBits.One;
						mControlloDiFlusso = Handshake.None;
						break;

					case TipoStampanteFiscale.MiniDisplay:
						mBitPerSecondo = 19200;
						mBitDiDati = 8;
						mParita = Parity.None;
						mBitDiStop = StopBits.One;
						mControlloDiFlusso = Handshake.None;
						break;

					// As a struct constructor it has to assign every field before returning;
					// throwing here means this branch never returns, so it assigns nothing.
					default:
						throw new ErroreInternoApplicazione(
						  "Non ci sono impostazioni di default per il tipo specificato.");
				}
			}

			/// <summary>
			/// Translates each of this class's enums to its System.IO.Ports counterpart. Speed and
			/// data bits are stored unchecked, so passing 0 for either yields a struct whose
			/// IsNullo is true.
			/// </summary>
			public ParametriSeriale(int nomePorta, int bitPerSecondo, short bitDiDati, Parita parita, BitDiStop bitDiStop,
									ControlloDiFlusso controlloDiFlusso)

			{
				this.mNomePorta = "COM" + nomePorta.ToString();
				this.mBitPerSecondo = bitPerSecondo;
				this.mBitDiDati = bitDiDati;

				// Nessuna and any undefined value both fall to the default and become Parity.None.
				switch (parita)
				{
					case ImpostazioniStampante.Parita.Pari:
						mParita = Parity.Even;
						break;
					case ImpostazioniStampante.Parita.Mark:
						mParita = Parity.Mark;
						break;
					case ImpostazioniStampante.Parita.Dispari:
						mParita = Parity.Odd;
						break;
					case ImpostazioniStampante.Parita.Spazio:
						mParita = Parity.Space;
						break;
					default:
						mParita = Parity.None;
						break;
				}

				// Nessuna and any undefined value both become StopBits.None.
				switch (bitDiStop)
				{
					case ImpostazioniStampante.BitDiStop.Uno:
						mBitDiStop = StopBits.One;
						break;
					case ImpostazioniStampante.BitDiStop.UnoPuntoCinque:
						mBitDiStop = StopBits.OnePointFive;
						break;
					case ImpostazioniStampante.BitDiStop.Due:
						mBitDiStop = StopBits.Two;
						break;
					case ImpostazioniStampante.BitDiStop.Nessuna:
					default:
						mBitDiStop = StopBits.None;
						break;
				}

				// Hardware maps to RequestToSend alone; no input here produces
				// RequestToSendXOnXOff.
				switch (controlloDiFlusso)
				{
					case ImpostazioniStampante.ControlloDiFlusso.Hardware:
						mControlloDiFlusso = Handshake.RequestToSend;
						break;
					case ImpostazioniStampante.ControlloDiFlusso.XonXoff:
						mControlloDiFlusso = Handshake.XOnXOff;
						break;
					case ImpostazioniStampante.ControlloDiFlusso.Nessuno:
					default:
						mControlloDiFlusso = Handshake.None;
						break;
				}
			}

			#endregion costruttori

			#region proprietà

			public string NomePorta
			{
				get
				{
					return mNomePorta;
				}
			}

			public int BitPerSecondo
			{
				get
				{
					return mBitPerSecondo;
				}
			}

			public short BitDiDati
			{
				get
				{
					return mBitDiDati;
				}
			}

			public Parity Parita
			{
				get
				{
					return mParita;
				}
			}

			public StopBits BitDiStop
			{
				get
				{
					return mBitDiStop;
				}
			}

			public Handshake ControlloDiFlusso
			{
				get
				{
					return mControlloDiFlusso;
				}
			}

			/// <summary>
			/// Tests only port name, speed and data bits, since the zero values of parity, stop
			/// bits and flow control are themselves valid settings. A default struct, such as the
			/// one held when no serial settings were passed, returns true.
			/// </summary>
			public bool IsNullo
			{
				get
				{
					if (string.IsNullOrEmpty(this.mNomePorta) || this.mBitPerSecondo == 0 || this.mBitDiDati == 0)
						return true;
					else
						return false;
				}
			}

			#endregion proprietà
		}

		#endregion struttura

		#region stato

		/// <summary>
		/// The property hands out and stores this array by reference, so changing its elements
		/// after assignment changes these settings too; null until set.
		/// </summary>
		private char[] mCaratteriPulisciSchermo;
		/// <summary>
		/// Nullable so that "not set" (null) stays distinct from an explicit 0.
		/// </summary>
		private int? mDelayCarattereStampa;

		/// <summary>
		/// Stays default(ParametriSeriale), with IsNullo true, unless the serial fiscal constructor
		/// or the Seriale setter supplies a value.
		/// </summary>
		private ParametriSeriale mParametriSeriale;
		private string mNomeStampante;
		/// <summary>
		/// Set to 1 by every constructor except the one taking numeroCopie, which stores the given
		/// value unchecked, including 0 or negatives.
		/// </summary>
		private short mNumeroCopie;
		/// <summary>
		/// Only the two constructors taking xmlProtocollo set it and there is no setter; otherwise
		/// it stays null.
		/// </summary>
		private string mXmlProtocollo;
		private TipoStampante mTipoStampante;
		private TipoStampanteFiscale mTipoStampanteFiscale;
		/// <summary>
		/// Empty rather than null by default; set by the file-output constructor or the setter.
		/// </summary>
		private string mFullPathOutputFiscale = string.Empty;
		/// <summary>
		/// Set only by the file-output constructor and has no setter; empty otherwise.
		/// </summary>
		private string mPathProgrammaDaAvviare = string.Empty;
		private string mRigheCortesiaStampanteFiscale = string.Empty;
		private bool mNascondiCampiVuotiInRigheCortesia = true;
		/// <summary>
		/// Defaults 3 and 1 (with the field below) apply unless the setters change them; no range
		/// is enforced on either.
		/// </summary>
		private int mFiscaleSuFileTentativi = 3;
		private int mFiscaleSuFileSecontiAttesa = 1;
		private FormatoDescrizioneRigaScontrino mFormatoRigaScontrino;
		private FormatoDescrizioneRigaScontrino mFormatoRigaAggiuntivaScontrino;
		private bool mIsStampaRigaAggiuntivaScontrino;

		private bool mIsRaggruppaPerReparti = false;
		private int mDitronPortaLogica;
		private bool mRaggruppaStampeSuFile = false;
		private int mNumeroColonne;
		private ModalitaOperativaStampaFatturaSuFiscale mModalitaStampaFatturaSuFiscale = ModalitaOperativaStampaFatturaSuFiscale.Modalita1;
		private bool mIsStampaDettaglioPagamentiScontrino = false;
		private bool mIsSupportaEscPos = false;
		private bool mIsSovrascriviFileAlTimeout = false;
		/// <summary>
		/// Default 40; like the other timeout fields here (30 and 4), its setter accepts any int
		/// without checks.
		/// </summary>
		private int mTimeoutInvioRigheXonXoff = 40;
		private int mTimeoutStampaGrafica = 30;
		private string mPathFileEsitoFiscaleSuFile = string.Empty;
		private ModalitaFileEsito mModalitaFileEsito = ModalitaFileEsito.Nessuno;
		private int mTimeoutCheckFileEsito = 4;
		private bool mIsStampaStorniComeSconti = false;
		private bool mIsStampaComponenti = false;
		private ImpostazioniStampante.TipoConnessione mTipoConnessione;
		private string mIndirizzoIP;
		private int mPortaEth = 0;
		private bool mTaglioCartaParziale = false;
		private bool mStorniPerRiga = false;
		private EnumModalitaChiusuraGiornalieraDitron mModalitaChiusuraGiornalieraDitron = EnumModalitaChiusuraGiornalieraDitron.Lunga;
		private bool mIsStampaDettaglioRiepilogativa;

		//Email e PDF
		bool mIsStampaPDF;
		/// <summary>
		/// The e-mail string fields start null and the bool fields false, except
		/// mEmailUsaCredenzialiPredefinite, which starts true.
		/// </summary>
		bool mInviaEmail;
		string mEmailDestinatario;
		string mEmailMittente;
		string mEmailServerSMTP;
		bool mEmailAbilitaSSL;
		bool mEmailUsaCredenzialiPredefinite = true;
		string mEmailCredenzialiUtente;
		string mEmailCredenzialiPassword;
		string mEmailOggetto;
		string mEmailBody;
		string mEmailNomeFileAllegato;
		bool mInviaNumeroFattura;

		TipoOrdinamentoRigheConto mTipoOrdinamentoRigheConto;
		bool mIsOrdinamentoDiscendente;

		GestioneErroriStampa mGestioneErrori;

		#endregion stato

		#region metodi statici

		/// <summary>
		/// Inverse of the parity switch in ParametriSeriale: Parity.Even gives Pari, and Pari
		/// passed back gives Parity.Even. Undefined values collapse to Nessuna.
		/// </summary>
		public static Parita GetParitaFromParity(Parity parity)
		{
			switch (parity)
			{
				case Parity.Even:
					return Parita.Pari;
				case Parity.Mark:
					return Parita.Mark;
				case Parity.Odd:
					return Parita.Dispari;
				case Parity.Space:
					return Parita.Spazio;
				case Parity.None:
				default:
					return Parita.Nessuna;
			}
		}

		/// <summary>
		/// Inverse of the stop-bit switch; a round trip through BitDiStop returns the same StopBits
		/// for each of the four defined values.
		/// </summary>
		public static BitDiStop GetBitDiStopFromStopBits(StopBits stopBits)
		{
			switch (stopBits)
			{
				case StopBits.One:
					return BitDiStop.Uno;
				case StopBits.OnePointFive:
					return BitDiStop.UnoPuntoCinque;
				case StopBits.Two:
					return BitDiStop.Due;
				case StopBits.None:
				default:
					return BitDiStop.Nessuna;
			}
		}

		/// <summary>
		/// Not a full inverse: RequestToSendXOnXOff becomes Hardware, and passing that back into
		/// ParametriSeriale yields plain RequestToSend, dropping the XOn/XOff part.
		/// </summary>
		public static ControlloDiFlusso GetControlloDiFlussoFromHandshake(Handshake handshake)
		{
			switch (handshake)
			{
				case Handshake.RequestToSend:
				case Handshake.RequestToSendXOnXOff:
					return ControlloDiFlusso.Hardware;
				case Handshake.XOnXOff:
					return ControlloDiFlusso.XonXoff;
				case Handshake.None:
				default:
					return ControlloDiFlusso.Nessuno;
			}
		}

		#endregion metodi statici

		#region costruttori

		/// <summary>
		/// Leaves Tipo as WindowsDriver, TipoFiscale as Nessuna and Seriale at its default.
		/// </summary>
		public ImpostazioniStampante(string nomeStampante)
		{
			this.mNomeStampante = nomeStampante;
			this.mNumeroCopie = 1;
		}

		public ImpostazioniStampante(string nomeStampante, TipoStampante tipo)
		{
			this.mNomeStampante = nomeStampante;
			this.mTipoStampante = tipo;
			this.mNumeroCopie = 1;
		}

		/// <summary>
		/// Unlike the other constructors it does not force one copy; Tipo stays WindowsDriver.
		/// </summary>
		public ImpostazioniStampante(string nomeStampante, short numeroCopie)
		{
			this.mNomeStampante = nomeStampante;
			this.mNumeroCopie = numeroCopie;
		}

		/// <summary>
		/// Marks the printer as fiscal and keeps the given serial settings; XmlProtocollo stays
		/// null.
		/// </summary>
		public ImpostazioniStampante(string nomeStampante, TipoStampanteFiscale tipo,
			ParametriSeriale seriale)
		{
			this.mNomeStampante = nomeStampante;
			this.mNumeroCopie = 1;
			this.mTipoStampante = TipoStampante.Fiscale;
			mTipoStampanteFiscale = tipo;
			mParametriSeriale = seriale;
		}

		/// <summary>
		/// Fiscal without serial parameters: Seriale stays at its default, so its IsNullo is true.
		/// </summary>
		public ImpostazioniStampante(string nomeStampante, TipoStampanteFiscale tipo, string xmlProtocollo)
		{
			this.mNomeStampante = nomeStampante;
			this.mNumeroCopie = 1;
			this.mTipoStampante = TipoStampante.Fiscale;
			mTipoStampanteFiscale = tipo;
			mXmlProtocollo = xmlProtocollo;
		}

		/// <summary>
		/// Always selects FiscaleSuFile, a model for which the profile-based ParametriSeriale
		/// constructor throws, and stores no serial settings.
		/// </summary>
		public ImpostazioniStampante(string nomeStampante, string pathOutput,
			string pathProgramma, string xmlProtocollo)
		{
			this.mNomeStampante = nomeStampante;
			this.mNumeroCopie = 1;
			this.mTipoStampante = TipoStampante.Fiscale;
			mTipoStampanteFiscale = TipoStampanteFiscale.FiscaleSuFile;
			this.mFullPathOutputFiscale = pathOutput;
			this.mPathProgrammaDaAvviare = pathProgramma;
			this.mXmlProtocollo = xmlProtocollo;
		}

		#endregion costruttori

		#region proprietà

		public string NomeStampante
		{
			get
			{
				return mNomeStampante;
			}
			set
			{
				mNomeStampante = value;
			}
		}

		public short NumeroCopie
		{
			get
			{
				return mNumeroCopie;
			}
			set
			{
				mNumeroCopie = value;
			}
		}

		/// <summary>
		/// Only code inside this class can change the kind; outside callers have to choose it
		/// through a constructor.
		/// </summary>
		public TipoStampante Tipo
		{
			get
			{
				return mTipoStampante;
			}
			private set
			{
				mTipoStampante = value;
			}
		}

		public TipoStampanteFiscale TipoFiscale
		{
			get
			{
				return mTipoStampanteFiscale;
			}
			private set
			{
				mTipoStampanteFiscale = value;
			}
		}

		/// <summary>
		/// ParametriSeriale has no setters, so replacing the whole value here is the only way to
		/// change serial settings after construction; as a struct, the getter returns a copy.
		/// </summary>
		public ParametriSeriale Seriale
		{
			get
			{
				return mParametriSeriale;
			}
			set
			{
				mParametriSeriale = value;
			}
		}

		public string XmlProtocollo
		{
			get
			{
				return mXmlProtocollo;
			}
		}

		public string FullPathOutputFiscale
		{
			get
			{
				return mFullPathOutputFiscale;
			}
			set
			{
				mFullPathOutputFiscale = value;
			}
		}

		public string PathProgrammaDaAvviare
		{
			get
			{
				return mPathProgrammaDaAvviare;
			}
		}

		public string RigheCortesiaStampanteFiscale
		{
			get
			{
				return mRigheCortesiaStampanteFiscale;
			}
			set
			{
				mRigheCortesiaStampanteFiscale = value;
			}
		}

		public bool NascondiCampiVuotiInRigheCortesia
		{
			get
			{
				return mNascondiCampiVuotiInRigheCortesia;
			}
			set
			{
				mNascondiCampiVuotiInRigheCortesia = value;
			}
		}

		public int FiscaleSuFileTentativi
		{
			get
			{
				return mFiscaleSuFileTentativi;
			}
			set
			{
				mFiscaleSuFileTentativi = value;
			}
		}

		public int FiscaleSuFileSecontiAttesa
		{
			get
			{
				return mFiscaleSuFileSecontiAttesa;
			}
			set
			{
				mFiscaleSuFileSecontiAttesa = value;
			}
		}

		public FormatoDescrizioneRigaScontrino FormatoRigaScontrino
		{
			get
			{
				return mFormatoRigaScontrino;
			}
			set
			{
				mFormatoRigaScontrino = value;
			}
		}

		public FormatoDescrizioneRigaScontrino FormatoRigaAggiuntivaScontrino
		{
			get
			{
				return mFormatoRigaAggiuntivaScontrino;
			}
			set
			{
				mFormatoRigaAggiuntivaScontrino = value;
			}
		}

		public bool IsStampaRigaAggiuntivaScontrino
		{
			get
			{
				return mIsStampaRigaAggiuntivaScontrino;
			}
			set
			{
				mIsStampaRigaAggiuntivaScontrino = value;
			}
		}

		public bool IsRaggruppaPerReparti
		{
			get
			{
				return mIsRaggruppaPerReparti;
			}
			set
			{
				mIsRaggruppaPerReparti = value;
			}
		}

		public int DitronPortaLogica
		{
			get
			{
				return mDitronPortaLogica;
			}
			set
			{
				mDitronPortaLogica = value;
			}
		}

		public bool RaggruppaStampeSuFile
		{
			get
			{
				return mRaggruppaStampeSuFile;
			}
			set
			{
				mRaggruppaStampeSuFile = value;
			}
		}

		public int NumeroColonne
		{
			get
			{
				return mNumeroColonne;
			}
			set
			{
				mNumeroColonne = value;
			}
		}

		public ModalitaOperativaStampaFatturaSuFiscale ModalitaStampaFatturaSuFiscale
		{
			get
			{
				return mModalitaStampaFatturaSuFiscale;
			}
			set
			{
				mModalitaStampaFatturaSuFiscale = value;
			}
		}

		public bool IsStampaDettaglioPagamentiScontrino
		{
			get
			{
				return mIsStampaDettaglioPagamentiScontrino;
			}
			set
			{
				mIsStampaDettaglioPagamentiScontrino = value;
			}
		}

		public bool IsSupportaEscPos
		{
			get
			{
				return mIsSupportaEscPos;
			}
			set
			{
				mIsSupportaEscPos = value;
			}
		}

		public bool IsSovrascriviFileAlTimeout
		{
			get
			{
				return mIsSovrascriviFileAlTimeout;
			}
			set
			{
				mIsSovrascriviFileAlTimeout = (value);
			}
		}

		public int TimeoutInvioRigheXonXoff
		{
			get
			{
				return mTimeoutInvioRigheXonXoff;
			}
			set
			{
				mTimeoutInvioRigheXonXoff = value;
			}
		}

		public int TimeoutStampaGrafica
		{
			get
			{
				return mTimeoutStampaGrafica;
			}
			set
			{
				mTimeoutStampaGrafica = value;
			}
		}

		public string PathFileEsitoFiscaleSuFile
		{
			get
			{
				return mPathFileEsitoFiscaleSuFile;
			}
			set
			{
				mPathFileEsitoFiscaleSuFile = value;
			}
		}

		public ModalitaFileEsito ModalitaEsito
		{
			get
			{
				return mModalitaFileEsito;
			}
			set
			{
				mModalitaFileEsito = value;
			}
		}

		public int TimeoutCheckFileEsito
		{
			get
			{
				return mTimeoutCheckFileEsito;
			}
			set
			{
				mTimeoutCheckFileEsito = value;
			}
		}

		public bool IsStampaStorniComeSconti
		{
			get
			{
				return mIsStampaStorniComeSconti;
			}
			set
			{
				mIsStampaStorniComeSconti = value;
			}
		}

		public bool IsStampaComponenti
		{
			get
			{
				return mIsStampaComponenti;
			}
			set
			{
				mIsStampaComponenti = value;
			}
		}

		public TipoConnessione TipoConnessioneStampante
		{
			get
			{
				return mTipoConnessione;
			}
			set
			{
				mTipoConnessione = value;
			}
		}

		public string IndirizzoIP
		{
			get
			{
				return mIndirizzoIP;
			}
			set
			{
				mIndirizzoIP = value;
			}
		}

		public int PortaEth
		{
			get
			{
				return mPortaEth;
			}
			set
			{
				mPortaEth = value;
			}
		}

		public bool TaglioCartaParziale
		{
			get
			{
				return mTaglioCartaParziale;
			}
			set
			{
				mTaglioCartaParziale = value;
			}
		}

		public bool StorniPerRiga
		{
			get
			{
				return mStorniPerRiga;
			}
			set
			{
				mStorniPerRiga = value;
			}
		}

		public EnumModalitaChiusuraGiornalieraDitron ModalitaChiusuraGiornalieraDitron
		{
			get
			{
				return mModalitaChiusuraGiornalieraDitron;
			}
			set
			{
				mModalitaChiusuraGiornalieraDitron = value;
			}
		}

		public bool IsStampaDettaglioRiepilogativa
		{
			get
			{
				return mIsStampaDettaglioRiepilogativa;
			}
			set
			{
				mIsStampaDettaglioRiepilogativa = value;
			}
		}

		public bool IsStampaPDF
		{
			get
			{
				return mIsStampaPDF;
			}
			set
			{
				mIsStampaPDF = value;
			}
		}

		public bool InviaEmail
		{
			get
			{
				return mInviaEmail;
			}
			set
			{
				mInviaEmail = value;
			}
		}

		public string EmailDestinatario
		{
			get
			{
				return mEmailDestinatario;
			}
			set
			{
				mEmailDestinatario = value;
			}
		}

		public string EmailMittente
		{
			get
			{
				return mEmailMittente;
			}
			set
			{
				mEmailMittente = value;
			}
		}

		public string EmailServerSMTP
		{
			get
			{
				return mEmailServerSMTP;
			}
			set
			{
				mEmailServerSMTP = value;
			}
		}

		public bool EmailAbilitaSSL
		{
			get
			{
				return mEmailAbilitaSSL;
			}
			set
			{
				mEmailAbilitaSSL = value;
			}
		}

		public bool EmailUsaCredenzialiPredefinite
		{
			get
			{
				return mEmailUsaCredenzialiPredefinite;
			}
			set
			{
				mEmailUsaCredenzialiPredefinite = value;
			}
		}

		public string EmailCredenzialiUtente
		{
			get
			{
				return mEmailCredenzialiUtente;
			}
			set
			{
				mEmailCredenzialiUtente = value;
			}
		}

		public string EmailCredenzialiPassword
		{
			get
			{
				return mEmailCredenzialiPassword;
			}
			set
			{
				mEmailCredenzialiPassword = value;
			}
		}

		public string EmailOggetto
		{
			get
			{
				return mEmailOggetto;
			}
			set
			{
				mEmailOggetto = value;
			}
		}

		public string EmailBody
		{
			get
			{
				return mEmailBody;
			}
			set
			{
				mEmailBody = value;
			}
		}

		public string EmailNomeFileAllegato
		{
			get
			{
				return mEmailNomeFileAllegato;
			}
			set
			{
				mEmailNomeFileAllegato = value;
			}
		}

		public bool InviaNumeroFattura
		{
			get
			{
				return mInviaNumeroFattura;
			}
			set
			{
				mInviaNumeroFattura = value;
			}
		}

		public TipoOrdinamentoRigheConto OrdinamentoRigheConto
		{
			get
			{
				return mTipoOrdinamentoRigheConto;
			}
			set
			{
				mTipoOrdinamentoRigheConto = value;
			}
		}

		public bool IsOrdinamentoDiscendente
		{
			get
			{
				return mIsOrdinamentoDiscendente;
			}
			set
			{
				mIsOrdinamentoDiscendente = value;
			}
		}

		public GestioneErroriStampa GestioneErrori
		{
			get
			{
				return mGestioneErrori;
			}
			set
			{
				mGestioneErrori = value;
			}
		}

		public char[] CaratteriPulisciSchermo
		{
			get
			{
				return mCaratteriPulisciSchermo;
			}
			set
			{
				mCaratteriPulisciSchermo = value;
			}
		}

		public int? DelayCarattereStampa
		{
			get
			{
				return mDelayCarattereStampa;
			}
			set
			{
				mDelayCarattereStampa = value;
			}
		}

		#endregion proprietà
	}
}
