/*
 * Base response to a client request. It keeps the request id, the client link, an asynchronous
 * flag, print results collected one at a time, and at most one pending Excel export. The IRisposta
 * members expose four integer differences, context and message ids, and two facade references.
 */
using System;
using System.Collections;

using garbeTo;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	/// <summary>
	/// Risposta.
	/// </summary>
	[Serializable]
	public class Risposta : IRisposta
	{
		private ComClient pComClient;
		/// <summary>
		/// Created by the first AggiungiRispostaStampa call and null until then.
		/// </summary>
		private ArrayList mValoreStampa;
		private EsportazioneExcel mEsportazioneExcel = null;		
		private long mIdRichiesta;
		private bool mIsRispostaAsincrona;

		public Risposta(long idRichiesta, ComClient comClient)
		{
			this.pComClient = comClient;
			mIdRichiesta = idRichiesta;

			mValoreStampa = null;
			mEsportazioneExcel = null;
			this.mIsRispostaAsincrona = false;
		}
		
		/// <summary>
		/// Used when no client is attached yet; the ComClient setter can attach one later.
		/// </summary>
		public Risposta(long idRichiesta)
		{
			this.pComClient = null;
			mIdRichiesta = idRichiesta;

			mValoreStampa = null;
			mEsportazioneExcel = null;
			this.mIsRispostaAsincrona = false;
		}
		
		public bool IsRispostaAsincrona
		{
			get { return mIsRispostaAsincrona; }
			set { mIsRispostaAsincrona = value; }
		}

		public long IdRichiesta
		{
			get { return mIdRichiesta; }
		}

		public ComClient ComClient
		{
			get { return pComClient; }
			set { pComClient = value; }
		}
		
		public void AggiungiRispostaStampa(ValoreStampa vs)
		{
			if (mValoreStampa == null)
				mValoreStampa = new ArrayList();
			
			mValoreStampa.Add(vs);
		}
		
		/// <summary>
		/// Each call replaces any earlier export request, so only the last grid path and drag-drop
		/// flag are kept.
		/// </summary>
		public void EseguiEsportazioneExcel(string pathGriglia, bool isDragDrop)
		{
			mEsportazioneExcel = new EsportazioneExcel();
			mEsportazioneExcel.PathGriglia = pathGriglia;
			mEsportazioneExcel.IsDragDrop = isDragDrop;
		}
		
		public EsportazioneExcel GetEsportazioneExcel()
		{
			return mEsportazioneExcel;
		}
		
		/// <summary>
		/// With no print results it returns a new empty array, which has a fixed size: callers can
		/// read it, but calling Add on it throws NotSupportedException.
		/// </summary>
		public IList GetRispostaStampa()
		{
			if (mValoreStampa != null)
				return mValoreStampa;
			else
				return new ValoreStampa[] {};
		}

		#region IRisposta
		private int mLeftDiff;
		private int mTopDiff;
		private int mWidthDiff;
		private int mHeightDiff;
		private string mIdContesto;
		private string mIdIstanzaFigliaNonCompleta;
		private string mIdMessaggioOriginario;
		private IFacade mRispondente;
		private IFacade mRispondibile;

		public int LeftDiff
		{
			get { return mLeftDiff; }
		}

		public int TopDiff
		{
			get { return mTopDiff; }
		}

		public int WidthDiff
		{
			get { return mWidthDiff; }
		}

		public int HeightDiff
		{
			get { return mHeightDiff; }
		}

		public string IdContesto
		{
			get { return mIdContesto; }
			set { mIdContesto = value; }
		}

		public string IdIstanzaFigliaNonCompleta
		{
			get { return mIdIstanzaFigliaNonCompleta; }
			set { mIdIstanzaFigliaNonCompleta = value; }
		}

		public string IdMessaggioOriginario
		{
			get { return mIdMessaggioOriginario; }
			set { mIdMessaggioOriginario = value; }
		}

		public IFacade Rispondente
		{
			get { return mRispondente; }
		}

		public IFacade Rispondibile
		{
			get { return mRispondibile; }
		}
		#endregion

		#region Classi annidate
		/// <summary>
		/// EsportazioneExcel.
		/// </summary>
		[Serializable]
		public class EsportazioneExcel
		{
			/// <summary>
			/// Public fields that EseguiEsportazioneExcel fills in right after construction.
			/// </summary>
			public string PathGriglia;
			public bool IsDragDrop;
			
			public EsportazioneExcel(){}
		}
		#endregion
	}
}
