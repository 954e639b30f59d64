/*
 * Gives entity attributes an abstract base that exposes only a name, plus static helpers that read
 * the type and category fields from the two concrete subclasses they know and gather names from a
 * list. GetTipo and GetTipologia test MetaBODataAttributo first, then MetaBOAttributo, and throw
 * for any other subclass.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace frwsys.LivelloMeta
{
    /// <summary>
    /// Classe astratta per le classi che specificano gli attributi di una entità.
    /// </summary>
    public abstract class MetaAbstractAttributo 
    {
        /// <summary>
        /// Restituisce il nome dell'attributo.
        /// </summary>
        [XmlIgnoreAttribute()]
        public abstract String Nome { get; }

        /// <summary>
        /// Returns the tipo field of whichever known subclass the argument is. A null argument
        /// fails both casts, and the GetType call that builds the message then throws
        /// NullReferenceException.
        /// </summary>
        public static String GetTipo(MetaAbstractAttributo metaAttributo)
        {
            MetaBODataAttributo metaBOData = metaAttributo as MetaBODataAttributo;
            if (metaBOData != null)
            {
                return metaBOData.tipo;
            }
            MetaBOAttributo metaBO = metaAttributo as MetaBOAttributo;
            if (metaBO != null)
            {
                return metaBO.tipo;
            }
            throw new NotImplementedException("Tipo di MetaAttributo non gestito: " + metaAttributo.GetType());
        }
        /// <summary>
        /// Uses the same dispatch as GetTipo but reads tipologiaAttributo, so a new attribute
        /// subclass must be added to both methods.
        /// </summary>
        public static String GetTipologia(MetaAbstractAttributo metaAttributo)
        {
            MetaBODataAttributo metaBOData = metaAttributo as MetaBODataAttributo;
            if (metaBOData != null)
            {
                return metaBOData.tipologiaAttributo;
            }
            MetaBOAttributo metaBO = metaAttributo as MetaBOAttributo;
            if (metaBO != null)
            {
                return metaBO.tipologiaAttributo;
            }
            throw new NotImplementedException("Tipo di MetaAttributo non gestito: " + metaAttributo.GetType());
        }
        /// <summary>
        /// Names keep the list's order, and duplicates or null Nome values are copied as they are.
        /// A null element in the list throws when its Nome is read.
        /// </summary>
        public static List<String> EstraiNomi( List<MetaAbstractAttributo> listaMetaAbstractAttributi)
        {
            if (listaMetaAbstractAttributi == null)
            {
                throw new ArgumentNullException("listaMetaAbstractAttributi");
            }
            List<String> ret = new List<String>();
            foreach (MetaAbstractAttributo m in listaMetaAbstractAttributi)
            {
                ret.Add(m.Nome);
            }
            return ret;
        }
    }
}
