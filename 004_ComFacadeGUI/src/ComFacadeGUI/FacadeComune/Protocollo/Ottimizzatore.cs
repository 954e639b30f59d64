/*
 * Trims an interface response by stripping data from hidden objects. OttimizzaRisposta hands each
 * top-level object of a RispostaInterfaccia to OttimizzaOggetto, which then recurses down the
 * child tables. A hidden object keeps only its visibility property and loses its actions and
 * children. The exception is a hidden grouping, which keeps its children and passes the hidden
 * state down to each of them. Responses of other types are left untouched.
 */
using System;
using System.Collections;

using frwsys;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	// ============================================================
	//  Classe Ottimizzatore - gestione delle risposte
	// ============================================================
	public abstract class Ottimizzatore
	{
		#region Public methods

		public static void OttimizzaRisposta(Risposta risposta)
		{
			if (risposta is RispostaInterfaccia)
			{
				IDictionaryEnumerator enume = ((RispostaInterfaccia)risposta).Oggetti.GetEnumerator();
				while (enume.MoveNext())
				{
					OttimizzaOggetto((Oggetto)enume.Value, false);
				}
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// raggruppamentoInvisibile is true when an ancestor grouping is hidden, and it makes the
		/// object be stripped whatever its own visibility is.
		/// </summary>
		private static void OttimizzaOggetto(Oggetto oggetto, bool raggruppamentoInvisibile)
		{
				object proprietaVisibilita;
                IList elencoProprieta;
                IList elencoGriglie;
                IList elencoColonne;
				
				if (oggetto is ComDocumento)
				{
					// A document already marked as a complete static response is returned
					// untouched, and its children are not visited.
					if (((ComDocumento)oggetto).IsRispostaStaticaCompleta)
					{
						return;
					}

					proprietaVisibilita = ProprietaFinestraDettaglioEntita.VISIBILE;
					
					elencoProprieta = (ProprietaFinestraDettaglioEntita[])Utility.EnumGetValuesFast(typeof(ProprietaFinestraDettaglioEntita));
					elencoGriglie = null;
					elencoColonne = null;
				}
				else if (oggetto is ComRaggruppamento)
				{
					proprietaVisibilita = ProprietaRaggruppamento.VISIBILE;
					elencoProprieta = (ProprietaRaggruppamento[])Utility.EnumGetValuesFast(typeof(ProprietaRaggruppamento));
					elencoGriglie = null;
					elencoColonne = null;
				}
                else if (oggetto is ComScheda)
                {
                    proprietaVisibilita = ProprietaScheda.VISIBILE;
                    elencoProprieta = (ProprietaScheda[])Utility.EnumGetValuesFast(typeof(ProprietaScheda));
					elencoGriglie = null;
					elencoColonne = null;
				}
				else if (oggetto is ComControllo)
				{
					proprietaVisibilita = ProprietaCampo.VISIBILE;
					elencoProprieta = (ProprietaCampo[])Utility.EnumGetValuesFast(typeof(ProprietaCampo));
					elencoGriglie = (ProprietaGriglia[])Utility.EnumGetValuesFast(typeof(ProprietaGriglia));
					elencoColonne = (ProprietaColonna[])Utility.EnumGetValuesFast(typeof(ProprietaColonna));
				}
				else
				{
					// Objects of any other type are skipped together with their whole subtree.
					return;
				}

				// A missing visibility property counts as visible. For example, a tab with
				// VISIBILE false loses TITOLO, ORDINE and its other properties but keeps VISIBILE,
				// so the hidden state is still sent.
				if (((oggetto.Proprieta[proprietaVisibilita] != null) && !(bool)oggetto.Proprieta[proprietaVisibilita])  || raggruppamentoInvisibile)
				{
					foreach (object proprieta in elencoProprieta)
					{
						if (oggetto.Proprieta.Contains(proprieta))
						{
							if (!(proprieta.Equals(proprietaVisibilita)))
							{
								// A field's STILE property is kept even when the field is hidden.
								if (!(proprieta is ProprietaCampo) || !((ProprietaCampo)proprieta == ProprietaCampo.STILE))
								{
										oggetto.Proprieta.Remove(proprieta);
								}
							}
						}
					}
					
					// Only controls have grid and column lists, and for a hidden control every
					// grid and column property is removed.
					if (elencoGriglie != null)
					{
						foreach (object proprieta in elencoGriglie)
						{
							if (oggetto.Proprieta.Contains(proprieta))
							{
										oggetto.Proprieta.Remove(proprieta);
							}
						}
					}
					
					if (elencoColonne != null)
					{
						foreach (object proprieta in elencoColonne)
						{
							if (oggetto.Proprieta.Contains(proprieta))
							{
										oggetto.Proprieta.Remove(proprieta);
							}
						}
					}
					
					if (oggetto is ComDocumento)
					{
						if (((ComDocumento)oggetto).Associazioni != null)
						{
								((ComDocumento)oggetto).Associazioni.Clear();
						}

						if (((ComDocumento)oggetto).AzioniDefault != null)
							((ComDocumento)oggetto).AzioniDefault.Clear();
						
						if (((ComDocumento)oggetto).AzioniDinamiche != null)
							((ComDocumento)oggetto).AzioniDinamiche.Clear();
						
						if (((ComDocumento)oggetto).AzioniSpeciali != null)
							((ComDocumento)oggetto).AzioniSpeciali.Clear();
					}
					else if (oggetto is ComScheda)
					{
						if (((ComScheda)oggetto).Azioni != null)
							((ComScheda)oggetto).Azioni.Clear();
						
						if (((ComScheda)oggetto).AzioniDinamiche != null)
							((ComScheda)oggetto).AzioniDinamiche.Clear();
					}
					else if (oggetto is ComControllo)
					{
						if (((ComControllo)oggetto).Azioni != null)
							((ComControllo)oggetto).Azioni.Clear();
						
						if (((ComControllo)oggetto).AzioniDinamiche != null)
							((ComControllo)oggetto).AzioniDinamiche.Clear();
					}
					
					if (oggetto.OggettiInterni != null)
					{
					
						// A hidden grouping keeps its children but strips each one as hidden. Any
						// other hidden object discards all of its children.
						if (oggetto is ComRaggruppamento)
						{			
							IDictionaryEnumerator enume = oggetto.OggettiInterni.GetEnumerator();
							while (enume.MoveNext())
							{
								OttimizzaOggetto((Oggetto)enume.Value, true);
							}
						}
						else                     
							oggetto.OggettiInterni.Clear();
					}
				}
				else
				{
					// A visible object keeps everything, and each child is then checked on its own
					// visibility.
					if (oggetto.OggettiInterni != null)
					{
						IDictionaryEnumerator enume = oggetto.OggettiInterni.GetEnumerator();
						while (enume.MoveNext())
						{
							OttimizzaOggetto((Oggetto)enume.Value, false);
						}
					}
				}
		}
		#endregion
	}
}
