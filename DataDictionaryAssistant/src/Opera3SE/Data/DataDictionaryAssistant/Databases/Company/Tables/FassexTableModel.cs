/*
 * Describes the "fassex" table to the data dictionary by supplying its column list with captions
 * and data types, fixed module and caption text, availability flags, and the joins that link it to
 * other tables. The field list is built only on the first read of Fields and then cached, while
 * joins start empty and grow as other code calls AddJoin on an existing instance. Joins exposes
 * the whole join list, and ParentJoins and ChildJoins filter that same list by which end of each
 * join this table sits on. Every interface member except Fields is implemented explicitly, so it
 * is reachable only through an IDataDictionaryTable reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class FassexTableModel : IDataDictionaryTable
    {
        #region FieldList

        /// <summary>
        /// Stays null until Fields is first read, so an instance that never has its fields read
        /// never builds the list.
        /// </summary>
        List<IDataDictionaryField> _fields;

        /// <summary>
        /// Overwrites _fields with a fresh list each time it runs; Fields calls it only while
        /// _fields is null, so in practice it runs once per instance. Entries are in alphabetical
        /// order of column name.
        /// </summary>
        void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // The two audit date columns, together with id and state at the end, lack the fe_
            // prefix that the table's own columns carry.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("fe_addr1", "Address Line 1", "Address Line 1", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_addr2", "Address Line 2", "Address Line 2", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_addr3", "Address Line 3", "Address Line 3", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_addr4", "Address Line 4", "Address Line 4", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_asset", "Asset", "Asset", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_bmiles", "Business Mileage", "Business Mileage", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("fe_chsnum", "Chassis Number", "Chassis Number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_colour", "Colour", "Colour", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_contact", "Contact", "Contact", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_engine", "Engine Size", "Engine Size", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_faxno", "Facsimile", "Facsimile", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_fltnum", "Fleet Number", "Fleet Number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_hw", "Hardware Config.", "Hardware Config.", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_key", "Keyboard", "Keyboard", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_leased", "Lease Expiry Date", "Lease Expiry Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("fe_leaset", "Terms of Lease", "Terms of Lease", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_locdeed", "Location of Deeds", "Location of Deeds", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_maintby", "Maintained By", "Maintained By", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_milesd", "Mileage Record Date", "Mileage Record Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("fe_mntcost", "Service Cost To Date", "Service Cost To Date", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("fe_mntdat", "Next Service Date", "Next Service Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("fe_mntref", "Maintenance Ref", "Maintenance Ref", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_mnttel", "Maintenance Tel", "Maintenance Tel", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_motdate", "MOT Date", "MOT Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("fe_mou", "Mouse", "Mouse", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_name", "Name", "Name", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_os", "Operating System", "Operating System", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_oth", "Other", "Other", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_pmiles", "Private Mileage", "Private Mileage", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("fe_pstcode", "Post Code", "Post Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_regdate", "Reg Date", "Reg Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("fe_regnum", "Reg No", "Reg No", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_repdate", "Replacement Date", "Replacement Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("fe_repval", "Replacement Value", "Replacement Value", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("fe_rfldate", "Tax Due Date", "Tax Due Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("fe_scr", "Screen", "Screen", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_sub", "Sub Asset", "Sub Asset", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_sw", "Software", "Software", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_tel", "Telephone Number", "Telephone Number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fe_tmiles", "Total Mileage", "Total Mileage", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("fe_wardat", "Warranty Expiry Date", "Warranty Expiry Date", FieldDataTypes.Date));
			// id and state use the Persistence and State types rather than a plain value type,
			// which sets them apart from the data columns above.
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Persistence));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Only the owning database is stored here; joins are attached later through AddJoin, so a
        /// newly built table reports no joins.
        /// </summary>
        internal FassexTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region Private Properties

        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Implementation of IDataDictionaryTable

        /// <summary>
        /// Appends without any check, so adding the same join twice makes it appear twice in Joins,
        /// ParentJoins and ChildJoins, and a null entry would be kept too.
        /// </summary>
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
            // Hands out the live list itself, so joins added later through AddJoin show up in a
            // collection a caller already holds.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Fixed Assets"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "F"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Asset Details"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "fassex"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            // Both availability flags are fixed at false for this table, whatever joins or fields
            // it has.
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
                // Lazy initialisation keeps the list-building cost off construction and pays it on
                // first access.
                if (_fields == null) InitialiseFieldList();
                // Wraps the cached list in a new read-only view on every call; the view reflects
                // the single underlying list rather than a copy.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Uses reference comparison against this instance, because interfaces cannot
                // overload ==. A join whose ChildTable is this table points up to a parent, so it
                // is listed here. For example, a join with ParentTable X and ChildTable this
                // appears in ParentJoins, and a join with both ends set to this appears in both
                // ParentJoins and ChildJoins. ToList takes a snapshot, so a later AddJoin does not
                // change a collection returned earlier, unlike Joins.
                return (from j in _joins where j.ChildTable == this select j).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins: joins where this table is the parent end lead down to
                // child tables, and the result is likewise a snapshot taken at the moment of the
                // call.
                return (from j in _joins where j.ParentTable == this select j).ToList().AsReadOnly();
            }
        }

        #endregion
    }
}
