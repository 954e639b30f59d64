using System;

namespace ComFacadeGUI.FacadeComune
{
    /// <summary>
    /// Outcome of a failed client-side print for one layout.
    /// </summary>
    [Serializable]
    public class ErroreStampaClient
    {
        /// <summary>
        /// Proprietà che contiene le informazioni del layout per il quale è stato provocato l'errore
        /// </summary>
        public ValoreStampa ValoreStampa
        {
            get;
            set;
        }
        
        
        /// <summary>
        /// Eccezione sollevata
        /// </summary>
        public Exception Errore
        {
            get;
            set;
        }

        /// <summary>
        /// Indica se è avvenuta la comunicazione con il server frwAxStk2005
        /// </summary>
        public bool IsAvvenutaComunicazione
        {
            get;
            set;
        }

        /// <summary>
        /// Indica se è stato stampato il layout. Se non è avvenuta la comunicazione con il server frwAxStk2005, 
        /// è da considerarsi indeterminato.
        /// </summary>
        public Nullable<bool> IsAvvenutaStampa
        {
            get;
            set;
        }

        /// <summary>
        /// isAvvenutaStampa is meant to be null when nothing could be communicated.
        /// </summary>
        public ErroreStampaClient(ValoreStampa valStampa, Exception errore, bool isAvvenutaComunicazione, bool? isAvvenutaStampa)
        {
            this.ValoreStampa = valStampa;
            this.Errore = errore;
            this.IsAvvenutaComunicazione = isAvvenutaComunicazione;
            this.IsAvvenutaStampa = isAvvenutaStampa;
        }
    }
}
