/*
 * Describes the "ldocs" table for the data dictionary assistant, with the same shape as the other
 * table models. Fixed strings give the module, short code, caption and table name, and both
 * availability flags are false. Columns are created lazily on the first read of Fields. Joins
 * registered through the internal AddJoin feed three views: the raw list, and two filtered copies
 * split by whether this instance is the join's parent or child table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class LdocsTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read. InitialiseFieldList is the only place that
		/// assigns it.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		private IDataDictionaryDatabase _database = null;

		/// <summary>
		/// Internal, so instances come only from within this assembly. The parent database
		/// reference is kept as given and handed back unchanged by Database.
		/// </summary>
		internal LdocsTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

#region IDataDictionaryTable  implementation
		/// <summary>
		/// Called after construction to register a join. No check is made that the join actually
		/// names this table, so an unrelated join would appear in Joins but in neither filtered
		/// view.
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
		/// Returns the backing list itself rather than a copy, so a collection obtained here
		/// reflects later AddJoin calls.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get { return _joins; }
		}

		string IDataDictionaryTable.Module
		{
			get { return "Edition"; }
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "9"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return "EDI Document Default"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "ldocs"; }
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
		/// The null check makes InitialiseFieldList run once, on the first read. Every later read
		/// wraps the same populated list.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				if (_fields == null)
					InitialiseFieldList();

				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Reference comparison against this selects the joins where this table is the child. The
		/// result is a snapshot taken at read time.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// Mirrors ParentJoins but keeps joins whose ParentTable is this instance. A self-join with
		/// both ends on this table would appear in both views.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}


#endregion

#region Data dictionary fields
		/// <summary>
		/// Builds 35 fields in alphabetical column order, mixing ld_ and sq_ prefixed columns with
		/// the datecreated, datemodified, id and state columns. Every call passes the same text as
		/// its second and third arguments.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();

			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.datetime));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.datetime));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.identity));
			_fields.Add(new DataDictionaryAssistantField("ld_account", "Account No.", "Account No.", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ld_actfm", "Action Filemask", "Action Filemask", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ld_action", "Import File Action", "Import File Action", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ld_actloc", "Action File Location", "Action File Location", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ld_analcde", "Analysis Code", "Analysis Code", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ld_desc", "Document Description", "Document Description", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ld_expfm", "Export Filemask", "Export Filemask", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ld_exploc", "Export Location", "Export Location", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ld_feature", "EDI Feature", "EDI Feature", FieldDataTypes.@string));
			// Only ld_genno, ld_option, ld_option2, ld_option3, ld_sooln and ld_soost are declared
			// integer here. ld_inzinc and ld_soprice are the only boolean columns.
			_fields.Add(new DataDictionaryAssistantField("ld_genno", "EDI Generation No.", "EDI Generation No.", FieldDataTypes.integer));
			_fields.Add(new DataDictionaryAssistantField("ld_impfm", "Import Filemask", "Import Filemask", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ld_imploc", "Import Location", "Import Location", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ld_inmtype", "Invoicing-Mess. Type", "Invoicing-Mess. Type", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ld_inzinc", "Invoicing - Zero", "Invoicing - Zero", FieldDataTypes.boolean));
			_fields.Add(new DataDictionaryAssistantField("ld_message", "EDI Message Name", "EDI Message Name", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ld_option", "Document Option", "Document Option", FieldDataTypes.integer));
			_fields.Add(new DataDictionaryAssistantField("ld_option2", "Document Option 2", "Document Option 2", FieldDataTypes.integer));
			_fields.Add(new DataDictionaryAssistantField("ld_option3", "Sorting Product Opti", "Sorting Product Opti", FieldDataTypes.integer));
			_fields.Add(new DataDictionaryAssistantField("ld_rdate", "Revision Date", "Revision Date", FieldDataTypes.datetime));
			_fields.Add(new DataDictionaryAssistantField("ld_repdes", "EDI Report Design", "EDI Report Design", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ld_sodate", "SO Date Type", "SO Date Type", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ld_sooln", "SO Length", "SO Length", FieldDataTypes.integer));
			_fields.Add(new DataDictionaryAssistantField("ld_soost", "SO Start Position", "SO Start Position", FieldDataTypes.integer));
			_fields.Add(new DataDictionaryAssistantField("ld_soprice", "SO Price", "SO Price", FieldDataTypes.boolean));
			_fields.Add(new DataDictionaryAssistantField("ld_sowhar", "SO Default Warehouse", "SO Default Warehouse", FieldDataTypes.@string));
			// The sq_ columns keep dates as datetime but times as string. They are separate from
			// the datetime datecreated and datemodified columns above.
			_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.datetime));
			_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.datetime));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.@string));
			// Declared memo, the only such type in this table, and added last in line with the
			// alphabetical order.
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.memo));
		}
#endregion
	}
}
