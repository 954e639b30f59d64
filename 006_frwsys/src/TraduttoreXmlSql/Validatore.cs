/*
 * Validates an XML string against one XML Schema loaded from a URI. The Valida overloads raise
 * ErroreValidazione at the first validation event. The IsValido overloads read the whole document,
 * record any failure in mValido and return it. Overloads without an XML argument use the string
 * held in mXml, which the constructor or StringaXml sets.
 */
using System.Xml;
using System.IO;
using System.Xml.Schema;

namespace TraduttoreXmlSql
{
	public class Validatore
	{
	    /// <summary>
	    /// Holds the XML that the single-argument Valida and IsValido overloads validate.
	    /// </summary>
	    internal string mXml;
	    /// <summary>
	    /// This flag is reset to true by each IsValido call and cleared by a validation error.
	    /// </summary>
	    internal bool mValido = true;
		
		public Validatore(string sXML)
		{
			mXml = sXML;
		}

		public string StringaXml
		{
			get
			{
				return mXml;
			}
			set
			{
				mXml = value;
			}
		}

		public void Valida(string sXML, string schemaUri)
		{
			XmlSchemaCollection formXMLSchemas = new XmlSchemaCollection();
			try
			{
				// A null namespace makes the collection use the target namespace declared inside
				// the schema; a schema that cannot be loaded or compiled surfaces here as
				// XmlSchemaException.
				formXMLSchemas.Add(null, schemaUri);
			}
			catch (XmlSchemaException e)
			{
				throw(e);
			}
			XmlTextReader xmlText = new XmlTextReader(new StringReader(sXML));
			XmlValidatingReader xmlValidate = new XmlValidatingReader(xmlText);
			xmlValidate.Schemas.Add(formXMLSchemas);
			// The handler throws for every event, warnings included, so the exception escapes from
			// Read and validation stops at the first reported problem.
			xmlValidate.ValidationEventHandler += new ValidationEventHandler(this.ValidationException);
			while (xmlValidate.Read()){};
		}

		public void Valida(string schemaUri)
		{
			XmlSchemaCollection formXMLSchemas = new XmlSchemaCollection();
			try
			{
				formXMLSchemas.Add(null, schemaUri);
			}
			catch (XmlSchemaException e)
			{
				throw(e);
			}
			
			XmlTextReader xmlText = new XmlTextReader(new StringReader(mXml));
			XmlValidatingReader xmlValidate = new XmlValidatingReader(xmlText);
			xmlValidate.Schemas.Add(formXMLSchemas);
			xmlValidate.ValidationEventHandler += new ValidationEventHandler(this.ValidationException);
			while (xmlValidate.Read()){};
		}

		public bool IsValido(string sXML, string schemaUri)
		{
			mValido = true;
			XmlSchemaCollection formXMLSchemas = new XmlSchemaCollection();
			try
			{
				formXMLSchemas.Add(null, schemaUri);
			}
			catch (XmlSchemaException e)
			{
				throw(e);
			}
			XmlTextReader xmlText = new XmlTextReader(new StringReader(sXML));
			XmlValidatingReader xmlValidate = new XmlValidatingReader(xmlText);
			xmlValidate.Schemas.Add(formXMLSchemas);
			// This callback only records the failure, so reading goes on to the end of the
			// document.
			xmlValidate.ValidationEventHandler += new ValidationEventHandler(this.ValidationCallBack);
			while (xmlValidate.Read()){};
			// The value is true only if no validation event, warning or error, fired during the
			// full read.
			return mValido;
		}

		public bool IsValido(string schemaUri)
		{
			mValido = true;
			XmlSchemaCollection formXMLSchemas = new XmlSchemaCollection();
			try
			{
				formXMLSchemas.Add(null, schemaUri);
			}
			catch (XmlSchemaException e)
			{
				throw(e);
			}			
			XmlTextReader xmlText = new XmlTextReader(new StringReader(mXml));
			XmlValidatingReader xmlValidate = new XmlValidatingReader(xmlText);			
			// Only this overload sets schema validation explicitly; the others leave the reader's
			// default validation type.
			xmlValidate.ValidationType = ValidationType.Schema;
			xmlValidate.Schemas.Add(formXMLSchemas);
			xmlValidate.ValidationEventHandler += new ValidationEventHandler(this.ValidationCallBack);
			while (xmlValidate.Read()){};
			return mValido;
		}

		/// <summary>
		/// Ignores the event details and severity, so the message never says which node failed.
		/// </summary>
		private void ValidationException(object sender, ValidationEventArgs args)
		{
			throw new ErroreValidazione("L'XML non è valido per gli XMLSchema forniti.");
		}

		/// <summary>
		/// Any event, even a warning, makes the current IsValido call return false.
		/// </summary>
		private void ValidationCallBack(object sender, ValidationEventArgs args)
		{
			mValido = false;
		}
	}
}
