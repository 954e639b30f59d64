/*
 * Converts between TipoGUI2 values and grid-title strings, in both directions. Only GRIGLIA and
 * GRIGLIAASSOCIATIVA have a text ("Griglia" and "Griglia Associativa"). Every other named member
 * maps to a null constant, and converting it throws InvalidCastException. Enum-to-text goes
 * through mToTitoloGriglia; a value its switch does not list is split into the convertible flags
 * it shares bits with, and their texts are joined with '|'. Text-to-enum goes through mToEnum and
 * mIs, which split a '|' list and OR the parts together. Overloads without a StringComparison use
 * Ordinal, so matching is case-sensitive unless the caller passes another comparison.
 */
namespace frwsys.LivelloMeta
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;

  /// <summary>Classe di estensione per la gestione dell'enumerazione <see cref="TipoGUI2"/> basata sul valore di TitoloGriglia.</summary>
  public static class frwsysLivelloMetaTipoGUI2TitoloGriglia
  {
    /// <summary>
    /// There is one constant for each TipoGUI2 member, but every one except GRIGLIA and
    /// GRIGLIAASSOCIATIVA is null. mToEnum and mIs compare only against those two, so only their
    /// texts are ever accepted as input or produced as output.
    /// </summary>
    public const String ALFANUMERICO = null;
    public const String NUMERICOPIENO = null;
    public const String NUMERICOINTERO = null;
    public const String NUMERICODECIMALE = null;
    public const String NUMERICOUDM = null;
    public const String DATA = null;
    public const String ETICHETTA = null;
    public const String BOTTONE = null;
    public const String CONTROLLOCHECK = null;
    public const String CONTROLLOCOMBO = null;
    public const String CONTROLLOASSOCIAZIONE = null;
    public const String CONTROLLORADIO = null;
    public const String ETICHETTALINK = null;
    public const String LISTA = null;
    /// <summary>
    /// These exact texts are what mToEnum and mIs match. Under the default Ordinal comparison,
    /// "griglia" in lower case or a text with extra spaces around it is rejected.
    /// </summary>
    public const String GRIGLIA = "Griglia";
    public const String GRIGLIAASSOCIATIVA = "Griglia Associativa";
    public const String LISTAALBERO = null;
    public const String LISTAALBEROTAB = null;
    public const String ELEMENTOGRAFICO = null;
    public const String DESIGNER = null;
    public const String CONTROLLOGRAFICO = null;
    public const String COMBOALBERO = null;
    public const String CONTROLLOSTAMPA = null;
    public const String CONTROLLOFILE = null;
    public const String TASTIERATOUCH = null;
    public const String CONTROLLOPLANIMETRICO = null;
    public const String CONTROLLOCOLORE = null;
    public const String CONTROLLOPATH = null;
    public const String TASTIERAPOS = null;
    public const String INPUTPOS = null;
    public const String LETTOREBIO = null;
    public const String LETTOREPOS = null;
    public const String CONTENITOREIMMAGINE = null;
    public const String MEXALDESK = null;
    public const String BARRAPROGRESSIONE = null;
    public const String PLANNING = null;
    public const String PLANNINGADV = null;
    public const String LISTAPLUS = null;
    public const String BOTTONEROTONDO = null;
    public const String CONTROLLOBIOMETRICO = null;
    public const String RAGGRUPPAMENTO = null;
    public const String CONTROLLOMESSAGEBOX = null;
    public const String PLANNINGTIMELINE = null;
    public const String COMPONENTERFID = null;
    public const String CONTROLLOWEBCAM = null;
    public const String CONTROLLOQUESTIONARIO = null;
    public const String CONTROLLOGALLERIAIMMAGINI = null;
    public const String EDITORHTML = null;
    public const String BROWSER = null;
    public const String CASHMATIC = null;
    public const String BARCODESCANNER = null;
    public const String PLANNINGDG = null;
    public const String DISPLAYPOS = null;

    /// <summary>I valori convertibili da/ad enumerazione <see cref="TipoGUI2"/>.</summary>
    public static TipoGUI2[] ValoriConvertibili = new TipoGUI2[] {
      TipoGUI2.GRIGLIA, TipoGUI2.GRIGLIAASSOCIATIVA
    };

    /// <summary>Rappresentazione sotto sorgente dei valori TitoloGriglia.</summary>
    public static String[] TitoloGriglia = new String[] {
      GRIGLIA, GRIGLIAASSOCIATIVA
    };

    /// <summary>
    /// Maps one enum value to its title in three ways. It returns the text for the two grid
    /// members, throws for every other member named in the switch, and returns null for any value
    /// the switch does not list. ToTitoloGriglia treats that null as a flag combination to split.
    /// </summary>
    private static String mToTitoloGriglia(TipoGUI2 tipoGUI2)
    {
      switch (tipoGUI2)
      {
        // Each member without a title throws here rather than returning null. So ToTitoloGriglia
        // stops at its first call for these members and never reaches its bit-splitting path.
        case TipoGUI2.ALFANUMERICO:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.NUMERICOPIENO:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.NUMERICOINTERO:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.NUMERICODECIMALE:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.NUMERICOUDM:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.DATA:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.ETICHETTA:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.BOTTONE:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTROLLOCHECK:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTROLLOCOMBO:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTROLLOASSOCIAZIONE:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTROLLORADIO:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.ETICHETTALINK:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.LISTA:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        // These two cases are the only ones that return text. Their results are never null, so the
        // recursive calls in ToTitoloGriglia always yield a title for them.
        case TipoGUI2.GRIGLIA:
          return frwsysLivelloMetaTipoGUI2TitoloGriglia.GRIGLIA;
        case TipoGUI2.GRIGLIAASSOCIATIVA:
          return frwsysLivelloMetaTipoGUI2TitoloGriglia.GRIGLIAASSOCIATIVA;
        case TipoGUI2.LISTAALBERO:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.LISTAALBEROTAB:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.ELEMENTOGRAFICO:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.DESIGNER:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTROLLOGRAFICO:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.COMBOALBERO:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTROLLOSTAMPA:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTROLLOFILE:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.TASTIERATOUCH:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTROLLOPLANIMETRICO:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTROLLOCOLORE:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTROLLOPATH:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.TASTIERAPOS:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.INPUTPOS:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.LETTOREBIO:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.LETTOREPOS:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTENITOREIMMAGINE:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.MEXALDESK:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.BARRAPROGRESSIONE:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.PLANNING:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.PLANNINGADV:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.LISTAPLUS:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.BOTTONEROTONDO:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTROLLOBIOMETRICO:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.RAGGRUPPAMENTO:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTROLLOMESSAGEBOX:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.PLANNINGTIMELINE:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.COMPONENTERFID:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTROLLOWEBCAM:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTROLLOQUESTIONARIO:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CONTROLLOGALLERIAIMMAGINI:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.EDITORHTML:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.BROWSER:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.CASHMATIC:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.BARCODESCANNER:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.PLANNINGDG:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        case TipoGUI2.DISPLAYPOS:
          throw new InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloGriglia.");
        // Null is the signal for a value outside the listed members, such as an OR of several
        // flags. It is never a title itself.
        default:
          return null;
      }
    }

    /// <summary>Estensione di <see cref="TipoGUI2"/> per la gestione della conversione in <see cref="String"/>.</summary>
    /// <param name="tipoGUI2">Il valore di cui ottenere la conversione di tipo <see cref="String"/>.</param>
    /// <returns>La conversione di tipo <see cref="String"/> secondo la tabella <?>nome interno</?>.</returns>
    /// <exception cref="InvalidCastException">La conversione in <see cref="String"/> non è possibile.</exception>
    public static String ToTitoloGriglia(this TipoGUI2 tipoGUI2)
    {
      // A non-null result means the input was exactly one of the two grid members. Other listed
      // members have already thrown inside this call, so only unlisted values go on.
      String conversione = frwsysLivelloMetaTipoGUI2TitoloGriglia.mToTitoloGriglia(tipoGUI2);
      if (conversione != null) return conversione;

      // Collects each convertible value that shares at least one bit with the input. The order of
      // ValoriConvertibili sets the push order, so the value pushed last is converted first. The
      // constructor argument is only an initial capacity.
      Stack<TipoGUI2> facade = new Stack<TipoGUI2>(53);
      foreach (TipoGUI2 value in frwsysLivelloMetaTipoGUI2TitoloGriglia.ValoriConvertibili)
      {
        // Any overlap counts, not full containment. A value that covers only part of a convertible
        // flag's bits still selects that flag.
        if ((tipoGUI2 & value) != 0) facade.Push(value);
      }

      // An unlisted value that shares no bits with GRIGLIA or GRIGLIAASSOCIATIVA has nothing to
      // convert, so it is rejected.
      if (facade.Count == 0)
      {
        throw new InvalidCastException("Tipo " + tipoGUI2.ToString() + " non riconosciuto.");
      }

      // The argument is only an initial capacity for the builder, not a limit on its length.
      StringBuilder conversioni = new StringBuilder(facade.Count);
      { // facade
        // Pops values until one converts to non-null text. That text is written first, with no
        // separator in front of it, and any values popped before it are dropped.
        while (facade.Count > 0)
        {
          String value = frwsysLivelloMetaTipoGUI2TitoloGriglia.mToTitoloGriglia(facade.Pop());
          if (value != null)
          {
            conversioni.Append(value);
            break;
          }
        }

        // Enumerating a Stack yields the remaining items in pop order without removing them.
        // Example: an input sharing bits with both convertible values pushes GRIGLIA, then
        // GRIGLIAASSOCIATIVA. The loop above pops GRIGLIAASSOCIATIVA, this loop adds GRIGLIA, and
        // the result is "Griglia Associativa|Griglia".
        foreach (TipoGUI2 value in facade)
        {
          // Calls the public method rather than the switch, so each remaining value goes through
          // the same lookup. A value that is not a single listed member would be split again.
          String valueText = frwsysLivelloMetaTipoGUI2TitoloGriglia.ToTitoloGriglia(value);
          if (valueText != null)
          {
            // The separator goes before each later text, so the output never starts or ends with
            // '|'. ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGriglia splits on the same character.
            conversioni.Append("|");
            conversioni.Append(valueText);
          }
        }
        return conversioni.ToString();
      } // facade
    }

    /// <summary>Estensione di <see cref="TipoGUI2"/> nullable per la gestione della conversione in <see cref="String"/>.</summary>
    /// <param name="tipoGUI2">Il valore di cui ottenere la conversione di tipo <see cref="String"/>.</param>
    /// <returns>La conversione di tipo <see cref="String"/> secondo la tabella <?>nome interno</?>, oppure null se il valore nullable non contiene un valore.</returns>
    /// <exception cref="InvalidCastException">La conversione in <see cref="String"/> non è possibile.</exception>
    public static String ToTitoloGriglia(this TipoGUI2? tipoGUI2)
    {
      // An empty nullable gives null instead of throwing. A present value follows the non-nullable
      // rules, including their exceptions.
      if (!tipoGUI2.HasValue) return null;
      return tipoGUI2.Value.ToTitoloGriglia();
    }

    /// <summary>
    /// Parses exactly one title and does not look for '|'. Null, empty, or any text other than the
    /// two grid titles throws InvalidCastException, and the list parser relies on this to reject
    /// empty parts.
    /// </summary>
    private static TipoGUI2 mToEnum(String value, StringComparison stringComparison)
    {
      if (String.IsNullOrEmpty(value))
      {
        throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore TitoloGriglia per l'enumerazione TipoGUI2.");
      }

      // The two titles are checked in turn. They differ under any StringComparison, so the order
      // of the checks does not change the result.
      if (String.Equals(value, frwsysLivelloMetaTipoGUI2TitoloGriglia.GRIGLIA, stringComparison)) return TipoGUI2.GRIGLIA;
      if (String.Equals(value, frwsysLivelloMetaTipoGUI2TitoloGriglia.GRIGLIAASSOCIATIVA, stringComparison)) return TipoGUI2.GRIGLIAASSOCIATIVA;
      throw new InvalidCastException("il valore " + value + " non è un valore di TitoloGriglia valido per l'enumerazione TipoGUI2.");
    }

    /// <summary>
    /// Uses the same matching as mToEnum but returns false instead of throwing, so the Is… checks
    /// never raise an exception from here.
    /// </summary>
    private static Boolean mIs(String value, StringComparison stringComparison)
    {
      if (String.IsNullOrEmpty(value)) return false;
      if (String.Equals(value, frwsysLivelloMetaTipoGUI2TitoloGriglia.GRIGLIA, stringComparison)) return true;
      if (String.Equals(value, frwsysLivelloMetaTipoGUI2TitoloGriglia.GRIGLIAASSOCIATIVA, stringComparison)) return true;
      return false;
    }

    /// <summary>Estensione per la conversione di valori <see cref="String"/> in <see cref="TipoGUI2"/>.</summary>
    /// <param name="value">Il valore di cui eseguire la conversione in <see cref="TipoGUI2"/>.</param>
    /// <returns>La conversione del valore in <see cref="TipoGUI2"/>.</returns>
    /// <exception cref="InvalidCastException">La conversione in <see cref="TipoGUI2"/> non è possibile.</exception>
    /// <remarks>La conversione &#232; case-sensitive.</remarks>
    public static TipoGUI2 ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGriglia(this String value)
    {
      // Delegates with StringComparison.Ordinal. "GRIGLIA" in capitals is rejected here but
      // accepted by the two-argument overload called with OrdinalIgnoreCase.
      return ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGriglia(value, StringComparison.Ordinal);
    }

    /// <summary>Estensione per la conversione di valori <see cref="String"/> in <see cref="TipoGUI2"/>.</summary>
    /// <param name="value">Il valore di cui eseguire la conversione in <see cref="TipoGUI2"/>.</param>
    /// <param name="stringComparison">Modalit&#224; di confronto delle stringhe.</param>
    /// <returns>La conversione del valore in <see cref="TipoGUI2"/>.</returns>
    /// <exception cref="InvalidCastException">La conversione in <see cref="TipoGUI2"/> non è possibile.</exception>
    public static TipoGUI2 ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGriglia(this String value, StringComparison stringComparison)
    {
      // A null or empty value skips this branch and reaches mToEnum, which throws for it. Only a
      // non-empty text containing '|' is treated as a list.
      if (!String.IsNullOrEmpty(value) && value.Contains("|"))
      {
        // Split keeps empty entries, so "Griglia|" yields an empty second part, and mToEnum then
        // rejects that part.
        String[] values = value.Split('|');
        TipoGUI2? output = null;
        foreach (String _v in values)
        {
          TipoGUI2? _output;
          try
          {
            _output = frwsysLivelloMetaTipoGUI2TitoloGriglia.mToEnum(_v, stringComparison);
          }
          catch (Exception icex)
          {
            // Any failure in a single part is rethrown with both the whole input and the failing
            // part in the message. The original exception is kept as InnerException.
            throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + _v + " che non corrispone ad un TitoloGriglia valido per l'enumerazione TipoGUI2.", icex);
          }

          // Parts are combined with bitwise OR. A repeated part, as in "Griglia|Griglia", ORs the
          // same value twice and gives just GRIGLIA.
          if (!output.HasValue) output = _output;
          else output |= _output;
        }
        // A text containing '|' splits into at least two parts, and each part either set output or
        // threw. So output always holds a value when this line is reached.
        return output.Value;
      }
      // A single title, or null or empty, is handled by mToEnum alone, and it throws for anything
      // that is not one of the two titles.
      return mToEnum(value, stringComparison);
    }

    /// <summary>Estensione per la conversione di valori <see cref="String"/> in <see cref="TipoGUI2"/> secondo la enumerazione <see cref="TipoGUI2"/>.</summary>
    /// <param name="value">Il valore di cui eseguire la conversione in <see cref="TipoGUI2"/>.</param>
    /// <returns>La conversione del valore in <see cref="TipoGUI2"/>.</returns>
    /// <exception cref="InvalidCastException">La conversione in <see cref="TipoGUI2"/> non è possibile.</exception>
    /// <remarks>La conversione &#232; case-sensitive.</remarks>
    public static TipoGUI2? ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGrigliaNullable(this String value)
    {
      // Uses Ordinal, matching the non-nullable single-argument overload.
      return frwsysLivelloMetaTipoGUI2TitoloGriglia.ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGrigliaNullable(value, StringComparison.Ordinal);
    }

    /// <summary>Estensione per la conversione di valori <see cref="String"/> in <see cref="TipoGUI2"/>.</summary>
    /// <param name="value">Il valore di cui eseguire la conversione in <see cref="TipoGUI2"/>.</param>
    /// <param name="stringComparison">Modalit&#224; di confronto delle stringhe.</param>
    /// <returns>La conversione del valore in <see cref="TipoGUI2"/>.</returns>
    /// <exception cref="InvalidCastException">La conversione in <see cref="TipoGUI2"/> non è possibile.</exception>
    public static TipoGUI2? ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGrigliaNullable(this String value, StringComparison stringComparison)
    {
      // Only null or empty maps to null. Any other text, including whitespace alone, goes on to
      // the conversion that throws on failure.
      if (String.IsNullOrEmpty(value)) return null;
      return frwsysLivelloMetaTipoGUI2TitoloGriglia.ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGriglia(value, stringComparison);
    }

    /// <summary>Controllo se il valore passato è rapprensetabile in enumerazione.</summary>
    /// <param name="value">Il valore da verificare.</param>
    /// <returns>Esito della verifica.</returns>
    public static Boolean IsfrwsysLivelloMetaTipoGUI2TitoloGriglia(this String value)
    {
      // Uses Ordinal, so this check accepts exactly what the single-argument ToEnum overload
      // accepts.
      return frwsysLivelloMetaTipoGUI2TitoloGriglia.IsfrwsysLivelloMetaTipoGUI2TitoloGriglia(value, StringComparison.Ordinal);
    }

    /// <summary>Controllo se il valore passato è rapprensetabile in enumerazione.</summary>
    /// <param name="value">Il valore da verificare.</param>
    /// <param name="stringComparison">Modalit&#224; di confronto delle stringhe.</param>
    /// <returns>Esito della verifica.</returns>
    public static Boolean IsfrwsysLivelloMetaTipoGUI2TitoloGriglia(this String value, StringComparison stringComparison)
    {
      // Null or empty is not a title, so the check gives false rather than an exception.
      if (String.IsNullOrEmpty(value)) return false;
      // Without a separator, the whole string must equal one title.
      if (!value.Contains('|'))
      {
        return mIs(value, stringComparison);
      }

      String[] values = value.Split('|');
      foreach (String _v in values)
      {
        // Every part must be a title. A single empty or unknown part, as in "Griglia||Griglia
        // Associativa", makes the whole check false.
        if (!mIs(_v, stringComparison)) return false;
      }
      return true;
    }

    /// <summary>Controllo che il valore passato corrisponda al tipo in enumerazione.</summary>
    /// <param name="value">Il valore da confrontare.</param>
    /// <param name="tipoGUI2">Il valore di enumerazione da confrontare.</param>
    /// <returns>Esito del confronto.</returns>
    public static Boolean IsfrwsysLivelloMetaTipoGUI2TitoloGriglia(this String value, TipoGUI2 tipoGUI2)
    {
      // Uses Ordinal, the same default as the other single-comparison overloads.
      return frwsysLivelloMetaTipoGUI2TitoloGriglia.IsfrwsysLivelloMetaTipoGUI2TitoloGriglia(value, tipoGUI2, StringComparison.Ordinal);
    }

    /// <summary>Controllo che il valore passato corrisponda al tipo in enumerazione.</summary>
    /// <param name="value">Il valore da confrontare.</param>
    /// <param name="tipoGUI2">Il valore di enumerazione da confrontare.</param>
    /// <param name="stringComparison">Modalit&#224; di confronto delle stringhe.</param>
    /// <returns>Esito del confronto.</returns>
    public static Boolean IsfrwsysLivelloMetaTipoGUI2TitoloGriglia(this String value, TipoGUI2 tipoGUI2, StringComparison stringComparison)
    {
      // Null or empty never matches any enum value.
      if (String.IsNullOrEmpty(value)) return false;

      if (!value.Contains('|'))
      {
        // A single title is compared with the text of tipoGUI2. This call sits outside the try
        // below, so a tipoGUI2 without a title of its own makes ToTitoloGriglia throw
        // InvalidCastException out of this method.
        return String.Equals(value, tipoGUI2.ToTitoloGriglia(), stringComparison);
      }

      try
      {
        // A list is parsed and ORed together, so part order does not matter. Both "Griglia|Griglia
        // Associativa" and "Griglia Associativa|Griglia" give the same combined value for the
        // comparison.
        TipoGUI2 @enum = frwsysLivelloMetaTipoGUI2TitoloGriglia.ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGriglia(value, stringComparison);
        return @enum == tipoGUI2;
      }
      catch
      {
        // Any parse failure, such as an unknown or empty part, counts as no match instead of an
        // exception.
        return false;
      }
    }
  }
}
