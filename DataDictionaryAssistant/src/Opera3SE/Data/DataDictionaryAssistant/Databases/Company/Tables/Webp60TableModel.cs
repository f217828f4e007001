/*
 * Describes the payroll P60 history table "webp60" to the data dictionary. It supplies a fixed
 * module, caption and table name, flags that keep it out of XRL and Reporting Services, a list of
 * joins, and a field list built on demand. The owning database is given at construction, and joins
 * are appended afterwards through AddJoin. ParentJoins and ChildJoins both filter that one join
 * list by which end of each join refers to this instance. The first read of Fields builds
 * seventeen field definitions, and later reads reuse them.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Apart from Fields, the members implement IDataDictionaryTable explicitly, so callers reach
    /// them only through a reference typed as that interface.
    /// </summary>
    public class Webp60TableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields, which calls InitialiseFieldList to fill it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty, so Joins, ParentJoins and ChildJoins all return empty collections until
        /// AddJoin is called.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the table and bind
        /// it to its database.
        /// </summary>
        internal Webp60TableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// No null or duplicate check is made, so adding the same join twice makes it appear twice
        /// in every join view.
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
            // Returns the live list itself, so joins added later also appear in a collection a
            // caller fetched earlier.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Payroll"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "W"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "P60 History"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "webp60"; }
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
            // The first call builds the list and later calls skip the build, and each call returns
            // a fresh read-only wrapper over the same list.
            get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Matches by reference against this instance, keeping joins where this table is the
            // child, that is, links to parent tables. ToList copies the result, so later AddJoin
            // calls do not change a collection already returned.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Mirrors ParentJoins and keeps joins where this table is the parent.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // The order of the Add calls below sets the order in which Fields lists them, here
            // alphabetical by field name.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField(
                name: "datecreated",
                captionShort: "Date created",
                captionLong: "Date created",
                type: FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(
                name: "datemodified",
                captionShort: "Date modified",
                captionLong: "Date modified",
                type: FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(
                name: "id",
                captionShort: "Id",
                captionLong: "Id",
                type: FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField(
                name: "pwxid",
                captionShort: "PWX Unique ID",
                captionLong: "PWX Unique ID",
                type: FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField(
                name: "state",
                captionShort: "State",
                captionLong: "State",
                type: FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField(
                name: "w6_ep_date",
                captionShort: "E-mail P60s Date",
                captionLong: "E-mail P60s Date",
                type: FieldDataTypes.Date));
            // Typed as an integer, although its caption describes it as a link to another table.
            // No join for it is added in this class.
            _fields.Add(new DataDictionaryAssistantField(
                name: "w6_ep_pubid",
                captionShort: "Link to zpubhist table",
                captionLong: "Link to zpubhist table",
                type: FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField(
                name: "w6_group",
                captionShort: "Group Code",
                captionLong: "Group Code",
                type: FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField(
                name: "w6_grspay",
                captionShort: "Pay From This Employment",
                captionLong: "Pay From This Employment",
                type: FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField(
                name: "w6_nipay",
                captionShort: "NI From This Employment",
                captionLong: "NI From This Employment",
                type: FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField(
                name: "w6_p60date",
                captionShort: "PSS P60 Image Date",
                captionLong: "PSS P60 Image Date",
                type: FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(
                name: "w6_p60img",
                captionShort: "PSS P60 Image File Name",
                captionLong: "PSS P60 Image File Name",
                type: FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField(
                name: "w6_p60time",
                captionShort: "PSS P60 Image Time",
                captionLong: "PSS P60 Image Time",
                type: FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField(
                name: "w6_ref",
                captionShort: "Employee Reference",
                captionLong: "Employee Reference",
                type: FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField(
                name: "w6_taxpay",
                captionShort: "Tax From This Employment",
                captionLong: "Tax From This Employment",
                type: FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField(
                name: "w6_webp60",
                captionShort: "Web P60 Generated",
                captionLong: "Web P60 Generated",
                type: FieldDataTypes.Logical));
            // The tax year is stored as character data rather than a number, so comparisons on it
            // are textual.
            _fields.Add(new DataDictionaryAssistantField(
                name: "w6_year",
                captionShort: "Tax Year",
                captionLong: "Tax Year",
                type: FieldDataTypes.Character));
        }
    }
}
