/*
 * Models a grouping node in the GUI response tree. It keeps its settings in the inherited property
 * table, sorts each setting into a dynamic or static response kind, and merges another node into
 * itself. Two factory methods build a node with name, anchoring, order, position and size already
 * filled in. RispostaInterfaccia sends single changes in through AggiungiElemento. Merge walks the
 * child objects and pairs them through GetNomeDinamico, which compares keys only up to a marker
 * string.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

using frwsys;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	[Serializable]
	public class ComRaggruppamento : Oggetto
	{
		/// <summary>
		/// Prefixes the name with "R" and joins parent path, separator string and that name, so
		/// nome "Testata" gives name "RTestata". Position is always (0,0).
		/// </summary>
		new public static ComRaggruppamento GetIstanzaDefault(string pathFinestra, string nome, TipoAncoraggioRaggruppamento ancoraggio, int ordineAncoraggio, Coordinate dimensione)
		{
			string c = "R" + nome;
			return new ComRaggruppamento(string.Format("{0}{1}{2}", pathFinestra, "$%&sns!-", c)) {
				proprieta = {	{ ProprietaRaggruppamento.NOME, c }, { ProprietaRaggruppamento.ANCORAGGIO, ancoraggio },
					{ ProprietaRaggruppamento.ORDINEANCORAGGIO, ordineAncoraggio },
					{ ProprietaRaggruppamento.POSIZIONE, new Coordinate(0, 0) },
					{ ProprietaRaggruppamento.DIMENSIONE, dimensione } } };
		}
		
		/// <summary>
		/// Unlike the overload above, the path is a plain concatenation with no separator, the name
		/// gets no prefix, anchoring is Nullo and the order is 0.
		/// </summary>
		public static ComRaggruppamento GetIstanzaDefault(string pathFinestra, string nome, Coordinate posizione, Coordinate dimensione)
		{
			return new ComRaggruppamento(pathFinestra + nome)
			{
				proprieta = {	{ ProprietaRaggruppamento.NOME, nome },
											{ ProprietaRaggruppamento.ANCORAGGIO, TipoAncoraggioRaggruppamento.Nullo},
											{ ProprietaRaggruppamento.ORDINEANCORAGGIO, 0},
											{ ProprietaRaggruppamento.POSIZIONE, posizione },
											{ ProprietaRaggruppamento.DIMENSIONE, dimensione } }
			};
		}
		
		public ComRaggruppamento() {}
		
		public ComRaggruppamento(string path) : base(path) {}
		
		public override TipoRisposta AggiungiElemento(DatiElemento datiElemento)
		{
			TipoRisposta tipo = TipoRisposta.NonImpostato;
			// The key's runtime type must be exactly ProprietaRaggruppamento, and a null key fails
			// here on GetType. The two marker strings only switch the new/destroyed state and
			// leave the result NonImpostato. Any other key throws.
			if (datiElemento.idElemento.GetType() == typeof(Protocollo.ProprietaRaggruppamento))
			{
				proprieta[datiElemento.idElemento] = datiElemento.valoreElemento;
				tipo = CalcolaTipoRisposta((ProprietaRaggruppamento)datiElemento.idElemento);
			}
			else if (datiElemento.idElemento.GetType() == typeof(string))
			{
				if (((string)datiElemento.idElemento == "propdistruttocomfacgui") || ((string)datiElemento.idElemento == "propnuovocomfacgui"))
				{
					ImpostaNuovoDistrutto((string)datiElemento.idElemento, (bool)datiElemento.valoreElemento);
				}
				else
					throw new Exception("Errore interno");
			}
			else
				throw new Exception("Errore interno");			
			
			return tipo;
		}
		
		/// <summary>
		/// Visibility, enablement and active tab map to GuiDinamica, and name, position, size and
		/// anchoring map to GuiStatica. Any other value throws, so a new enum member needs a case
		/// here.
		/// </summary>
		public static TipoRisposta CalcolaTipoRisposta(ProprietaRaggruppamento proprieta)
		{
			switch (proprieta)
			{
				case ProprietaRaggruppamento.VISIBILE:
				case ProprietaRaggruppamento.ABILITATO:
				case ProprietaRaggruppamento.SCHEDAATTIVA:
					return TipoRisposta.GuiDinamica;
			
				case ProprietaRaggruppamento.NOME:
				case ProprietaRaggruppamento.POSIZIONE:
				case ProprietaRaggruppamento.DIMENSIONE:
				case ProprietaRaggruppamento.ANCORAGGIO:
				case ProprietaRaggruppamento.ORDINEANCORAGGIO:
					return TipoRisposta.GuiStatica;
            
				default: 
					throw new ErroreInternoFramework(string.Format("Caso '{0}' non previsto", proprieta.ToString()));
			}
		}
		
		public override void Merge(Oggetto risposta2, bool sovrascriviProprieta, bool aggiungiOggettiInterni)
		{
			if (this == risposta2)
			{
				throw new ErroreInternoFramework("Oggetto.Merge: gli oggetti di partenza e di destinazione non possono coincidere");
			}
			
			{
				// The receiving node is set to new and not destroyed before the merge, whatever
				// state it had before.
				this.nuovo = true;
				this.distrutto = false;
			}

				MergeCollection(risposta2.Proprieta, ref this.proprieta, sovrascriviProprieta);

					// Child objects are matched by base name through GetNomeDinamico, not by key.
					// Source children with no match are added only when aggiungiOggettiInterni
					// is true.
					if (risposta2.OggettiInterni != null)
					{
						if (this.oggettiInterni == null)
						{
							this.oggettiInterni = new HybridDictionary();
						}
            
						IDictionaryEnumerator enume = risposta2.OggettiInterni.GetEnumerator();

							while (enume.MoveNext())
							{
							    // prendo il nome dinamico così da usarlo nella hash che ha associata tale chiave
							    string nomeDinamicoH = GetNomeDinamico(oggettiInterni, (string)enume.Key);

							    // On a match the source child is merged recursively into the
							    // existing child, which keeps its own key. With no match the
							    // source child is deep-cloned under its own key, but only when
							    // aggiungiOggettiInterni is set.
							    if (nomeDinamicoH != string.Empty)
							    {
								    ((Oggetto)oggettiInterni[nomeDinamicoH]).Merge((Oggetto)enume.Value, sovrascriviProprieta, aggiungiOggettiInterni);
							    }
							    else if (aggiungiOggettiInterni)
							    {
								    oggettiInterni[enume.Key] = ((Oggetto)enume.Value).Clone(true);
							    }
							}
					}
		}

		// preso il nome della sezione cerco quale nella lista di quelle in this presenta questo nome e ritorno il suo nome dinamico
		private string GetNomeDinamico(HybridDictionary schede, string nomeDinamico2)
		{
			// Returns the first key in schede whose part before the marker string equals the same
			// part of nomeDinamico2, or an empty string when none does. For example, key
			// "A<marker>1" and incoming "A<marker>2" both reduce to "A" and match. A key without
			// the marker is compared whole.
			string nome2;

			IDictionaryEnumerator iEnum = schede.GetEnumerator();

			// mi trovo nome e nome dinamico
			int intPos = nomeDinamico2.IndexOf("sdNj,#");
			if (intPos > -1)
			{
				nome2 = nomeDinamico2.Substring(0, intPos);
			}
			else
			{
				nome2 = nomeDinamico2;
			}

			while (iEnum.MoveNext())
			{
				string nome1;
				string nomeDinamicoH = (string)iEnum.Key;
				intPos = nomeDinamicoH.IndexOf("sdNj,#");
				if (intPos > -1)
				{
					nome1 = nomeDinamicoH.Substring(0, intPos);
				}
				else
				{
					nome1 = nomeDinamicoH;
				}
                
				if (nome1 == nome2)
				{
					return nomeDinamicoH;
				}
			}
			return string.Empty;
		}
	}
}
