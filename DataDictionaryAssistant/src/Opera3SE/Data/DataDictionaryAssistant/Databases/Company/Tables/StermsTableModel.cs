/*
 * Describes the sterms table of the company database as Sales Ledger metadata: module, caption,
 * table name, availability flags, fields and joins. The parent database is set by the constructor,
 * and joins are appended afterwards through AddJoin. ParentJoins and ChildJoins filter that shared
 * join list each time they are read. Fields are built once on first access and then cached. Only
 * sr_termtyp carries a shortlist, mapping the codes "1" to "3" to due-date descriptions.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System.Collections.Generic;
    using System.Linq;

    using CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Core;

    public class StermsTableModel : IDataDictionaryTable
    {
        internal StermsTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Performs no duplicate or null checks. A join added after ParentJoins or ChildJoins was
        /// read shows up only on the next read, because those properties return copies.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Returns the live list rather than a copy, so it always reflects later AddJoin calls.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

        string IDataDictionaryTable.Module => "Sales Ledger";
        string IDataDictionaryTable.ModuleShortCode => "S";
        string IDataDictionaryTable.Caption => "Terms Profiles (SL)";
        string IDataDictionaryTable.TableName => "sterms";
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;
        /// <summary>
        /// Implemented publicly rather than explicitly, so callers holding the concrete type can
        /// read the fields too. The first read builds the list.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if(_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the cached list in a new view on every call, while the list
                // itself is built only once.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        /// <summary>
        /// Compares each join's ParentTable with this instance by reference. A join whose parent
        /// side is this table leads to a child table, so it is listed among the child joins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
        #endregion

        private void InitialiseFieldList()
        {
            // Fields are added sorted by column name, and that is the order Fields exposes.
            _fields = new List<IDataDictionaryField>();

            #region Table Fields
			_fields.Add(new DataDictionaryAssistantField("datecreated",	"Date created",	"Date created",	FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
			_fields.Add(new DataDictionaryAssistantField("sr_account", "Account Number", "Account Number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sr_code", "Terms Profile Code", "Terms Profile Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sr_debtltr", "Debtors Letter Print", "Debtors Letter Print", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("sr_debtmin", "Minimum Value Letter", "Minimum Value Letter", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("sr_discgrp", "Discount Group", "Discount Group", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sr_lastupd", "Date Last Changed", "Date Last Changed", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("sr_name", "Terms Profile Name", "Terms Profile Name", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sr_ovdisc", "Overall Discount", "Overall Discount", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("sr_prclist", "Price List", "Price List", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sr_sdscdel", "S.Disc. On D/Charges", "S.Disc. On D/Charges", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("sr_set1day", "Sett.1 Days", "Sett.1 Days", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("sr_set1pct", "Sett.1 %age", "Sett.1 %age", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("sr_set2day", "Sett.2 Days", "Sett.2 Days", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("sr_set2pct", "Sett.2 %age", "Sett.2 %age", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("sr_termday", "Due Date Day", "Due Date Day", FieldDataTypes.Currency));
			// sr_termtyp is built by its own method so that its shortlist is attached before the
			// field enters the list.
			_fields.Add(Field_sr_termtyp());
			_fields.Add(new DataDictionaryAssistantField("sr_vatincl", "Inclusive of VAT Ind", "Inclusive of VAT Ind", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Boolean));
			#endregion
        }

		#region Field Shortlist Generators
		/// <summary>
		/// Each shortlist entry pairs a stored code with an identifier-style name and a readable
		/// caption. For example, a stored "1" is shown as "Number of days after invoice date", and
		/// "2" and "3" are shown as the two day-of-month descriptions.
		/// </summary>
		private DataDictionaryAssistantField Field_sr_termtyp()
		{
			DataDictionaryAssistantField ret = new DataDictionaryAssistantField("sr_termtyp", "Due Date Type", "Due Date Type", FieldDataTypes.Currency);
			ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "NumberOfDaysAfterInvoiceDate",	"Number of days after invoice date", "Number of days after invoice date"));
			ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "SpecificDayOfMonthAfterInvoiceMonth", "Specific day of month after invoice month", "Specific day of month after invoice month"));
			ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "SpecificDayOfMonthAnd1AfterInvoiceMonth", "Specific day of month And 1 after invoice month", "Specific day of month And 1 after invoice month"));
			return ret;
		}

		#endregion //Field Shortlist Generators

		#region Private Members
		/// <summary>
		/// Null until InitialiseFieldList runs on the first read of Fields.
		/// </summary>
		private List<IDataDictionaryField> _fields;
        /// <summary>
        /// The null initialiser is always replaced by the constructor argument.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        #endregion

    }
}
