/*
 * Describes the nominal history table to the data dictionary. It exposes fixed metadata (module,
 * caption, table name, availability flags), a column list built on first read, and the joins added
 * through AddJoin. The owning database is passed in at construction. Join queries only reflect
 * joins added before they are read. ParentJoins and ChildJoins filter the one join list by which
 * side of each join refers to this instance.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class NhistTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read; InitialiseFieldList then fills it once and later
		/// reads reuse it.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every join passed to AddJoin, whichever side this table is on; duplicates are kept
		/// as added.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();


		internal NhistTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Appends without checks. A join naming this table on both sides appears in both
		/// ParentJoins and ChildJoins; one naming it on neither side appears only in Joins.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		/// <summary>
		/// Explicit interface members are reachable only through an IDataDictionaryTable reference.
		/// </summary>
		IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
		/// <summary>
		/// Returns the live list itself, so joins added later show through a reference taken
		/// earlier.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
		string IDataDictionaryTable.Module { get { return "Nominal Ledger"; } }
		string IDataDictionaryTable.ModuleShortCode { get { return "N"; } }
		string IDataDictionaryTable.Caption { get { return "Nominal History"; } }
		string IDataDictionaryTable.TableName { get { return "nhist"; } }
		bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }


		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The null check makes the build happen once; AsReadOnly wraps the list so callers
				// cannot add or remove fields.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Compares references with this instance: a join whose ChildTable is this table has
			// its parent on the other side. ToList takes a snapshot, so later AddJoin calls do not
			// change a collection already returned.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}


		/// <summary>
		/// Columns are added in column-name order, each with its name, two matching display strings
		/// and a data type.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();

			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Unique Id", "Unique Id", FieldDataTypes.AutoIncrement));
			_fields.Add(new DataDictionaryAssistantField("nh_bal", "Balance", "Balance", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("nh_budg", "Budget", "Budget", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("nh_fbal", "Foreign Currency Balance", "Foreign Currency Balance", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("nh_job", "Nominal Department", "Nominal Department", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("nh_nacnt", "Account", "Account", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("nh_ncntr", "Cost Centre", "Cost Centre", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("nh_nsubt", "Sub Type", "Sub Type", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("nh_ntype", "Type", "Type", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("nh_period", "Period", "Period", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("nh_project", "Nominal Project", "Nominal Project", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("nh_ptdcr", "Credit", "Credit", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("nh_ptddr", "Debit", "Debit", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("nh_rbudg", "Revised", "Revised", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("nh_rectype", "Record Type", "Record Type", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("nh_year", "Year", "Year", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Logical));
		}
	}
}
