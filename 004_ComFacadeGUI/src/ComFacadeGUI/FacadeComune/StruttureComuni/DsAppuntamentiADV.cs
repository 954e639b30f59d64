/*
 * Defines a typed DataSet with one appointment table, whose column names come from the
 * ValorePlanningADV constants and whose integer XOID column is the primary key. The table creates
 * rows of its own row type. That row type exposes typed properties that read and write cells by
 * the same column names.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace ComFacadeGUI.FacadeComune.StruttureComuni
{
	/// <summary>
	/// DataSet tipizzato degli appuntamenti del planning: una tabella, DtAppuntamentiADV, con le
	/// colonne che ValorePlanningADV legge (XOID chiave).
	/// </summary>
	[Serializable]
	public class DsAppuntamentiADV : DataSet
	{
		/// <summary>
		/// The table's own constructor names it DtAppuntamentiADV, which is the name the property
		/// below looks up.
		/// </summary>
		public DsAppuntamentiADV()
		{
			DataSetName = "DsAppuntamentiADV";
			Tables.Add(new DtAppuntamentiADVDataTable());
		}

		/// <summary>
		/// Used when deserializing: the base constructor restores the contents from info, and the
		/// table setup in the public constructor does not run.
		/// </summary>
		protected DsAppuntamentiADV(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public DtAppuntamentiADVDataTable DtAppuntamentiADV
		{
			// Looks the table up by name; the collection yields null when no table has that name,
			// and the cast passes null through.
			get { return (DtAppuntamentiADVDataTable)Tables["DtAppuntamentiADV"]; }
		}

		[Serializable]
		public class DtAppuntamentiADVDataTable : DataTable
		{
			public DtAppuntamentiADVDataTable() : base("DtAppuntamentiADV")
			{
				// Kept in a variable so it can become the primary key below. The key makes XOID
				// unique and non-null: adding a second row with XOID 5 throws ConstraintException.
				DataColumn xoid = Columns.Add("XOID", typeof(int));
				Columns.Add(ValorePlanningADV.NomeColonnaTitolo, typeof(string));
				Columns.Add(ValorePlanningADV.NomeColonnaTesto, typeof(string));
				Columns.Add(ValorePlanningADV.NomeColonnaInizio, typeof(DateTime));
				Columns.Add(ValorePlanningADV.NomeColonnaFine, typeof(DateTime));
				Columns.Add(ValorePlanningADV.NomeColonnaCustom, typeof(string));
				Columns.Add(ValorePlanningADV.NomeColonnaMaster, typeof(int));
				Columns.Add(ValorePlanningADV.NomeColonnaStato, typeof(int));
				Columns.Add(ValorePlanningADV.NomeColonnaTooltip, typeof(string));
				Columns.Add(ValorePlanningADV.NomeColonnaIsGiornaliero, typeof(bool));
				PrimaryKey = new DataColumn[] { xoid };
			}

			protected DtAppuntamentiADVDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
			{
			}

			/// <summary>
			/// NewRow goes through the NewRowFromBuilder override, so the cast holds. The row joins
			/// the table only when it is passed to AddDtAppuntamentiADVRow.
			/// </summary>
			public DtAppuntamentiADVRow NewDtAppuntamentiADVRow()
			{
				return (DtAppuntamentiADVRow)NewRow();
			}

			public void AddDtAppuntamentiADVRow(DtAppuntamentiADVRow row)
			{
				Rows.Add(row);
			}

			public void RemoveDtAppuntamentiADVRow(DtAppuntamentiADVRow row)
			{
				Rows.Remove(row);
			}

			protected override Type GetRowType()
			{
				return typeof(DtAppuntamentiADVRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new DtAppuntamentiADVRow(builder);
			}
		}

		public class DtAppuntamentiADVRow : DataRow
		{
			/// <summary>
			/// Internal, so code outside this assembly gets rows only through the table.
			/// </summary>
			internal DtAppuntamentiADVRow(DataRowBuilder builder) : base(builder)
			{
			}

			public int XOID
			{
				// A cell that was never set holds DBNull, so reading it throws
				// InvalidCastException; this holds for every typed property here.
				get { return (int)this["XOID"]; }
				set { this["XOID"] = value; }
			}

			public string Titolo
			{
				get { return (string)this[ValorePlanningADV.NomeColonnaTitolo]; }
				set { this[ValorePlanningADV.NomeColonnaTitolo] = value; }
			}

			public string Testo
			{
				get { return (string)this[ValorePlanningADV.NomeColonnaTesto]; }
				set { this[ValorePlanningADV.NomeColonnaTesto] = value; }
			}

			public DateTime Inizio
			{
				get { return (DateTime)this[ValorePlanningADV.NomeColonnaInizio]; }
				set { this[ValorePlanningADV.NomeColonnaInizio] = value; }
			}

			public DateTime Fine
			{
				get { return (DateTime)this[ValorePlanningADV.NomeColonnaFine]; }
				set { this[ValorePlanningADV.NomeColonnaFine] = value; }
			}

			public string ColonnaCustom
			{
				get { return (string)this[ValorePlanningADV.NomeColonnaCustom]; }
				set { this[ValorePlanningADV.NomeColonnaCustom] = value; }
			}

			public int Master
			{
				get { return (int)this[ValorePlanningADV.NomeColonnaMaster]; }
				set { this[ValorePlanningADV.NomeColonnaMaster] = value; }
			}

			public int Stato
			{
				get { return (int)this[ValorePlanningADV.NomeColonnaStato]; }
				set { this[ValorePlanningADV.NomeColonnaStato] = value; }
			}
		}
	}
}
