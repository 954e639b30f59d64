using System;






namespace frwsys
{
	/// <summary>
	/// Enumerazione per la notazione del tipo di database.
	/// </summary>
	/// <remarks>
	/// Nel salvataggio in binario vengono salvati come string
	/// </remarks>
	public enum VersioneDB : int
	{
		/// <summary>
		/// MySQL
		/// </summary>
		MySQL = 0,
		/// <summary>
		/// SQLServer 2000
		/// </summary>
		SQLServer2000 = 2000,
		/// <summary>
		/// SQLServer 2005
		/// </summary>
		SQLServer2005 = 2005,
		/// <summary>
		/// Microsoft SQL Server 2008
		/// </summary>
		SQLServer2008 = 2008
	}

	/// <summary>
	/// Classe per il ritorno delle operazioni per una enumerazione di tipo int, le stringhe
	/// sono case sensitive.
	/// </summary>
	/// <remakrs>
	/// Per i nomi è necessario utilizzare una classe come questa perchè non posso utilizzare 
	/// i metodi da ToString perchè sarbbe una operazione non generica e non in grado di tener
	/// conto della eventuale stringa in lingua.
	/// </remakrs>
	public static class VersioneDBNome
	{
		/// <summary>
		/// sigle di tutti i database
		/// </summary>
		public static string[] VersioniDB
		{
			get
			{
				// Names come from mCoppie in declaration order.
				return EnumOperazioni.Nomi(mCoppie);
			}
		}

		/// <summary>
		/// Valori di tutti i database
		/// </summary>
		public static VersioneDB[] Values
		{
			get
			{
				return EnumOperazioni.Values<VersioneDB>(mCoppie);
			}
		}

		/// <summary>
		/// Ritorna la sigla del enumnerativo in input. In caso il parametro sia null viene ritornato
		/// null.
		/// </summary>
		/// <param name="enumeration">enumerativo a cui richiedere la sigla</param>
		/// <returns>sigla identificativa del tipo</returns>
		public static string GetNome(this VersioneDB? enumeration)
		{
			if (enumeration == null)
			{
				return null;
			}
			else
			{
				return VersioneDBNome.GetNome(enumeration.Value);
			}
		}

		/// <summary>
		/// Ritorna la sigla del enumnerativo in input. 
		/// </summary>
		/// <param name="enumeration">enumerativo a cui richiedere la sigla</param>
		/// <returns>sigla identificativa del tipo</returns>
		public static string GetNome(this VersioneDB enumeration)
		{
			// A table of pairs is used instead of an array index because the values are not
			// contiguous (0, 2000, 2005, 2008).
			return EnumOperazioni.GetNome((int)enumeration, mCoppie);
		}

		/// <summary>
		/// Metodo che ritorna il valore di enumerativo corripondente 
		/// a partire da una stringa corrispondente alla sigla del database.
		/// 
		/// Case sensitive.
		/// </summary>
		/// <param name="nome">Stringa corrispondente alla sigla del database. Non deve
		/// essere vuota o null</param>
		/// <returns>Il tipo di enumerativo corrispondente a quella sigla</returns>
		public static VersioneDB ToEnum(string nome)
		{
			if (string.IsNullOrEmpty(nome))
			{
				throw new ArgumentNullException("nome");
			}

			// Null means no pair has this name. The lookup is case-sensitive, as the class summary
			// states.
			int? retval = EnumOperazioni.ToEnum(nome, mCoppie);

			if (retval == null)
			{
				throw new InvalidOperationException("Nome " + nome + " non presente nell'enumerazione StileAlfanumerico.");
			}
			else
			{
				return (VersioneDB)retval.Value;
			}
		}

		/// <summary>
		/// Metodo che controlla che la stringa corrisponda al nome della enumeration.
		/// </summary>
		/// <param name="nome"></param>
		/// <param name="enumeration"></param>
		/// <returns></returns>
		public static bool Is(string nome, VersioneDB? enumeration)
		{
			if (string.IsNullOrEmpty(nome))
			{
				throw new ArgumentNullException("nome");
			}

			if (enumeration == null)
			{
				return false;
			}
			return EnumOperazioni.Is(nome, mCoppie, (int)enumeration.Value);
		}

		/// <summary>
		/// Metodo che controlla che la stringa corrisponda ad un nome dell'enumerazione.
		/// </summary>
		/// <param name="nome"></param>
		/// <returns></returns>
		public static bool Is(string nome)
		{
			if (string.IsNullOrEmpty(nome))
			{
				throw new ArgumentNullException("nome");
			}

			return EnumOperazioni.Is(nome, mCoppie);
		}

		/// <summary>
		/// Metodo che controlla che il valore numerico corrisponda ad una enumerazione di 
		/// versioneDB.
		/// </summary>
		/// <param name="valore"></param>
		/// <returns></returns>
		public static bool Is(int valore)
		{
			// Matches only the four declared numbers, for example 2005 gives true and 2010 gives
			// false.
			for (int i = 0; i < Values.Length; i++)
			{
				if ((int)Values[i] == valore)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Metodo che controlla che il valore numerico corrisponda ad una enumerazione di 
		/// versioneDB.
		/// </summary>
		/// <param name="valore"></param>
		/// <returns></returns>
		public static bool Is(int? valore)
		{
			// A null value is never a valid version.
			if (valore == null)
			{
				return false;
			}

			return VersioneDBNome.Is(valore.Value);
		}

		/// <summary>
		/// Coppie enumerazione - stringa.
		/// </summary>
		static EnumOperazioni.Coppia[] mCoppie = new EnumOperazioni.Coppia[] 
		{ 
			new EnumOperazioni.Coppia((int)VersioneDB.MySQL, "MySQL"),
			new EnumOperazioni.Coppia((int)VersioneDB.SQLServer2000 , "SQLServer2000"),
			new EnumOperazioni.Coppia((int)VersioneDB.SQLServer2005 , "SQLServer2005"),
			new EnumOperazioni.Coppia((int)VersioneDB.SQLServer2008, "SQLServer2008")
		};
	}

	/// <summary>
	/// Classe per la gestione dell'enumerativo VersioneDB e TipoDB. Tipicamente utilizzato per i laher definiti
	/// con applicativo o definito in DB (TipoDB);
	/// </summary>
	public static class DB
	{
		/// <summary>
		/// Metodo che ritorna il tipo del database corrispondente alla versione in input
		/// </summary>
		/// <param name="versioneDB">Versione del database di cui si vuole conoscere il tipo</param>
		/// <returns>Il tipo del database</returns>
		public static TipoDB Tipo(VersioneDB versioneDB)
		{
			// All SQL Server versions map to TipoDB.SQL. A number cast to VersioneDB outside the
			// four declared values throws.
			switch (versioneDB)
			{
				case VersioneDB.MySQL:
					{
						return TipoDB.MySQL;
					}
				case VersioneDB.SQLServer2000:
				case VersioneDB.SQLServer2005:
				case VersioneDB.SQLServer2008:
					{
						return TipoDB.SQL;
					}
				default:
					{
						throw new Exception("Tipo del db non supportato");
					}
			}
		}
	}
}
