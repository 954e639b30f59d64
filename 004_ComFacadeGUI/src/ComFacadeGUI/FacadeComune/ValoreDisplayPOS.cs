/*
 * Serializable snapshot of the values a point-of-sale display shows: several decimal amounts, a
 * payment list, messages, a keyboard buffer, a currency text, and a marker for what was changed.
 * It is a plain set of get/set properties with no checks or derived values, so whoever builds it
 * must fill in every amount.
 */
using System;

namespace ComFacadeGUI.FacadeComune {
    [Serializable]
    public class ValoreDisplayPOS {

        private System.Boolean mAttivaTastoTotale;
        /// <summary>
        /// Amounts use decimal, which holds base-10 values such as 0.10 exactly, unlike float or
        /// double.
        /// </summary>
        private System.Decimal mTotaleMerce;
        private System.Decimal mScontoEuro;
        private System.String mScontoDesc;
        private System.Decimal mStorni;
        private System.Decimal mTotaleDaPagare;
        private PagamentoDiplay[] mPagamenti;
        private System.Decimal mResto;
        private System.Decimal mSospeso;
        private System.String[] mMessaggi;
        private System.String mBufferTastiera;
        private System.String mValuta;
        private TipoModifica mModifica;
        private System.Int32 mNumPagModifica;
        private System.String mTastoTastiera;

        /// <summary>
        /// Only the keyboard buffer and the discount description start as empty strings. Valuta,
        /// TastoTastiera and both arrays start null, the amounts start at 0, and Modifica starts at
        /// Nulla, its zero value.
        /// </summary>
        public ValoreDisplayPOS() {
            this.mBufferTastiera = "";
            this.mScontoDesc = "";
        }

        public System.Boolean AttivaTastoTotale {
            get { return this.mAttivaTastoTotale; }
            set { this.mAttivaTastoTotale = value; }
        }

        public System.Decimal TotaleMerce {
            get { return this.mTotaleMerce; }
            set { this.mTotaleMerce = value; }
        }

        public System.Decimal ScontoEuro {
            get { return this.mScontoEuro; }
            set { this.mScontoEuro = value; }
        }

        public System.String ScontoDesc {
            get { return this.mScontoDesc; }
            set { this.mScontoDesc = value; }
        }

        public System.Decimal Storni {
            get { return this.mStorni; }
            set { this.mStorni = value; }
        }

        public System.Decimal TotaleDaPagare {
            get { return this.mTotaleDaPagare; }
            set { this.mTotaleDaPagare = value; }
        }

        /// <summary>
        /// The getter returns the stored array itself, so changes made to its elements show up in
        /// this object.
        /// </summary>
        public PagamentoDiplay[] Pagamenti {
            get { return this.mPagamenti; }
            set { this.mPagamenti = value; }
        }

        public System.Decimal Resto {
            get { return this.mResto; }
            set { this.mResto = value; }
        }

        public System.Decimal Sospeso {
            get { return this.mSospeso; }
            set { this.mSospeso = value; }
        }

        public System.String[] Messaggi {
            get { return this.mMessaggi; }
            set { this.mMessaggi = value; }
        }

        public System.String BufferTastiera {
            get { return this.mBufferTastiera; }
            set { this.mBufferTastiera = value; }
        }

        public System.String Valuta {
            get { return this.mValuta; }
            set { this.mValuta = value; }
        }

        public TipoModifica Modifica {
            get { return this.mModifica; }
            set { this.mModifica = value; }
        }

        public System.Int32 NumPagModifica {
            get { return this.mNumPagModifica; }
            set { this.mNumPagModifica = value; }
        }

        public System.String TastoTastiera {
            get { return this.mTastoTastiera; }
            set { this.mTastoTastiera = value; }
        }

        /// <summary>
        /// The values are set explicitly, so the numbers stay the same if the members are
        /// reordered.
        /// </summary>
        public enum TipoModifica : int {
            Nulla = 0,
            TastoTastiera = 1,
            DettaglioStorni = 2,
            DettaglioPagamento = 3,
            TastoTotale = 4,
        }
    }
}
