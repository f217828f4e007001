/*
 * Describes the zpubhist table to the data dictionary. It provides fixed metadata: the Sales
 * Ledger module, a caption, and exclusion from XRL and Reporting Services. The field list is built
 * on first request, and joins are supplied from outside through AddJoin. ParentJoins and
 * ChildJoins both filter that one shared join list by which side of each join this table is on.
 * Four fields carry shortlists of allowed codes; each is built by its own helper and added to the
 * field list in name order.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Corresp. History
	/// </summary>
	public class ZpubhistTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read; InitialiseFieldList then fills it once, and later
		/// reads reuse it.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every join this table takes part in, as parent or as child. It starts empty, so
		/// AddJoin and the join properties work before any join is added.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal ZpubhistTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Appends without checking for duplicates, so a join added twice appears twice in Joins
		/// and in ParentJoins or ChildJoins.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

		/// <summary>
		/// Hands back the live list itself, so joins added later through AddJoin show up through a
		/// value already obtained.
		/// </summary>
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
			get { return "Corresp. History"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "zpubhist"; }
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return false; }
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return false; }
		}

		/// <summary>
		/// Fields for Corresp. History
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The first read creates the twenty fields; each later read returns a new
				// read-only wrapper over that same list.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Selects the joins in which this table is the child, which lead to its parents. The
			// result is copied into a new list on each read, so it does not follow later AddJoin
			// calls.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// The mirror of ParentJoins: selects the joins in which this table is the parent,
			// again copied into a new list on each read.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}

		private void InitialiseFieldList()
		{
			// Fields are added in alphabetical order of column name, and the shortlist helpers are
			// called in place so their fields keep that order.
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation date", "Creation date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation time", "Creation time", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation user", "Creation user", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
			_fields.Add(new DataDictionaryAssistantField("zh_actdate", "Action date", "Action date", FieldDataTypes.Date));
			_fields.Add(Field_zh_appcode());
			_fields.Add(new DataDictionaryAssistantField("zh_balance", "Corresp. balance", "Corresp. balance", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("zh_date", "Process Date", "Process Date", FieldDataTypes.Date));
			_fields.Add(Field_zh_function());
			_fields.Add(new DataDictionaryAssistantField("zh_image", "Path and name of PDF", "Path and name of PDF", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("zh_keyfield", "Key field", "Key field", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("zh_level", "Corresp. level", "Corresp. level", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("zh_message", "Status message", "Status message", FieldDataTypes.Text));
			_fields.Add(Field_zh_pubdest());
			_fields.Add(new DataDictionaryAssistantField("zh_schid", "Scheduler unique ID", "Scheduler unique ID", FieldDataTypes.Numeric));
			_fields.Add(Field_zh_status());
			_fields.Add(new DataDictionaryAssistantField("zh_value1", "Value 1", "Value 1", FieldDataTypes.Numeric));
		}

		private DataDictionaryAssistantField Field_zh_appcode()
		{
			var field = new DataDictionaryAssistantField("zh_appcode", "Module code", "Module code", FieldDataTypes.Text);
			// Each shortlist entry starts with the code held in the column, here a single letter.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Purchase", "Purchase", "Purchase"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "Sales", "Sales", "Sales"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "Payroll", "Payroll", "Payroll"));
			return field;
		}

		private DataDictionaryAssistantField Field_zh_function()
		{
			// The column is numeric, but its shortlist codes are given as the strings "1" to "4".
			var field = new DataDictionaryAssistantField("zh_function", "Module function", "Module function", FieldDataTypes.Numeric);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Correspondence", "Correspondence", "Correspondence"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Password", "PAssword", "PAssword"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Payslip", "Payslip", "Payslip"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "P60", "P60", "P60"));
			return field;
		}

		private DataDictionaryAssistantField Field_zh_pubdest()
		{
			var field = new DataDictionaryAssistantField("zh_pubdest", "Publisher dest.", "Publisher dest.", FieldDataTypes.Numeric);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Print", "Print", "Print"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "EMail", "E-mail", "E-mail"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Scheduled", "Scheduled", "Scheduled"));
			return field;
		}

		private DataDictionaryAssistantField Field_zh_status()
		{
			// Status codes are single letters, listed in alphabetical order of code.
			var field = new DataDictionaryAssistantField("zh_status", "Publisher status", "Publisher status", FieldDataTypes.Text);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "EMailFailed", "E-mail failed", "E-mail failed"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("L", "Printed", "Printed", "Printed"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "EMailSent", "E-mail sent", "E-mail sent"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "EMailPending", "E-mail pending", "E-mail pending"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "Scheduled", "Scheduled", "Scheduled"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("T", "GenerationPending", "Generation pending", "Generation pending"));
			return field;
		}
	}
}
