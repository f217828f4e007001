/*
 * Describes the "zwximc" table to the data dictionary: a fixed module, caption, table name and
 * availability flags, plus a field list and a set of joins. The constructor stores the owning
 * database. Joins arrive later through AddJoin and are read back either whole or filtered by which
 * side of the join this table is on. Fields are built lazily on the first read of Fields. Two text
 * fields get shortlists of code-to-caption pairs from helper methods.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class ZwximcTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Null until Fields is first read; InitialiseFieldList then fills it once, and later reads
		/// reuse the same list.
		/// </summary>
		List<IDataDictionaryField> _fields;
		IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Starts empty and only AddJoin adds to it, so Joins, ParentJoins and ChildJoins all
		/// return nothing until joins are registered.
		/// </summary>
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>
		/// Internal, so only code in this assembly can create the model; the database is kept
		/// exactly as given and handed back by Database.
		/// </summary>
		internal ZwximcTableModel(IDataDictionaryDatabase parentDatabase)
		{
			this._database = parentDatabase;
		}

		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get
			{
				return this._database;
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get
			{
				// Returns the live list rather than a copy, so joins added later through AddJoin
				// also appear in a collection obtained earlier.
				return _joins;
			}
		}

		string IDataDictionaryTable.Module
		{
			get
			{
				// Module, short code, caption and table name are constants, so every instance
				// reports the same values whatever database owns it.
				return "System";
			}
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				return "Y";
			}
		}

		string IDataDictionaryTable.Caption
		{
			get
			{
				return "PWX Change Requests";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get
			{
				return "zwximc";
			}
		}

		/// <summary>
		/// This flag and IsAvailableInReportingServices are both hard-coded false for every
		/// instance.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get
			{
				return false;
			}
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get
			{
				return false;
			}
		}

		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The null check makes the first read build the list. AsReadOnly wraps the cached
				// list, so callers cannot add or remove fields through what they get back.
				if (_fields == null)
					this.InitialiseFieldList();

				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Keeps the joins where this instance is the child, compared by reference with ==.
				// ToList copies them, so the result is a snapshot that later AddJoin calls do not
				// change. ChildJoins below does the same with this instance as the parent.
				return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		private void InitialiseFieldList()
		{
			// Fields are added in this order and Fields returns them in this order. Two of them,
			// id and zh_batchid, are typed AutoInc, and both time fields are held as Text rather
			// than Date.
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField(fieldName: "datecreated", caption: "Date created", description: "Date created", fieldDataType: FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "datemodified", caption: "Date modified", description: "Date modified", fieldDataType: FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "id", caption: "Unique ID", description: "Unique ID", fieldDataType: FieldDataTypes.AutoInc));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "sq_crdate", caption: "Creation Date", description: "Creation Date", fieldDataType: FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "sq_crtime", caption: "Creation Time", description: "Creation Time", fieldDataType: FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "state", caption: "State", description: "State", fieldDataType: FieldDataTypes.State));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zh_batchid", caption: "Batch ID", description: "Batch ID", fieldDataType: FieldDataTypes.AutoInc));
			// Shortlisted fields are built by helper methods because each one needs several
			// AddShortlistValue calls after it is constructed.
			_fields.Add(Field_zh_chrnflg());
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zh_chrqby", caption: "PSS User", description: "PSS User", fieldDataType: FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zh_chrqdte", caption: "PWX Change Request Date", description: "PWX Change Request Date", fieldDataType: FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zh_chrqdtl", caption: "PWX Change Request Details", description: "PWX Change Request Details", fieldDataType: FieldDataTypes.Text));
			_fields.Add(Field_zh_chrqflg());
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zh_chrqtim", caption: "PWX Change Request Time", description: "PWX Change Request Time", fieldDataType: FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zh_pwxcrid", caption: "PWX Change Request ID", description: "PWX Change Request ID", fieldDataType: FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zh_webpage", caption: "PWX Webpage", description: "PWX Webpage", fieldDataType: FieldDataTypes.Text));

		}

		private DataDictionaryAssistantField Field_zh_chrnflg()
		{
			// Each shortlist entry pairs a stored one-character code with a caption, description
			// and system value. Apart from A and J, these codes differ from the ones in
			// zh_chrqflg; both lists map A to Successful and J to UserRejected.
			var field = new DataDictionaryAssistantField(fieldName: "zh_chrnflg", caption: "Process Status Failed Reason", description: "Process Status Failed Reason", fieldDataType: FieldDataTypes.Text);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "A", valueCaption: "Successful", descriptionValue: "Successful", systemValue: "Successful"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "D", valueCaption: "FailedDeceased", descriptionValue: "Failed (Deceased)", systemValue: "Failed (Deceased)"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "J", valueCaption: "UserRejected", descriptionValue: "User Rejected", systemValue: "User Rejected"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "I", valueCaption: "FailedInUse", descriptionValue: "Failed (In Use)", systemValue: "Failed (In Use)"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "L", valueCaption: "FailedLeaver", descriptionValue: "Failed (Leaver)", systemValue: "Failed (Leaver)"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "N", valueCaption: "NotProcessed", descriptionValue: "Not Processed", systemValue: "Not Processed"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "X", valueCaption: "FailedDeleted", descriptionValue: "Failed (Deleted)", systemValue: "Failed (Deleted)"));
			// This entry's code is an empty string rather than a letter, and it is captioned
			// Undefined.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "", valueCaption: "Undefined", descriptionValue: "Undefined", systemValue: "Undefined"));
			return field;
		}

		private DataDictionaryAssistantField Field_zh_chrqflg()
		{
			var field = new DataDictionaryAssistantField(fieldName: "zh_chrqflg", caption: "Process Status Flag", description: "Process Status Flag", fieldDataType: FieldDataTypes.Text);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "F", valueCaption: "Failed", descriptionValue: "Failed", systemValue: "Failed"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "R", valueCaption: "Rejected", descriptionValue: "Rejected", systemValue: "Rejected"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "U", valueCaption: "Updated", descriptionValue: "Updated", systemValue: "Updated"));
			// The description here is "User rejected" in lower case, while zh_chrnflg uses "User
			// Rejected" for the same J code and caption.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "J", valueCaption: "UserRejected", descriptionValue: "User rejected", systemValue: "User rejected"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "A", valueCaption: "Successful", descriptionValue: "Successful", systemValue: "Successful"));
			return field;
		}

	}
}
