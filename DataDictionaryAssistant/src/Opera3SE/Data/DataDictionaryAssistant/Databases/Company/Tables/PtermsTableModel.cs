/*
 * Describes the purchase ledger table "pterms" to the data dictionary with fixed captions and
 * flags through IDataDictionaryTable, seventeen field definitions built on first read of Fields,
 * and joins gathered through AddJoin. The pr_termtyp field is built by a separate helper because
 * it also carries three shortlist values. ParentJoins and ChildJoins filter the one join list by
 * whether this instance is the join's child or its parent table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class PtermsTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Null until Fields is first read. InitialiseFieldList then fills it once, and it is never
		/// rebuilt afterwards.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		
		/// <summary>
		/// Keeps the given database as is, with no null check, and the Database property returns
		/// this same reference.
		/// </summary>
		internal PtermsTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}
		
		IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
		/// <summary>
		/// Returns the live list, not a copy, so a caller holding this collection also sees joins
		/// added later through AddJoin.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
		string IDataDictionaryTable.Module { get { return "Purchase Ledger"; } }
		string IDataDictionaryTable.ModuleShortCode { get { return "P"; } }
		string IDataDictionaryTable.Caption { get { return "Terms Profiles (PL)"; } }
		string IDataDictionaryTable.TableName { get { return "pterms"; } }
		bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
		public IReadOnlyCollection<IDataDictionaryField> Fields { get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); } }
		/// <summary>
		/// A join whose ChildTable is this instance lands here, and one whose ParentTable is this
		/// instance lands in ChildJoins. A join naming this table on both sides appears in both,
		/// and each call builds a new list.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }
		
		private void InitialiseFieldList()
		{
			// The add order below is the order in which Fields lists the columns.
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("pr_account", "Account Number", "Account Number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("pr_code", "Terms Profile Code", "Terms Profile Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("pr_lastupd", "Date Last Changed", "Date Last Changed", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("pr_name", "Terms Profile Name", "Terms Profile Name", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("pr_odisc", "Overall Discount", "Overall Discount", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("pr_sdscdel", "S.Disc. On D/Charges", "S.Disc. On D/Charges", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("pr_set1day", "Sett.1 Days", "Sett.1 Days", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("pr_set1pct", "Sett.1 %age", "Sett.1 %age", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("pr_set2day", "Sett.2 Days", "Sett.2 Days", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("pr_set2pct", "Sett.2 %age", "Sett.2 %age", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("pr_termday", "Due Date Day", "Due Date Day", FieldDataTypes.Double));
			// Added in the same alphabetical position as the other columns, but built by the
			// helper so that it carries its shortlist.
			_fields.Add(Field_pr_termtyp());
			_fields.Add(new DataDictionaryAssistantField("pr_vatincl", "Inclusive of VAT Ind", "Inclusive of VAT Ind", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
		}
		
		/// <summary>
		/// Builds the Due Date Type column as a Double-typed field whose shortlist maps the codes
		/// "1" to "3" to named descriptions. Each call makes a fresh instance.
		/// </summary>
		private DataDictionaryAssistantField Field_pr_termtyp()
		{
			var newField = new DataDictionaryAssistantField("pr_termtyp", "Due Date Type", "Due Date Type", FieldDataTypes.Double);
			
			// Each shortlist value pairs a code string with an identifier-style name and two
			// descriptions. The codes are strings even though the field type is Double.
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "NumberOfDaysAfterInvoiceDate", "Number of days after invoice date", "Number of days after invoice date"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "SpecificDayOfMonthAfterInvoiceMonth", "Specific day of month after invoice month", "Specific day of month after invoice month"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "SpecificDayOfMonthAnd1AfterInvoiceMonth", "Specific day of month And 1 after invoice month", "Specific day of month And 1 after invoice month"));
			
			return newField;
		}
	}
}
