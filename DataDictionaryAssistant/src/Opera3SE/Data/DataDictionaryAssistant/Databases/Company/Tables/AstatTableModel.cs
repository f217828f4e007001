/*
 * Describes the "astat" table of the Cashbook module as fixed data-dictionary metadata: module,
 * short code, caption, table name and two availability flags are constants. The owning database is
 * supplied once at construction, and joins arrive later through AddJoin into one shared list.
 * Joins exposes that list whole, while ParentJoins and ChildJoins filter it by which side of each
 * join this table sits on. The field list is built only when Fields is first read.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class AstatTableModel : IDataDictionaryTable
	{

		/// <summary>
		/// Stays null until Fields is first read, then holds the 25 columns for the life of the
		/// object.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds joins in both directions; it starts empty, so all three join views return empty
		/// collections until AddJoin is called.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal AstatTableModel(IDataDictionaryDatabase parentDatabase)
		{
			this._database = parentDatabase;
		}

		/// <summary>
		/// Appends without checking for duplicates, so a join added twice appears twice in Joins
		/// and in the filtered views.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			this._joins.Add(join);
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database => this._database;

		/// <summary>
		/// Returns the list itself, so joins added after a caller reads this property still show up
		/// through that reference.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => this._joins;

		string IDataDictionaryTable.Module => "Cashbook";

		string IDataDictionaryTable.ModuleShortCode => "A";
		string IDataDictionaryTable.Caption { get { return "ECB Statements"; } }
		string IDataDictionaryTable.TableName { get { return "astat"; } }

		/// <summary>
		/// The table is excluded from both XRL and Reporting Services.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL => false;

        bool IDataDictionaryTable.IsAvailableInReportingServices => false;

        public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The first read builds the list and later reads reuse it, so the column
				// definitions are created only once per instance.
				if (this._fields == null)
					this.InitialiseFieldList();
				// The wrapper stops callers from adding or removing fields through this property.
				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Joins where this table is the child, compared by reference; each read builds a new list,
		/// so later AddJoin calls are reflected.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

		/// <summary>
		/// Joins where this table is the parent; a join whose parent and child are both this table
		/// appears in both ParentJoins and ChildJoins.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

		private void InitialiseFieldList()
		{
			// The order of the adds below is the order Fields returns: the as_ columns sorted by
			// name, then datecreated, datemodified, id and state.
			this._fields = new List<IDataDictionaryField>();
			// Each field passes its column name, the same text twice, and its data type.
			this._fields.Add(new DataDictionaryAssistantField("as_acnt", "Bank Account", "Bank Account", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("as_brwptr", "Reconcile Pointer", "Reconcile Pointer", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("as_cbtype", "Cashbook Type", "Cashbook Type", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("as_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("as_complet", "Line Reconciled Flag", "Line Reconciled Flag", FieldDataTypes.Boolean));
			this._fields.Add(new DataDictionaryAssistantField("as_date", "Entry Date", "Entry Date", FieldDataTypes.Date));
			this._fields.Add(new DataDictionaryAssistantField("as_dldate", "Date of Download", "Date of Download", FieldDataTypes.Date));
			this._fields.Add(new DataDictionaryAssistantField("as_dltime", "Time of Download", "Time of Download", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("as_entry", "Entry Reference", "Entry Reference", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("as_fcurr", "Transaction Currency", "Transaction Currency", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("as_lineno", "Line Number", "Line Number", FieldDataTypes.Integer));
			this._fields.Add(new DataDictionaryAssistantField("as_payid", "Payment ID - ECB", "Payment ID - ECB", FieldDataTypes.Integer));
			this._fields.Add(new DataDictionaryAssistantField("as_reclnum", "Reconciliation No.", "Reconciliation No.", FieldDataTypes.Integer));
			this._fields.Add(new DataDictionaryAssistantField("as_ref1", "Entry Reference", "Entry Reference", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("as_ref2", "Cheque Number", "Cheque Number", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("as_statno", "Statement Number", "Statement Number", FieldDataTypes.Integer));
			this._fields.Add(new DataDictionaryAssistantField("as_status", "Entry Status", "Entry Status", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("as_trantla", "Transaction TLA", "Transaction TLA", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("as_type", "Transaction Type", "Transaction Type", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("as_user", "Download User", "Download User", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("as_value", "Transaction Amount", "Transaction Amount", FieldDataTypes.Integer));
			this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			this._fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
			this._fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.JSON));
		}
	}
}
