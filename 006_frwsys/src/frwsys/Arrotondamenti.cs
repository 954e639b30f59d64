namespace frwsys {
	using System;

	public class Arrotondamenti {
#region Metodi

/// <summary>
/// Restituisce l&apos;arrotondamento matematico di un valore
/// </summary>
/// <param name="num">Valore da arrotondare</param>
/// <param name="cifre">Numero di cifre decimali</param>
/// <returns>Arrotondamento matematico di un valore</returns>
		public static decimal ArrotondamentoMatematico(decimal num, int cifre) {
			// Decimal Math.Round without a MidpointRounding argument rounds halves to even, so
			// 2.345 at 2 digits gives 2.34 and 2.355 gives 2.36.
			return Math.Round(num, cifre);
		}

/// <summary>
/// Restituisce l&apos;arrotondamento medio per eccesso di un valore
/// </summary>
/// <param name="num">Valore da arrotondare</param>
/// <param name="cifre">Numero di cifre decimali</param>
/// <returns>Arrotondamento medio per eccesso di un valore</returns>
		public static decimal ArrotondamentoMedioEccesso(decimal num, int cifre) {
			// Rounds halves away from zero by working on the absolute value and restoring the sign
			// at the end. For example, -2.345 at 2 digits becomes 234.5, which rounds up to 235
			// and returns -2.35.
			bool bNumNeg = false;
			//Primo caso: se num è negativo, converto e segnalo la conversione!
			if (num < 0) {
				num = Math.Abs(num);
				bNumNeg = true;
			}

			//Secondo caso: effettuo l'arrotondamento medio per eccesso
			decimal num2; 
	
			int fattore = 1;
			// cifre must stay within 0..9 so that 10^cifre fits in an int. A zero or negative
			// cifre leaves fattore at 1 and rounds to whole units.
			for (int i = 1; i <= cifre; i++) {
				fattore *= 10;
			}
			decimal num1 = num * fattore;
			decimal oldInteger = Math.Truncate(num1);
			decimal decimalPart = num1 - oldInteger;

			if (Math.Abs(decimalPart) >= 0.5M) {
				num2 = Convert.ToDecimal(Math.Ceiling(Convert.ToDouble(num1))) / fattore;
			}
			else {
				num2 = Convert.ToDecimal(Math.Floor(Convert.ToDouble(num1))) / fattore;
			}

			//Se num < 0, ripristino il valore negativo da restituire
			if (bNumNeg) {
				num2 *= -1;
			}

			return num2;
		}

/// <summary>
/// Restituisce l&apos;arrotondamento matematico per eccesso di un valore
/// </summary>
/// <param name="num">Valore da arrotondare</param>
/// <param name="cifre">Numero di cifre decimali</param>
/// <returns>Arrotondamento matematico di un valore</returns>
		public static decimal ArrotondamentoSuperiore(decimal num, int cifre) {
			int fattore = 1;
	
			for (int i = 1; i <= cifre; i++) {
				fattore *= 10;
			}

			num *= fattore;

			// Rounds toward positive infinity: 1.231 at 2 digits gives 1.24, and -1.239 gives
			// -1.23.
			return Convert.ToDecimal(Math.Ceiling(Convert.ToDouble(num))) / fattore;
		}

/// <summary>
/// Restituisce l&apos;arrotondamento matematico per difetto di un valore
/// </summary>
/// <param name="num">Valore da arrotondare</param>
/// <param name="cifre">Numero di cifre decimali</param>
/// <returns>Arrotondamento matematico di un valore</returns>
		public static decimal ArrotondamentoInferiore(decimal num, int cifre) {
			int fattore = 1;
	
			for (int i = 1; i <= cifre; i++) {
				fattore *= 10;
			}

			num *= fattore;

			// Rounds toward negative infinity: 1.239 at 2 digits gives 1.23, and -1.231 gives
			// -1.24.
			return Convert.ToDecimal(Math.Floor(Convert.ToDouble(num))) / fattore;
		}

#endregion
	}
}
