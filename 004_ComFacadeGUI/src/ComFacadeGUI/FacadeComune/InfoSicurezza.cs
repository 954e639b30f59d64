using System;

namespace ComFacadeGUI.FacadeComune
{

    /// <summary>
    /// Struttura interna di salvataggio delle informazioni relative alla sicurezza
    /// </summary>
    /// <remarks>
    /// </remarks>
    [Serializable]
    public struct InfoSicurezza
    {

        /// <summary>
        /// Campo con il livello di criptazione
        /// </summary>
        public frwsys.LivelloCriptazione livelloCriptazione;


        /// <summary>
        /// Campo per l'abilitazione della compressione
        /// </summary>
        public bool abilitaCompressione;

        /// <summary>
        /// Metodo statico che restituisce le informazioni di sicurezza di default
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static InfoSicurezza GetDefault()
        {

            // The default uses no compression and the Disabilitata level. That level's name
            // matches the key the channel setup registers for Disabilitata, so these defaults can
            // open a session.
            return new InfoSicurezza
            {
                abilitaCompressione = false,
                livelloCriptazione = frwsys.LivelloCriptazione.Disabilitata
            };
        }

    }

}
