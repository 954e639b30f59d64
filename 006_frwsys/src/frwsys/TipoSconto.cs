/*
 * Classifies discount strings as positive number, negative number, percentage or plus-joined
 * numbers, and parses each kind into decimals with the culture named by
 * Utility.NomeCulturaCorrente. GetTipoFromValore and CheckTipoFromValore decide the kind with the
 * same regular expressions. The Get methods then convert the string and return 0, or a list
 * holding 0, for null or empty input.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Globalization;

namespace frwsys
{
	[Serializable]
  public static class TipoSconto
	{
		#region Costanti

		/// <summary>
		/// Each pattern allows only a comma as decimal separator and no grouping; the empty
		/// alternative makes the fraction optional, so "12" and "12,5" both match.
		/// </summary>
		private const string RegexNumeroPositivo = @"^\d+(\,\d+|)$";
		private const string RegexNumeroNegativo = @"^-\d+(\,\d+|)$";
		private const string RegexPercentuale = @"^(-|)\d+(\,\d+|)%$";
		//es. 1000+100
		private const string RegexNumeriConcatenati = @"^(\d+(\,\d+|)\+)+\d+(\,\d+|)$";

		#endregion

		#region Enumerazioni

		public enum TipoValoreSconto
		{
			NumeroPositivo,
			NumeroNegativo,
			NumeriConcatenati,
			Percentuale
		}
		#endregion

		#region Metodi

		public static TipoSconto.TipoValoreSconto GetTipoFromValore(string valore)
		{
			TipoSconto.TipoValoreSconto tipo;
			// The patterns cannot overlap: only the percentage pattern allows '%', and only the
			// concatenated one allows '+'. The order of tests therefore never changes the result.
			if(Regex.Match(valore, RegexPercentuale).Success)
			{
				tipo = TipoValoreSconto.Percentuale;
			}
			else if(Regex.Match(valore, RegexNumeroNegativo).Success)
			{
				tipo = TipoValoreSconto.NumeroNegativo;
			}
			else if(Regex.Match(valore, RegexNumeriConcatenati).Success)
			{
				tipo = TipoValoreSconto.NumeriConcatenati;
			}
			else
			{
				// Any unmatched input, such as "abc", "1.5" or an empty string, is classed as
				// NumeroPositivo.
				tipo = TipoValoreSconto.NumeroPositivo;
			}

			return tipo;
		}

		public static TipoSconto.TipoValoreSconto? CheckTipoFromValore(string valore) {
		  TipoSconto.TipoValoreSconto? tipo = null;
		  if (Regex.Match(valore, RegexPercentuale).Success) {
		    tipo = TipoValoreSconto.Percentuale;
		  }
		  else if (Regex.Match(valore, RegexNumeroNegativo).Success) {
		    tipo = TipoValoreSconto.NumeroNegativo;
		  }
		  else if (Regex.Match(valore, RegexNumeriConcatenati).Success) {
		    tipo = TipoValoreSconto.NumeriConcatenati;
		  }
		  else if(Regex.Match(valore, RegexNumeroPositivo).Success) {
		    tipo = TipoValoreSconto.NumeroPositivo;
		  }
		  return tipo;
		}

		public static decimal GetNumeroPositivo(string valore)
		{
			if(String.IsNullOrEmpty(valore))
				return 0.0M;

			// The string is parsed with that culture's separators, so "12,5" gives 12.5 only when
			// that culture uses a comma.
			return Convert.ToDecimal(valore, new CultureInfo(Utility.NomeCulturaCorrente));
		}

		public static decimal GetNumeroNegativo(string valore)
		{
			if(String.IsNullOrEmpty(valore))
				return 0.0M;

			return Convert.ToDecimal(valore, new CultureInfo(Utility.NomeCulturaCorrente));
		}

		public static decimal GetPercentuale(string valore)
		{
			if(String.IsNullOrEmpty(valore))
				return 0.0M;

			// "-5%" becomes "-5" and returns -5, the number of percent points, not the fraction
			// -0.05.
			string percentuale = valore.Replace("%", "");
			return Convert.ToDecimal(percentuale, new CultureInfo(Utility.NomeCulturaCorrente));
		}

		public static List<decimal> GetNumeriConcatenati(string valore)
		{
			if(String.IsNullOrEmpty(valore))
				return new List<decimal>() {0.0M};

			// "1000+100" splits into "1000" and "100", giving [1000, 100]. An empty piece, as in
			// "1+", makes Convert.ToDecimal throw FormatException.
			string[] numeri = valore.Split('+');
			List<decimal> list = new List<decimal>(numeri.Length);
			foreach (string numero in numeri)
			{
				list.Add(Convert.ToDecimal(numero, new CultureInfo(Utility.NomeCulturaCorrente)));
			}

			return list;
		}
		#endregion
	}
}
