/*
 * Extension methods that drain collections of StringBuilder or string fragments into one
 * destination builder, and that store builders in one- or two-level string-keyed dictionaries.
 * Each AppendStringBuilder overload clears its source collection after appending, so the caller
 * sees it empty afterwards; the builders themselves are left as they were. The dictionary helpers
 * ignore builders whose text is empty, so an empty builder never creates or overwrites an entry.
 */
namespace frwsys {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public static class StringBuilderExtension {
        public static void AppendStringBuilder(this StringBuilder destinazione, Dictionary<string, StringBuilder> dictionaryStringBuilderSorgente) {
            if (destinazione == null) {
                throw new ArgumentNullException("stringBuilderDestinazione");
            }
            if (dictionaryStringBuilderSorgente != null && dictionaryStringBuilderSorgente.Count > 0) {
                // Order follows Dictionary enumeration, which that type does not guarantee. Null
                // or empty builders add nothing.
                foreach (StringBuilder sb in dictionaryStringBuilderSorgente.Values) {
                    if (sb != null && sb.Length > 0) {
                        destinazione.Append(sb.ToString());
                    }
                }
                // The source is cleared only when it had entries; a null or empty source is left
                // as it is.
                dictionaryStringBuilderSorgente.Clear();
            }
        }

        public static void AppendStringBuilder(this StringBuilder stringBuilderDestinazione, List<StringBuilder> listStringBuilderSorgente) {
            if (stringBuilderDestinazione == null) {
                throw new ArgumentNullException("stringBuilderDestinazione");
            }
            if (listStringBuilderSorgente != null && listStringBuilderSorgente.Count > 0) {
                // Fragments go in list order, with no separator between them.
                foreach (StringBuilder sb in listStringBuilderSorgente) {
                    if (sb != null && sb.Length > 0) {
                        stringBuilderDestinazione.Append(sb.ToString());
                    }
                }
                listStringBuilderSorgente.Clear();
            }
        }

        public static void AppendStringBuilder(this StringBuilder stringBuilderDestinazione, List<StringBuilder> listaStringBuilderSorgente, string align, string separator) {
            if (stringBuilderDestinazione == null) {
                throw new ArgumentNullException("stringBuilder");
            }
            if (listaStringBuilderSorgente != null && listaStringBuilderSorgente.Count > 0) {
                bool first = true;
                foreach (StringBuilder sb in listaStringBuilderSorgente) {
                    if (first) {
                        first = false;
                    } else {
                        // AppendLine writes the separator and then a line break before every item
                        // but the first. For [A, B] with align of two spaces and separator ",",
                        // the result is "  A," then a new line, then "  B".
                        stringBuilderDestinazione.AppendLine(separator);
                    }
                    stringBuilderDestinazione.Append(align);
                    // align is written even for null items, which add no text of their own.
                    if (sb != null) {
                        stringBuilderDestinazione.Append(sb.ToString());
                    } else {
                        stringBuilderDestinazione.Append(string.Empty);
                    }
                }
                listaStringBuilderSorgente.Clear();
            }
        }

        public static void AppendStringBuilder(this StringBuilder stringBuilderDestinazione, List<string> listaStringSorgente, string align, string separator) {
            if (stringBuilderDestinazione == null) {
                throw new ArgumentNullException("stringBuilder");
            }
            if (listaStringSorgente != null && listaStringSorgente.Count > 0) {
                bool first = true;
                // Same layout as the StringBuilder list overload, applied to plain strings.
                foreach (string sb in listaStringSorgente) {
                    if (first) {
                        first = false;
                    } else {
                        stringBuilderDestinazione.AppendLine(separator);
                    }
                    stringBuilderDestinazione.Append(align);
                    if (sb != null) {
                        stringBuilderDestinazione.Append(sb);
                    } else {
                        stringBuilderDestinazione.Append(string.Empty);
                    }
                }
                listaStringSorgente.Clear();
            }
        }

        public static void AddOrReplace(this Dictionary<string, StringBuilder> dizionario, string key, StringBuilder value) {
            if (dizionario == null) {
                throw new ArgumentNullException("stringBuilder");
            }
            if (string.IsNullOrEmpty(key)) {
                throw new ArgumentNullException("key");
            }
            // An empty builder returns early, leaving any existing entry under key untouched.
            if (string.IsNullOrEmpty(value.ToString())) {
                return;
            }
            // The builder reference itself is stored, so later appends to it show through the
            // dictionary.
            dizionario[key] = value;
        }

        public static void AddOrReplace(this Dictionary<string, Dictionary<string, StringBuilder>> nomeDizionario, string chiave1, string chiave2, StringBuilder stringBuilder) {
            if (stringBuilder == null) {
                throw new ArgumentNullException("stringBuilder");
            }
            if (string.IsNullOrEmpty(chiave1)) {
                throw new ArgumentNullException("chiave1");
            }
            if (string.IsNullOrEmpty(chiave2)) {
                throw new ArgumentNullException("chiave2");
            }
            if (string.IsNullOrEmpty(stringBuilder.ToString())) {
                return;
            }

            Dictionary<string, StringBuilder> dizionario;
            // The inner dictionary is created on the first use of chiave1, and an existing chiave2
            // entry is overwritten.
            if (nomeDizionario.TryGetValue(chiave1, out dizionario) == false) {
                dizionario = new Dictionary<string, StringBuilder>();
                nomeDizionario[chiave1] = dizionario;
            }
            dizionario[chiave2] = stringBuilder;
        }

        public static void Add(this Dictionary<string, Dictionary<string, StringBuilder>> nomeDizionario, string chiave1, string chiave2, StringBuilder stringBuilder) {
            if (stringBuilder == null) {
                throw new ArgumentNullException("stringBuilder");
            }
            if (string.IsNullOrEmpty(chiave1)) {
                throw new ArgumentNullException("chiave1");
            }
            if (string.IsNullOrEmpty(chiave2)) {
                throw new ArgumentNullException("chiave2");
            }
            if (string.IsNullOrEmpty(stringBuilder.ToString())) {
                return;
            }

            Dictionary<string, StringBuilder> dizionario;
            if (nomeDizionario.TryGetValue(chiave1, out dizionario) == false) {
                dizionario = new Dictionary<string, StringBuilder>();
                nomeDizionario[chiave1] = dizionario;
            }
            // Unlike AddOrReplace, Dictionary.Add throws ArgumentException when chiave2 already
            // exists under chiave1.
            dizionario.Add(chiave2, stringBuilder);
        }
    }
}
