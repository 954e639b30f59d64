using frwsys; namespace frwsys{ /// <summary>
/// I DBMS di interesse possono avere specializzazioni diverse nel decretare quando eseguire concretamente un batch
/// di comandi impartiti a partire da un file SQLscript.
/// Questa enumerazione riporta le potenziali possibilità nell'implementare dei separatori, di solito raffigurati sotto la forma
/// di parola chiave che determina l'inizio dell'esecuzione da quel punto del file SQLscript in avanti.
/// </summary>
public enum TipoSeparatoreSQL {
	/// <summary>
	/// Questo comando è specifico del DBMS Microsoft SQLServer.
	/// E' un separatore di default.
	/// Non richiede eccezioni.
	/// </summary>
	[EnumNomeAlternativo("Titolo", "GO")] [EnumNomeAlternativo("TitoloScript", "\r\nGO")][EnumNome("GO")]
	GO = 0, 
	/// <summary>
	/// Punto e virgola. E' un separatore valido anche per MySQL.
	/// Non richiede eccezioni.
	/// </summary>
	[EnumNome("PUNTOVIRGOLA"), EnumNomeAlternativo("Titolo", ";"), EnumNomeAlternativo("TitoloScript", ";"), EnumNomeAlternativo("TitoloMySQL", ";")]
	PUNTOVIRGOLA = 1, 
	/// <summary>
	/// Ulteriore separatore valido per SQLServer abitualmente indifferente
	/// dalle repliche GO. E' un separatore di default.
	/// Richiede eccezioni.
	/// </summary>
	[EnumNome("GOADVANCED")]
	[EnumNomeAlternativo("Titolo", "!--GO--!"), EnumNomeAlternativo("TitoloScript", "\r\n!--GO--!"), EnumNomeAlternativo("TitoloMySQL","!--GO--!")]
	GOADVANCED = 2, 
	/// <summary>
	/// Si ricorre a questo separatore per ottenere l'effetto di stacco d'istruzione in fase d'intesta di script su Database di solo lettura.
	/// </summary>
	[EnumNome("VUOTO")]
	[EnumNomeAlternativo("Titolo", " "), EnumNomeAlternativo("TitoloScript", "\r\n"), EnumNomeAlternativo("TitoloMySQL", " ")]
	VUOTO = 3	
	} }
