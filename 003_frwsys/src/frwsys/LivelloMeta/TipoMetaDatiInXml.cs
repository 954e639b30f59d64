/*
 * Exposes a fixed list of four metadata types through a static property.
 */
using System;

namespace frwsys.LivelloMeta {
    public static class TipoMetaDatiInXml {

        public static Type[] GetTypes {
            get {
                // Returns the shared array itself, so a caller writing to an element changes it
                // for every other caller.
                return elencoDeiType;
            }
        }

        #region Campi privati della classe

        private static readonly Type[] elencoDeiType = new Type[] { typeof(MetaFUI), typeof(MetaBOData), typeof(MetaBO), typeof(MetaData) };
        #endregion
    }
}
