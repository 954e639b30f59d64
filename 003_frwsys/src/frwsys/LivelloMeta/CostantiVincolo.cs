/*
 * Default constraint settings, shared as public static fields.
 */
namespace frwsys.LivelloMeta {
    
    public struct CostantiVincolo {
        /// <summary>
        /// Not readonly, so any reassignment changes this default for all later readers.
        /// </summary>
        public static int VINCOLODECIMALPRECISIONEDEFAULT = 10;
        public static byte VINCOLODECIMALNUMDECIMALIDEFAULT = 2;
        public static int LUNGHEZZASTRINGASELETTOREDEFAULT = 100;
        public static int LUNGHEZZASTRINGADEFAULT = 50;
        public static string VALOREINIZIALESTRINGADEFAULT = string.Empty;
    }
}
