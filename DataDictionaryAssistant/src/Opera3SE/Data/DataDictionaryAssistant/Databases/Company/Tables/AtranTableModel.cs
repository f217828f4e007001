/*
 * Describes the cashbook transaction-lines table "atran" to the data dictionary. It exposes fixed
 * metadata (module, short code, caption, table name and two availability flags), a list of field
 * definitions, and the joins added by code elsewhere in this assembly. The constructor only
 * records the parent database. Joins arrive later through AddJoin, and the field list is built the
 * first time Fields is read. ParentJoins and ChildJoins are filtered copies of the one join list,
 * picking the joins where this instance is the child or the parent table.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables {
    /// <summary>
    /// Most members are explicit interface implementations, so they can only be reached through an
    /// IDataDictionaryTable reference. Fields is public and can also be read on the class itself.
    /// </summary>
    public class AtranTableModel : IDataDictionaryTable {
        #region Variables

        /// <summary>
        /// Stays null until the first read of Fields, which calls InitialiseFieldList to fill it.
        /// Fields then wraps this same list with AsReadOnly on every read rather than copying it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Assigned once by the constructor and returned as is by the Database property.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds the joins on both sides of the relationship. ParentJoins keeps those whose
        /// ChildTable is this instance, and ChildJoins keeps those whose ParentTable is this
        /// instance. Joins returns this list itself, while the two filtered properties build a new
        /// list on each call.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Constructor
        /// <summary>
        /// Internal, so only code in this assembly can create the table. The parent database is
        /// stored without a null check.
        /// </summary>
        internal AtranTableModel(IDataDictionaryDatabase parentDatabase) {
			_database = parentDatabase;
		}

        /// <summary>
        /// Nothing checks for duplicates, so adding the same join twice makes it appear twice in
        /// Joins and in whichever filtered view matches. A join that names neither side as this
        /// instance still shows in Joins but in neither filtered view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join) {
            _joins.Add(join);
        }
        #endregion

        #region Properties

        //Database
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        //Joins
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

        //Module
        string IDataDictionaryTable.Module { get { return "Cashbook"; } }

        //Module Short Code
        string IDataDictionaryTable.ModuleShortCode { get { return "A"; } }

        //Caption
        string IDataDictionaryTable.Caption { get { return "Transactions Lines"; } }

        //Table Name
        string IDataDictionaryTable.TableName { get { return "atran"; } }

        //Is Available in XRL
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }

        //Is available in SSRS
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        //Fields
        public IReadOnlyCollection<IDataDictionaryField> Fields { get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); } }

        //Linked Fields
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }

        //Linked Tables
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }
        #endregion

        #region Initialisation

        /// <summary>
        /// Replaces _fields with a new list and fills it in a fixed order, which is the order
        /// consumers see. The list is mostly alphabetical by column name, with the shared columns
        /// datecreated, datemodified, id and state at the end. Because Fields only calls this when
        /// _fields is null, it normally runs once per instance.
        /// </summary>
        private void InitialiseFieldList() {
            _fields = new List<IDataDictionaryField>();
            // Every entry passes the column name, then two labels that are identical throughout
            // this list, then the data type.
            _fields.Add(new DataDictionaryAssistantField("at_account", "Source Account", "Source Account", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_acnt", "Account", "Account", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_atpycd", "Bank Reference", "Bank Reference", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_bacprn", "BACS Print Flag", "BACS Print Flag", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("at_bic", "BIC", "BIC", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_bsname", "B/S Name (BACS)", "B/S Name (BACS)", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_bsref", "B/S Ref (BACS)", "B/S Ref (BACS)", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_cash", "Cash Flag", "Cash Flag", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("at_cbtype", "Cashbook Type", "Cashbook Type", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_ccauth", "C/Card Auth. Code", "C/Card Auth. Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_ccddate", "C/Card Expiry Date", "C/Card Expiry Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("at_ccdno", "C/Card Number", "C/Card Number", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_ccdprn", "C/Card Print Flag", "C/Card Print Flag", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("at_chqlst", "Cheque List Flag", "Cheque List Flag", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("at_chqprn", "Cheque Print Flag", "Cheque Print Flag", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("at_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.Character));
            // at_comment and at_memo are the two Memo columns. The other text columns use
            // Character.
            _fields.Add(new DataDictionaryAssistantField("at_comment", "Comment", "Comment", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("at_disc", "Discount", "Discount", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("at_ecb", "ECB Flag", "ECB Flag", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("at_ecbpayd", "ECB Payment Val.Date", "ECB Payment Val.Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("at_ecbtype", "ECB Type", "ECB Type", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_entry", "Entry Number", "Entry Number", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_fcdec", "FC.Decimal Places", "FC.Decimal Places", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("at_fcexch", "Exchange Rate", "Exchange Rate", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("at_fcmult", "FC.Multiply", "FC.Multiply", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("at_fcurr", "Currency", "Currency", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_iban", "IBAN", "IBAN", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_inputby", "Input By", "Input By", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_job", "Nominal Department", "Nominal Department", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_memo", "Memo", "Memo", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("at_name", "Source Name", "Source Name", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_number", "Account No", "Account No", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_payee", "Payee Code", "Payee Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_payname", "Payee Name", "Payee Name", FieldDataTypes.Character));
            // at_payslp and at_postgrp are declared Numeric even though their captions read as a
            // reference and a posting group.
            _fields.Add(new DataDictionaryAssistantField("at_payslp", "Paying in Slip Ref", "Paying in Slip Ref", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("at_postgrp", "Group Posting", "Group Posting", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("at_project", "Nominal Project", "Nominal Project", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_pstdate", "Posting Date", "Posting Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("at_pysprn", "Paying in Slip Print", "Paying in Slip Print", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("at_refer", "Reference", "Reference", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_remit", "Remit Flag", "Remit Flag", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("at_remove", "Remove Flag", "Remove Flag", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("at_sort", "Sort Code", "Sort Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_srcco", "Source Company", "Source Company", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_sysdate", "System Date", "System Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("at_tperiod", "This Period", "This Period", FieldDataTypes.Boolean));
            // at_type comes from a helper because it carries a shortlist of allowed codes as well
            // as its basic definition. Its position keeps the alphabetical order between
            // at_tperiod and at_unique.
            _fields.Add(Field_at_type());
            _fields.Add(new DataDictionaryAssistantField("at_unique", "Unique Id", "Unique Id", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("at_value", "Value", "Value", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("at_vattycd", "VAT TYPE CODE", "VAT TYPE CODE", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            // id is the only AutoIncrement column and state the only Timestamp column in this
            // table.
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Timestamp));
        }

    	/// <summary>
    	/// Builds at_type as a Numeric field and attaches eight shortlist entries that map the
    	/// stored codes "1" to "8" to readable names. For example, a stored 4 reads as Sales
    	/// Receipt and a stored 8 as Bank Transfer. The codes are passed as strings even though the
    	/// field type is Numeric. Each call creates a new field instance, so this should only be
    	/// called from InitialiseFieldList.
    	/// </summary>
    	private DataDictionaryAssistantField Field_at_type() {
			// The local is typed as the concrete class because AddShortlistValue is called on it
			// below, and the interface type held in _fields is not used for that.
			var retVal = new DataDictionaryAssistantField("at_type", "Type of Entry", "Type of Entry", FieldDataTypes.Numeric);
			// Shortlist arguments run in this order: the stored code, a name without spaces, then
			// two display texts that are the same in every entry here.
			retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "NominalPayment", "Nominal Payment","Nominal Payment"));
			retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "NominalReceipt", "Nominal Receipt","Nominal Receipt"));
			retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "SalesRefund", "Sales Refund","Sales Refund"));
			retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "SalesReceipt", "Sales Receipt","Sales Receipt"));
			retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "PurchasePayment", "Purchase Payment","Purchase Payment"));
			retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "PurchaseRefund", "Purchase Refund","Purchase Refund"));
			retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "PayrollPayment", "Payroll Payment","Payroll Payment"));
			retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("8", "BankTransfer", "Bank Transfer","Bank Transfer"));
			// The entries are added in ascending code order from 1 to 8, and consumers that list
			// the shortlist will see them in that order.
			return retVal;
		} 

		#endregion
	}
}
