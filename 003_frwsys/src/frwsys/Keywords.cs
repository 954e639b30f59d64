namespace frwsys {
	/// <summary>
	/// Parole chiave e separatori usati nelle regole dei nomi.
	/// </summary>
	public static class Keywords {
		/// <summary>Separatore dei namespace, es. "frwsys.LivelloMeta".</summary>
		public const char NAMESPACESEPARATOR = '.';
		/// <summary>Separatore delle classi annidate nel fullname di un tipo, es. "A+B".</summary>
		public const char NAMESPACENESTEDCLASSEPARATOR = '+';
		/// <summary>Separatore delle parti di un id risorsa.</summary>
		public const char IDRISORSESEPARATORE = '_';
		/// <summary>Separatore delle parti del nome di una associazione, es. "FK_NomeEntita_NomeAttributo".</summary>
		public const string ASSOCIATIONSEPARATOR = "_";
		public const string FK = "FK";
		/// <summary>Tipo generico delle collezioni di entita', es. "EntityCollection&lt;NomeEntita&gt;".</summary>
		public const string ENTITYCOLLECTION = "EntityCollection";
		public const string META = "Meta";
		public const string POSTFISSOENUM = "Enum";
		public const string POSTFISSONULLABLE = "?";
		public const string PrefissoIs = "Is";
		public const string PostfissoAttributoMultilinguaImpostato = "Impostato";
		public const string PostfissoEntitaMultilingua = "Multilingua";
		public const string SeparatoreAttributoMultilinguaRitorno = "_";
		public const string TipoEntitaMutlingua = "Multilingua";
		public const string LinguaPrimaria = "LinguaPrimaria";
		public const string LinguaUtente = "LinguaUtente";
	}
}
