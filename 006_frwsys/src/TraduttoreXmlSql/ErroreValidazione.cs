/*
 * Defines ErroreValidazione, the exception Validatore raises when XML fails validation against a
 * schema.
 */
namespace TraduttoreXmlSql
{
	public class ErroreValidazione : System.Exception
	{
		public ErroreValidazione (string message) : base (message)
		{
		}

		public ErroreValidazione (string message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
}
