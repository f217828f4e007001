/*
 * Describes the "ndetail" table to the data dictionary: its module, caption, table name and
 * availability flags are fixed values, while its field list and joins are built at run time. The
 * field list is not created until Fields is first read, and three of its fields carry shortlists
 * of coded values made by helper methods. Every join is kept in one list, and the parent and child
 * views filter that list by which side of the join points at this instance. The owning database
 * passes itself to the constructor and registers joins through AddJoin.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class NdetailTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, when InitialiseFieldList fills it; null therefore
        /// means "not built yet", and the list is never rebuilt after that.
        /// </summary>
        List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set only by the constructor to whatever database was passed in, without a null check.
        /// </summary>
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds joins on both sides, where this table is the parent and where it is the child. It
        /// is created with the instance, so AddJoin works straight after construction.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in this assembly can create the table and give it its parent
        /// database.
        /// </summary>
        internal NdetailTableModel(IDataDictionaryDatabase parentDatabase)
            :base()
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates. The same join added twice appears twice in
        /// Joins and in whichever of ParentJoins or ChildJoins it matches.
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
        /// Hands back the list itself behind a read-only interface, so joins added later also show
        /// up in a collection a caller already holds.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// These descriptive members are explicit interface implementations. They can be read only
        /// through an IDataDictionaryTable reference, not through a NdetailTableModel variable.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "Nominal Ledger"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "N"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Nominal Tran. Detail"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "ndetail"; }
        }

        /// <summary>
        /// Both availability flags are constant true for this table.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The only public member here that is not an explicit interface implementation. Each read
        /// wraps the same cached list in a new read-only view without copying it.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Gives the joins in which this table is the child, that is, the links up to its parents.
        /// The comparison is by reference on the interface type, and ToList takes a snapshot, so
        /// joins added afterwards are not in a collection already returned.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// The mirror of ParentJoins. For example, a join whose ParentTable is this instance and
        /// whose ChildTable is another table appears here and not in ParentJoins; a join with this
        /// table on both sides would appear in both.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Builds fields in a fixed order that callers see: audit and id columns first, then the
        /// nt_ columns in alphabetical order, then state. Each plain field gets its column name,
        /// the same text twice as its two captions, and a data type.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoNumber));
            _fields.Add(new DataDictionaryAssistantField("nt_acnt", "Account", "Account", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nt_cdesc", "Item description", "Item description", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nt_cmnt", "Comment", "Comment", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nt_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nt_consol", "Consolidated", "Consolidated", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("nt_distrib", "By distribution", "By distribution", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("nt_entr", "Entry Date", "Entry Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("nt_fcdec", "FC.Decimals", "FC.Decimals", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("nt_fcmult", "FC.Multiply", "FC.Multiply", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("nt_fcrate", "Exchange Rate", "Exchange Rate", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("nt_fcurr", "Currency", "Currency", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nt_fvalue", "Foreign Value", "Foreign Value", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("nt_inp", "Input By", "Input By", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nt_job", "Nominal Department", "Nominal Department", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nt_jrnl", "Journal Number", "Journal Number", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("nt_period", "Period", "Period", FieldDataTypes.Integer));
            // Built by a helper so that its coded shortlist can be attached before it is added.
            _fields.Add(Field_nt_perpost());
            _fields.Add(new DataDictionaryAssistantField("nt_posttyp", "Ledger Transaction Type", "Ledger Transaction Type", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nt_prevyr", "Prev Year Transact", "Prev Year Transact", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("nt_project", "Nominal Project", "Nominal Project", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nt_pstgrp", "Posting Group", "Posting Group", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("nt_pstid", "Posting ID", "Posting ID", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nt_recjrnl", "Rectified Journal Number", "Rectified Journal Number", FieldDataTypes.Integer));
            // Also built by a helper, for its shortlist of rectification codes.
            _fields.Add(Field_nt_rectify());
            _fields.Add(new DataDictionaryAssistantField("nt_recurr", "Recurring Jrnl", "Recurring Jrnl", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("nt_ref", "Reference", "Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nt_rvrse", "Reversing Jrnl", "Reversing Jrnl", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("nt_srcco", "Source Company", "Source Company", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nt_subt", "SubType", "SubType", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nt_trnref", "Trans. Reference", "Trans. Reference", FieldDataTypes.Text));
            // Also built by a helper, for its shortlist of letter codes.
            _fields.Add(Field_nt_trtype());
            _fields.Add(new DataDictionaryAssistantField("nt_type", "Type", "Type", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nt_value", "Value", "Value", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("nt_vatanal", "VAT Analysis", "VAT Analysis", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("nt_year", "Year", "Year", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Byte));
        }

        /// <summary>
        /// Each shortlist entry takes the stored code as a string, an identifier-style name and two
        /// display texts. Here the codes run "0" to "3" even though the field type is Integer.
        /// </summary>
        private DataDictionaryAssistantField Field_nt_perpost()
        {
            var returnResult = new DataDictionaryAssistantField("nt_perpost", "Period Posted To Ind.", "Period Posted To Ind.", FieldDataTypes.Integer);
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "CurrentPeriod", "Current period", "Current period"));
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "PriorPeriod", "Prior period", "Prior period"));
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "NextPeriod", "Next period", "Next period"));
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "MoreThanOnePeriodAdvance", "More than one period advance", "More than one period advance"));
            return returnResult;
        }

        /// <summary>
        /// An Integer field with codes "0" to "4". A stored value outside that range has no
        /// matching shortlist entry.
        /// </summary>
        private DataDictionaryAssistantField Field_nt_rectify()
        {
            var returnResult = new DataDictionaryAssistantField("nt_rectify", "Rectification", "Rectification", FieldDataTypes.Integer);
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "Standard", "Standard", "Standard"));
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Rectified", "Rectified", "Rectified"));
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Reversal", "Reversal", "Reversal"));
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Reposting", "Reposting", "Reposting"));
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "Reanalysed", "Reanalysed", "Reanalysed"));
            return returnResult;
        }

        /// <summary>
        /// A Text field whose codes are single letters. The letters are not contiguous (A, B, C, F,
        /// J, P, S, W), so a value such as "D" has no shortlist entry.
        /// </summary>
        private DataDictionaryAssistantField Field_nt_trtype()
        {
            var returnResult = new DataDictionaryAssistantField("nt_trtype", "Trans Type", "Trans Type", FieldDataTypes.Text);
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "CashBook", "CashBook", "CashBook"));
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "BroughtForward", "Brought Forward", "Brought Forward"));
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "Stock", "Stock", "Stock"));
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "Asset", "Asset", "Asset"));
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("J", "Journal", "Journal", "Journal"));
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Purchase", "Purchase", "Purchase"));
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "Sales", "Sales", "Sales"));
            returnResult.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "Payroll", "Payroll", "Payroll"));
            return returnResult;
        }
    }
}
