/*
 * Describes the Sales Ledger "salloc" table, captioned Allocations, to the data dictionary: fixed
 * module and name strings, flags that make it available in XRL and Reporting Services, and a list
 * of 22 column descriptions built on first use. Three of those columns carry shortlists of coded
 * values, built by the Field_ helper methods that InitialiseFieldList calls at their place in the
 * list. The parent database is given at construction, and joins are added afterwards through
 * AddJoin. ParentJoins and ChildJoins are filtered from that single join list on every read.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class SallocTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, so the 22 descriptions and their shortlists are
        /// built only if some caller asks for them, and only once.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// One list for joins in either direction; which end holds this instance decides whether a
        /// join counts as a parent or a child join.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Hands out the live list, not a copy, so later AddJoin calls are visible through a
            // collection obtained earlier.
            get { return _joins; }
        }

        internal SallocTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }


        /// <summary>
        /// Appends without checking for duplicates or for whether this table is an end of the join.
        /// A join added twice is listed twice, and a join between two other tables appears only in
        /// Joins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }


        string IDataDictionaryTable.Module
        {
            get
            {
                return "Sales Ledger";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "S";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Allocations";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "salloc";
            }
        }
		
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
		
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                // The cached list is wrapped in a fresh read-only view on each read; the field
                // objects themselves are shared between reads.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Joins where this table is the child, matched by reference; ToList snapshots the
                // result, so it does not track later AddJoin calls.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Same filter with the ends swapped: joins in which this table is the parent.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        private void InitialiseFieldList()
        {
            // Columns are added in alphabetical order of column name, with al_adjsv, al_payind and
            // al_type built by helpers so their shortlists are attached before the field enters
            // the list.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("al_account", "Account", "Account", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("al_acnt", "Bank Account", "Bank Account", FieldDataTypes.Text));
            // Each helper returns a new field object, so repeated builds would never share
            // shortlist entries.
            _fields.Add(Field_al_adjsv());
            _fields.Add(new DataDictionaryAssistantField("al_advind", "Advanced Indicator", "Advanced Indicator", FieldDataTypes.YesNo));
            _fields.Add(new DataDictionaryAssistantField("al_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("al_date", "Date", "Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("al_fcurr", "F.Currency", "F.Currency", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("al_fdec", "F.Decimal Plc", "F.Decimal Plc", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("al_fval", "Foreign Value", "Foreign Value", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("al_payday", "Paid Date", "Paid Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("al_payflag", "Paid Flag", "Paid Flag", FieldDataTypes.Numeric));
            _fields.Add(Field_al_payind());
            _fields.Add(new DataDictionaryAssistantField("al_preprd", "Previous Period Indicator", "Previous Period Indicator", FieldDataTypes.YesNo));
            _fields.Add(new DataDictionaryAssistantField("al_ref1", "Reference", "Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("al_ref2", "Second Reference", "Second Reference", FieldDataTypes.Text));
            _fields.Add(Field_al_type());
            _fields.Add(new DataDictionaryAssistantField("al_unique", "Unique Field", "Unique Field", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("al_val", "Value", "Value", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Logical));

        }
        /// <summary>
        /// Builds the al_adjsv field. It is numeric, yet its shortlist codes are the strings "0",
        /// "1" and "2", so a stored value of 2 matches the "2" entry only when read as text.
        /// </summary>
        private DataDictionaryAssistantField Field_al_adjsv()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("al_adjsv", "Sett. Disc. VAT Adj.", "Sett. Disc. VAT Adj.", FieldDataTypes.Numeric);
            // Each entry passes a code string, a name without spaces and two display texts;
            // entries are added in code order.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NoAdjustment", "No Adjustment", "No Adjustment"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "SettDiscVATAdjustment", "Settlement DiscountountVAT Adjustment", "Settlement DiscountountVAT Adjustment"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "GeneralVATAdjustment", "General VAT Adjustment", "General VAT Adjustment"));
            return field;
        }
        /// <summary>
        /// Builds the text field al_payind with four one-letter codes. The codes are scoped to this
        /// field: "A", "B" and "F" also appear under al_type with other meanings.
        /// </summary>
        private DataDictionaryAssistantField Field_al_payind()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("al_payind", "Paid Indicator", "Paid Indicator", FieldDataTypes.Text);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Alloc", "Alloc", "Alloc"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "Balance", "Balance", "Balance"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Paid", "Paid", "Paid"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "FinalReceipt", "Final receipt", "Final receipt"));
            return field;
        }
        /// <summary>
        /// Builds the text field al_type with seven one-letter codes. For example, "C" is listed
        /// with the name CreditNote and the text "Cr.Note", and "F" here means Refund rather than
        /// the final receipt it means under al_payind.
        /// </summary>
        private DataDictionaryAssistantField Field_al_type()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("al_type", "Type", "Type", FieldDataTypes.Text);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "Invoice", "Invoice", "Invoice"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "CreditNote", "Cr.Note", "Cr.Note"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Adjust", "Adjust", "Adjust"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "Receipt", "Receipt", "Receipt"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "Discount", "Discount", "Discount"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "Refund", "Refund", "Refund"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "BroughtForward", "Brought Forward", "Brought Forward"));
            return field;
        }
    }
}
