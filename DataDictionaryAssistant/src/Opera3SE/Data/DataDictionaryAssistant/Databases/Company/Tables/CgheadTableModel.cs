/*
 * Describes the stock control G.R.N. header table "cghead" to the data dictionary by implementing
 * IDataDictionaryTable. Fixed metadata comes from explicit interface properties. Fields builds its
 * column list lazily on first read and reuses it afterwards. Joins are pushed in by the owning
 * assembly through AddJoin, and ParentJoins and ChildJoins filter that one list by which side of
 * each join is this instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;using System.Collections.Generic;using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class CgheadTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; after InitialiseFieldList fills it, every later
        /// read reuses the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join that involves this table, whichever side it is on. AddJoin appends
        /// without checking for duplicates, so a join added twice shows up twice here and in the
        /// filtered lists.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in this assembly can create the model; the database passed in is
        /// what the Database property hands back.
        /// </summary>
        internal CgheadTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the backing list itself rather than a snapshot, so joins added later through
            // AddJoin become visible to anyone holding this collection.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Stock Control"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "C"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "G.R.N. Header"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "cghead"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        /// <summary>
        /// Unlike the other members, this is public rather than an explicit interface
        /// implementation, so it can be read through the class type as well as the interface.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the list, so callers cannot add or remove fields through the
                // returned collection.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // A join counts as a parent join when this table is its child side, compared by
            // reference with this. A join whose parent and child are both this instance would
            // appear in both ParentJoins and ChildJoins.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // A new list is built on every read, so the result does not change if joins are added
            // afterwards.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // Fields are added in alphabetical order of column name, and Fields returns them in
            // that same order.
            _fields = new List<IDataDictionaryField>();
            // ch_creator goes through a helper because, unlike the plain columns, it also carries
            // shortlist values.
            _fields.Add(Field_ch_creator());
            _fields.Add(new DataDictionaryAssistantField("ch_date", "Delivery Date", "Delivery Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("ch_dcref", "Carrier Reference", "Carrier Reference", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("ch_delchg", "Delivery Charge", "Delivery Charge", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("ch_dref", "Delivery Ref.", "Delivery Ref.", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("ch_ref", "GRN Reference", "GRN Reference", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("ch_shipref", "Shipping Ref.", "Shipping Ref.", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("ch_status", "Status", "Status", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("ch_time", "Delivery Time", "Delivery Time", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("ch_user", "Receiver's User Id", "Receiver's User Id", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("ch_vat", "Delivery VAT", "Delivery VAT", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Identity));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        }

        /// <summary>
        /// Builds the ch_creator Character column and attaches four shortlist values, in the order
        /// they are added.
        /// </summary>
        private DataDictionaryAssistantField Field_ch_creator()
        {
            DataDictionaryAssistantField f = new DataDictionaryAssistantField("ch_creator", "GRN Originator", "GRN Originator", FieldDataTypes.Character);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "DirectReceipt", "Direct Receipt", "Direct Receipt"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("DRCPT", "DirectReceipts", "Direct Receipts", "Direct Receipts"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("DGRN", "GRNReceipts", "GRN Receipts", "GRN Receipts"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("DPOP", "POPReceipts", "POP Receipts", "POP Receipts"));
            return f;
        }
    }
}
