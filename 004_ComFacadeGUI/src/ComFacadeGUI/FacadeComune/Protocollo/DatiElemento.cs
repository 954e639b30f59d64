/*
 * Carries one change for the response tree: the target object path, the element key and value, the
 * category, the component kind and an IDE flag.
 */
using System;

using frwsys;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	/// <summary>
	/// Being a struct, it is copied whenever it is passed, so setting a field on a copy does not
	/// change the caller's value.
	/// </summary>
	public struct DatiElemento
	{
		public string nomeOggetto;
        public Object idElemento;
		public Object valoreElemento;
		public CategoriaFacade categoria;
		public ComponenteOggetto tipoElemento;
		public bool isRispostaIDE;
		
		/// <summary>
		/// Sets the component kind to Proprieta. Both constructors leave isRispostaIDE false, so
		/// callers set it afterwards.
		/// </summary>
		public DatiElemento(CategoriaFacade categoria, string nomeOggetto, Object idElemento, Object valoreElemento)
		{
			this.categoria = categoria;
			this.nomeOggetto = nomeOggetto;
			this.idElemento = idElemento;
			this.valoreElemento = valoreElemento;
			this.tipoElemento = ComponenteOggetto.Proprieta;
			this.isRispostaIDE = false;
		}

		public DatiElemento(CategoriaFacade categoria, string nomeOggetto, Object idElemento, Object valoreElemento, ComponenteOggetto tipoElemento)
		{
			this.categoria = categoria;
			this.nomeOggetto = nomeOggetto;
			this.idElemento = idElemento;
			this.valoreElemento = valoreElemento;
			this.tipoElemento = tipoElemento;
			this.isRispostaIDE = false;
		}
	}
}
