/*
 * Describes the Cashbook table arhead to the data dictionary assistant through fixed names, a
 * caption and flags, a lazily built field list, and joins supplied from outside. The parent
 * database is given at construction and handed back unchanged through Database. Joins enter only
 * through AddJoin, and every read of ParentJoins or ChildJoins filters them again by comparing
 * each join's table references with this instance. The field list is built once, on the first read
 * of Fields, with its two multi-choice fields and their shortlist values coming from their own
 * helper methods.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class ArheadTableModel : IDataDictionaryTable
    {
        #region Fields

        /// <summary>
        /// Stays null until Fields is first read, which fills it through InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Only returned through Database, and assigned as given with no null check.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join passed to AddJoin, whichever side of it this table is on.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Constructor
        internal ArheadTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }


        #endregion

        #region Methods
        /// <summary>
        /// No duplicate or null check, so a join added twice appears twice in Joins and in the
        /// filtered views.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region  IDataDictionaryTable Implementation

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the stored list object itself, so joins added later also show through an earlier
        /// reference.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Cashbook"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "A"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Recurring Entries"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "arhead"; }
        }

        /// <summary>
        /// Both availability flags are constant false, whatever the database or joins.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first read builds the list and later reads reuse it. AsReadOnly wraps that
                // same list, so callers cannot add fields through this property.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // A parent join is one where this table is the child. The match is by reference to
            // this instance, so a join built against a different ArheadTableModel instance is left
            // out. A new list is made on each read, so the result is a snapshot that ignores later
            // AddJoin calls.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // This is the mirror of ParentJoins and keeps joins where this instance is the parent.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }





        #endregion

        #region Helper Methods

        /// <summary>
        /// The order of the Add calls is the order callers see in Fields. Entries run
        /// alphabetically by column name, with ae_freq and ae_type put in their sorted places
        /// through helpers.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("ae_acnt", "Account", "Account", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ae_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.String));

            _fields.Add(new DataDictionaryAssistantField("ae_desc", "Description", "Description", FieldDataTypes.Memo));

            _fields.Add(new DataDictionaryAssistantField("ae_entry", "Entry Number", "Entry Number", FieldDataTypes.String));



            _fields.Add(new DataDictionaryAssistantField("ae_every", "Every", "Every", FieldDataTypes.Integer));

            // Built by a helper because it carries shortlist values.
            _fields.Add(Field_ae_freq());

            _fields.Add(new DataDictionaryAssistantField("ae_inputby", "Input By", "Input By", FieldDataTypes.String));

            _fields.Add(new DataDictionaryAssistantField("ae_lstpost", "Last Posting", "Last Posting", FieldDataTypes.DateTime));

            _fields.Add(new DataDictionaryAssistantField("ae_nxtpost", "Next Posting", "Next Posting", FieldDataTypes.DateTime));

            _fields.Add(new DataDictionaryAssistantField("ae_posted", "Times Posted", "Times Posted", FieldDataTypes.Integer));

            _fields.Add(new DataDictionaryAssistantField("ae_srcco", "Source Company", "Source Company", FieldDataTypes.String));

            _fields.Add(new DataDictionaryAssistantField("ae_topost", "Times to Post", "Times to Post", FieldDataTypes.Integer));

            _fields.Add(Field_ae_type());


            _fields.Add(new DataDictionaryAssistantField("ae_vatanal", "VAT Analysis", "VAT Analysis", FieldDataTypes.Currency));



            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));

            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));

            // id is the only field declared AutoIncrement.
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));

            // Each audit date and time are separate fields, with each time held as a String.
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.DateTime));

            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.String));

            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes.String));

            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.DateTime));

            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.String));

            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.String));

            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Memo", "Memo", FieldDataTypes.Memo));

            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));


        }

        #region Multi-Choice Fields
        private DataDictionaryAssistantField Field_ae_freq()
        {
            // The field is a String, so each shortlist entry keys on a one-letter text code, such
            // as "W" for the entry captioned Weekly.
            DataDictionaryAssistantField returnField = new DataDictionaryAssistantField("ae_freq", "Frequency", "Frequency", FieldDataTypes.String);
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "Daily", "Daily", "Daily"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("M", "Monthly", "Monthly", "Monthly"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "Weekly", "Weekly", "Weekly"));
            return returnField;
        }

        private DataDictionaryAssistantField Field_ae_type()
        {
            // The field is an Integer, while its shortlist codes are the strings "1" to "8". A
            // stored 4 therefore lines up with code "4", captioned Sales Receipt, and any value
            // outside 1 to 8 has no entry.
            DataDictionaryAssistantField returnField = new DataDictionaryAssistantField("ae_type", "Type of Entry", "Type of Entry", FieldDataTypes.Integer);
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "NominalPayment", "Nominal Payment", "Nominal Payment"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "NominalReceipt", "Nominal Receipt", "Nominal Receipt"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "SalesRefund", "Sales Refund", "Sales Refund"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "SalesReceipt", "Sales Receipt", "Sales Receipt"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "PurchasePayment", "Purchase Payment", "Purchase Payment"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "PurchaseRefund", "Purchase Refund", "Purchase Refund"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "PayrollPayment", "Payroll Payment", "Payroll Payment"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("8", "BankTransfer", "Bank Transfer", "Bank Transfer"));
            return returnField;
        }
        #endregion

        #endregion
    }
}
