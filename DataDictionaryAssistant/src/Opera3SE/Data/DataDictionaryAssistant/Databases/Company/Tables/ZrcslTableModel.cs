/*
 * Describes the zrcsl table, captioned VAT Periods, to the data dictionary in the same shape as
 * the zpubhist model. It provides fixed metadata for the Sales Ledger module and makes the table
 * available in XRL and Reporting Services. Thirteen plain fields are built on first read of
 * Fields. A join list filled by AddJoin is split into parent and child joins on each read. None of
 * its fields carry a shortlist.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// VAT Periods
	/// </summary>
	public class ZrcslTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Null until the first read of Fields, which builds the list once.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal ZrcslTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// No duplicate check is made, so a join added twice is listed twice.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get { return _joins; }
		}

		string IDataDictionaryTable.Module
		{
			get { return "Sales Ledger"; }
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "S"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return "VAT Periods"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "zrcsl"; }
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return true; }
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return true; }
		}

		/// <summary>
		/// Fields for VAT Periods
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The first read builds the list; later reads wrap the same list in a new
				// read-only view.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Builds a new list on each read, holding the joins in which this table is the child.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// The same filter for the joins in which this table is the parent.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}

		private void InitialiseFieldList()
		{
			// Fields are added in alphabetical order of column name, so the zr_ columns come last.
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Integer));
			// The sq_ columns have the same names as in the zpubhist model but are captioned here
			// as last-update values rather than creation values.
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Last update date", "Last update date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Last update time", "Last update time", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "Last update user", "Last update user", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
			_fields.Add(new DataDictionaryAssistantField("zr_mtdkey", "MTD Period Key", "MTD Period Key", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("zr_rcslsub", "RCSL Submission", "RCSL Submission", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("zr_vatpdue", "VAT Period Due", "VAT Period Due", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("zr_vatpend", "End date of tax period", "End date of tax period", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("zr_vatpfr", "VAT Period From", "VAT Period From", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("zr_vatpsub", "VAT Submit Date", "VAT Submit Date", FieldDataTypes.Date));
		}
	}
}
