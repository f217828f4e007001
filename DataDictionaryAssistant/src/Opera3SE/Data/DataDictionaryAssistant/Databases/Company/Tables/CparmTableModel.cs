/*
 * Describes the Stock Control `cparm` table to the data dictionary. Fixed table metadata comes
 * from explicit interface members. The field list is built on the first read of Fields and then
 * reused. Joins on either side of the table go into one list through AddJoin, and ParentJoins and
 * ChildJoins filter that list on every read by which side of each join this table sits on. Joins
 * added after a ParentJoins or ChildJoins read are not in that earlier result, because each read
 * returns a fresh copy.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System.Collections.Generic;
    using System.Linq;

    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

    /// <summary>
    /// Table model representing the `cparm` table in Opera 3 Stock Control.
    /// Stores configuration for the Stock module.
    /// </summary>
    public class CparmTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once and later
        /// reads reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set only by the constructor and returned unchanged by the Database member.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds joins where this table is the parent, the child or both; the reference never
        /// changes but the contents grow through AddJoin.
        /// </summary>
        private readonly List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// The parent database is stored without a null check, so a null here is later returned
        /// as-is by Database.
        /// </summary>
        internal CparmTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends with no duplicate check, so a join added twice appears twice in Joins and in the
        /// matching ParentJoins or ChildJoins result.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// These members are explicit interface implementations, so they can be reached only
        /// through an IDataDictionaryTable reference, unlike the public Fields.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;
        /// <summary>
        /// Returns the live list itself, so joins added later show up through a reference obtained
        /// earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;
        string IDataDictionaryTable.Module => "Stock Control";
        string IDataDictionaryTable.ModuleShortCode => "C";
        string IDataDictionaryTable.Caption => "Stock Parameters";
        string IDataDictionaryTable.TableName => "cparm";
        /// <summary>
        /// Both availability flags are fixed at false for this table.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL => false;
        bool IDataDictionaryTable.IsAvailableInReportingServices => false;

        /// <summary>
        /// Fields is public, so it is readable from the class type as well as through the
        /// interface.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Lazy build: the field objects are created on the first read only.
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the cached list without copying it, so each read gets a new
                // wrapper over the same field objects.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Joins whose ChildTable is this instance, meaning the joins that lead to parent tables;
        /// the == test on interface types compares references, and ToList takes a snapshot on each
        /// read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins =>
            _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// The mirror of ParentJoins. A join whose parent and child are both this table appears in
        /// both results.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins =>
            _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Fields are added in column-name order, from cp_asgnrct to state, and callers see them in
        /// that order, so a new field should be inserted at its place in the sequence.
        /// </summary>
        private void InitialiseFieldList()
        {
            // A fresh list is built here, and it is only reached while _fields is null.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(Field_cp_asgnrct());
            _fields.Add(Field_cp_bmisal());
            _fields.Add(Field_cp_bmjccst());
            _fields.Add(Field_cp_bomlev());
            // The second and third arguments repeat the same text for every field built in this
            // method.
            _fields.Add(new DataDictionaryAssistantField("cp_defware", "Def.Link Warehouse", "Def.Link Warehouse", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cp_frcgrn", "Force Quarantine Warehouse", "Force Quarantine Warehouse", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("cp_grnref", "Goods Received Note", "Goods Received Note", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cp_incdormant", "Include Dormant Items", "Include Dormant Items", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("cp_keeptrc", "Keep Trace Items", "Keep Trace Items", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("cp_locflag", "Use Multi-Warehouse", "Use Multi-Warehouse", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("cp_nlcoid", "Stock - Nominal Link", "Stock - Nominal Link", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cp_opawarn", "Warn if Posting Non Current", "Warn if Posting Non Current", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("cp_process", "Special Process", "Special Process", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cp_qrnrel", "Auto Release From Quarantine", "Auto Release From Quarantine", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("cp_rtnwip", "Returns at Component WIP", "Returns at Component WIP", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("cp_rtvref", "Return To Vendor", "Return To Vendor", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cp_showqty", "Show Quantity", "Show Quantity", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("cp_showrf1", "Show Search Ref. 1", "Show Search Ref. 1", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("cp_showrf2", "Show Search Ref. 2", "Show Search Ref. 2", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("cp_showsp", "Show Selling Price", "Show Selling Price", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("cp_subwko", "Sub Works Order", "Sub Works Order", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("cp_takepr", "Stocktake Profile Code", "Stocktake Profile Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cp_track", "Track Stock History", "Track Stock History", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("cp_wipvtrc", "WIP Val. at Trace. Cost", "WIP Val. at Trace. Cost", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("cp_woprint", "Print Works Order", "Print Works Order", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("cp_woref", "Works Order Number", "Works Order Number", FieldDataTypes.Text));
            // The last four columns are not prefixed with cp_ and are typed as DateTime, Guid and
            // Varbinary.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Varbinary));
        }

        /// <summary>
        /// Builds an Integer field whose allowed values are given as shortlist entries. For
        /// example, a stored 2 matches the entry named PromptForAssignment.
        /// </summary>
        private DataDictionaryAssistantField Field_cp_asgnrct()
        {
            var field = new DataDictionaryAssistantField("cp_asgnrct", "Prompt Assignment", "Prompt Assignment", FieldDataTypes.Integer);
            // Shortlist arguments are the stored code as a string, an identifier-style name, then
            // two identical display texts; the codes are strings even though the field type is
            // Integer.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "DontPrompt", "Dont Prompt", "Dont Prompt"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "PromptForAssignment", "Prompt for Assignment", "Prompt for Assignment"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "DontPromptButAssignDirect", "Dont Prompt but Assign Direct", "Dont Prompt but Assign Direct"));
            return field;
        }

        private DataDictionaryAssistantField Field_cp_bmisal()
        {
            var field = new DataDictionaryAssistantField("cp_bmisal", "BOM Issue/Alloc", "BOM Issue/Alloc", FieldDataTypes.Text);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "AllocateStockOnCreationWorksOrder", "Allocate stock on creation Works Order", "Allocate stock on creation Works Order"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "IssueStockToWIPOnCreationOfWorksOrder", "issue stock to WIP on creation of Works Order", "issue stock to WIP on creation of Works Order"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("O", "OrderOnCreationOfWorksOrder", "Order on creation of Works Order", "Order on creation of Works Order"));
            return field;
        }

        private DataDictionaryAssistantField Field_cp_bmjccst()
        {
            // Same shape as Field_cp_asgnrct: an Integer field with string codes "1" to "3".
            var field = new DataDictionaryAssistantField("cp_bmjccst", "BOM Costing Cost", "BOM Costing Cost", FieldDataTypes.Integer);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "StockItemsCostPrice", "Stock items cost price", "Stock items cost price"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "MaterialCostPrice", "Material cost price", "Material cost price"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "TotalOfMaterialAndLabourPrice", "Total of material and labour price.", "Total of material and labour price."));
            return field;
        }

        private DataDictionaryAssistantField Field_cp_bomlev()
        {
            // A Text field with the single-letter codes B, H and T; entries are listed in code
            // order, as in the other shortlist builders.
            var field = new DataDictionaryAssistantField("cp_bomlev", "BOM Issue Level", "BOM Issue Level", FieldDataTypes.Text);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "BottomLevel", "Bottom level", "Bottom level"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "HighestLevel", "Highest level", "Highest level"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("T", "TopLevel", "Top level", "Top level"));
            return field;
        }
    }
}
