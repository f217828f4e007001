/*
 * Describes the Service Management equipment register table "dmereg" to the data dictionary
 * assistant. It supplies fixed metadata, a lazily built list of column definitions, and the joins
 * that link this table to others. Joins are pushed in from outside through AddJoin after
 * construction, and ParentJoins and ChildJoins filter that one shared list by which end of each
 * join is this instance. The column list is built once, on the first read of Fields, and reused
 * after that.
 */
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Implements IDataDictionaryTable, mostly through explicit interface members, so those members
    /// are reachable only through an interface reference. Fields is the exception and is public on
    /// the class.
    /// </summary>
    public class DmeregTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields. InitialiseFieldList then fills it and it is
        /// never rebuilt, so the column set is fixed for the life of the object.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Holds the database passed to the constructor. It is never reassigned afterwards.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered through AddJoin, whether this table is the parent or the
        /// child end. Joins, ParentJoins and ChildJoins all read from this list.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in the same assembly can create a table model. The parent
        /// database is stored without a null check, and Database returns it exactly as given.
        /// </summary>
        internal DmeregTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates or for whether this table is an end of the join.
        /// Adding the same join twice makes it appear twice in Joins and in the filtered views.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join) { _joins.Add(join); }




        /// <summary>
        /// Returns the database supplied at construction.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        /// <summary>
        /// Exposes every registered join, in the order AddJoin received them.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // Returns the backing list itself, typed as a read-only collection, rather than a
                // copy. Joins added later through AddJoin therefore show up in a reference
                // obtained earlier.
                return _joins;
            }
        }

        /// <summary>
        /// These six members return fixed literals. Every instance reports the same module, short
        /// code, caption and table name, and reports availability in both XRL and Reporting
        /// Services.
        /// </summary>
        string IDataDictionaryTable.Module { get { return "Service Management"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "T"; } }
        string IDataDictionaryTable.Caption { get { return "Equipment Register"; } }
        /// <summary>
        /// Gives the table name in lower case, matching the lower-case column names defined in
        /// InitialiseFieldList.
        /// </summary>
        string IDataDictionaryTable.TableName { get { return "dmereg"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        /// <summary>
        /// Public rather than explicit, so a caller holding a DmeregTableModel reference can read
        /// the columns without casting to the interface.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the list on the first access only. Later reads reuse the same list, so
                // the 97 field objects are created once per table instance.
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the existing list in a new ReadOnlyCollection on each call.
                // Callers cannot add or remove fields through it, and they all see the same
                // underlying field objects.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Joins in which this table is the child, that is, the links from this table up to its
        /// parent tables.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps each join whose ChildTable is this very instance. ToList then takes a
                // snapshot, so unlike Joins the result does not change when AddJoin is called
                // afterwards. A join whose parent and child are both this table appears both here
                // and in ChildJoins.
                return _joins.Where(j => (j.ChildTable == this)).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Joins in which this table is the parent, that is, the links down to tables that depend
        /// on it.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirrors ParentJoins but matches on ParentTable. It also returns a fresh snapshot
                // list each time it is read.
                return _joins.Where(j => (j.ParentTable == this)).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Rebuilds the column definitions from scratch. It is called only from the Fields getter
        /// when the list is still null.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Assigns a new list first, so _fields is no longer null once this method has run.
            _fields = new List<IDataDictionaryField>();

            // Each entry gives the column name, then two display texts, then the column's data
            // type. In every entry here the two texts are identical. The columns are added in
            // ordinal alphabetical order of column name, and Fields returns them in that same
            // order.
            _fields.Add(new DataDictionaryAssistantField("builton", "Built Date", "Built Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("contid", "contid", "contid", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("cost", "Maintenance Cost", "Maintenance Cost", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("created", "Created On", "Created On", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("createdid", "createdid", "createdid", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("cudf1", "User Field 1", "User Field 1", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cudf2", "User Field 2", "User Field 2", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cudf3", "User Field 3", "User Field 3", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cudf4", "User Field 4", "User Field 4", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cudf5", "User Field 5", "User Field 5", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cudf6", "User Field 6", "User Field 6", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cudf7", "User Field 7", "User Field 7", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cudf8", "User Field 8", "User Field 8", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("disposal", "Disposal Requirements", "Disposal Requirements", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("document", "Originating Document Reference", "Originating Document Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("electrreq", "Electrician Required", "Electrician Required", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("eqdesc", "Equipment Desc.", "Equipment Desc.", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("eqtype", "Equipment Type", "Equipment Type", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("equipcode", "Equipment Code", "Equipment Code", FieldDataTypes.String));
            // eregid is labelled "Item" and id is labelled "Id". They are distinct integer
            // columns, and both are listed.
            _fields.Add(new DataDictionaryAssistantField("eregid", "Item", "Item", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("histtext", "histtext", "histtext", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("iareason", "Inactive Reason", "Inactive Reason", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("image", "Image", "Image", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("impdoc", "Imported SOP Document Ref.", "Imported SOP Document Ref.", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("inactive", "Inactive?", "Inactive?", FieldDataTypes.Boolean));
            // The label "N / A" is passed as it stands; the column still appears in Fields like
            // any other.
            _fields.Add(new DataDictionaryAssistantField("invcode", "N / A", "N / A", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ismodel", "Model Record", "Model Record", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("issue", "Issue Number", "Issue Number", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lastdue", "Last Service Due Date", "Last Service Due Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("lastkit", "Last Service Level Kit", "Last Service Level Kit", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lastpmid", "Last Auto Raised PM Id", "Last Auto Raised PM Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("lastserv", "Last Service Date", "Last Service Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("lcost", "Equip Cost Old Val", "Equip Cost Old Val", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("ldate", "Equip price change date", "Equip price change date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("location", "Equipment Location", "Equipment Location", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("locgroup", "Location Group", "Location Group", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lpriceid", "Equip price change by", "Equip price change by", FieldDataTypes.Integer));
            // The twenty lsearch columns are all Boolean and all share one label. Only the column
            // name tells them apart. Because ordering is by string, lsearch10 through lsearch19
            // come before lsearch2.
            _fields.Add(new DataDictionaryAssistantField("lsearch1", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch10", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch11", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch12", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch13", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch14", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch15", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch16", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch17", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch18", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch19", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch2", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch20", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch3", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch4", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch5", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch6", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch7", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch8", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lsearch9", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lvalue", "Equip Charge Old Val", "Equip Charge Old Val", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("madeby", "Manufacturer", "Manufacturer", FieldDataTypes.String));
            // manhours and manreq keep their column names as their labels and are typed as
            // Currency.
            _fields.Add(new DataDictionaryAssistantField("manhours", "manhours", "manhours", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("manreq", "manreq", "manreq", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("modelcode", "Model Code", "Model Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("modelid", "Model ID", "Model ID", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("mtbf", "MTBF Rating", "MTBF Rating", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("mttr", "MTTR Rating", "MTTR Rating", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("nextserv", "Next Service Due Date", "Next Service Due Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("notes", "Notes", "Notes", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("olreason", "On Loan Reason", "On Loan Reason", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("onloan", "On Loan?", "On Loan?", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("ownerid", "ownerid", "ownerid", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("planondue", "Plan On Due Date", "Plan On Due Date", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("prodtype", "Product Type", "Product Type", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("pstk", "Part Code", "Part Code", FieldDataTypes.String));
            // Quantity is declared with the Currency data type rather than Integer.
            _fields.Add(new DataDictionaryAssistantField("quantity", "Quantity Of Items", "Quantity Of Items", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("rfid", "Radio Frequency Tag No.", "Radio Frequency Tag No.", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("serial_no", "Serial Number", "Serial Number", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("servid", "servid", "servid", FieldDataTypes.Integer));
            // The service interval is typed as Currency, and its unit is held separately in the
            // servunit string column.
            _fields.Add(new DataDictionaryAssistantField("servint", "Service Interval (Months)", "Service Interval (Months)", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("servkitseq", "Service Level Kit Sequence", "Service Level Kit Sequence", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("servsched", "Service Schedule", "Service Schedule", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("servunit", "Service Interval Unit", "Service Interval Unit", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("skillgrp", "Skill Group", "Skill Group", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("skills", "Skills", "Skills", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("softrev", "Software Revision Level", "Software Revision Level", FieldDataTypes.String));
            // state is the only column in this table declared with the Char data type.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("tpmdesc", "Third Party Maintenance Desc", "Third Party Maintenance Desc", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("tpmedate", "Third Party Maintenance End", "Third Party Maintenance End", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("tpminv", "Third Party Maintenance Inv No", "Third Party Maintenance Inv No", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("tpmref", "Third Party Maintenance Ref.", "Third Party Maintenance Ref.", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("tpmsdate", "Third Party Maintenance Start", "Third Party Maintenance Start", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("tpmsid", "Third Party Supplier ID", "Third Party Supplier ID", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("tpmval", "Third Party Maintenance Value", "Third Party Maintenance Value", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("value", "Maintenance Charge", "Maintenance Charge", FieldDataTypes.Currency));
            // This is the last of the 97 columns, so Fields.Count is 97 once the list is built.
            // Any column added here changes that count for every caller.
            _fields.Add(new DataDictionaryAssistantField("warrdate", "Warranty Expiry Date", "Warranty Expiry Date", FieldDataTypes.Date));


        }
    }
}
