namespace BrokerEntitaRemote
{
	/// <summary>
	/// La riga deve coincidere con l' enumerazione in tabella BTIP
	/// </summary>
	public enum TipoAttributo
	{
		/// <summary>
		/// Explicit values must stay in step with the BTIP table; never renumber existing members.
		/// </summary>
		Entita				= 0,
		EntitaAssociativa	= 1,
		EntitaDetail		= 2,
		ListaAssociativa	= 3,
		ListaDetail			= 4,
		Intero				= 5,
		Lungo				= 6,
		Decimale			= 7,
		Stringa				= 8,
		Booleano			= 9,
		Data				= 10,
		Enumerazione		= 11,
		ByteArray			= 12
	}
}
