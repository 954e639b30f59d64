/*
 * Defines ErroreCoerenza, an exception carrying a message and, optionally, the exception that
 * caused it.
 */
namespace TraduttoreXmlSql
{
	public class ErroreCoerenza : System.Exception
	{
		public ErroreCoerenza (string message) : base (message)
		{
		}

		public ErroreCoerenza (string message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
}
