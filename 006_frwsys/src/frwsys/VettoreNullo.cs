/*
 * Value starts as a single shared zero-length byte array.
 */
namespace frwsys {
	using System;

	[Serializable]
	public class VettoreNullo {
		public static byte[] Value;

		static VettoreNullo() {
			Value = new byte[0];
		}

		public VettoreNullo() {
		}
	}
}
