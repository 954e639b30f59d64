/*
 * Defines a serializable tree of planning columns and a path value that points into that tree.
 * Each ColonnaPlanningADV keeps its child columns in SottoAlbero, along with display text, an
 * overbooking threshold with per-key constraints, a color, work shifts per weekday and a free
 * extra object. Columns sort by Testo. ColonnaPlanningADVSelezionata wraps a path string whose
 * segments are joined by the same separator string that GetColonnaCustom uses to build paths. It
 * converts implicitly to and from string.
 */
using System.Collections.Generic;
using System;

namespace ComFacadeGUI.FacadeComune
{
    [Serializable()]
    public class ColonnaPlanningADV : System.Runtime.Serialization.ISerializable, IComparer<ColonnaPlanningADV>, IComparable<ColonnaPlanningADV>
    {
        /// <summary>
        /// Sotto ramo dell'albero.
        /// </summary>
        public List<ColonnaPlanningADV> SottoAlbero;

        /// <summary>
        /// Nome interno della colonna.
        /// </summary>
        public string NomeInterno;

        /// <summary>
        /// Testo visualizzato del pulsante.
        /// </summary>
        public string Testo;

        /// <summary>
        /// Soglia di overbooking.
        /// </summary>
        public int SogliaOverbooking;

        /// <summary>
        /// Vincoli per l'overbooking.
        /// </summary>
        public Dictionary<string, int> VincoliOverbooking;

        /// <summary>
        /// Colore assegnato alla colonna.
        /// </summary>
        public Colore Colore;

        /// <summary>
        /// Eventuale oggetto per oggetto utilizzo della colonna.
        /// </summary>
        public object CampoAggiuntivo;

        /// <summary>
        /// Turni lavorativi personalizzati a disposizione.
        /// </summary>
        public Dictionary<DayOfWeek, List<TurnoPlanningADV>> TurniLavorativi;

        /// <summary>
        /// Both public constructors leave every collection empty rather than null, so callers can
        /// add children, shifts or constraints straight away. This one starts with a threshold of
        /// 0.
        /// </summary>
        public ColonnaPlanningADV(string nomeInterno, string testo)
        {
            NomeInterno = nomeInterno;
            Testo = testo;
            SogliaOverbooking = 0;
            Colore = new Colore(null);
            SottoAlbero = new List<ColonnaPlanningADV>();
            CampoAggiuntivo = null;
            TurniLavorativi = new Dictionary<DayOfWeek, List<TurnoPlanningADV>>();
            VincoliOverbooking = new Dictionary<string, int>();
        }
        /// <summary>
        /// Same setup as the two-argument constructor, except that the overbooking threshold comes
        /// from the caller.
        /// </summary>
        public ColonnaPlanningADV(string nomeInterno, string testo, int sogliaOverbooking)
        {
            NomeInterno = nomeInterno;
            Testo = testo;
            SogliaOverbooking = sogliaOverbooking;
            Colore = new Colore(null);
            SottoAlbero = new List<ColonnaPlanningADV>();
            CampoAggiuntivo = null;
            TurniLavorativi = new Dictionary<DayOfWeek, List<TurnoPlanningADV>>();
            VincoliOverbooking = new Dictionary<string, int>();
        }

        /// <summary>
        /// Deserialization constructor. It reads back exactly the seven names written by
        /// GetObjectData, so renaming a key on only one side makes GetValue throw on load.
        /// </summary>
        protected ColonnaPlanningADV(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            SottoAlbero = (List<ColonnaPlanningADV>)info.GetValue("SottoAlbero", typeof(List<ColonnaPlanningADV>));
            NomeInterno = info.GetString("NomeInterno");
            Testo = info.GetString("Testo");
            SogliaOverbooking = info.GetInt32("SogliaOverbooking");
            Colore = (Colore)info.GetValue("Colore", typeof(Colore));
            TurniLavorativi = (Dictionary<DayOfWeek, List<TurnoPlanningADV>>)info.GetValue("TurniLavorativi", typeof(Dictionary<DayOfWeek, List<TurnoPlanningADV>>));
            VincoliOverbooking = (Dictionary<string, int>)info.GetValue("VincoliOverbooking", typeof(Dictionary<string, int>));

            // GetObjectData does not write CampoAggiuntivo, so after a round trip it holds this
            // fixed string instead of the original object. Code must not expect the extra object
            // to survive serialization.
            CampoAggiuntivo = "Non serializzato";
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("SottoAlbero", SottoAlbero);
            info.AddValue("NomeInterno", NomeInterno);
            info.AddValue("Testo", Testo);
            info.AddValue("SogliaOverbooking", SogliaOverbooking);
            info.AddValue("Colore", Colore);
            info.AddValue("TurniLavorativi", TurniLavorativi);
            info.AddValue("VincoliOverbooking", VincoliOverbooking);
        }

        /// <summary>
        /// Orders two columns by Testo using culture-sensitive string comparison. The instance
        /// itself is ignored, so any column can serve as the comparer passed to List.Sort.
        /// </summary>
        public int Compare(ColonnaPlanningADV x, ColonnaPlanningADV y)
        {
            return x.Testo.CompareTo(y.Testo);
        }

        /// <summary>
        /// Uses the same ordering as Compare, so sorting with or without an explicit comparer gives
        /// the same order.
        /// </summary>
        public int CompareTo(ColonnaPlanningADV other)
        {
            return Testo.CompareTo(other.Testo);
        }
    }


    [Serializable()]
    public struct ColonnaPlanningADVSelezionata : IComparable
    {
        /// <summary>
        /// Full path of the selected column: the Testo values from root to node, joined by the
        /// separator string, in the form built by GetColonnaCustom.
        /// </summary>
        public string Cammino;
        public ColonnaPlanningADVSelezionata(string cammino)
        {
            Cammino = cammino;
        }

        public string[] GetNodi()
        {
            // Splits the path back into Testo values, root first. StringSplitOptions.None keeps
            // empty segments, so an empty Cammino yields one empty string. Cammino must not be
            // null, and it is null in a default-constructed value.
            return Cammino.Split(new string[] { "(t%64&jh" }, StringSplitOptions.None);
        }

        /// <summary>
        /// With conversions in both directions, a plain path string can be assigned or passed
        /// wherever a selection is expected, and the reverse.
        /// </summary>
        public static implicit operator ColonnaPlanningADVSelezionata(string val)
        {
            return new ColonnaPlanningADVSelezionata(val);
        }

        public static implicit operator string(ColonnaPlanningADVSelezionata val)
        {
            return val.Cammino;
        } 

        #region Operatori di uguaglianza

        /// <summary>
        /// Every equality operator here compares Cammino with string equality, so a selection
        /// equals a string exactly when the two paths match character for character.
        /// </summary>
        public static bool operator ==(ColonnaPlanningADVSelezionata d1, string d2)
        {
            return d1.Cammino == d2;
        }

        public static bool operator ==(string d1, ColonnaPlanningADVSelezionata d2)
        {
            return d1 == d2.Cammino;
        }

        public static bool operator !=(ColonnaPlanningADVSelezionata d1, string d2)
        {
            return d1.Cammino != d2;
        }

        public static bool operator !=(string d1, ColonnaPlanningADVSelezionata d2)
        {
            return d1 != d2.Cammino;
        }

        public static bool operator ==(ColonnaPlanningADVSelezionata d1, ColonnaPlanningADVSelezionata d2)
        {
            return d1.Cammino == d2.Cammino;
        }

        public static bool operator !=(ColonnaPlanningADVSelezionata d1, ColonnaPlanningADVSelezionata d2)
        {
            return d1.Cammino != d2.Cammino;
        }

        #endregion

        /// <summary>
        /// A string argument is compared directly with Cammino. Any other argument is cast to this
        /// struct, so passing a different type throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is string)
            {
                return Cammino.CompareTo(obj);
            }
            else
            {
                return Cammino.CompareTo(((ColonnaPlanningADVSelezionata)obj).Cammino);
            }
        }
    }
}
