namespace frwsys {
	/// <summary>
	/// Permette di statuire le estensioni di standard che debbono essere usate
	/// per la tipologia di file previsti.
	/// </summary>
	public struct EstensioniPredefinite {
		/// <summary>
		/// Estensione di default dei project Visual Studio.
		/// </summary>
		public const string VS_PROGETTO = ".csproj";
		/// <summary>
		/// Estensione di default delle solution Visual Studio.
		/// </summary>
		public const string VS_SOLUTION = ".sln";
		/// <summary>
		/// Estensione per default dei file descrittori della componente
		/// libreria SolutionDesigner.
		/// </summary>
		public const string METADATI = ".xml";
		/// <summary>
		/// Estensione dei file sorgenti proventienti da SolutionDesigner.
		/// </summary>
		public const string SORGENTE_CS = ".cs";
		/// <summary>
		/// Estensione dei file contenente risorse d'Interfaccia Utente
		/// SolutionDesigner.
		/// </summary>
		public const string RESX = ".resx";
		/// <summary>
		/// Estensione dei file textalog relativi alle risorse svincolate
		/// del progetto corrente.
		/// </summary>
		public const string RISORSE = ".risorse";
		/// <summary>
		/// Estensione dei file sorgenti proventienti da SolutionDesigner.
		/// </summary>
		public const string SORGENTE_DESIGNER_CS = ".designer.cs";
		/// <summary>
		/// Estensione dei file Entity Framework - EDMX
		/// </summary>
		public const string EDMX = ".edmx";
		/// <summary>
		/// Estensione dei file Entity Framework - SSDL
		/// </summary>
		public const string SSDL = ".ssdl";
		/// <summary>
		/// Estensione dei file Entity Framework - MSL
		/// </summary>
		public const string MSL = ".msl";
		/// <summary>
		/// Estensione dei file Entity Framework - CSDL
		/// </summary>
		public const string CSDL = ".csdl";
		/// <summary>
		/// Estensione dei file xml di risorse relativi alle entita multilingua
		/// </summary>
		public const string ENTITA_MULTILINGUA = ".EntitaMultilingua.xml";
		/// <summary>
		/// Estensione dei file degli oggetti Database View 
		/// </summary>
		public const string VIEWS = "Views.cs";
	}
}
