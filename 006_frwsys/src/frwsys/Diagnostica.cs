/*
 * Holds one shared TraceSwitch whose level is read once from ImpostazioniApplicazione.LivelloLog
 * in the static constructor; the pool tests this switch before writing trace lines.
 */
namespace frwsys {
	using System.Diagnostics;

	public struct Diagnostica {
		static public TraceSwitch traceSwitch;
		
		// Constructor 
		static Diagnostica() {
			traceSwitch = new TraceSwitch("traceSwitch", "Switch per la diagnostica");

			switch (ImpostazioniApplicazione.LivelloLog) {
				#region Livelli di log
				case 0 : traceSwitch.Level = TraceLevel.Off;
					break;
				case 1 : traceSwitch.Level = TraceLevel.Error;
					break;
				case 2 : traceSwitch.Level = TraceLevel.Warning;
					break;
				case 3 : traceSwitch.Level = TraceLevel.Info;
					break;
				case 4 : traceSwitch.Level = TraceLevel.Verbose;
					break;
				// Values outside 0 to 4 throw ErroreFileConfigurazione, which shows up as a type
				// initialization error on first use of Diagnostica.
				default :
					throw new ErroreFileConfigurazione("Livello di log non corretto");
				#endregion
			}
		}
	}
}
