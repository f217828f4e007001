/*
 * Describes the dmline table for the data dictionary. It holds a fixed module, caption, table name
 * and availability flags, a field list built on first use, and a join list filled by internal
 * callers. The database and joins come from outside: the constructor takes the parent database,
 * and AddJoin is then called for each relationship. Joins and ParentJoins/ChildJoins read the same
 * list, so what they return depends on how many AddJoin calls have run before the read.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmlineTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read, when InitialiseFieldList fills it with 44 descriptors;
        /// it is never rebuilt after that.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set from the constructor argument and returned unchanged by Database.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty and only grows through AddJoin. It holds joins where this table is the
        /// parent, the child or both sides, and ParentJoins/ChildJoins tell them apart by
        /// filtering.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #region Constructors

        /// <summary>
        /// Internal, so only code in this assembly creates the model. The database is stored as
        /// given, with no null check.
        /// </summary>
        internal DmlineTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends with no duplicate check, so adding the same join twice makes it appear twice in
        /// Joins and in whichever filtered view matches it.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion
        #region IDataDictionaryTable Implementation

        /// <summary>
        /// Explicit interface members like this one can only be reached through an
        /// IDataDictionaryTable reference, not through the class type.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Returns the live list rather than a copy, so joins added later show up through a
        /// collection that was fetched earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        /// <summary>
        /// Module name and short code are constants, so every instance reports the same module
        /// regardless of its database.
        /// </summary>
        string IDataDictionaryTable.Module => "Purchase Order Processing";
        string IDataDictionaryTable.ModuleShortCode => "D";
        string IDataDictionaryTable.Caption => "Model Order Lines";
        string IDataDictionaryTable.TableName => "dmline";
        /// <summary>
        /// Both availability flags are fixed at true.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        #endregion
        #region Public Methods

        /// <summary>
        /// Public rather than explicit, so it is reachable through both the class and the
        /// interface. The first read builds the list. AsReadOnly wraps the same list, so callers
        /// cannot add to it and nothing is copied.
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

        #endregion

        /// <summary>
        /// Selects the joins where this instance is the child side, matched by reference with ==.
        /// ToList takes a snapshot, so joins added afterwards are not in a result already returned.
        /// A join whose parent and child are both this table appears here and in ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Mirror of ParentJoins: keeps the joins whose parent side is this instance. For example,
        /// a join with this table as parent and another table as child appears here only.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #region Private Methods

        /// <summary>
        /// Only called while _fields is null. Each descriptor gets the column name, the same text
        /// for both caption arguments, and a FieldDataTypes value. The order of the Add calls is
        /// the order callers see in Fields.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // datecreated/datemodified and the later sq_crdate/sq_amdate are separate columns,
            // each with its own descriptor, even though their captions are alike.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("do_account", "Supplier Account", "Supplier Account", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_cnref", "Stock Reference", "Stock Reference", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_comment", "Comment For Receipt", "Comment For Receipt", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_currcy", "Currency", "Currency", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_cwcode", "Intended Warehouse", "Intended Warehouse", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_delref", "Delivery Reference", "Delivery Reference", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_desc", "Description", "Description", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_discp", "Discount Percentage", "Discount Percentage", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("do_discv", "Discounted Value", "Discounted Value", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("do_dmline", "Model Line", "Model Line", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("do_dmref", "Model Reference", "Model Reference", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_dplace", "Decimal Places", "Decimal Places", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("do_extend", "Extended Warehouse", "Extended Warehouse", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("do_fundec", "Foreign Unit Decimal", "Foreign Unit Decimal", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("do_jccode", "Cost Code", "Cost Code", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_jcstdoc", "Job", "Job", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_jline", "Job Line", "Job Line", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_jlineid", "Job Line ID", "Job Line ID", FieldDataTypes.Numeric));
            // The column name and caption are kept as given; the caption is the text that reaches
            // users.
            _fields.Add(new DataDictionaryAssistantField("do_job", "Nominal Department", "Nominal Department", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_jphase", "Phase", "Phase", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_ledger", "Ledger Account", "Ledger Account", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_orddso", "Apply Overall Disc.", "Apply Overall Disc.", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField("do_price", "Price", "Price", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("do_project", "Nominal Project", "Nominal Project", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_quodat", "Date Quote Obtained", "Date Quote Obtained", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("do_quoted", "Quote Obtained", "Quote Obtained", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField("do_reqdat", "Date Required", "Date Required", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("do_reqqty", "Quantity Required", "Quantity Required", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("do_reqqua", "Quality Required", "Quality Required", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_suppcde", "Supply Code", "Supply Code", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_supref", "Supplier's Stock Ref", "Supplier's Stock Ref", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("do_value", "Value", "Value", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
            // The time columns are typed Char, not Date, so any time value stays as text.
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes.Memo));
            // The only Blob-typed column, added last, so it is the final entry in Fields.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
        }

        #endregion
    }
}
