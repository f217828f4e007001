/*
 * Describes the payroll nominal transfer table "wnoml" to the data dictionary, giving fixed table
 * metadata, a column list built on first use and the joins registered on it. A parent database
 * passes itself to the internal constructor and then adds joins through AddJoin. The join
 * properties all read that same list, so a join added later shows up in every later read. The
 * column list is built the first time Fields is read and kept from then on. Two of its columns
 * carry short lists that map stored codes to display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WnomlTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once and the
        /// same list is reused afterwards.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join handed to AddJoin, in the order added and whichever side this table is
        /// on; ParentJoins and ChildJoins filter it on each read.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();


        /// <summary>
        /// Internal, so instances are made only within this assembly; the database given here is
        /// what the Database property returns unchanged.
        /// </summary>
        internal WnomlTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for null or duplicates, so a join added twice is listed twice
        /// in Joins and in whichever filtered view matches it.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }



        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        /// <summary>
        /// Returns the backing list itself rather than a copy, so a caller holding it also sees
        /// joins added later through AddJoin.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }



        string IDataDictionaryTable.Module { get { return ("Payroll"); } }

        string IDataDictionaryTable.ModuleShortCode { get { return ("W"); } }

        string IDataDictionaryTable.Caption { get { return ("Nominal Transfer"); } }

        string IDataDictionaryTable.TableName { get { return ("wnoml"); } }

        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }

        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the list on the first read only; every call then returns a new read-only
                // wrapper over that same list, so callers cannot add or remove columns through it.
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Compares by reference, so a join counts here only when its ChildTable is this very
        /// instance. A join naming this table on both sides appears in both ParentJoins and
        /// ChildJoins, and one naming it on neither side is in neither. Each read makes a fresh
        /// list.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => (j.ChildTable == this)).ToList().AsReadOnly(); } } // Joins where this table is the child in the join

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => (j.ParentTable == this)).ToList().AsReadOnly(); } } // Joins where this tables is the parent in the join

        /// <summary>
        /// Columns are added in a fixed order, and Fields exposes them in that order: the four
        /// common columns first, then the wx_ columns sorted by name. The two coded columns are
        /// built by helper methods, so their short lists are attached before they are added.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.NaturalNumber));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.LotusText));
            _fields.Add(new DataDictionaryAssistantField("wx_comment", "Comment", "Comment", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wx_date", "Date", "Date", FieldDataTypes.Date));
            _fields.Add(Field_wx_done());
            _fields.Add(new DataDictionaryAssistantField("wx_fcdec", "FC.Decimal Places", "FC.Decimal Places", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("wx_fcmult", "FC.Multiply", "FC.Multiply", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wx_fcrate", "Exchange Rate", "Exchange Rate", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("wx_fcurr", "Currency", "Currency", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wx_fvalue", "Foreign Value", "Foreign Value", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("wx_job", "Nominal Department", "Nominal Department", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wx_jrnl", "Journal Number", "Journal Number", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("wx_nacnt", "Account", "Account", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wx_ncntr", "Cost Centre", "Cost Centre", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wx_nlpdate", "NL Posting Date", "NL Posting Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wx_project", "Nominal Project", "Nominal Project", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wx_srcco", "Source Company", "Source Company", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wx_tref", "Reference", "Reference", FieldDataTypes.String));
            _fields.Add(Field_wx_type());
            _fields.Add(new DataDictionaryAssistantField("wx_unique", "Unique ID", "Unique ID", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wx_value", "Value", "Value", FieldDataTypes.Integer));
        }

        /// <summary>
        /// Three entries map stored codes to text: both a blank value and "N" show as No, and "Y"
        /// shows as Yes, so an empty column reads as No.
        /// </summary>
        private DataDictionaryAssistantField Field_wx_done()
        {
            DataDictionaryAssistantField fld = new DataDictionaryAssistantField("wx_done", "Transferred", "Transferred", FieldDataTypes.String);
            fld.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            fld.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            fld.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return fld;
        }

        /// <summary>
        /// Maps a one-letter stored code to a module name, for example "J" to Journal and "W" to
        /// Payroll; a code not listed here has no short-list entry.
        /// </summary>
        private DataDictionaryAssistantField Field_wx_type()
        {
            DataDictionaryAssistantField fld = new DataDictionaryAssistantField("wx_type", "Type", "Type", FieldDataTypes.String);
            fld.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "CashBook", "CashB", "CashB"));
            fld.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "BroughtForward", "Brought Forward", "Brought Forward"));
            fld.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "Stock", "Stock", "Stock"));
            fld.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "Asset", "Asset", "Asset"));
            fld.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("J", "Journal", "Journal", "Journal"));
            fld.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Purchase", "Purch", "Purch"));
            fld.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "Sales", "Sales", "Sales"));
            fld.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "Payroll", "Payroll", "Payroll"));
            return fld;
        }
    }
}
