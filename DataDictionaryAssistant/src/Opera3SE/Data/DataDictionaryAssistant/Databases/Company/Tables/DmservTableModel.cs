/*
 * Describes the service-contract table, named by its table name "dmserv", as one entry in the data
 * dictionary, behind the IDataDictionaryTable interface. Code in the same assembly creates it for
 * its parent database and then registers joins with AddJoin. Those joins are shared by the Joins,
 * ParentJoins and ChildJoins views. The column list is built once, on the first read of Fields,
 * and is then reused. Everything else the interface asks for is a fixed value, so instances differ
 * only in their database and the joins added to them.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmservTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields calls InitialiseFieldList; the null check
        /// there is what makes the build happen only once.
        /// </summary>
        List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set once by the constructor and handed back unchanged by the Database property.
        /// </summary>
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered through AddJoin, whichever side of the join this table is
        /// on. The join-related properties all read this one list.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in this assembly can create the table and tie it to its database;
        /// the database is stored as given, without checks.
        /// </summary>
        internal DmservTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates or nulls, so adding the same join twice makes it
        /// appear twice in Joins and in the filtered views. A null join would fail later, when
        /// ParentJoins or ChildJoins reads its table properties.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Explicit interface members such as this one can be reached only through an
        /// IDataDictionaryTable reference, not through a DmservTableModel variable.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database { get => _database; }

        /// <summary>
        /// Returns the live list rather than a copy, so joins added after this call also show up in
        /// the collection the caller holds.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get => _joins; }

        /// <summary>
        /// The module name, its one-letter short code, the caption and the table name are
        /// constants, the same for every instance.
        /// </summary>
        string IDataDictionaryTable.Module => "Service Management";

        string IDataDictionaryTable.ModuleShortCode => "T";

        string IDataDictionaryTable.Caption => "Service Contracts";

        string IDataDictionaryTable.TableName => "dmserv";

        /// <summary>
        /// Both availability flags are fixed at true, so this table is always offered to XRL and to
        /// Reporting Services.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL => true;

        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        /// <summary>
        /// Public, unlike the other members, so it can be read through the class as well as through
        /// the interface. Each read wraps the same cached list in a new read-only view, so callers
        /// cannot add or remove fields through it.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields { get {
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            } } 

        /// <summary>
        /// Picks the joins in which this instance is the child table, meaning the joins that lead
        /// up to a parent table. ToList takes a snapshot, so joins added later are missing from a
        /// collection already returned.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get => _joins.Where(j =>j.ChildTable==this).ToList().AsReadOnly(); }

        /// <summary>
        /// The reverse filter to ParentJoins: it keeps the joins in which this instance is the
        /// parent. A join whose parent and child are both this table passes both filters and so
        /// appears in both collections.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }

        /// <summary>
        /// Builds 93 entries, one per column, in a fixed order. The first argument is the column
        /// name, and the same caption text is passed twice after it. The sort is plain string order
        /// on the column name, so the numbered columns run lsearch1, lsearch10 to lsearch19,
        /// lsearch2, lsearch20, lsearch3 and so on.
        /// </summary>
        void InitialiseFieldList()
        {
          // A new list is assigned before anything is added, so a second call would throw away the
          // first list rather than add to it.
          _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("billbasis", "Billing Basis", "Billing Basis", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("billto", "Bill Contract To", "Bill Contract To", FieldDataTypes.Character));
            // Two type codes for dates appear in this table: changedon and createdon use Date,
            // while datecreated, datemodified, renewdate and startdate use DateTimeISO.
            _fields.Add(new DataDictionaryAssistantField("changedon", "Changed On", "Changed On", FieldDataTypes.Date));
            // Some columns, such as contid, createdid, ownerid, sgroupid and sigid, use their raw
            // column name as the caption too.
            _fields.Add(new DataDictionaryAssistantField("contid", "contid", "contid", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("contractno", "Contact Number", "Contact Number", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("contradd1", "Site Address 1", "Site Address 1", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("contradd2", "Site Address 2", "Site Address 2", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("contradd3", "Site Address 3", "Site Address 3", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("contradd4", "Site Address 4", "Site Address 4", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("contrdesc", "Contact Description", "Contact Description", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("contrpcode", "Site Post Code", "Site Post Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("contrsite1", "Site Cont / Tel.", "Site Cont / Tel.", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("contrsite2", "Access Times", "Access Times", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cost", "Contract Cost", "Contract Cost", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("createdid", "createdid", "createdid", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("createdon", "Created On", "Created On", FieldDataTypes.Date));
            // cudf1 to cudf8 are eight Character columns with numbered captions, kept next to each
            // other by the sort order.
            _fields.Add(new DataDictionaryAssistantField("cudf1", "User Field 1", "User Field 1", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf2", "User Field 2", "User Field 2", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf3", "User Field 3", "User Field 3", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf4", "User Field 4", "User Field 4", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf5", "User Field 5", "User Field 5", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf6", "User Field 6", "User Field 6", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf7", "User Field 7", "User Field 7", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf8", "User Field 8", "User Field 8", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTimeISO));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTimeISO));
            _fields.Add(new DataDictionaryAssistantField("delnote", "Delivery Note", "Delivery Note", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("discper", "Contract Discount", "Contract Discount", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("dm_analsys", "Cost Centre", "Cost Centre", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("dm_desp", "Despatch Method", "Despatch Method", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("dm_job", "Nominal Department", "Nominal Department", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("dm_project", "Nominal Project", "Nominal Project", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("dm_region", "Region", "Region", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("dm_route", "Route", "Route", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("dm_terrtry", "Territory", "Territory", FieldDataTypes.Character));
            // histtext is one of three Text columns, with schedule and specreq; the others are
            // Character, Date, Integer, Double, Logical, DateTimeISO or MemoObject.
            _fields.Add(new DataDictionaryAssistantField("histtext", "Contract Change History", "Contract Change History", FieldDataTypes.Text));
            // id is added in its sorted place, among the other columns, rather than first.
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("image", "image", "image", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("invno", "Invoice Number", "Invoice Number", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("isdevelop", "In Development?", "In Development?", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("jccode", "Costing Cost Code", "Costing Cost Code", FieldDataTypes.Character));
            // jid and rid are typed Double even though their captions call them line ids, while
            // columns such as contid and id use Integer.
            _fields.Add(new DataDictionaryAssistantField("jid", "Costing Line Id", "Costing Line Id", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("jjob", "Costing Job", "Costing Job", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("jline", "Costing Line", "Costing Line", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("jphase", "Costing Phase", "Costing Phase", FieldDataTypes.Character));
            // The twenty lsearch columns are all Logical and share one caption. Only the column
            // name tells them apart.
            _fields.Add(new DataDictionaryAssistantField("lsearch1", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch10", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch11", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch12", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch13", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch14", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch15", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch16", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch17", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch18", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch19", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch2", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch20", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch3", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch4", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch5", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch6", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch7", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch8", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch9", "User Defined Search Field", "User Defined Search Field", FieldDataTypes.Logical));
            // manhours and manreq are Double columns whose captions are their raw names.
            _fields.Add(new DataDictionaryAssistantField("manhours", "manhours", "manhours", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("manreq", "manreq", "manreq", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("multiplier", "Contract Multiplier", "Contract Multiplier", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("ownerid", "ownerid", "ownerid", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("perpetuity", "Perpetuity Flag", "Perpetuity Flag", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("porder", "Purchase Order Reference", "Purchase Order Reference", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("poreq", "Helpdesk PO Required", "Helpdesk PO Required", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("priorty", "Billing Priority", "Billing Priority", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("pstk", "Part Code", "Part Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("rccode", "Revenue Cost Code", "Revenue Cost Code", FieldDataTypes.Character));
            // renewdate and startdate are both DateTimeISO.
            _fields.Add(new DataDictionaryAssistantField("renewdate", "Renewal Date", "Renewal Date", FieldDataTypes.DateTimeISO));
            _fields.Add(new DataDictionaryAssistantField("resellerid", "Reseller ID", "Reseller ID", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("rid", "Revenue Line Id", "Revenue Line Id", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("rjob", "Revenue Job", "Revenue Job", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("rline", "Revenue Line", "Revenue Line", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("rphase", "Revenue Phase", "Revenue Phase", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("schedule", "Schedule Text", "Schedule Text", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("serialno", "Serial Number", "Serial Number", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("servarea", "Service Area", "Service Area", FieldDataTypes.Character));
            // servid is an Integer column with the caption "Item".
            _fields.Add(new DataDictionaryAssistantField("servid", "Item", "Item", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("servtype", "Contract Type", "Contract Type", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sgroupid", "sgroupid", "sgroupid", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("sigid", "sigid", "sigid", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("slaprofile", "SLA Profile", "SLA Profile", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("specreq", "specreq", "specreq", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("startdate", "Start Date", "Start Date", FieldDataTypes.DateTimeISO));
            // state is the only column typed MemoObject.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.MemoObject));
            // value is the last column in the sort, and once it is added the list is complete;
            // Fields then returns this cached list on every later read.
            _fields.Add(new DataDictionaryAssistantField("value", "Contract Value", "Contract Value", FieldDataTypes.Double));
        }

  }
}
