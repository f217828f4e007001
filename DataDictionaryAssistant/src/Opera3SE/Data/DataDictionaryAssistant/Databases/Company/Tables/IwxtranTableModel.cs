/*
 * Describes the iwxtran table to the data dictionary, with fixed metadata, a column list built on
 * first read and the joins registered against it. An owning database passes itself to the internal
 * constructor and then calls AddJoin for each join that touches this table. ParentJoins and
 * ChildJoins both filter that one join list by which side of each join this instance is on. The
 * table is flagged unavailable in both XRL and Reporting Services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class IwxtranTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Left null until Fields is first read, so the field objects are only created when
        /// something asks for them.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Every join added through AddJoin, whether this table is the parent or the child side of
        /// it; no duplicate check is made.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// The database is stored as given and handed back unchanged by the Database property.
        /// </summary>
        internal IwxtranTableModel(IDataDictionaryDatabase parentDatabase)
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
            get { return _joins; }
        }
        string IDataDictionaryTable.Module
        {
            get { return "Web Xchange"; }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "\\"; }
        }
        string IDataDictionaryTable.Caption
        {
            get { return "Mobile Order Details"; }
        }
        string IDataDictionaryTable.TableName
        {
            get { return "iwxtran"; }
        }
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
                // Lazy build: the first read fills _fields, and later reads reuse that same list.
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the live list rather than copying it, so callers cannot add or
                // remove columns through this property.
                return _fields.AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Compares by reference, so a join counts here when this instance is its child table.
            // ToList copies the matches, so a collection already returned does not pick up joins
            // added later.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Mirror of ParentJoins, keeping joins whose parent table is this instance; a join
            // with this table on both sides would appear in both views.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // Columns are added in alphabetical order of column name, so Fields returns them in
            // that order.
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Autoincrement));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_desc", "Description", "Description", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_disc", "Discount", "Discount", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_dovr", "Discount ovr.", "Discount ovr.", FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_due", "Due date", "Due date", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_exvat", "Total exc. VAT", "Total exc. VAT", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_factor", "Factor", "Factor", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_memo", "Memo", "Memo", FieldDataTypes.Binary));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_odisc", "Overall disc.", "Overall disc.", FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_ordisc", "Original discount", "Original discount", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_orprice", "Original item price", "Original item price", FieldDataTypes.Numeric));
            // iu_parent is given the same Autoincrement type as id.
            _fields.Add(new Core.DataDictionaryAssistantField("iu_parent", "Parent ID", "Parent ID", FieldDataTypes.Autoincrement));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_povr", "Price ovr.", "Price ovr.", FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_prdps", "Price decimals", "Price decimals", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_price", "Item price", "Item price", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_qtdps", "Quantity decimals", "Quantity decimals", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_quan", "Line quantity", "Line quantity", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_sdisc", "Sett. disc.", "Sett. disc.", FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_stock", "Stock reference", "Stock reference", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("iu_valdps", "Value decimals", "Value decimals", FieldDataTypes.Numeric));
            // state is the only column here typed Logical, while flag columns such as iu_dovr use
            // Boolean.
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Logical));
        }
    }
}
