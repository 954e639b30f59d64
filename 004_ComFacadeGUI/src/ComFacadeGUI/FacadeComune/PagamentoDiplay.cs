/*
 * Serializable holder for one payment line: a number, a type text and a decimal amount, all set by
 * the constructor and all changeable afterwards.
 */
using System;

namespace ComFacadeGUI.FacadeComune {
    [Serializable]
    public class PagamentoDiplay {
        public PagamentoDiplay(System.Int32 numero, System.String tipo, System.Decimal importo) {
            this.Numero = numero;
            this.Tipo = tipo;
            this.Importo = importo;
        }

        public System.Int32 Numero { get; set; }

        public System.String Tipo { get; set; }

        public System.Decimal Importo { get; set; }

    }
}
