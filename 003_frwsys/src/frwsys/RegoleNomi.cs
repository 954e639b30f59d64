namespace frwsys {
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using frwsys.LivelloMeta;

    /// <summary>
    /// Naming rules for the generator. Every name built here has to stay consistent with the names
    /// parsed elsewhere in this class, or round trips such as EntityCollection&lt;T&gt; back to T
    /// stop working.
    /// </summary>
    public static class RegoleNomi {
        #region Proprietà
        #endregion

        #region Costruttori
        #endregion

        #region Metodi

        /// <summary>
        /// Restituisce il nome della collezione di entità relativa al tipo indicato.
        /// </summary>
        /// <param name="nomeType">Il tipo da utilizzare per costruire il nuovo tipo derivante dall'entity collection.</param>
        /// <returns>Il nome della collezione di entità derivante dal tipo indicato.</returns>
        public static string GetNomeEntityCollectionT(string nomeType) {
            if (string.IsNullOrEmpty(nomeType)) {
                throw new ArgumentNullException("nomeT");
            }

            return Keywords.ENTITYCOLLECTION + "<" + nomeType + ">";
        }

        /// <summary>
        /// Deriva il tipo a partire dal nome dell'entityCollection indicata.
        /// </summary>
        /// <param name="nomeEntityCollection">Il nome della collezione di entità.</param>
        /// <returns>Il nome del tipo di entità.</returns>
        public static string GetNomeTipoDaEntityCollection(string nomeEntityCollection) {
            // Returns the text between "<" and the final ">". A nested generic such as
            // "EntityCollection<List<X>>" gives "List<X>".
            if (!IsEntityCollectionName(nomeEntityCollection)) {
                throw new ArgumentException(nomeEntityCollection + " non è una collezione di entità valida.", "nomeEntityCollection");
            }

            // The + 1 skips the "<" that follows the keyword, and the - 1 below drops the closing
            // ">".
            int lunghezzaPrefisso = Keywords.ENTITYCOLLECTION.Length + 1;
            return nomeEntityCollection.Substring(lunghezzaPrefisso, nomeEntityCollection.Length - lunghezzaPrefisso - 1);
        }

        /// <summary>
        /// Restituisce true se il nome indicato è un nome di collezione di entità.
        /// </summary>
        /// <param name="nomeEntityCollectionDaVerificare">Il nome da verificare come EntityCollection di entità.</param>
        /// <returns>True se il nome indicato è un nome di collezione di entità.</returns>
        public static bool IsEntityCollectionName(string nomeEntityCollectionDaVerificare) {
            // Only the prefix and the trailing ">" are checked. The text in between is not
            // validated and may even be empty.
            if (string.IsNullOrEmpty(nomeEntityCollectionDaVerificare)) {
                throw new ArgumentNullException("nomeEntityCollectionDaVerificare");
            }

            // Tipicamente, EntityCollection<NomeEntita>.
            if (nomeEntityCollectionDaVerificare.StartsWith(Keywords.ENTITYCOLLECTION + "<") == false
                || nomeEntityCollectionDaVerificare.EndsWith(">") == false) {
                return false;
            }

            return true;
        }

        public static string GetNamespaceInternoEdmx(string defaultNamespaceProgetto) {
            // Takes the segment before the first namespace separator, so "Azienda.Progetto.Dati"
            // gives "Azienda".
            return RegoleNomi.Fullname.Namespace.GetFirstNamespace(defaultNamespaceProgetto);
        }

        public static string GetNomeTipoNullabile(string nomeTipoDaRendereNullabile) {
            if (string.IsNullOrEmpty(nomeTipoDaRendereNullabile)) {
                throw new ArgumentNullException("nomeTipoDaRendereNullabile");
            }

            return nomeTipoDaRendereNullabile + Keywords.POSTFISSONULLABLE;
        }

        /// <summary>
        /// Restituisce un nome di una meta-entità, partendo dal nome dell'entità a livello fisico.
        /// Esempio di conversione: l'entità Tabella verrà a livello meta restituita con il nome MetaTabella.
        /// </summary>
        /// <returns>Il nome della meta entità.</returns>
        public static string GetNomeMeta(string nomeEntita) {
            if (string.IsNullOrEmpty(nomeEntita)) {
                throw new ArgumentNullException("nomeEntita");
            }

            return Keywords.META + nomeEntita;
        }

        /// <summary>
        /// Deriva il nome logico del tipo enumerazione a partire dal nome dell'attributo con tipo enumerazione.
        /// </summary>
        public static string GetNomeLogicoAttributoEnum(string nomeAttributoConEnumerazione) {
            if (string.IsNullOrEmpty(nomeAttributoConEnumerazione)) {
                throw new ArgumentNullException("nomeAttributoConEnumerazione");
            }

            return nomeAttributoConEnumerazione + Keywords.POSTFISSOENUM;
        }

        /// <summary>
        /// Deriva il nome univoco dell'associazione a partire dai parametri indicati.
        /// </summary>
        /// <param name="nomeEntitaPartenza">Il nome dell'entità di partenza dell'associazione.</param>
        /// <param name="nomeAttributoCollegamento">Il nome dell'attributo di collegamento del'associazione.</param>
        /// <returns>Il nome connsiderando una denominazione univoca, come "FK_NomeEntita_NomeAttributo.</returns>
        public static string GetNomeUnivocoAssociazione(string nomeEntitaPartenza, string nomeAttributoCollegamento) {
            if (string.IsNullOrEmpty(nomeEntitaPartenza)) {
                throw new ArgumentNullException("nomeEntitaPartenza");
            }
            if (string.IsNullOrEmpty(nomeAttributoCollegamento)) {
                throw new ArgumentNullException("nomeAttributoCollegamento");
            }

            return Keywords.FK + Keywords.ASSOCIATIONSEPARATOR + nomeEntitaPartenza + Keywords.ASSOCIATIONSEPARATOR
                   + nomeAttributoCollegamento;
        }

        /// <summary>
        /// Calcola il nome di un'associazione ruolo.
        /// </summary>
        /// <param name="nomeEntitaInRuoloDa">Restituisce il nome del ruolo da a partire dal nome dell'entità scelta come riferimento.</param>
        /// <returns>Il nome dell'associazione del ruolo considerando l'entità indicata come quella in ruolo, da.</returns>
        public static string GetNomeAssociazioneRuoloDa(string nomeEntitaInRuoloDa) {
            if (string.IsNullOrEmpty(nomeEntitaInRuoloDa)) {
                throw new ArgumentNullException("nomeEntitaInRuoloDa");
            }

            return "DA_" + nomeEntitaInRuoloDa;
        }

        /// <summary>
        /// Calcola il nome di un'associazione ruolo.
        /// </summary>
        /// <param name="nomeEntitaInRuoloA">Restituisce il nome del ruolo a a partire dal nome dell'entità scelta come riferimento.</param>
        /// <returns>Il nome dell'associazione del ruolo considerando l'entità indicata come quella in ruolo, a.</returns>
        public static string GetNomeAssociazioneRuoloA(string nomeEntitaInRuoloA) {
            if (string.IsNullOrEmpty(nomeEntitaInRuoloA)) {
                throw new ArgumentNullException("nomeEntitaInRuoloA");
            }

            return "A_" + nomeEntitaInRuoloA;
        }

        /// <summary>
        /// Deriva il nome dell'attributo di associazione della lista della classe relativa all'entità con attributo di tipo entità.
        /// </summary>
        /// <param name="nomeEntitaConAttributoEntita">Il nome dell'entità che possiede l'attributo di riferimneto.</param>
        /// <param name="nomeAttributoEntita">Il nome dell'attributo di riferimento.</param>
        /// <param name="haDoppioRiferimentoVersoGerarchiaEntitaRiferita">
        /// Nel caso esistano più riferimenti per lo stesso attributo dalla stessa entità verso la gerarchia dell'attributo, 
        /// viene passato questo valore che stabilisce se il nome è dato dal nome dell'entità (false) o dalla correlazione come 
        /// NomeEntita_NomeAttributo (true).
        /// </param>
        /// <returns>Il nome dell'attributo con lista che si trova nell'entità indicata nel primo parametro.</returns>
        public static string GetNomeLogicoAttributoListaDaAttributoEntita(
            string nomeEntitaConAttributoEntita,
            string nomeAttributoEntita,
            bool haDoppioRiferimentoVersoGerarchiaEntitaRiferita) {

            if (string.IsNullOrEmpty(nomeEntitaConAttributoEntita)) {
                throw new ArgumentNullException("nomeEntitaConAttributoEntita");
            }

            if (string.IsNullOrEmpty(nomeAttributoEntita)) {
                throw new ArgumentNullException("nomeAttributoEntita");
            }

            if (haDoppioRiferimentoVersoGerarchiaEntitaRiferita) {
                // The attribute name is appended only when the same entity has more than one
                // reference into the same hierarchy. Without it those list names would collide.
                return "lista" + nomeEntitaConAttributoEntita + nomeAttributoEntita;
            }

            return "lista" + nomeEntitaConAttributoEntita;
        }

        /// <summary>
        /// Concatena i valori dell'array indicato utilizzare il separatore indicato.
        /// </summary>
        /// <param name="valori">I valori da concatenare.</param>
        /// <param name="separatore">Il separatore da inserire tra i valori.</param>
        /// <returns>Una stringa che è costruita sulla base della concatenazione del separatore tra i vari valori nell'ordine in cui 
        /// sono inseriti nell'array.</returns>
        public static string ConcatenaValoriConSeparatore(string[] valori, string separatore) {
            if (separatore == null) {
                throw new ArgumentNullException("separatore");
            }

            if (valori == null) {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            int i = 0;
            // The first loop finds the first usable value and appends it without a separator.
            // Incrementing i before break keeps the second loop from repeating that value.
            for (; i < valori.Length; i++) {
                if (string.IsNullOrEmpty(valori[i]) == false) {
                    string valore = RimuoviCaratteriInattesiInizioEFine(valori[i], separatore);
                    if (string.IsNullOrEmpty(valore) == false) {
                        sb.Append(valore);
                        i++;
                        break;
                    }
                }
            }
            // Every later usable value is prefixed with the separator. Example: (".a", null, "b.")
            // with "." gives "a.b".
            for (; i < valori.Length; i++) {
                if (string.IsNullOrEmpty(valori[i]) == false) {
                    string valore = RimuoviCaratteriInattesiInizioEFine(valori[i], separatore);
                    if (string.IsNullOrEmpty(valore) == false) {
                        sb.Append(separatore);
                        sb.Append(valore);
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Repeatedly strips whole occurrences of the given string from both ends, so "..x.." with
        /// "." gives "x". A value made only of that string becomes "".
        /// </summary>
        public static string RimuoviCaratteriInattesiInizioEFine(string valore, string caratteriInattesi) {
            if (string.IsNullOrEmpty(valore)) {
                throw new ArgumentNullException("valore");
            }
            if (string.IsNullOrEmpty(caratteriInattesi)) {
                throw new ArgumentNullException("caratteriInattesi");
            }

            string valoreOutput = valore;
            while (valoreOutput.StartsWith(caratteriInattesi)) {
                valoreOutput = valoreOutput.Remove(0, caratteriInattesi.Length);
            }
            while (valoreOutput.EndsWith(caratteriInattesi)) {
                valoreOutput = valoreOutput.Remove(valoreOutput.Length - caratteriInattesi.Length);
            }

            return valoreOutput;
        }

        /// <summary>
        /// Data una stringa cammellizzata permette di spaziare ogni parola inserendo uno spazio dopo le maiuscole.
        /// </summary>
        /// <param name="valore">La stringa da modificare secondo il criterio indicato.</param>
        /// <returns>Restituisce la stringa con gli spazi dopo le maiuscole.</returns>
        public static string SpaziaStringaCammellizzata(string valore) {
            // A space goes before each uppercase character that is not a digit, number,
            // punctuation or separator. A space also goes before any character that follows one of
            // those. Example: "NomeCampo1X" gives "Nome Campo1 X".
            if (string.IsNullOrEmpty(valore)) {
                return valore;
            }

            char[] chars = new char[valore.Length];
            chars = valore.ToCharArray();
            // The first character is copied as it is, so a leading capital never gets a space in
            // front of it.
            string returnValue = chars[0].ToString();
            for (int i = 1; i < chars.Length; i++) {
                char cc = chars[i];
                char charUpperCase = char.ToUpper(cc);
                bool second = (char.IsDigit(chars[i]) || char.IsNumber(chars[i]) || char.IsPunctuation(chars[i]) || char.IsSeparator(chars[i]));
                char firstLower = chars[i - 1];
                char firstUpper = char.ToUpper(firstLower);
                bool first = (char.IsDigit(chars[i - 1]) || char.IsNumber(chars[i - 1]) || char.IsPunctuation(chars[i - 1]) || char.IsSeparator(chars[i - 1]));
                // Characters without case, such as a lowercase-less symbol, equal their upper form
                // and are treated like capitals here.
                if ((cc == charUpperCase) && (second == false)) {
                    returnValue += ' ';
                } else if (first) {
                    returnValue += ' ';
                }
                returnValue += cc;
            }
            return returnValue;
        }

        public static class Coordinate {
            public static string ToStringa(int x, int y, int width, int height) {
                // Format is "x;y!width;height". For example (1, 2, 30, 40) gives "1;2!30;40".
                return x + ";" + y + "!" + width + ";" + height;
            }
        }

        public static class Multilingua {

            public static string GetLogicalNameResxDaLingua(string nomeCompleto, Lingua? lingua) {
                if (lingua == null) {
                    throw new InvalidOperationException("Errore imprevisto. Lingua non riconosciuta: " + lingua);
                } else {
                    // Produces the manifest name of a satellite resource, for example
                    // "Nome.Completo" plus the language code plus ".resources".
                    string logicalNameResxDaNome = nomeCompleto + "." + LinguaSigla.GetSigla(lingua) + ".resources";
                    return logicalNameResxDaNome;
                }
            }

            public static class IDRisorsaMultilingua {

                /// <summary>
                /// Never returns false. It returns true on a match and throws otherwise, so callers
                /// can use it as an assertion.
                /// </summary>
                public static bool VerificaIDRisorsa(string idRisorsa, PrefissoIDRisorse prefisso, string nomeOggetto, PostfissoIdRisorse postfisso) {
                    if (string.IsNullOrEmpty(idRisorsa)) {
                        throw new ArgumentNullException("idRisorsa");
                    }

                    string idRisorsaPrevisto = GetIdRisorsa(prefisso, nomeOggetto, postfisso);
                    // The comparison is ordinal, so an id that differs only in letter case is
                    // rejected.
                    if (string.Equals(idRisorsa, idRisorsaPrevisto, StringComparison.Ordinal)) {
                        return true;
                    } else {
                        throw new InvalidOperationException("L'ID Risorsa " + idRisorsa
                            + " non è coerente rispetto alla regola di costruzione degli id risorsa multilingua. L'ID atteso è: " + idRisorsaPrevisto);
                    }
                }

                /// <summary>
                /// Costruisce un ID Risorsa coerente rispetto alla regola prevista nella progettazione della multilingua.
                /// </summary>
                /// <param name="prefisso">Il prefisso dell'ID Risorsa, come SCHEDA o GRIGLIA.</param>
                /// <param name="nomeOggetto">Il nome dell'oggetto come nel caso precendente il nome della Scheda o della Griglia.</param>
                /// <param name="postFisso">Il postfisso come _FINESTRA e _COLONNE.</param>
                public static string GetIdRisorsa(PrefissoIDRisorse prefisso, string nomeOggetto, PostfissoIdRisorse postFisso) {
                    if (string.IsNullOrEmpty(nomeOggetto)) {
                        throw new ArgumentNullException("nomeOggetto");
                    }

                    // Layout is prefix, separator, object name, separator, postfix. Its inverse is
                    // checked by VerificaIDRisorsa.
                    StringBuilder stringBuilder = new StringBuilder(frwsysPrefissoIDRisorseNome.ToNome(prefisso));
                    stringBuilder.Append(Keywords.IDRISORSESEPARATORE);
                    stringBuilder.Append(nomeOggetto);
                    stringBuilder.Append(Keywords.IDRISORSESEPARATORE);
                    stringBuilder.Append(frwsysPostfissoIdRisorseNome.ToNome(postFisso));
                    return stringBuilder.ToString();
                }

                public static string GetIdCampo(string nomeCampo, string nomeScheda) {
                    // The container name comes first even though it is the second parameter.
                    return nomeScheda + Keywords.IDRISORSESEPARATORE + nomeCampo;
                }

                public static string GetIdColonna(string nomeColonna, string nomeGriglia) {
                    return nomeGriglia + Keywords.IDRISORSESEPARATORE + nomeColonna;
                }

                /// <summary>
                /// Calcola l'ID risorsa per la la multilingua dell'enumerazione indicata.
                /// </summary>
                /// <param name="fullnameEnumerazione">Il full name dell'enumerazione.</param>
                /// <param name="valoreEnumerazione">Il valore dell'enumerazione.</param>
                /// <returns>L'id risorsa dell'enumerazione indicata.</returns>
                public static string GetIdEnumerazione(string fullnameEnumerazione, string valoreEnumerazione) {
                    if (string.IsNullOrEmpty(fullnameEnumerazione)) {
                        throw new ArgumentNullException("fullnameEnumerazione");
                    }

                    if (string.IsNullOrEmpty(valoreEnumerazione)) {
                        throw new ArgumentNullException("valoreEnumerazione");
                    }

                    // Namespace and nested-class separators are both mapped to the resource
                    // separator, so the id holds only one kind of separator.
                    return (fullnameEnumerazione + Keywords.IDRISORSESEPARATORE + valoreEnumerazione)
                        .Replace(Keywords.NAMESPACESEPARATOR, Keywords.IDRISORSESEPARATORE)
                        .Replace(Keywords.NAMESPACENESTEDCLASSEPARATOR, Keywords.IDRISORSESEPARATORE);
                }
            }

            /// <summary>
            /// Regola il titolo del campo nella multilingua
            /// </summary>
            public static class TitoliMultilingua {
                /// <summary>
                /// Deriva il titolo del campo della multilingua usando lo stesso criterio della multilingua in scheda.
                /// </summary>
                /// <param name="titoloCampo">Il titolo da utilizzare per settare il campo della multilingua.</param>
                public static string GetTitoloEtichetta(string titoloCampo) {
                    if (string.IsNullOrEmpty(titoloCampo)) {
                        throw new ArgumentNullException("titoloCampo");
                    }

                    // The first letter is capitalised before spacing, so a leading capital never
                    // gets a space and the result starts uppercase.
                    titoloCampo = char.ToUpper(titoloCampo[0]) + titoloCampo.Substring(1);
                    titoloCampo = GetTitoloCampoGenerato(titoloCampo);

                    return titoloCampo + ":";
                }

                /// <summary>
                /// Deriva il titolo del campo a partire dal nome dell'attributo indicato.
                /// </summary>
                /// <param name="nomeAttributo">Il nome dell'attributo pulito a partire dal quale generare l'eventuale titolo.</param>
                /// <returns>Il titolo del campo</returns>
                public static string GetTitoloCampoGenerato(string nomeAttributo) {
                    if (string.IsNullOrEmpty(nomeAttributo)) {
                        throw new ArgumentNullException("nomeAttributo");
                    }

                    return RegoleNomi.SpaziaStringaCammellizzata(nomeAttributo);
                }
            }
        }

        public static class NomeElementoFUI {
            public struct Costanti {
                public const string PREFISSOSCHEDA = "Scheda";
                public const string PREFISSONOMEINFINESTRA = "S";
                public const string PREFISSOGRIGLIA = "Griglia";
                public const string PREFISSORAGGRUPPAMENTO = "R";
                public const string PREFISSOCAMPOGRIGLIA = "DG";

                public const string SUFFISSOUI = "UI";
                public const string SUFFISSOFUI = "FUI";
            }

            /// <summary>
            /// Calcola un id per i campi utilizzati nelle finestre dai vari tipi ed elementi grafici.
            /// </summary>
            /// <param name="tipoGUI">Il tipo grafico del controllo.</param>
            /// <param name="nomeCampo">Il nome del campo.</param>
            /// <returns>Il nome del campo con il prefisso grafico opportuno, come per esempio TB_nomeCampo per la TextBox.</returns>
            public static string GetIDCampo(TipoGUI2? tipoGUI, string nomeCampo) {
                if (tipoGUI == null) {
                    throw new ArgumentNullException("tipoGUI");
                }

                if (string.IsNullOrEmpty(nomeCampo)) {
                    throw new ArgumentNullException("nomeCampo");
                }

                return PrefissoTipoGUI.GetPrefissoTipoGui(tipoGUI) + nomeCampo;
            }

            public static string GetIDColonna(TipoGUI2? tipoGUI, string nomeCampo) {
                return GetIDCampo(tipoGUI, nomeCampo);
            }

            public static string GetNomeSchedaDaNomeFinestra(string nomeFinestra) {
                // "FUI" must be removed before "UI", because removing "UI" first would leave a
                // trailing "F" on names ending in "FUI". A null name throws on the next line of
                // the method.
                nomeFinestra = nomeFinestra.RemoveSuffix("FUI");
                nomeFinestra = nomeFinestra.RemoveSuffix("UI");
                return Costanti.PREFISSOSCHEDA + nomeFinestra;
            }

            public static string GetNomeInFinestraDaNomeScheda(string nomeScheda) {
                if (string.IsNullOrEmpty(nomeScheda)) {
                    throw new ArgumentNullException("nomeScheda");
                }

                // Removes only a leading "Scheda" before adding "S".
                nomeScheda = nomeScheda.RemovePrefix(Costanti.PREFISSOSCHEDA);
                return Costanti.PREFISSONOMEINFINESTRA + nomeScheda;
            }

            public static string GetNomeGriglia(string nome) {
                // Names that already start with "Griglia" are returned unchanged so the prefix is
                // never added twice. A null name throws.
                if (nome.StartsWith(Costanti.PREFISSOGRIGLIA)) {
                    return nome;
                }

                // Levo un eventuale prefisso della griglia.
                nome = nome.RemovePrefix(Costanti.PREFISSOCAMPOGRIGLIA);

                return Costanti.PREFISSOGRIGLIA + nome;
            }

            public static string GetNomeRaggruppamentoDaNomeFinestra(string nomeFinestra) {
                // Same order as for the window name: "FUI" first, then "UI".
                nomeFinestra = nomeFinestra.RemoveSuffix("FUI");
                nomeFinestra = nomeFinestra.RemoveSuffix("UI");
                return Costanti.PREFISSORAGGRUPPAMENTO + nomeFinestra;
            }
        }

        /// <summary>
        /// Gestisce il fullName dei vari elementi del generatore.
        /// </summary>
        public static class Fullname {

            /// <summary>
            /// Restituisce true se il fullname indicato ha un nestedclass, false in caso contrario.
            /// </summary>
            /// <param name="fullname">Il fullname del tipo.</param>
            /// <returns>True se il fullname indicato ha un nestedclass, false in caso contrario.</returns>
            public static bool WithNestedClass(string fullname) {
                if (string.IsNullOrEmpty(fullname)) {
                    throw new ArgumentNullException("fullname");
                }
                return fullname.Contains(Keywords.NAMESPACENESTEDCLASSEPARATOR);
            }

            public static string GetNamespace(string fullname) {
                if (string.IsNullOrEmpty(fullname)) {
                    throw new ArgumentNullException("fullname");
                }
                // Cuts at the last namespace separator. With no separator, LastIndexOf returns -1
                // and Substring throws.
                return fullname.Substring(0, fullname.LastIndexOf(Keywords.NAMESPACESEPARATOR));
            }

            /// <summary>
            /// Restituisce il fullname senza il nome della classe o del nested class finale.
            /// </summary>
            /// <param name="fullname">Il full name da utilizzare per ricavare la parte relativa alla classe.</param>
            /// <returns>Il full name ma senza la parte finale relativa alla classe o al nested class.</returns>
            public static string GetPartialFullname(string fullname) {
                // The returned part keeps its trailing separator ("+" or "."), so appending the
                // class name rebuilds the full name.
                if (WithNestedClass(fullname)) {
                    return fullname.Substring(0, fullname.LastIndexOf(Keywords.NAMESPACENESTEDCLASSEPARATOR.ToString()) + 1);
                } else {
                    return fullname.Substring(0, fullname.LastIndexOf(Keywords.NAMESPACESEPARATOR.ToString()) + 1);
                }
            }

            public static string GetClassName(string fullname) {
                if (WithNestedClass(fullname)) {
                    return fullname.Substring(fullname.LastIndexOf(Keywords.NAMESPACENESTEDCLASSEPARATOR.ToString()) + 1);
                } else {
                    return fullname.Substring(fullname.LastIndexOf(Keywords.NAMESPACESEPARATOR.ToString()) + 1);
                }
            }

            /// <summary>
            /// Returns the nested classes between the namespace and the final class, in
            /// outer-to-inner order. Returns null when there are none.
            /// </summary>
            public static string[] GetNestedClass(string fullname) {
                if (WithNestedClass(fullname)) {
                    return
                        fullname.Replace(GetNamespace(fullname) + Keywords.NAMESPACESEPARATOR, string.Empty)
                            .Replace(Keywords.NAMESPACENESTEDCLASSEPARATOR + GetClassName(fullname), string.Empty)
                            .Split(Keywords.NAMESPACENESTEDCLASSEPARATOR);
                }

                return null;
            }

            /// <summary>
            /// Trasforma il fullName aggiungendo eventuali nested classes nel caso siano presenti.
            /// </summary>
            /// <param name="fullname">Il fullName da trasformare.</param>
            /// <returns>Il fullname opportunamente modificato per la dichiarazione.</returns>
            public static string GetDeclaration(string fullname) {
                if (string.IsNullOrEmpty(fullname)) {
                    throw new ArgumentNullException("fullname");
                }

                // Runtime names use "+" for nested types, but C# source needs ".", so "A.B+C"
                // becomes "A.B.C".
                return fullname.Replace("+", ".");
            }

            public static string GetGlobalDeclaration(string fullname) {
                return "global::" + GetDeclaration(fullname);
            }

            /// <summary>
            /// Combina il namespace e l'eventuale nestedclass per costruire un fullname correttamente formattato.
            /// </summary>
            /// <param name="nameSpace">Il namespace.</param>
            /// <param name="nestedClass">Eventuali nested class.</param>
            /// <param name="className">Il nome della classe.</param>
            /// <returns>Un fullname opportunamente costruito.</returns>
            public static string Combine(string nameSpace, string[] nestedClass, string className) {
                if (string.IsNullOrEmpty(nameSpace)) {
                    throw new ArgumentNullException("nameSpace");
                }
                // A trailing "." or any "+" would produce a malformed full name once the parts are
                // joined.
                if (nameSpace.EndsWith(Keywords.NAMESPACESEPARATOR.ToString())) {
                    throw new ArgumentException("Il namespace non può terminare con il carattere .", "nameSpace");
                }
                if (nameSpace.Contains(Keywords.NAMESPACENESTEDCLASSEPARATOR.ToString())) {
                    throw new ArgumentException("Il namespace non può contenere il carattere +", "nameSpace");
                }

                return Combine(new string[] { nameSpace }, nestedClass, className);
            }

            /// <summary>
            /// Combina il namespace e l'eventuale nestedclass per costruire un fullname correttamente formattato.
            /// </summary>
            /// <param name="nameSpace">Il namespace.</param>
            /// <param name="nestedClass">Eventuali nested class.</param>
            /// <param name="className">Il nome della classe.</param>
            /// <returns>Un fullname opportunamente costruito.</returns>
            public static string Combine(string[] nameSpace, string[] nestedClass, string className) {
                if (nameSpace == null) {
                    throw new ArgumentNullException("nameSpace");
                }
                if (string.IsNullOrEmpty(className)) {
                    throw new ArgumentNullException("className");
                }

                // Empty namespace segments are dropped, so an empty sub-namespace does not leave a
                // stray ".".
                string ns = RegoleNomi.ConcatenaValoriConSeparatore(nameSpace, Keywords.NAMESPACESEPARATOR.ToString());
                if (string.IsNullOrEmpty(ns)) {
                    throw new InvalidOperationException("Impossibile combinare il namespace correttamente per i valori.");
                }

                string ncs = RegoleNomi.ConcatenaValoriConSeparatore(nestedClass, Keywords.NAMESPACENESTEDCLASSEPARATOR.ToString());
                // With no nested classes the result is "ns.Class". Otherwise it is
                // "ns.N1+N2+Class".
                if (string.IsNullOrEmpty(ncs)) {
                    return ns + Keywords.NAMESPACESEPARATOR + className;
                }

                return ns + Keywords.NAMESPACESEPARATOR + ncs + Keywords.NAMESPACENESTEDCLASSEPARATOR + className;
            }

            /// <summary>
            /// Concatena il defaultNamespace indicato con il sottopath e restituisce il fullname.
            /// </summary>
            /// <param name="defaultNamespace">Il namespace di default a cui fare riferimento.</param>
            /// <param name="sottopath">Il sottopath da utilizzare per costruire il fullname</param>
            /// <param name="nestedClass">Eventuali nestedclass previste.</param>
            /// <param name="nomeClasse">Il nome della classe.</param>
            /// <returns>Il fullname della classe.</returns>
            public static string Combine(string defaultNamespace, string sottopath, string[] nestedClass, string nomeClasse) {

                return Combine(
                    new string[] {
                        defaultNamespace,
                        RegoleNomi.Fullname.Namespace.GetSottoNamespaceDaSottoPath(sottopath)
                    },
                    nestedClass,
                    nomeClasse);
            }

            public static class Namespace {
                public static string GetFirstNamespace(string nameSpace) {
                    if (string.IsNullOrEmpty(nameSpace)) {
                        throw new ArgumentNullException("nameSpace");
                    }

                    if (nameSpace.Contains(Keywords.NAMESPACESEPARATOR)) {
                        return (nameSpace.Substring(0, nameSpace.IndexOf(Keywords.NAMESPACESEPARATOR)));
                    } else {
                        return nameSpace;
                    }

                }

                /// <summary>
                /// Crea un path e quindi restituisce il relativo sottonamespace valido, per esempio
                /// "Documento\Input" viene restituito "Documento.Input".
                /// </summary>
                /// <param name="sottoPath">Il percorso da cui generare il sottonamespace.</param>
                /// <returns>Il sottonamespace generato, per esempio, "Documento.Input".</returns>
                public static string GetSottoNamespaceDaSottoPath(string sottoPath) {
                    if (string.IsNullOrEmpty(sottoPath)) {
                        return string.Empty;
                    }

                    // Example: "\Documento\Input Dati" gives "Documento.Input_Dati". Separator
                    // trimming happens before the slash conversion, so edge slashes that turn into
                    // dots remain.
                    return RemoveNamespaceSeparatorChar(sottoPath)
                        .Replace(Path.DirectorySeparatorChar, Keywords.NAMESPACESEPARATOR)
                        .Replace(' ', '_');
                }

                /// <summary>
                /// Rimuove il carattere di separazione dei namespace dall'inizio e dalla fine di una stringa.
                /// </summary>
                /// <param name="nameSpace">Il namespace da modificare.</param>
                /// <returns>Il namespace senza il carattere di separazione dei namespace.</returns>
                public static string RemoveNamespaceSeparatorChar(string nameSpace) {
                    if (nameSpace.StartsWith(Keywords.NAMESPACESEPARATOR.ToString())) {
                        nameSpace = nameSpace.Remove(0, 1);
                    }
                    if (nameSpace.EndsWith(Keywords.NAMESPACESEPARATOR.ToString())) {
                        nameSpace = nameSpace.Remove(nameSpace.Length - 1);
                    }

                    return nameSpace;
                }

                /// <summary>
                /// Combina un defaultNamespace fornito (normalmente quello del progetto) con un sottoPath e restituisce il sottonamespace valido
                /// associato a questa combinazione.
                /// </summary>
                /// <param name="defaultNamespace">Il default namespace da combinare se il subPath non è nullo o una stringa vuota.</param>
                /// <param name="subPath">Il sottoPath da utilizzare per costruire il namespace.</param>
                /// <returns>Il namespace relativo alla combinazione del defaultNamespace e del subPath indicati.</returns>
                public static string Combine(string defaultNamespace, string subPath) {
                    if (string.IsNullOrEmpty(defaultNamespace)) {
                        throw new ArgumentNullException("defaultNamespace");
                    }

                    // When the subpath is empty, only the default namespace is returned, with no
                    // trailing separator.
                    return RegoleNomi.ConcatenaValoriConSeparatore(
                        new string[] { defaultNamespace, GetSottoNamespaceDaSottoPath(subPath) },
                        Keywords.NAMESPACESEPARATOR.ToString());
                }
            }
        }

        #endregion

    }

}
