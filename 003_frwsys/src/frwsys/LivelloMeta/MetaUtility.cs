/*
 * Checks that a list of attribute names holds every system attribute name, either the general set
 * or the date set. Both checks throw on a null list and return false at the first required name
 * that is missing, using the exact, case-sensitive matching of List.Contains.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace frwsys.LivelloMeta
{
    public static class MetaUtility
    {
        public static Boolean IsAttributiDiSistemaEsistenti(List<String> nomiAttributi)
        {
            if (nomiAttributi == null)
                throw new ArgumentNullException("nomiAttributi");

            foreach (String nomeAttributoSistema in AttributoDiSistemaNomeLogico.Nomi())
            {
                if (!nomiAttributi.Contains(nomeAttributoSistema))
                    return false;
            }
            return true;
        }

        public static Boolean IsAttributiDiSistemaDataEsistenti(List<String> nomiAttributi)
        {
            if (nomiAttributi == null)
                throw new ArgumentNullException("nomiAttributi");

            foreach (String nomeAttributoSistema in AttributoDiSistemaNomeLogicoData.Nomi())
            {
                // Null or empty names in the date set are skipped, so they never count as missing.
                if (!String.IsNullOrEmpty(nomeAttributoSistema)
                    && !nomiAttributi.Contains(nomeAttributoSistema))
                    return false;
            }
            return true;
        }
    }
}
