/*
 * Describes the system attributes through one table whose rows are indexed by the numeric value of
 * AttributoDiSistema, and exposes each column through small static classes. A lookup by enum uses
 * the value as an index into Righe, and a lookup by name turns the index it finds back into the
 * enum, so rows must stay in the enum's order. These classes feed AttributoDiSistemaMetaBoData and
 * AttributoDiSistemaMetaData, which build the BOData and Data meta attributes. A null Data name
 * marks an attribute that is not persisted.
 */
using System;
using System.Linq;

namespace frwsys.LivelloMeta {
	/// <summary>
	/// Descrizione degli attributi di sistema, nell'ordine dei valori di AttributoDiSistema (0 a 7):
	/// nome logico, nome logico sul Data (null: non persistito), tipo e flag.
	/// </summary>
	internal static class AttributoDiSistemaTabella {
		/// <summary>
		/// Flags left out of an initializer stay false, so in the table only OID is key and unique.
		/// </summary>
		internal struct Riga {
			public string NomeLogico;
			public string NomeLogicoData;
			public TipoAttributo Tipo;
			public bool IsObbligatorio;
			public bool IsChiave;
			public bool IsUnivoco;
		}

		/// <summary>
		/// The row at position i describes the attribute with value i. Reordering or inserting rows
		/// shifts every lookup and every name resolution. Only StatoEntita has a null
		/// NomeLogicoData.
		/// </summary>
		internal static readonly Riga[] Righe = new Riga[] {
			new Riga { NomeLogico = "OID", NomeLogicoData = "OID", Tipo = TipoAttributo.Long, IsObbligatorio = true, IsChiave = true, IsUnivoco = true },
			new Riga { NomeLogico = "TimeStamp", NomeLogicoData = "TimeStamp", Tipo = TipoAttributo.Long, IsObbligatorio = true },
			new Riga { NomeLogico = "Selettore", NomeLogicoData = "Selettore", Tipo = TipoAttributo.String, IsObbligatorio = true },
			new Riga { NomeLogico = "UtenteCreazione", NomeLogicoData = "UtenteCreazione", Tipo = TipoAttributo.String },
			new Riga { NomeLogico = "UtenteUltimaModifica", NomeLogicoData = "UtenteUltimaModifica", Tipo = TipoAttributo.String },
			new Riga { NomeLogico = "DataCreazione", NomeLogicoData = "DataCreazione", Tipo = TipoAttributo.Datetime },
			new Riga { NomeLogico = "DataUltimaModifica", NomeLogicoData = "DataUltimaModifica", Tipo = TipoAttributo.Datetime },
			new Riga { NomeLogico = "StatoEntita", NomeLogicoData = null, Tipo = TipoAttributo.Int, IsObbligatorio = true }
		};

		internal static Riga Get(AttributoDiSistema attributo) {
			// A value outside the table's range throws IndexOutOfRangeException.
			return Righe[(int)attributo];
		}
	}

	/// <summary>
	/// Nomi logici degli attributi di sistema (case sensitive).
	/// </summary>
	public static class AttributoDiSistemaNomeLogico {
		public static string GetNomeLogico(AttributoDiSistema attributo) {
			return AttributoDiSistemaTabella.Get(attributo).NomeLogico;
		}

		public static string[] Nomi() {
			// Builds a new array on each call, in table order.
			return AttributoDiSistemaTabella.Righe.Select(r => r.NomeLogico).ToArray();
		}

		public static AttributoDiSistema[] Values() {
			return (AttributoDiSistema[])Enum.GetValues(typeof(AttributoDiSistema));
		}

		public static AttributoDiSistema? ToEnum(string nome) {
			// Array.IndexOf compares strings ordinally, so "TimeStamp" gives index 1, and
			// therefore the attribute with value 1, while "timestamp" gives null.
			int indice = Array.IndexOf(Nomi(), nome);
			return indice < 0 ? (AttributoDiSistema?)null : (AttributoDiSistema)indice;
		}

		public static bool Is(string nome) {
			return ToEnum(nome) != null;
		}

		public static bool Is(string nome, AttributoDiSistema attributo) {
			// An unknown name yields null, which never equals an attribute, so the result is
			// false.
			return ToEnum(nome) == attributo;
		}
	}

	/// <summary>
	/// Nomi logici sul Data; StatoEntita non e' persistito e non ha nome.
	/// </summary>
	public static class AttributoDiSistemaNomeLogicoData {
		public static string GetNomeLogicoData(AttributoDiSistema attributo) {
			return AttributoDiSistemaTabella.Get(attributo).NomeLogicoData;
		}

		public static string[] Nomi() {
			return AttributoDiSistemaTabella.Righe.Select(r => r.NomeLogicoData).ToArray();
		}

		public static bool Is(string nome) {
			// Null and empty names are rejected first, so StatoEntita's null entry cannot match a
			// null name.
			return !string.IsNullOrEmpty(nome) && Nomi().Contains(nome);
		}

		/// <summary>Il nome e' quello dell'attributo sul Data (null per StatoEntita, che non ne ha).</summary>
		public static bool Is(string nome, AttributoDiSistema attributo) {
			// Plain string equality: for StatoEntita, a null name returns true.
			return nome == GetNomeLogicoData(attributo);
		}
	}

	/// <summary>
	/// Nome fisico: il nome logico con l'iniziale indicata (es. "OID" o "oID").
	/// </summary>
	public static class AttributoDiSistemaNomeFisico {
		public static string GetNomeFisico(AttributoDiSistema attributo, InizialeNomeFisico inizialeNomeFisico) {
			// The physical name comes from the logical name, not the Data name, so StatoEntita
			// still gets one.
			return MetaBODataAttributo.GetNomeFisicoAttributoNativo(AttributoDiSistemaNomeLogico.GetNomeLogico(attributo), inizialeNomeFisico);
		}
	}

	public static class AttributoDiSistemaTipo {
		public static string GetTipo(AttributoDiSistema attributo) {
			return TipoAttributoNome.GetNome(AttributoDiSistemaTabella.Get(attributo).Tipo);
		}
	}

	public static class AttributoDiSistemaTipologiaAttributoBo2 {
		public static string GetTipologiaAttributoBo2Nome(AttributoDiSistema attributo) {
			// Returns the nativo name for every attribute; the argument is not read.
			return TipologiaAttributoBo2Nome.GetNome(TipologiaAttributoBo2.nativo);
		}
	}

	public static class AttributoDiSistemaIsObbligatorio {
		public static bool GetIsObbligatorio(AttributoDiSistema attributo) {
			return AttributoDiSistemaTabella.Get(attributo).IsObbligatorio;
		}
	}

	public static class AttributoDiSistemaIsChiave {
		public static bool GetIsChiave(AttributoDiSistema attributo) {
			return AttributoDiSistemaTabella.Get(attributo).IsChiave;
		}
	}

	public static class AttributoDiSistemaIsUnivoco {
		public static bool IsUnivoco(AttributoDiSistema attributo) {
			return AttributoDiSistemaTabella.Get(attributo).IsUnivoco;
		}
	}

	/// <summary>
	/// Gli attributi di sistema non partecipano allo stato, non sono chiave logica ne' enumerazioni.
	/// </summary>
	public static class AttributoDiSistemaIsPartecipaStato {
		/// <summary>
		/// Constant for every attribute, like IsChiaveLogica, IsEnumerazione and
		/// GetTipoEnumerazioneBO below.
		/// </summary>
		public static bool IsPartecipaStato(AttributoDiSistema attributo) {
			return false;
		}
	}

	public static class AttributoDiSistemaIsChiaveLogica {
		public static bool IsChiaveLogica(AttributoDiSistema attributo) {
			return false;
		}
	}

	public static class AttributoDiSistemaIsEnumerazione {
		public static bool IsEnumerazione(AttributoDiSistema attributo) {
			return false;
		}
	}

	public static class AttributoDiSistemaTipoEnumerazioneBO {
		public static string GetTipoEnumerazioneBO(AttributoDiSistema attributo) {
			return null;
		}
	}

	/// <summary>
	/// Associazione dell'attributo di sistema BO all'attributo dell'entita' Data (null se non persistito).
	/// </summary>
	public static class AttributoDiSistemaMappingData {
		public static MetaBOAssociaAttributiData Get(AttributoDiSistema attributo, string nomeEntitaData) {
			string nomeData = AttributoDiSistemaNomeLogicoData.GetNomeLogicoData(attributo);
			// StatoEntita has no Data name, so it returns null without calling GetMappingBO; the
			// third argument is always passed as null.
			return nomeData == null ? null : MetaBOAssociaAttributiData.GetMappingBO(nomeEntitaData, nomeData, null);
		}

		public static MetaBOAssociaAttributiData GetMapping(AttributoDiSistema attributo, string nomeEntitaData) {
			return Get(attributo, nomeEntitaData);
		}
	}

	/// <summary>
	/// Meta attributo BOData dell'attributo di sistema.
	/// </summary>
	public static class AttributoDiSistemaMetaBoData {
		public static MetaBODataAttributo Get(AttributoDiSistema attributo, InizialeNomeFisico inizialeNomeFisico, int lunghezzaSelettore) {
			// Each call builds a new object, so changing one result does not affect another.
			MetaBODataAttributo meta = new MetaBODataAttributo();
			meta.nomeAttributo = AttributoDiSistemaNomeLogico.GetNomeLogico(attributo);
			meta.tipologiaAttributo = AttributoDiSistemaTipologiaAttributoBo2.GetTipologiaAttributoBo2Nome(attributo);
			meta.tipo = AttributoDiSistemaTipo.GetTipo(attributo);
			meta.nomeFisico = AttributoDiSistemaNomeFisico.GetNomeFisico(attributo, inizialeNomeFisico);
			meta.isObbligatorio = AttributoDiSistemaIsObbligatorio.GetIsObbligatorio(attributo);
			meta.isChiave = AttributoDiSistemaIsChiave.GetIsChiave(attributo);
			meta.isUnivoco = AttributoDiSistemaIsUnivoco.IsUnivoco(attributo);
			// Only Selettore and TimeStamp get a constraint; the rest keep MetaBODataAttributo's
			// default Vincolo. lunghezzaSelettore is read only for Selettore.
			if (attributo == AttributoDiSistema.Selettore) {
				meta.Vincolo = MetaBODataVincoloStringa.Create(null, lunghezzaSelettore, null, false);
			} else if (attributo == AttributoDiSistema.TimeStamp) {
				meta.Vincolo = MetaBODataVincoloLong.Create(1, null, null, null, null, null);
			}
			return meta;
		}
	}

	/// <summary>
	/// Meta attributo Data dell'attributo di sistema.
	/// </summary>
	public static class AttributoDiSistemaMetaData {
		public static MetaDataAttributo Get(AttributoDiSistema attributo, InizialeNomeFisico inizialeNomeFisico) {
			// Uses the Data name, so nomeAttributo is null for StatoEntita; unlike the BOData
			// version, no constraint, uniqueness or tipologia is set.
			return new MetaDataAttributo {
				nomeAttributo = AttributoDiSistemaNomeLogicoData.GetNomeLogicoData(attributo),
				tipo = AttributoDiSistemaTipo.GetTipo(attributo),
				nomeFisico = AttributoDiSistemaNomeFisico.GetNomeFisico(attributo, inizialeNomeFisico),
				isChiave = AttributoDiSistemaIsChiave.GetIsChiave(attributo),
				isObbligatorio = AttributoDiSistemaIsObbligatorio.GetIsObbligatorio(attributo)
			};
		}
	}
}
