/*
 * Describes an entity abstractly: subclasses supply the name, full name, parent name and attribute
 * array, and the base class derives the namespace, attribute count, sorted names and
 * case-insensitive attribute lookup from them. Static tests compare an entity name against the
 * root and base name checks, and the parent-related properties apply those tests to NomePadre. A
 * null Attributi array is treated as no attributes throughout.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace frwsys.LivelloMeta
{
    /// <summary>
    /// Descrive una entità di un Business Object
    /// </summary>
    public abstract class MetaAbstractEntita
    {
        public abstract String Nome { get; }
        public abstract String NomeCompleto { get; }
        public abstract String NomePadre { get; }
        /// <summary>
        /// Restituisce il Namespace dell'entità senza il nome della classe
        /// </summary>
        [XmlIgnoreAttribute()]
        public String Namespace
        {
            get
            {
                // Computed from NomeCompleto on every read, with nothing cached, so it always
                // follows the current full name.
                return RegoleNomi.Fullname.GetNamespace(NomeCompleto);
            }
        }
        public abstract MetaAbstractAttributo[] Attributi { get; }
        /// <summary>
        /// Restituisce il numero degli attributi.
        /// </summary>
        [XmlIgnoreAttribute()]
        public Int32 NumeroAttributi
        {
            get
            {
                // A null array reports zero instead of throwing, which matches how NomiAttributi
                // and GetAttributo treat a missing array.
                if (Attributi == null)
                {
                    return 0;
                }
                return Attributi.Length;
            }
        }
        /// <summary>
        /// Restituisce la lista dei nomi degli attributi ordinati in ordine alfabetico.
        /// </summary>
        [XmlIgnoreAttribute()]
        public List<String> NomiAttributi
        {
            get
            {
                List<String> ret = new List<string>();
                if (Attributi != null)
                {
                    foreach (MetaAbstractAttributo attributo in Attributi)
                    {
                        ret.Add(attributo.Nome);
                    }
                }
                // OrderBy uses the default string comparer, which is culture-sensitive, so the
                // order can differ from an ordinal sort. A new list is built on each read, so
                // changing it does not touch Attributi.
                return ret.OrderBy(o=> o).ToList();
            }
        }

        /// <summary>
        /// Indica se questa entità è una figlia diretta di una entità base.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool IsFigliaDiEntitaBase
        {
            get
            {
                // Applies the base-name checks of IsBase to the parent, so a null or empty
                // NomePadre gives false.
                return IsBase(NomePadre);
            }
        }

        /// <summary>
        /// Restituisce true se il padre di questa entità è navigabile.
        /// </summary>        
        [XmlIgnoreAttribute()]
        public bool IsPadreNavigabile
        {
            get
            {
                // Uses IsNavigabile on the parent name, so an entity with no parent name reports
                // false.
                return IsNavigabile(NomePadre);
            }
        }

        #region Metodi Statici
        /// <summary>
        /// Indica se il nome specificato corrisponde a una entità root
        /// </summary>        
        public static bool IsAbstractRoot(string nomeEntita)
        {
            // A null or empty name is never a root. Any one of the six root checks is enough for
            // true.
            if (!String.IsNullOrEmpty(nomeEntita))
            {
                if (frwsysLivelloMetaAbstractRootBONome.IsfrwsysLivelloMetaAbstractRootBONome(nomeEntita) ||
                     frwsysLivelloMetaAbstractRootDataNome.IsfrwsysLivelloMetaAbstractRootDataNome(nomeEntita) ||
                    frwsysLivelloMetaAbstractRootBODataNome.IsfrwsysLivelloMetaAbstractRootBODataNome(nomeEntita) ||
                     frwsysLivelloMetaAbstractRootFUIFinestraNome.IsfrwsysLivelloMetaAbstractRootFUIFinestraNome(nomeEntita) ||
                     frwsysLivelloMetaAbstractRootFUIGrigliaNome.IsfrwsysLivelloMetaAbstractRootFUIGrigliaNome(nomeEntita) ||
                     frwsysLivelloMetaAbstractRootFUISchedaNome.IsfrwsysLivelloMetaAbstractRootFUISchedaNome(nomeEntita))
                {
                    return true;
                }
            }
            return false;
        }
        public static bool IsBase(string nomeEntita)
        {
            if (!String.IsNullOrEmpty(nomeEntita))
            {
                // Uses the same shape as IsAbstractRoot, but checks the six base-entity names
                // instead of the root names.
                if (frwsysLivelloMetaEntitaBaseBONome.IsfrwsysLivelloMetaEntitaBaseBONome(nomeEntita) ||
                    frwsysLivelloMetaEntitaBaseDataNome.IsfrwsysLivelloMetaEntitaBaseDataNome(nomeEntita) ||
                    frwsysLivelloMetaEntitaBaseBODataNome.IsfrwsysLivelloMetaEntitaBaseBODataNome(nomeEntita) ||
                    frwsysLivelloMetaEntitaBaseFUIFinestraNome.IsfrwsysLivelloMetaEntitaBaseFUIFinestraNome(nomeEntita) ||
                    frwsysLivelloMetaEntitaBaseFUIGrigliaNome.IsfrwsysLivelloMetaEntitaBaseFUIGrigliaNome(nomeEntita) ||
                    frwsysLivelloMetaEntitaBaseFUISchedaNome.IsfrwsysLivelloMetaEntitaBaseFUISchedaNome(nomeEntita))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Navigable means non-empty and rejected by each of the five root checks listed. The
        /// BOData root check used in IsAbstractRoot is not among them, so a name matched only by
        /// that check counts as navigable.
        /// </summary>
        public static bool IsNavigabile(String nomeEntita)
        {
            if (!String.IsNullOrEmpty(nomeEntita))
            {
                if (!frwsysLivelloMetaAbstractRootBONome.IsfrwsysLivelloMetaAbstractRootBONome(nomeEntita) &&
                   !frwsysLivelloMetaAbstractRootDataNome.IsfrwsysLivelloMetaAbstractRootDataNome(nomeEntita) &&
                    !frwsysLivelloMetaAbstractRootFUIFinestraNome.IsfrwsysLivelloMetaAbstractRootFUIFinestraNome(nomeEntita) &&
                    !frwsysLivelloMetaAbstractRootFUIGrigliaNome.IsfrwsysLivelloMetaAbstractRootFUIGrigliaNome(nomeEntita) &&
                    !frwsysLivelloMetaAbstractRootFUISchedaNome.IsfrwsysLivelloMetaAbstractRootFUISchedaNome(nomeEntita))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Metodi Pubblici
        /// <summary>
        /// Restituisce l'attributo specificato o null se non viene trovato.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">Il nome dell'attributo deve valorizzato.</exception>
        public MetaAbstractAttributo GetAttributo(String nomeAttributo)
        {
            // Both null and "" are rejected with ArgumentNullException.
            if (String.IsNullOrEmpty(nomeAttributo))
            {
                throw new ArgumentNullException("nomeAttributo");
            }
            // A missing or empty attribute array gives null, the same result as a name that is not
            // found.
            if ((Attributi == null) || (Attributi.Length == 0))
            {
                return null;
            }
            // Matching ignores case ordinally, so "Codice" and "CODICE" find the same attribute.
            // If two attributes differ only by case, the first one in array order wins.
            MetaAbstractAttributo ret = Attributi.Where(
                o=> String.Equals(o.Nome, nomeAttributo, StringComparison.OrdinalIgnoreCase) ).FirstOrDefault();
            
            return ret;
        }
        #endregion
    }
}
