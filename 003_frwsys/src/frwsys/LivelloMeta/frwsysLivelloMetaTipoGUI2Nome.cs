/*
 * Converts TipoGUI2 values to and from their upper-case text names, including combined values
 * written as names joined by "|". ToNome first tries the single-member switch in mToNome; if that
 * fails, it collects every listed member sharing bits with the value and joins their names.
 * Parsing splits the text on "|", resolves each piece through mToEnum and ORs the results, while
 * the Is methods answer the same question through mIs without throwing. Overloads without a
 * StringComparison use Ordinal. ValoriConvertibili and Nome list the 53 members and their names in
 * the same order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;

namespace frwsys.LivelloMeta
{
	using frwsys.LivelloMeta;

	/// <summary>
	/// Extension methods on TipoGUI2, TipoGUI2? and string; each constant's text equals the name of
	/// the enum member it stands for.
	/// </summary>
	public static class frwsysLivelloMetaTipoGUI2Nome
	{
		/// <summary>
		/// These constants are the only text the parse and check methods accept, one constant per
		/// member listed in ValoriConvertibili.
		/// </summary>
		public const string ALFANUMERICO = "ALFANUMERICO";
		public const string NUMERICOPIENO = "NUMERICOPIENO";
		public const string NUMERICOINTERO = "NUMERICOINTERO";
		public const string NUMERICODECIMALE = "NUMERICODECIMALE";
		public const string NUMERICOUDM = "NUMERICOUDM";
		public const string DATA = "DATA";
		public const string ETICHETTA = "ETICHETTA";
		public const string BOTTONE = "BOTTONE";
		public const string CONTROLLOCHECK = "CONTROLLOCHECK";
		public const string CONTROLLOCOMBO = "CONTROLLOCOMBO";
		public const string CONTROLLOASSOCIAZIONE = "CONTROLLOASSOCIAZIONE";
		public const string CONTROLLORADIO = "CONTROLLORADIO";
		public const string ETICHETTALINK = "ETICHETTALINK";
		public const string LISTA = "LISTA";
		public const string GRIGLIA = "GRIGLIA";
		public const string GRIGLIAASSOCIATIVA = "GRIGLIAASSOCIATIVA";
		public const string LISTAALBERO = "LISTAALBERO";
		public const string LISTAALBEROTAB = "LISTAALBEROTAB";
		public const string ELEMENTOGRAFICO = "ELEMENTOGRAFICO";
		public const string DESIGNER = "DESIGNER";
		public const string CONTROLLOGRAFICO = "CONTROLLOGRAFICO";
		public const string COMBOALBERO = "COMBOALBERO";
		public const string CONTROLLOSTAMPA = "CONTROLLOSTAMPA";
		public const string CONTROLLOFILE = "CONTROLLOFILE";
		public const string TASTIERATOUCH = "TASTIERATOUCH";
		public const string CONTROLLOPLANIMETRICO = "CONTROLLOPLANIMETRICO";
		public const string CONTROLLOCOLORE = "CONTROLLOCOLORE";
		public const string CONTROLLOPATH = "CONTROLLOPATH";
		public const string TASTIERAPOS = "TASTIERAPOS";
		public const string INPUTPOS = "INPUTPOS";
		public const string LETTOREBIO = "LETTOREBIO";
		public const string LETTOREPOS = "LETTOREPOS";
		public const string CONTENITOREIMMAGINE = "CONTENITOREIMMAGINE";
		public const string MEXALDESK = "MEXALDESK";
		public const string BARRAPROGRESSIONE = "BARRAPROGRESSIONE";
		public const string PLANNING = "PLANNING";
		public const string PLANNINGADV = "PLANNINGADV";
		public const string LISTAPLUS = "LISTAPLUS";
		public const string BOTTONEROTONDO = "BOTTONEROTONDO";
		public const string CONTROLLOBIOMETRICO = "CONTROLLOBIOMETRICO";
		public const string RAGGRUPPAMENTO = "RAGGRUPPAMENTO";
		public const string CONTROLLOMESSAGEBOX = "CONTROLLOMESSAGEBOX";
		public const string PLANNINGTIMELINE = "PLANNINGTIMELINE";
		public const string COMPONENTERFID = "COMPONENTERFID";
		public const string CONTROLLOWEBCAM = "CONTROLLOWEBCAM";
		public const string CONTROLLOQUESTIONARIO = "CONTROLLOQUESTIONARIO";
		public const string CONTROLLOGALLERIAIMMAGINI = "CONTROLLOGALLERIAIMMAGINI";
		public const string EDITORHTML = "EDITORHTML";
		public const string BROWSER = "BROWSER";
		public const string CASHMATIC = "CASHMATIC";
		public const string BARCODESCANNER = "BARCODESCANNER";
		public const string PLANNINGDG = "PLANNINGDG";
		public const string DISPLAYPOS = "DISPLAYPOS";

		/// <summary>
		/// Maps a value that is exactly one member to its constant; any other value, such as a
		/// bitwise combination that matches no member, gets null so that ToNome can fall back to
		/// splitting it.
		/// </summary>
		private static string mToNome(TipoGUI2 tipoGUI2)
		{
			switch (tipoGUI2)
			{
				case TipoGUI2.ALFANUMERICO: return ALFANUMERICO;
				case TipoGUI2.NUMERICOPIENO: return NUMERICOPIENO;
				case TipoGUI2.NUMERICOINTERO: return NUMERICOINTERO;
				case TipoGUI2.NUMERICODECIMALE: return NUMERICODECIMALE;
				case TipoGUI2.NUMERICOUDM: return NUMERICOUDM;
				case TipoGUI2.DATA: return DATA;
				case TipoGUI2.ETICHETTA: return ETICHETTA;
				case TipoGUI2.BOTTONE: return BOTTONE;
				case TipoGUI2.CONTROLLOCHECK: return CONTROLLOCHECK;
				case TipoGUI2.CONTROLLOCOMBO: return CONTROLLOCOMBO;
				case TipoGUI2.CONTROLLOASSOCIAZIONE: return CONTROLLOASSOCIAZIONE;
				case TipoGUI2.CONTROLLORADIO: return CONTROLLORADIO;
				case TipoGUI2.ETICHETTALINK: return ETICHETTALINK;
				case TipoGUI2.LISTA: return LISTA;
				case TipoGUI2.GRIGLIA: return GRIGLIA;
				case TipoGUI2.GRIGLIAASSOCIATIVA: return GRIGLIAASSOCIATIVA;
				case TipoGUI2.LISTAALBERO: return LISTAALBERO;
				case TipoGUI2.LISTAALBEROTAB: return LISTAALBEROTAB;
				case TipoGUI2.ELEMENTOGRAFICO: return ELEMENTOGRAFICO;
				case TipoGUI2.DESIGNER: return DESIGNER;
				case TipoGUI2.CONTROLLOGRAFICO: return CONTROLLOGRAFICO;
				case TipoGUI2.COMBOALBERO: return COMBOALBERO;
				case TipoGUI2.CONTROLLOSTAMPA: return CONTROLLOSTAMPA;
				case TipoGUI2.CONTROLLOFILE: return CONTROLLOFILE;
				case TipoGUI2.TASTIERATOUCH: return TASTIERATOUCH;
				case TipoGUI2.CONTROLLOPLANIMETRICO: return CONTROLLOPLANIMETRICO;
				case TipoGUI2.CONTROLLOCOLORE: return CONTROLLOCOLORE;
				case TipoGUI2.CONTROLLOPATH: return CONTROLLOPATH;
				case TipoGUI2.TASTIERAPOS: return TASTIERAPOS;
				case TipoGUI2.INPUTPOS: return INPUTPOS;
				case TipoGUI2.LETTOREBIO: return LETTOREBIO;
				case TipoGUI2.LETTOREPOS: return LETTOREPOS;
				case TipoGUI2.CONTENITOREIMMAGINE: return CONTENITOREIMMAGINE;
				case TipoGUI2.MEXALDESK: return MEXALDESK;
				case TipoGUI2.BARRAPROGRESSIONE: return BARRAPROGRESSIONE;
				case TipoGUI2.PLANNING: return PLANNING;
				case TipoGUI2.PLANNINGADV: return PLANNINGADV;
				case TipoGUI2.LISTAPLUS: return LISTAPLUS;
				case TipoGUI2.BOTTONEROTONDO: return BOTTONEROTONDO;
				case TipoGUI2.CONTROLLOBIOMETRICO: return CONTROLLOBIOMETRICO;
				case TipoGUI2.RAGGRUPPAMENTO: return RAGGRUPPAMENTO;
				case TipoGUI2.CONTROLLOMESSAGEBOX: return CONTROLLOMESSAGEBOX;
				case TipoGUI2.PLANNINGTIMELINE: return PLANNINGTIMELINE;
				case TipoGUI2.COMPONENTERFID: return COMPONENTERFID;
				case TipoGUI2.CONTROLLOWEBCAM: return CONTROLLOWEBCAM;
				case TipoGUI2.CONTROLLOQUESTIONARIO: return CONTROLLOQUESTIONARIO;
				case TipoGUI2.CONTROLLOGALLERIAIMMAGINI: return CONTROLLOGALLERIAIMMAGINI;
				case TipoGUI2.EDITORHTML: return EDITORHTML;
				case TipoGUI2.BROWSER: return BROWSER;
				case TipoGUI2.CASHMATIC: return CASHMATIC;
				case TipoGUI2.BARCODESCANNER: return BARCODESCANNER;
				case TipoGUI2.PLANNINGDG: return PLANNINGDG;
				case TipoGUI2.DISPLAYPOS: return DISPLAYPOS;
			// Null here is the signal ToNome uses to decide whether to decompose the value, so
			// this default must not throw.
			default: return null;
			}
		}

		/// <summary>
		/// Gives a single name for an exact member, or several names joined by "|" for a
		/// combination; throws InvalidCastException when no listed member shares any bit with the
		/// value.
		/// </summary>
		public static string ToNome(this TipoGUI2 tipoGUI2)
		{
			// Fast path: an exact member returns its name without building the stack.
			string returnValue = mToNome(tipoGUI2);
			if (returnValue != null)
			{
				return returnValue;
			}

			// Capacity matches the 53 entries of ValoriConvertibili, the most that can ever be
			// pushed.
			Stack<TipoGUI2> tipoGUI2Values = new Stack<TipoGUI2>(53);
			foreach (TipoGUI2 currentTipoGUI2 in ValoriConvertibili)
			{
				// A member is picked when it shares any bit with the value, so a member equal to
				// zero can never be picked, and bits that no member covers do not appear in the
				// result.
				if ((tipoGUI2 & currentTipoGUI2) != 0)
				{
					tipoGUI2Values.Push(currentTipoGUI2);
				}
			}

			// An empty stack means nothing in the value could be named, so the text form cannot be
			// built.
			if (tipoGUI2Values.Count == 0)
			{
				throw new System.InvalidCastException("Tipo " + tipoGUI2 + " non riconosciuto.");
			}

			StringBuilder returnBuilder = new StringBuilder(tipoGUI2Values.Count);

			// Members are pushed in ValoriConvertibili order, so the first pop is the last
			// matching member in that order; every listed member has a case in mToNome, so this
			// loop always stops after the first pop.
			while (tipoGUI2Values.Count > 0)
			{
				returnValue = mToNome(tipoGUI2Values.Pop());
				if (returnValue != null)
				{
					returnBuilder.Append(returnValue);
					break;
				}
			}

			// Enumerating a Stack runs from top to bottom, so the remaining names follow in
			// descending ValoriConvertibili order. If only LISTA and GRIGLIA shared bits with the
			// value, GRIGLIA is popped first and the result is "GRIGLIA|LISTA"; parsing that text
			// ORs the parts back, and since OR ignores order the value round-trips.
			foreach (TipoGUI2 currentTipoGUI2 in tipoGUI2Values)
			{
				// Each stacked value is a single listed member, so the recursive call returns
				// through the fast path at its first step.
				returnValue = ToNome(currentTipoGUI2);
				if (returnValue != null)
				{
					returnBuilder.Append("|");
					returnBuilder.Append(returnValue);
				}
			}
			return returnBuilder.ToString();
		}

		/// <summary>
		/// Null stays null; any other value goes through ToNome and can still throw for a value it
		/// cannot name.
		/// </summary>
		public static string ToNome(this TipoGUI2? tipoGUI2)
		{
			if (!tipoGUI2.HasValue)
			{
				return null;
			}

			return ToNome(tipoGUI2.Value);
		}

		/// <summary>
		/// Resolves exactly one name, with no "|", to its member by comparing against each constant
		/// in turn with the given comparison; throws InvalidCastException for null, empty or
		/// unknown text.
		/// </summary>
		private static TipoGUI2 mToEnum(string value, StringComparison stringComparison)
		{
			// Empty text is rejected here, which also makes an empty segment from a split such as
			// "LISTA||GRIGLIA" fail.
			if ((string.IsNullOrEmpty(value)))
			{
				throw new System.InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione TipoGUI2.");
			}
			// All constants are distinct even when case is ignored, so the order of these tests
			// does not change the result, even with an IgnoreCase comparison.
			if (string.Equals(value, ALFANUMERICO, stringComparison))
			{
				return TipoGUI2.ALFANUMERICO;
			}
			if (string.Equals(value, NUMERICOPIENO, stringComparison))
			{
				return TipoGUI2.NUMERICOPIENO;
			}
			if (string.Equals(value, NUMERICOINTERO, stringComparison))
			{
				return TipoGUI2.NUMERICOINTERO;
			}
			if (string.Equals(value, NUMERICODECIMALE, stringComparison))
			{
				return TipoGUI2.NUMERICODECIMALE;
			}
			if (string.Equals(value, NUMERICOUDM, stringComparison))
			{
				return TipoGUI2.NUMERICOUDM;
			}
			if (string.Equals(value, DATA, stringComparison))
			{
				return TipoGUI2.DATA;
			}
			if (string.Equals(value, ETICHETTA, stringComparison))
			{
				return TipoGUI2.ETICHETTA;
			}
			if (string.Equals(value, BOTTONE, stringComparison))
			{
				return TipoGUI2.BOTTONE;
			}
			if (string.Equals(value, CONTROLLOCHECK, stringComparison))
			{
				return TipoGUI2.CONTROLLOCHECK;
			}
			if (string.Equals(value, CONTROLLOCOMBO, stringComparison))
			{
				return TipoGUI2.CONTROLLOCOMBO;
			}
			if (string.Equals(value, CONTROLLOASSOCIAZIONE, stringComparison))
			{
				return TipoGUI2.CONTROLLOASSOCIAZIONE;
			}
			if (string.Equals(value, CONTROLLORADIO, stringComparison))
			{
				return TipoGUI2.CONTROLLORADIO;
			}
			if (string.Equals(value, ETICHETTALINK, stringComparison))
			{
				return TipoGUI2.ETICHETTALINK;
			}
			if (string.Equals(value, LISTA, stringComparison))
			{
				return TipoGUI2.LISTA;
			}
			if (string.Equals(value, GRIGLIA, stringComparison))
			{
				return TipoGUI2.GRIGLIA;
			}
			if (string.Equals(value, GRIGLIAASSOCIATIVA, stringComparison))
			{
				return TipoGUI2.GRIGLIAASSOCIATIVA;
			}
			if (string.Equals(value, LISTAALBERO, stringComparison))
			{
				return TipoGUI2.LISTAALBERO;
			}
			if (string.Equals(value, LISTAALBEROTAB, stringComparison))
			{
				return TipoGUI2.LISTAALBEROTAB;
			}
			if (string.Equals(value, ELEMENTOGRAFICO, stringComparison))
			{
				return TipoGUI2.ELEMENTOGRAFICO;
			}
			if (string.Equals(value, DESIGNER, stringComparison))
			{
				return TipoGUI2.DESIGNER;
			}
			if (string.Equals(value, CONTROLLOGRAFICO, stringComparison))
			{
				return TipoGUI2.CONTROLLOGRAFICO;
			}
			if (string.Equals(value, COMBOALBERO, stringComparison))
			{
				return TipoGUI2.COMBOALBERO;
			}
			if (string.Equals(value, CONTROLLOSTAMPA, stringComparison))
			{
				return TipoGUI2.CONTROLLOSTAMPA;
			}
			if (string.Equals(value, CONTROLLOFILE, stringComparison))
			{
				return TipoGUI2.CONTROLLOFILE;
			}
			if (string.Equals(value, TASTIERATOUCH, stringComparison))
			{
				return TipoGUI2.TASTIERATOUCH;
			}
			if (string.Equals(value, CONTROLLOPLANIMETRICO, stringComparison))
			{
				return TipoGUI2.CONTROLLOPLANIMETRICO;
			}
			if (string.Equals(value, CONTROLLOCOLORE, stringComparison))
			{
				return TipoGUI2.CONTROLLOCOLORE;
			}
			if (string.Equals(value, CONTROLLOPATH, stringComparison))
			{
				return TipoGUI2.CONTROLLOPATH;
			}
			if (string.Equals(value, TASTIERAPOS, stringComparison))
			{
				return TipoGUI2.TASTIERAPOS;
			}
			if (string.Equals(value, INPUTPOS, stringComparison))
			{
				return TipoGUI2.INPUTPOS;
			}
			if (string.Equals(value, LETTOREBIO, stringComparison))
			{
				return TipoGUI2.LETTOREBIO;
			}
			if (string.Equals(value, LETTOREPOS, stringComparison))
			{
				return TipoGUI2.LETTOREPOS;
			}
			if (string.Equals(value, CONTENITOREIMMAGINE, stringComparison))
			{
				return TipoGUI2.CONTENITOREIMMAGINE;
			}
			if (string.Equals(value, MEXALDESK, stringComparison))
			{
				return TipoGUI2.MEXALDESK;
			}
			if (string.Equals(value, BARRAPROGRESSIONE, stringComparison))
			{
				return TipoGUI2.BARRAPROGRESSIONE;
			}
			if (string.Equals(value, PLANNING, stringComparison))
			{
				return TipoGUI2.PLANNING;
			}
			if (string.Equals(value, PLANNINGADV, stringComparison))
			{
				return TipoGUI2.PLANNINGADV;
			}
			if (string.Equals(value, LISTAPLUS, stringComparison))
			{
				return TipoGUI2.LISTAPLUS;
			}
			if (string.Equals(value, BOTTONEROTONDO, stringComparison))
			{
				return TipoGUI2.BOTTONEROTONDO;
			}
			if (string.Equals(value, CONTROLLOBIOMETRICO, stringComparison))
			{
				return TipoGUI2.CONTROLLOBIOMETRICO;
			}
			if (string.Equals(value, RAGGRUPPAMENTO, stringComparison))
			{
				return TipoGUI2.RAGGRUPPAMENTO;
			}
			if (string.Equals(value, CONTROLLOMESSAGEBOX, stringComparison))
			{
				return TipoGUI2.CONTROLLOMESSAGEBOX;
			}
			if (string.Equals(value, PLANNINGTIMELINE, stringComparison))
			{
				return TipoGUI2.PLANNINGTIMELINE;
			}
			if (string.Equals(value, COMPONENTERFID, stringComparison))
			{
				return TipoGUI2.COMPONENTERFID;
			}
			if (string.Equals(value, CONTROLLOWEBCAM, stringComparison))
			{
				return TipoGUI2.CONTROLLOWEBCAM;
			}
			if (string.Equals(value, CONTROLLOQUESTIONARIO, stringComparison))
			{
				return TipoGUI2.CONTROLLOQUESTIONARIO;
			}
			if (string.Equals(value, CONTROLLOGALLERIAIMMAGINI, stringComparison))
			{
				return TipoGUI2.CONTROLLOGALLERIAIMMAGINI;
			}
			if (string.Equals(value, EDITORHTML, stringComparison))
			{
				return TipoGUI2.EDITORHTML;
			}
			if (string.Equals(value, BROWSER, stringComparison))
			{
				return TipoGUI2.BROWSER;
			}
			if (string.Equals(value, CASHMATIC, stringComparison))
			{
				return TipoGUI2.CASHMATIC;
			}
			if (string.Equals(value, BARCODESCANNER, stringComparison))
			{
				return TipoGUI2.BARCODESCANNER;
			}
			if (string.Equals(value, PLANNINGDG, stringComparison))
			{
				return TipoGUI2.PLANNINGDG;
			}
			if (string.Equals(value, DISPLAYPOS, stringComparison))
			{
				return TipoGUI2.DISPLAYPOS;
			}
			// Reached only when no constant matched, for example "lista" under Ordinal, which
			// matches under OrdinalIgnoreCase.
			throw new System.InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione TipoGUI2.");
		}

		/// <summary>
		/// Same tests as mToEnum but answers true or false instead of throwing, so the Is methods
		/// can check text without exception handling.
		/// </summary>
		private static bool mIs(string value, StringComparison stringComparison)
		{
			if ((string.IsNullOrEmpty(value)))
			{
				// Null or empty is simply not a name, which is also why an empty segment makes a
				// "|" list invalid.
				return false;
			}
			if (string.Equals(value, ALFANUMERICO, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, NUMERICOPIENO, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, NUMERICOINTERO, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, NUMERICODECIMALE, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, NUMERICOUDM, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, DATA, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, ETICHETTA, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, BOTTONE, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTROLLOCHECK, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTROLLOCOMBO, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTROLLOASSOCIAZIONE, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTROLLORADIO, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, ETICHETTALINK, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, LISTA, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, GRIGLIA, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, GRIGLIAASSOCIATIVA, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, LISTAALBERO, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, LISTAALBEROTAB, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, ELEMENTOGRAFICO, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, DESIGNER, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTROLLOGRAFICO, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, COMBOALBERO, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTROLLOSTAMPA, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTROLLOFILE, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, TASTIERATOUCH, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTROLLOPLANIMETRICO, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTROLLOCOLORE, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTROLLOPATH, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, TASTIERAPOS, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, INPUTPOS, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, LETTOREBIO, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, LETTOREPOS, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTENITOREIMMAGINE, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, MEXALDESK, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, BARRAPROGRESSIONE, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, PLANNING, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, PLANNINGADV, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, LISTAPLUS, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, BOTTONEROTONDO, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTROLLOBIOMETRICO, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, RAGGRUPPAMENTO, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTROLLOMESSAGEBOX, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, PLANNINGTIMELINE, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, COMPONENTERFID, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTROLLOWEBCAM, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTROLLOQUESTIONARIO, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CONTROLLOGALLERIAIMMAGINI, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, EDITORHTML, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, BROWSER, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, CASHMATIC, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, BARCODESCANNER, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, PLANNINGDG, stringComparison))
			{
				return true;
			}
			if (string.Equals(value, DISPLAYPOS, stringComparison))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Parses with Ordinal, so the case must match the constants exactly.
		/// </summary>
		public static TipoGUI2 ToEnumFromfrwsysLivelloMetaTipoGUI2Nome(this string value)
		{
			return ToEnumFromfrwsysLivelloMetaTipoGUI2Nome(value, StringComparison.Ordinal);
		}

		/// <summary>
		/// Parses one name or a "|" list into a TipoGUI2; any invalid part throws
		/// InvalidCastException.
		/// </summary>
		public static TipoGUI2 ToEnumFromfrwsysLivelloMetaTipoGUI2Nome(this string value, StringComparison stringComparison)
		{
			// Only text that contains "|" takes the combined path; null and empty fall through to
			// mToEnum, which throws for them.
			if (!string.IsNullOrEmpty(value) && value.Contains("|"))
			{
				// Split keeps empty pieces, so a leading, trailing or doubled "|" yields an empty
				// segment that mToEnum rejects.
				var values = value.Split('|');
				TipoGUI2? returnValue = null;
				TipoGUI2? partialValue;
				foreach (var currentValue in values)
				{
					try
					{
						// A failing piece is rethrown with the whole text and the bad piece in the
						// message, keeping the original exception as the inner one.
						partialValue = mToEnum(currentValue, stringComparison);
					}
					catch (Exception ex)
					{
						throw new System.InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + currentValue + " che non corrispone ad un Nome valido per l'enumerazione TipoGUI2.", ex);
					}
					// The first piece seeds the result and the following pieces are ORed in, so
					// "LISTA|GRIGLIA" gives TipoGUI2.LISTA | TipoGUI2.GRIGLIA, and a repeated name
					// such as "LISTA|LISTA" gives just LISTA.
					if (returnValue == null)
					{
						returnValue = partialValue;
					}
					else
					{
						returnValue = returnValue.Value | partialValue.Value;
					}
				}

				// Split always yields at least one piece and any failure has already thrown, so
				// the result is set by this point.
				return returnValue.Value;
			}
			// Single-name text resolves directly.
			return mToEnum(value, stringComparison);
		}

		/// <summary>
		/// Ordinal variant of the nullable parse.
		/// </summary>
		public static TipoGUI2? ToEnumFromfrwsysLivelloMetaTipoGUI2NomeNullable(this string value)
		{
			return ToEnumFromfrwsysLivelloMetaTipoGUI2NomeNullable(value, StringComparison.Ordinal);
		}

		/// <summary>
		/// Null or empty text becomes null instead of an exception; any other text is parsed
		/// strictly and still throws if invalid.
		/// </summary>
		public static TipoGUI2? ToEnumFromfrwsysLivelloMetaTipoGUI2NomeNullable(this string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
			{
				return null;
			}

			return ToEnumFromfrwsysLivelloMetaTipoGUI2Nome(value, stringComparison);
		}

		/// <summary>
		/// Ordinal variant of the name check.
		/// </summary>
		public static bool IsfrwsysLivelloMetaTipoGUI2Nome(this string value)
		{
			return IsfrwsysLivelloMetaTipoGUI2Nome(value, StringComparison.Ordinal);
		}

		/// <summary>
		/// True only when the text is one known name or a "|" list whose pieces are all known
		/// names; never throws for bad text.
		/// </summary>
		public static bool IsfrwsysLivelloMetaTipoGUI2Nome(this string value, StringComparison stringComparison)
		{
			if ((string.IsNullOrEmpty(value)))
			{
				return false;
			}
			// Single-name text is checked directly, with no split.
			if (!value.Contains('|'))
			{
				return mIs(value, stringComparison);
			}

			// Every piece must be a name, so one unknown or empty piece makes the whole text
			// invalid.
			foreach (var currentValue in value.Split('|'))
			{
				if (!mIs(currentValue, stringComparison))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Ordinal variant of the check against a given value.
		/// </summary>
		public static bool IsfrwsysLivelloMetaTipoGUI2Nome(this string value, TipoGUI2 tipoGUI2)
		{
			return IsfrwsysLivelloMetaTipoGUI2Nome(value, tipoGUI2, StringComparison.Ordinal);
		}

		/// <summary>
		/// Tells whether the text names exactly the given value; throws only when ToNome cannot
		/// name tipoGUI2, because that call is made without a catch.
		/// </summary>
		public static bool IsfrwsysLivelloMetaTipoGUI2Nome(this string value, TipoGUI2 tipoGUI2, StringComparison stringComparison)
		{
			if ((string.IsNullOrEmpty(value)))
			{
				return false;
			}
			if (!value.Contains('|'))
			{
				// Single-name text is compared with the canonical text of tipoGUI2, so it can only
				// match a value that is one member, because a combination's text always contains
				// "|".
				return string.Equals(value, ToNome(tipoGUI2), stringComparison);
			}
			TipoGUI2 returnValue;
			try
			{
				// Text with "|" is parsed instead of compared as a string, so "LISTA|GRIGLIA" and
				// "GRIGLIA|LISTA" both match the same combined value.
				returnValue = ToEnumFromfrwsysLivelloMetaTipoGUI2Nome(value, stringComparison);
			}
			catch
			{
				// Any text that cannot be parsed just fails the check.
				return false;
			}
			// The parsed value must equal tipoGUI2 exactly; having only some of its bits in common
			// is not a match.
			return (returnValue == tipoGUI2);
		}

		/// <summary>
		/// Every convertible member in a fixed order; ToNome tests members in this order, so
		/// reordering it changes the order of names in combined text, and it must stay in step with
		/// Nome.
		/// </summary>
		public static TipoGUI2[] ValoriConvertibili = new TipoGUI2[]
		{
			TipoGUI2.ALFANUMERICO,
			TipoGUI2.NUMERICOPIENO,
			TipoGUI2.NUMERICOINTERO,
			TipoGUI2.NUMERICODECIMALE,
			TipoGUI2.NUMERICOUDM,
			TipoGUI2.DATA,
			TipoGUI2.ETICHETTA,
			TipoGUI2.BOTTONE,
			TipoGUI2.CONTROLLOCHECK,
			TipoGUI2.CONTROLLOCOMBO,
			TipoGUI2.CONTROLLOASSOCIAZIONE,
			TipoGUI2.CONTROLLORADIO,
			TipoGUI2.ETICHETTALINK,
			TipoGUI2.LISTA,
			TipoGUI2.GRIGLIA,
			TipoGUI2.GRIGLIAASSOCIATIVA,
			TipoGUI2.LISTAALBERO,
			TipoGUI2.LISTAALBEROTAB,
			TipoGUI2.ELEMENTOGRAFICO,
			TipoGUI2.DESIGNER,
			TipoGUI2.CONTROLLOGRAFICO,
			TipoGUI2.COMBOALBERO,
			TipoGUI2.CONTROLLOSTAMPA,
			TipoGUI2.CONTROLLOFILE,
			TipoGUI2.TASTIERATOUCH,
			TipoGUI2.CONTROLLOPLANIMETRICO,
			TipoGUI2.CONTROLLOCOLORE,
			TipoGUI2.CONTROLLOPATH,
			TipoGUI2.TASTIERAPOS,
			TipoGUI2.INPUTPOS,
			TipoGUI2.LETTOREBIO,
			TipoGUI2.LETTOREPOS,
			TipoGUI2.CONTENITOREIMMAGINE,
			TipoGUI2.MEXALDESK,
			TipoGUI2.BARRAPROGRESSIONE,
			TipoGUI2.PLANNING,
			TipoGUI2.PLANNINGADV,
			TipoGUI2.LISTAPLUS,
			TipoGUI2.BOTTONEROTONDO,
			TipoGUI2.CONTROLLOBIOMETRICO,
			TipoGUI2.RAGGRUPPAMENTO,
			TipoGUI2.CONTROLLOMESSAGEBOX,
			TipoGUI2.PLANNINGTIMELINE,
			TipoGUI2.COMPONENTERFID,
			TipoGUI2.CONTROLLOWEBCAM,
			TipoGUI2.CONTROLLOQUESTIONARIO,
			TipoGUI2.CONTROLLOGALLERIAIMMAGINI,
			TipoGUI2.EDITORHTML,
			TipoGUI2.BROWSER,
			TipoGUI2.CASHMATIC,
			TipoGUI2.BARCODESCANNER,
			TipoGUI2.PLANNINGDG,
			TipoGUI2.DISPLAYPOS
		};

		/// <summary>
		/// Names in the same order as ValoriConvertibili, so Nome[i] is the text of
		/// ValoriConvertibili[i].
		/// </summary>
		public static string[] Nome = new string[]
		{
			ALFANUMERICO,
			NUMERICOPIENO,
			NUMERICOINTERO,
			NUMERICODECIMALE,
			NUMERICOUDM,
			DATA,
			ETICHETTA,
			BOTTONE,
			CONTROLLOCHECK,
			CONTROLLOCOMBO,
			CONTROLLOASSOCIAZIONE,
			CONTROLLORADIO,
			ETICHETTALINK,
			LISTA,
			GRIGLIA,
			GRIGLIAASSOCIATIVA,
			LISTAALBERO,
			LISTAALBEROTAB,
			ELEMENTOGRAFICO,
			DESIGNER,
			CONTROLLOGRAFICO,
			COMBOALBERO,
			CONTROLLOSTAMPA,
			CONTROLLOFILE,
			TASTIERATOUCH,
			CONTROLLOPLANIMETRICO,
			CONTROLLOCOLORE,
			CONTROLLOPATH,
			TASTIERAPOS,
			INPUTPOS,
			LETTOREBIO,
			LETTOREPOS,
			CONTENITOREIMMAGINE,
			MEXALDESK,
			BARRAPROGRESSIONE,
			PLANNING,
			PLANNINGADV,
			LISTAPLUS,
			BOTTONEROTONDO,
			CONTROLLOBIOMETRICO,
			RAGGRUPPAMENTO,
			CONTROLLOMESSAGEBOX,
			PLANNINGTIMELINE,
			COMPONENTERFID,
			CONTROLLOWEBCAM,
			CONTROLLOQUESTIONARIO,
			CONTROLLOGALLERIAIMMAGINI,
			EDITORHTML,
			BROWSER,
			CASHMATIC,
			BARCODESCANNER,
			PLANNINGDG,
			DISPLAYPOS
		};
	}
}
