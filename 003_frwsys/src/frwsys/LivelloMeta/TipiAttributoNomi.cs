using System;
using System.Linq;

namespace frwsys.LivelloMeta
{
	/// <summary>
	/// Enumerazione dei nomi delle tipologie di attributo. Versione 1.0.
	/// </summary>
	public static class TipologiaAttributoBoNome
	{
		/// <summary>
		/// Restituisce true se la tipologia di attributo e' presente
		/// nell'enumerazione.
		/// @param value il valore da testare
		/// @return true o false
		/// </summary>
		public static bool Is(String value)
		{
			// Case is ignored, because ToEnum defaults to OrdinalIgnoreCase. A null value gives
			// false.
			if(ToEnum(value) != null)
				return true;
			return false;
		}
		
		/// <summary>
		/// Restituisce true se la tipologia di attributo e' corrisponde a
		/// quelle dell'enumerazione.
		/// @param value il valore da testare
		/// @param tipologia la tipologia con cui effettuare il confronto
		/// @return true o false
		/// </summary>
		public static bool Is(String value, TipologiaAttributoBo2 tipologia)
		{
			// nome is indexed by the integer value of tipologia, so only 0 to 2 are valid here. A
			// higher value throws IndexOutOfRangeException instead of returning false.
			return String.Equals(value, nome[(int)tipologia], StringComparison.OrdinalIgnoreCase);
		}
		
		/// <summary>
		/// Restituisce l'array dei nomi delle tipologie di attributo
		/// @return array di nomi
		/// </summary>
		public static String[] Nomi()
		{
			// Returns the internal array itself, not a copy. Writing into it changes every later
			// lookup in this class.
			return nome;
		}
		
		/// <summary>
		/// Restituisce l'array delle tipologie.
		/// @return array di tipologie
		/// </summary>
		public static TipologiaAttributoBo2[] Values()
		{
			// Casting each index assumes the enumeration values are the integers 0 to
			// nome.Length-1, in the order of nome.
			TipologiaAttributoBo2[] values
			    = new TipologiaAttributoBo2[nome.Length];
			for(int i=0; i<nome.Length; i++)
				values [i] = (TipologiaAttributoBo2)i;
			return values;
		}
		
		/// <summary>
		/// Restituisce una elemento dell'enumerazione corrispondente alla 
		/// stringa passata.
		/// @return elemento dell'enumerazione corrispondente
		/// </summary>
		public static TipologiaAttributoBo2? ToEnum(String value)
		{
			// The default ignores case, unlike the Ordinal default of the frwfui converters.
			return ToEnum(value, StringComparison.OrdinalIgnoreCase);
		}
		
		/// <summary>
		/// Restituisce una elemento dell'enumerazione corrispondente alla 
		/// stringa passata.
		/// @return elemento dell'enumerazione corrispondente
		/// </summary>
		public static TipologiaAttributoBo2? ToEnum(String value, StringComparison stringComparison)
		{
			// Returns the first matching index. A null value matches nothing and gives null.
			for(int i=0; i<nome.Length; i++){
				if(String.Equals(value, nome[i], stringComparison))
				{
					return (TipologiaAttributoBo2)i;		
				}
			}
			return null;
		}
		
		/// <summary>
		/// The position in this array is the integer value of TipologiaAttributoBo2 for every
		/// lookup in this class. Only positions 0 to 2 exist.
		/// </summary>
		private readonly static String[] nome = new String[]
		{"nativo","entita","lista"};
		
		public static string GetNomeBO1(this TipologiaAttributoBo2 enumeration)
		{
			// An integer value of 3 or more throws IndexOutOfRangeException.
			return nome[(int)enumeration];
		}
		
		public static string GetNomeBO1(this TipologiaAttributoBo2? enumeration)
		{
			if(enumeration == null)
				return null;
			return nome[(int)enumeration.Value];
		}
	
	}
	
	
	/// <summary>
	/// Enumerazione dei nomi delle tipologie di attributo. Versione 2.0.
	/// </summary>
	public static class TipologiaAttributoBo2Nome
	{
		/// <summary>
		/// Restituisce true se la tipologia di attributo e' presente
		/// nell'enumerazione.
		/// @param value il valore da testare
		/// @return true o false
		/// </summary>
		public static bool Is(String value)
		{
			if(ToEnum(value) != null)
				return true;
			return false;
		}
		
		/// <summary>
		/// Restituisce true se la tipologia di attributo e' corrisponde a
		/// quelle dell'enumerazione.
		/// @param value il valore da testare
		/// @param tipologia la tipologia con cui effettuare il confronto
		/// @return true o false
		/// </summary>
		public static bool Is(String value, TipologiaAttributoBo2 tipologia)
		{
			// Valid integer values are 0 to 4. Anything higher throws instead of returning false.
			// Case is ignored.
			return String.Equals(value, nome[(int)tipologia], StringComparison.OrdinalIgnoreCase);
		}
		
		/// <summary>
		/// Restituisce l'array dei nomi delle tipologie di attributo
		/// @return array di nomi
		/// </summary>
		public static String[] Nomi()
		{
			// The internal array itself is returned, so writes to it change every later lookup.
			return nome;
		}
		
		/// <summary>
		/// Restituisce l'array delle tipologie.
		/// @return array di tipologie
		/// </summary>
		public static TipologiaAttributoBo2[] Values()
		{
			TipologiaAttributoBo2[] values
			    = new TipologiaAttributoBo2[nome.Length];
			for(int i=0; i<nome.Length; i++)
				values [i] = (TipologiaAttributoBo2)i;
			return values;
		}
		
		/// <summary>
		/// Restituisce una elemento dell'enumerazione corrispondente alla 
		/// stringa passata.
		/// @return elemento dell'enumerazione corrispondente
		/// </summary>
		public static TipologiaAttributoBo2? ToEnum(String value)
		{
			return ToEnum(value, StringComparison.OrdinalIgnoreCase);
		}
		
		/// <summary>
		/// Restituisce una elemento dell'enumerazione corrispondente alla 
		/// stringa passata.
		/// @return elemento dell'enumerazione corrispondente
		/// </summary>
		public static TipologiaAttributoBo2? ToEnum(String value, StringComparison stringComparison)
		{
			for(int i=0; i<nome.Length; i++){
				if(String.Equals(value, nome[i], stringComparison))
				{
					return (TipologiaAttributoBo2)i;		
				}
			}
			return null;
		}
		
		/// <summary>
		/// Positions 0 to 4 are the integer values of TipologiaAttributoBo2, and the order is the
		/// mapping.
		/// </summary>
		private readonly static String[] nome = new String[]
		{"nativo","entita","lista","multilingua","numeratoredetail"};
		
		public static string GetNome(this TipologiaAttributoBo2 enumeration)
		{
			return nome[(int)enumeration];
		}
		
		public static string GetNome(this TipologiaAttributoBo2? enumeration)
		{
			if(enumeration == null)
				return null;
			return nome[(int)enumeration.Value];
		}
	
	}
	
	/// <summary>
	/// The physical name is chosen by the integer value of InizialeNomeFisico. 0 gives
	/// "NumeratoreDetail" and 1 gives "numeratoreDetail". Any other value throws
	/// IndexOutOfRangeException. The logical name is always "NumeratoreDetail".
	/// </summary>
	public static class NumeratoreDetail
	{
		private readonly static String[] nomeFisico = new String[]
		{"NumeratoreDetail", "numeratoreDetail"};
		
		private readonly static String nomeLogico = "NumeratoreDetail";
		
		/// <summary>
		/// Restituisce il nome fisico della attributo di tipo
		/// .numeratoreDetail.
		/// @return nome fisico attributo numeratoreDetail
		/// </summary>
		public static String GetNomeFisico(InizialeNomeFisico inizialeNomeFisico)
		{
			return nomeFisico[(int)inizialeNomeFisico];
		}
		
		/// <summary>
		/// Restituisce il nome logico della attributo di tipo
		/// .numeratoreDetail.
		/// @return nome logico attributo numeratoreDetail
		/// </summary>
		public static String GetNomeLogico()
		{
			return nomeLogico;
		}
	
	}
	
	/// <summary>
	/// *OBSOLETO* Verifiche sulla tipologia di attributi
	/// </summary>
	[Obsolete("Usare TipologiaAttributoNome.Is()",true)]
	public static class TipologiaAttributoVerifiche
	{
		/// <summary>
		/// Restituisce true se la tipologia di attributo corrisponde a quella
		/// indicata nel nome.
		/// @param nomeAttributo nome dell'attributo da verificare
		/// @return true o false
		/// </summary>
		[Obsolete("Usare TipologiaAttributoNome.Is()",true)]
		public static bool Is(TipologiaAttributoBo2 tipologiaAttributo,
		                      String tipologiaAttributoNome)
		{
			// Obsolete with error set to true, so any call to these members fails to compile. The
			// check ignores case.
			return TipologiaAttributoBo2Nome.Is(tipologiaAttributoNome, tipologiaAttributo);
		}
		
		[Obsolete("Usare TipologiaAttributoNome.Is()",true)]
		public static bool Is(TipologiaAttributoBo2 tipologiaAttributo,
		                      MetaBODataAttributo attributo)
		{
			// attributo must not be null. Its tipologiaAttributo is passed to the string overload.
			return Is(tipologiaAttributo, attributo.tipologiaAttributo);
		}
	}


	/// <summary>
	/// Enumerazione dei nomi dei tipi di attributo. Versione 1.0
	/// </summary>
	public static class TipoAttributoNome
	{
		/// <summary>
		/// Restituisce true se la stringa coincide con alcuni dei valori di
		/// enumerazione.
		/// @param nomeTipoAttributo nome da testare
		/// @return true o false
		/// </summary>
		public static bool Is(String nomeTipoAttributo)
		{
			if(ToEnum(nomeTipoAttributo) != null)
				return true;
			return false;
		}
		
		/// <summary>
		/// Restituisce true se la stringa coincide con il valore di
		/// enumerazione passato.
		/// @param nomeTipoAttributo nome da testare
		/// @param tipoAttributo valore con cui effettuare il confronto
		/// @return true o false
		/// </summary>
		public static bool Is(String nomeTipoAttributo, TipoAttributo tipoAttributo)
		{
			// The integer value of tipoAttributo must be 0 to 8. Case is ignored, so "datetime"
			// matches "DateTime".
			return String.Equals(nomeTipoAttributo, nomeAttributo[(int)tipoAttributo], StringComparison.OrdinalIgnoreCase);
		}
		
		/// <summary>
		/// Restituisce l'array dei nomi dei tipi di attributo in enumerazione.
		/// @return array di nomi
		/// </summary>
		public static String[] Nomi()
		{
			return nomeAttributo;
		}
		
		/// <summary>
		/// Restituisce l'array dei nomi dei tipi di attributo in enumerazione
		/// ordinati.
		/// @return array di nomi ordinati
		/// </summary>
		public static String[] NomiOrder()
		{
			// orderby uses the default string comparer, which is culture-sensitive. The order can
			// therefore differ from an ordinal sort, where uppercase "DateTime" would come first.
			// Unlike Nomi, this returns a new array on every call.
			var orderByNome = (from o in nomeAttributo
			                   orderby o ascending
			                   select o);
			String[] nomiOrder = new String[nomeAttributo.Length];
			int i=0;
			foreach (var oby in orderByNome) {
				nomiOrder[i++] = oby;
			}
			return nomiOrder;           
		}
		
		/// <summary>
		///Restituisce l'array dei valori di enumerazione dei tipi di attributo.
		/// @return array dei valori di enumerazione
		/// </summary>
		public static TipoAttributo[] Values()
		{
			// Assumes TipoAttributo values are the integers 0 to 8, in nomeAttributo order.
			TipoAttributo[] values = new TipoAttributo[nomeAttributo.Length];
			for(int i=0; i<nomeAttributo.Length; i++)
				values[i] = (TipoAttributo)i;
			return values;
		}
		
		/// <summary>
		/// Restituisce il valore di enumerazione associato al nome testato.
		/// @param nomeTipoAttributo nome da verificare
		/// @return corrispondente valore di enumerazione
		/// </summary>
		public static TipoAttributo? ToEnum(String nomeTipoAttributo)
		{
			return ToEnum(nomeTipoAttributo, StringComparison.OrdinalIgnoreCase);
		}
		
		/// <summary>
		/// Restituisce il valore di enumerazione associato al nome testato.
		/// @param nomeTipoAttributo nome da verificare
		/// @return corrispondente valore di enumerazione
		/// </summary>
		public static TipoAttributo? ToEnum(String nomeTipoAttributo, StringComparison stringComparison)
		{
			// Returns the first match. A null name gives null.
			for(int i=0; i<nomeAttributo.Length; i++){
				if(String.Equals(nomeTipoAttributo, nomeAttributo[i], stringComparison))
					return (TipoAttributo) i;
			}
			return null;
		}
		
		/// <summary>
		/// Array dei nomi dei tipi di attributo
		/// </summary>
		private static String[] nomeAttributo= new String[]
		{"int", "long", "decimal", "bool", "DateTime", "string", "text", "textUnicode",      // 00-07
			"byte[]"};                                                                         // 08
		
		/// <summary>
		/// This index order is shared by TipoAttributoIsNullable, TipoAttributoDichiarazione,
		/// TipoAttributoNomeMeta, TipoAttributoNomeType and each row of TipoAttributoSQL. All of
		/// them must hold nine entries in the same order, or lookups return another type's data or
		/// throw.
		/// </summary>
		public static string GetNome(this TipoAttributo enumeration)
		{
			return nomeAttributo[(int)enumeration];
		}
		
		public static string GetNome(this TipoAttributo? enumeration)
		{
			if(enumeration == null)
				return null;
			return nomeAttributo[(int)enumeration.Value];
		}
	
	}
	
	public static class TipoAttributoIsNullable
	{
		/// <summary>
		/// True for int, long, decimal, bool and DateTime, whose declarations are value types that
		/// can take a Nullable form. False for string, text, textUnicode and byte[], whose
		/// declarations are reference types.
		/// </summary>
		private readonly static bool[] isNullable = new bool[]
		{true, true, true, true, true, false, false, false, false};
		
		public static bool Get(TipoAttributo tipoAttributo)
		{
			return isNullable[(int)tipoAttributo];
		}
		
		public static bool IsNullable(this TipoAttributo enumeration)
		{
			return isNullable[(int)enumeration];
		}
		
		public static bool? IsNullable(this TipoAttributo? enumeration)
		{
			if(enumeration == null)
				return null;
			return isNullable[(int)enumeration.Value];
		}
	
	}
	
	public static class TipoAttributoDichiarazione
	{
		/// <summary>
		/// text and textUnicode both declare as string. They differ only in the SQL column type.
		/// </summary>
		private readonly static string[] dichiarazioni = new string[]
		{"int", "long", "decimal", "bool", "DateTime", "string", "string", "string", "byte[]"};
		
		public static string GetNomeDichiarazione(this TipoAttributo enumeration, bool IsNullable)
		{
			// The nullable form is produced only when the type allows it and IsNullable asks for
			// it. For example, string with IsNullable true still returns "string". The inner if
			// has no else, so either false condition falls through to the plain name.
			if(enumeration.IsNullable())
				if(IsNullable)
					return RegoleNomi.GetNomeTipoNullabile(dichiarazioni[(int)enumeration]);
			return dichiarazioni[(int)enumeration];
		}
		
		public static string GetNomeDichiarazione(this TipoAttributo? enumeration, bool IsNullable)
		{
			if(enumeration == null)
				return null;
			if(enumeration.Value.IsNullable())
				if(IsNullable)
					return RegoleNomi.GetNomeTipoNullabile(dichiarazioni[(int)enumeration.Value]);
			return dichiarazioni[(int)enumeration.Value];
		}
	
	}
	
	public static class TipoAttributoNomeMeta
	{
		/// <summary>
		/// int and long use Int32 and Int64, while the other entries keep the C# spelling.
		/// </summary>
		private readonly static string[] nomeMeta = new string[]
		{"Int32", "Int64", "decimal", "bool", "DateTime", "string", "string", "string", "byte[]"};
		
		public static string GetNomeMetaTipoAttributo(this TipoAttributo enumeration, bool IsNullable)
		{
			if(enumeration.IsNullable())
				if(IsNullable)
					return RegoleNomi.GetNomeTipoNullabile(nomeMeta[(int)enumeration]);
			return nomeMeta[(int)enumeration];
		}
		
		public static string GetNomeMetaTipoAttributo(this TipoAttributo? enumeration, bool IsNullable)
		{
			if(enumeration == null)
				return null;
			if(enumeration.Value.IsNullable())
				if(IsNullable)
					return RegoleNomi.GetNomeTipoNullabile(nomeMeta[(int)enumeration.Value]);
			return nomeMeta[(int)enumeration.Value];
		}
	
	}
	
	public static class TipoAttributoNomeType
	{
		/// <summary>
		/// CLR type names. For example, bool gives "Boolean" and byte[] gives "Byte[]".
		/// </summary>
		private readonly static string[] metaType = new string[]
		{"Int32", "Int64", "Decimal", "Boolean", "DateTime", "String", "String", "String", "Byte[]"};
		
		public static string GetNomeType(this TipoAttributo enumeration, bool IsNullable)
		{
			if(enumeration.IsNullable())
				if(IsNullable)
					return RegoleNomi.GetNomeTipoNullabile(metaType[(int)enumeration]);
			return metaType[(int)enumeration];
		}
		
		public static string GetNomeType(this TipoAttributo? enumeration, bool IsNullable)
		{
			if(enumeration == null)
				return null;
			if(enumeration.Value.IsNullable())
				if(IsNullable)
					return RegoleNomi.GetNomeTipoNullabile(metaType[(int)enumeration.Value]);
			return metaType[(int)enumeration.Value];
		}
	
	}
	
	public static class TipoAttributoSQL
	{
		/// <summary>
		/// One row per database family, each in nomeAttributo order. The varchar and decimal
		/// entries carry no length or precision.
		/// </summary>
		private readonly static string[][] sql = new string[][]
		{new string[] {"int", "bigint", "decimal", "bit", "datetime", "varchar", "text", "ntext", "image"},
			new string[] {"int", "bigint", "decimal", "bit", "datetime", "varchar", "varchar(MAX)", "nvarchar(MAX)", "image"},
			new string[] {"int", "bigint", "decimal", "bit", "datetime", "varchar", "text", "text", "blob"}};
		
		private static int GetIndicedb(VersioneDB versioneDB)
		{
			// Row 0 serves SQL Server 2000 and 2005, row 1 SQL Server 2008, and row 2 MySQL.
			// Example: textUnicode, index 7, gives "ntext" on 2005, "nvarchar(MAX)" on 2008 and
			// "text" on MySQL. Any other VersioneDB throws a plain Exception before the table is
			// read.
			switch (versioneDB) {
				case VersioneDB.MySQL:
					return 2;
				case VersioneDB.SQLServer2000:
				case VersioneDB.SQLServer2005:
					return 0;
				case VersioneDB.SQLServer2008:
					return 1;
				default:
					throw new Exception("Versione " + versioneDB + " non riconosciuta.");
			}
		}
		
		public static string GetNomeSQL(this TipoAttributo enumeration, VersioneDB versioneDB)
		{
			return sql[GetIndicedb(versioneDB)][(int)enumeration];
		}
		
		public static string GetNomeSQL(this TipoAttributo? enumeration, VersioneDB versioneDB)
		{
			if(enumeration == null)
				return null;
			return sql[GetIndicedb(versioneDB)][(int)enumeration.Value];
		}
		
	}
}
