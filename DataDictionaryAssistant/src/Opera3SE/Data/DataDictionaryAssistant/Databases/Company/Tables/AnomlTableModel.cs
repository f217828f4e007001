/*
 * Describes the "anoml" database table, captioned "Nominal Transfer", for the data dictionary.
 * Fixed metadata such as module, caption, table name and availability flags comes from constant
 * getters. Field definitions are built on first read of Fields and then cached. Joins are pushed
 * in after construction through AddJoin and kept in one list, which ParentJoins and ChildJoins
 * filter by comparing each join's ends with this instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class AnomlTableModel : IDataDictionaryTable
	{
		#region Private Fields

		/// <summary>
		/// Stays null until Fields is first read; InitialiseFieldList then fills it once, and every
		/// later read reuses the same list.
		/// </summary>
		List<IDataDictionaryField> _fields;
		/// <summary>
		/// Holds every join passed to AddJoin in either direction; Joins exposes this list
		/// directly, while ParentJoins and ChildJoins build filtered copies from it.
		/// </summary>
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		IDataDictionaryDatabase _database = null;

		#endregion

		#region Constructors

		/// <summary>
		/// Internal, so only code in this assembly creates the table; the parent database is stored
		/// as given without a null check.
		/// </summary>
		internal AnomlTableModel(IDataDictionaryDatabase parentDatabase)
		{
			this._database = parentDatabase;
			return;
		}

		#endregion Constructors

		#region Internal Methods

		/// <summary>
		/// No duplicate check is made, so adding the same join twice makes it appear twice in
		/// Joins, ParentJoins and ChildJoins.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			this._joins.Add(join);
			return;
		}

		#endregion

		#region IDataDictionaryTable Implementation

		/// <summary>
		/// The database to which this table belongs
		/// </summary>
		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get
			{
				return this._database;
			}
		}

		/// <summary>
		/// A list of the Foreign Key relationships for this table
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get
			{
				// Returns the live list rather than a copy, so joins added later through AddJoin
				// also show in a reference taken earlier.
				return this._joins;
			}
		}

		/// <summary>
		/// The name of the module to which the table belongs
		/// </summary>
		string IDataDictionaryTable.Module
		{
			get
			{
				// Constant for every instance; ModuleShortCode below gives the matching short code
				// "A".
				return "Cashbook";
			}
		}

		/// <summary>
		/// The short code of the module to which the table belongs
		/// </summary>
		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				return "A";
			}
		}

		/// <summary>
		/// The nice name of the table for display purposes
		/// </summary>
		string IDataDictionaryTable.Caption
		{
			get
			{
				return "Nominal Transfer";
			}
		}

		/// <summary>
		/// The name of the table in the database
		/// </summary>
		string IDataDictionaryTable.TableName
		{
			get
			{
				return "anoml";
			}
		}

		/// <summary>
		/// Is this table available in XRL
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Is this table available in Reporting Services
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// A list of the fields which make up this table.
		/// The field name is the database name, not the Java/Javascript name
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// Lazy build: the first read creates the field list, so construction itself
				// allocates no field objects.
				if (this._fields == null)
					InitialiseFieldList();

				// AsReadOnly wraps the cached list on each call; the wrapper is new each time but
				// the field objects are shared.
				return this._fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Keeps joins in which this table is the child, meaning joins that lead to a
				// parent. A join whose ChildTable is this instance and whose ParentTable is
				// another table appears here but not in ChildJoins. The result is a snapshot list,
				// so joins added afterwards need a fresh read.
				return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				// Mirror of ParentJoins: keeps joins where this table is the parent. A join
				// listing this instance at both ends would appear in both lists.
				return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		#endregion

		#region Field Buffers

		private void InitialiseFieldList()
		{
			// The order of the Add calls below sets the order in which Fields returns the fields.
			this._fields = new List<IDataDictionaryField>();

			this._fields.Add(new DataDictionaryAssistantField("ax_comment", "Comment", "Comment", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.CHARACTER));
			this._fields.Add(new DataDictionaryAssistantField("ax_date", "Date", "Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DATE));
			// Built by a helper because, unlike the plain fields, it carries a shortlist of
			// allowed values.
			this._fields.Add(Field_ax_done());
			this._fields.Add(new DataDictionaryAssistantField("ax_fcdec", "FC.Decimal Places", "FC.Decimal Places", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DECIMAL));
			this._fields.Add(new DataDictionaryAssistantField("ax_fcmult", "FC.Multiply", "FC.Multiply", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.INTEGER));
			this._fields.Add(new DataDictionaryAssistantField("ax_fcrate", "Exchange Rate", "Exchange Rate", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DECIMAL));
			this._fields.Add(new DataDictionaryAssistantField("ax_fcurr", "Currency", "Currency", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.CHARACTER));
			this._fields.Add(new DataDictionaryAssistantField("ax_fvalue", "Foreign Value", "Foreign Value", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DECIMAL));
			this._fields.Add(new DataDictionaryAssistantField("ax_job", "Nominal Department", "Nominal Department", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.CHARACTER));
			this._fields.Add(new DataDictionaryAssistantField("ax_jrnl", "Journal Number", "Journal Number", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DECIMAL));
			this._fields.Add(new DataDictionaryAssistantField("ax_nacnt", "Account", "Account", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.CHARACTER));
			this._fields.Add(new DataDictionaryAssistantField("ax_ncntr", "Cost Centre", "Cost Centre", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.CHARACTER));
			this._fields.Add(new DataDictionaryAssistantField("ax_nlpdate", "NL Posting Date", "NL Posting Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DATE));
			this._fields.Add(new DataDictionaryAssistantField("ax_project", "Nominal Project", "Nominal Project", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.CHARACTER));
			this._fields.Add(Field_ax_source());
			this._fields.Add(new DataDictionaryAssistantField("ax_srcco", "Source Company", "Source Company", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.CHARACTER));
			this._fields.Add(new DataDictionaryAssistantField("ax_tref", "Reference", "Reference", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.CHARACTER));
			this._fields.Add(new DataDictionaryAssistantField("ax_unique", "Unique ID", "Unique ID", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.CHARACTER));
			this._fields.Add(new DataDictionaryAssistantField("ax_value", "Value", "Value", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DECIMAL));
			this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DATE));
			this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DATE));
			// Shares the caption "Unique ID" with ax_unique, so the caption alone does not tell
			// the two fields apart; use the column name.
			this._fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.LONGDECIMAL));
			this._fields.Add(new DataDictionaryAssistantField("state", "State", "State", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.BOOLEAN));
		}

		private DataDictionaryAssistantField Field_ax_done()
		{
			// Each shortlist entry pairs the stored code, given first, with its display texts;
			// this field defines three such entries.
			var ax_done = new DataDictionaryAssistantField("ax_done", "Transferred", "Transferred", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.CHARACTER);
			ax_done.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "Current", "Current", "Current"));
			ax_done.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Advanced", "Advanced", "Advanced"));
			ax_done.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Done", "Done", "Done"));
			return ax_done;
		}

		private DataDictionaryAssistantField Field_ax_source()
		{
			// Defines four single-letter source codes, each paired with the module name shown for
			// it.
			var ax_source = new DataDictionaryAssistantField("ax_source", "Source", "Source", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.CHARACTER);
			ax_source.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "CashBook", "CashBook", "CashBook"));
			ax_source.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Purchase", "Purchase", "Purchase"));
			ax_source.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "Sales", "Sales", "Sales"));
			ax_source.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "Payroll", "Payroll", "Payroll"));
			return ax_source;
		}

		#endregion
	}
}
