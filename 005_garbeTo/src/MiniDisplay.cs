/*
 * Drives a small customer display over a serial line, as the base is always built with isSeriale
 * true. InizioStampa opens the port and FineStampa closes it through the base class. StampaComando
 * writes text according to the display type: for the generic type the optional clear-screen
 * sequence goes out first, then the text one character at a time through the base per-character
 * sender with stampCharDelay. For the Toshiba type two blank rows are written and then the text
 * split into two halves. Paper-related operations throw.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace garbeTo
{
    public class MiniDisplay : GestoreStampantiPOS
    {
        /// <summary>
        /// Optional clear-screen sequence; null or empty skips the clear step in PulisciSchermo.
        /// </summary>
        public char[] caratteriPulisciSchermo;
        /// <summary>
        /// Starts as Generico, which selects the per-character path in StampaComando.
        /// </summary>
        private TipoDisplay mTipoDisplay = TipoDisplay.Generico;
        public int stampCharDelay = 4;
        public int nCharXLine = 16;

        public MiniDisplay(EnumLingua lingua)
            : base(true, lingua)
        {
        }

        public override bool InizioStampa()
        {
            return base.Apri();
        }

        public override bool FineStampa()
        {
            return base.Chiudi();
        }

        /// <summary>
        /// Only the lowercase è, é, ò, à and ù are rewritten; every other accented letter passes
        /// through unchanged.
        /// </summary>
        private static string AccenteCaratteri(string s)
        { //'ò','à','ù','è','é'

            s = s.Replace("è", "e'");
            s = s.Replace("é", "e'");
            s = s.Replace("ò", "o'");
            s = s.Replace("à", "a'");
            s = s.Replace("ù", "u'");

            return s;
        }

        public override bool StampaComando(string stringa)
        {
            string[] caratteriDaStampare;
            switch (mTipoDisplay)
            {
                case TipoDisplay.Generico:
                    // A failed clear stops before any text is sent and returns false.
                    if (PulisciSchermo())
                    {
                        if (SendToSerialCharXChar(stringa.ToCharArray(), stampCharDelay))
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                case TipoDisplay.Toshiba:
                    // First pass writes two blank rows of half the text length each, for example
                    // 20 spaces apiece for a 40-character string, covering what was shown before.
                    string[] s2 = new string[2];
                    s2[0] = new String(' ', stringa.Length / 2);
                    s2[1] = new String(' ', stringa.Length / 2);
                    caratteriDaStampare = s2;
                    if (StampaToshiba(caratteriDaStampare))
                    {
                        string[] s1 = new string[2];
                        // Second pass splits the text in halves: for 40 characters, positions 0 to
                        // 19 go on the first row and 20 to 39 on the second.
                        s1[0] = stringa.Substring(0, stringa.Length / 2);
                        s1[1] = stringa.Substring(stringa.Length / 2, stringa.Length / 2);
                        caratteriDaStampare = s1;
                        return StampaToshiba(caratteriDaStampare);
                    }
                    return false;
                // Any other display type sends nothing and reports success.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Builds one buffer from a fixed prefix and, for each row, a fixed group followed by the
        /// row's characters, then sends it in a single SendToSerial call. Rows go out at their
        /// given length, with no padding or truncation.
        /// </summary>
        private bool StampaToshiba(string[] righe)
        {
            // The 20-space defaults apply only when the array has fewer than two entries, so a
            // missing row is written blank.
            string primaRiga = new string(' ', 20);
            string secondaRiga = new string(' ', 20);
            if (righe.Length > 0)
                primaRiga = righe[0];
            if (righe.Length > 1)
                secondaRiga = righe[1];

            //$1B,$52,$06,$1B,$5C,$3F,$4C,$44,$35,$1B,$5C,$3F,$4C,$54,$30,$30,$30,$30,$30,$1B,$5B,$31,$3B,$31,$48,$1B,$5B,$30,$6D,$44,$45,$4D,$4F,$20,$20,$20,$20,$20,$20,$1B,$5B,$32,$3B,$31,$48,$1B,$5B,$30,$6D,$44,$45,$4D,$4F,$20,$20,$20,$20,$20,$20
            List<char> buffer = new List<char>();
            //INIZIALIZZO
            buffer.Add((char)0x1B);
            buffer.Add((char)0x52);
            buffer.Add((char)0x06);
            buffer.Add((char)0x1B);
            buffer.Add((char)0x5C);
            buffer.Add((char)0x3F);
            buffer.Add((char)0x4C);
            buffer.Add((char)0x44);
            buffer.Add((char)0x35);
            buffer.Add((char)0x1B);
            buffer.Add((char)0x5C);
            buffer.Add((char)0x3F);
            buffer.Add((char)0x4C);
            buffer.Add((char)0x54);
            buffer.Add((char)0x30);
            buffer.Add((char)0x30);
            buffer.Add((char)0x30);
            buffer.Add((char)0x30);
            buffer.Add((char)0x30);
            //FINE INIZIALIZZO
            buffer.Add((char)0x1B);
            buffer.Add((char)0x5B);
            buffer.Add((char)0x31);
            buffer.Add((char)0x3B);
            buffer.Add((char)0x31);
            buffer.Add((char)0x48);
            buffer.Add((char)0x1B);
            buffer.Add((char)0x5B);
            buffer.Add((char)0x30);
            buffer.Add((char)0x6D);
            for (int i = 0; i < primaRiga.Length; i++)
            {
                buffer.Add(primaRiga[i]);
            }
            buffer.Add((char)0x1B);
            buffer.Add((char)0x5B);
            buffer.Add((char)0x32);
            buffer.Add((char)0x3B);
            buffer.Add((char)0x31);
            buffer.Add((char)0x48);
            buffer.Add((char)0x1B);
            buffer.Add((char)0x5B);
            buffer.Add((char)0x30);
            buffer.Add((char)0x6D);
            for (int i = 0; i < secondaRiga.Length; i++)
            {
                buffer.Add(secondaRiga[i]);
            }

            return SendToSerial(buffer.ToArray());
        }

        /// <summary>
        /// Returns true when no sequence is configured, so the generic path in StampaComando goes
        /// straight on to the text.
        /// </summary>
        public bool PulisciSchermo()
        {
            if (caratteriPulisciSchermo != null && caratteriPulisciSchermo.Length > 0)
            {
                return SendToSerial(caratteriPulisciSchermo);
            }
            return true;
        }

        /// <summary>
        /// These three throw on every call.
        /// </summary>
        public override bool Stampa(string stringaFormattata, string nomeStampante)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool TagliaCarta(Enumerazioni.TipoTaglio tipo)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool AvanzamentoCarta(int numRighe)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public enum TipoDisplay
        {
            Generico,
            Toshiba
        }
    }
}
