using System;

namespace frwsys
{
	/// <summary>
	/// Nome di un valore di enumerazione.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class EnumNomeAttribute : Attribute
	{
		public EnumNomeAttribute(string nome)
		{
			Nome = nome;
		}

		public string Nome { get; private set; }
	}

	/// <summary>
	/// Nome alternativo di un valore di enumerazione, per chiave (es. "Titolo", "EntitaBase").
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class EnumNomeAlternativoAttribute : Attribute
	{
		public EnumNomeAlternativoAttribute(string chiave, string nome)
		{
			Chiave = chiave;
			Nome = nome;
		}

		public string Chiave { get; private set; }

		public string Nome { get; private set; }
	}
}
