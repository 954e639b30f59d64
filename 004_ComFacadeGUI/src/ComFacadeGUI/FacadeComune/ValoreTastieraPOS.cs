using System;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Classe rappresentate il valore che avrà una tastiera POS per una determinata riga del documento.
	/// </summary>
	[Serializable] 
	public class ValoreTastieraPOS
	{
		/// <summary>
		/// Il campo di default e il path ad esso per il quale viene utilizzata la pos
		/// </summary>
		private string mPathCampoDefault;
		
		/// <summary>
		/// Costruttore 
		/// </summary>
		/// <param name="pathCampoDefault"> Il path del campo per il qual può utilizzare la tastiera POS </param> 
		public ValoreTastieraPOS(string pathCampoDefault)
		{
			// No null check, so the path may be null; it can't change after construction.
			mPathCampoDefault = pathCampoDefault;
		}
		/// <summary>
		/// Il campo di default e il path ad esso per il quale viene utilizzata la pos
		/// </summary>
		public string PathCampoDefault 
		{
			get
			{
				return mPathCampoDefault;
			}
		}
	}
}
