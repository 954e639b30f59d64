/*
 * A holder that pairs a state dictionary with a dictionary of cancelled entities. It keeps the
 * references it is given without copying them, so the caller's later changes show through.
 */
namespace frwsys {
	using System.Collections.Specialized;

	public class ContenitoreInfoBsXDt {
		
		public ContenitoreInfoBsXDt(HybridDictionary stato, HybridDictionary entitaAnnullate) {
			priStato = stato;
			priEntitaAnnullate = entitaAnnullate;
		}

		private HybridDictionary priStato;
		public HybridDictionary Stato {
			get {
				return priStato;
			}
		}

		private HybridDictionary priEntitaAnnullate;
		public HybridDictionary EntitaAnnullate {
			get {
				return priEntitaAnnullate;
			}
		}
	}
}
