namespace frwsys.LivelloMeta {
	/// <summary>
	/// Separatori di path ammessi.
	/// </summary>
	public struct SeparatoriPath {
		/// <summary>
		/// These separator strings are used as written; changing them changes how stored paths are
		/// split.
		/// </summary>
		public const string SEPARATORENODI = "(t%64&jh";
		public const string SEPARATOREMENUITEM = "$%&sns!-";
		public const string SEPARATOREPATH = "\\";
	}
}
