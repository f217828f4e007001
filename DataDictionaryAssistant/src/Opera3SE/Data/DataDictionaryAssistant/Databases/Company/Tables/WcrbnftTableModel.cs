/*
 * Describes the payroll table "wcrbnft" to the data dictionary: fixed metadata (module, caption,
 * table name, XRL and reporting-services flags), a field list and the joins that link it to other
 * tables. The owning database is supplied at construction, and joins are registered afterwards
 * through AddJoin by code in the same assembly. The field list is built lazily on the first read
 * of Fields and reused after that. Every interface member except Fields is implemented explicitly,
 * so callers holding the class type see only Fields and must cast to IDataDictionaryTable for the
 * rest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Every answer except Fields and the join lists is a constant, so two instances differ only in
    /// their parent database and registered joins.
    /// </summary>
    public class WcrbnftTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read. After that it holds 44 fields in the order
        /// InitialiseFieldList adds them.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// The null initialiser is always overwritten by the constructor, which stores whatever it
        /// is given without a null check.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds each join registered through AddJoin, whichever side this table is on. The Joins
        /// property hands out this same list, so joins added later still show up through a
        /// reference taken earlier.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so the table is created only from inside this assembly and always bound to the
        /// database passed here.
        /// </summary>
        internal WcrbnftTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// No duplicate check: adding the same join twice makes it appear twice in Joins and in
        /// ParentJoins or ChildJoins. A join that names this table on neither side still shows in
        /// Joins but in neither filtered list.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <remarks>
        /// Implementation of IDataDictionaryTable.Database
        /// </remarks>
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        /// <remarks>
        /// Implementation of IDataDictionaryTable.Joins
        /// </remarks>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

        /// <remarks>
        /// Implementation of IDataDictionaryTable.Module
        /// </remarks>
        string IDataDictionaryTable.Module { get { return "Payroll"; } }

        /// <remarks>
        /// Implementation of IDataDictionaryTable.ModuleShortCode
        /// </remarks>
        string IDataDictionaryTable.ModuleShortCode { get { return "W"; } }

        /// <remarks>
        /// Implementation of IDataDictionaryTable.Caption
        /// </remarks>
        string IDataDictionaryTable.Caption { get { return "Company Car Benefits"; } }

        /// <remarks>
        /// Implementation of IDataDictionaryTable.TableName
        /// </remarks>
        string IDataDictionaryTable.TableName { get { return "wcrbnft"; } }

        /// <remarks>
        /// True if this table should appear in XRL. 
        /// </remarks>
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }

        /// <remarks>
        /// True if this table is available for reporting services. 
        /// </remarks>
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        /// <remarks>
        /// Implementation of IDataDictionaryTable.Fields
        /// </remarks>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            // Lazy initialisation: the list is built only once, so every later read returns
            // wrappers over the same field objects.
            get
            {
                // The null test is the only guard. Resetting _fields to null would rebuild the
                // list with new field objects on the next read.
                if (_fields == null) InitialiseFieldList();
                // Each call creates a new read-only wrapper over the live list rather than a copy.
                return _fields.AsReadOnly();
            }
        }

        /// <remarks>
        /// Implementation of IDataDictionaryTable.ParentJoins
        /// </remarks>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Picks the joins in which this table is the child, that is, the joins that lead to
            // its parents. The match is by reference to this instance, and ToList takes a
            // snapshot, so joins added later are not reflected in a result already returned.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        /// <remarks>
        /// Implementation of IDataDictionaryTable.ChildJoins
        /// </remarks>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // The mirror of ParentJoins: the joins in which this instance is the parent, matched
            // by reference and copied at the time of the call.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// The order of the Add calls is the order callers see in Fields. Each plain field passes
        /// its name, the same text twice and a data type.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.UniqueId));
            // In the sq_ audit fields, dates use DateTime while times and users are Text.
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Text));
            // This is the only Memo field in the table.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));
            // The wcr_c fields that follow and the wcr_l fields further down form two matching
            // blocks of 16 fields. They share the same suffixes in the same order, differing only
            // in the c/l letter and the TP/LP caption ending, so a change to one block usually
            // needs the same change in the other.
            _fields.Add(new DataDictionaryAssistantField("wcr_cavlfr", "Available From TP", "Available From TP", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("wcr_cavlto", "Available To TP", "Available To TP", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("wcr_ccarid", "Car Identifier TP", "Car Identifier TP", FieldDataTypes.Text));
            // Currency is the type used for every numeric field here, including the CO2 emission
            // and zero-emission mileage fields.
            _fields.Add(new DataDictionaryAssistantField("wcr_ccashe", "Cash Equivalent TP", "Cash Equivalent TP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wcr_cco2", "CO2 Emissions TP", "CO2 Emissions TP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wcr_ccshef", "Cash Equivalent Fuel TP", "Cash Equivalent Fuel TP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wcr_cffl", "Free Fuel TP", "Free Fuel TP", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("wcr_cfflpr", "Free Fuel Provided TP", "Free Fuel Provided TP", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("wcr_cfrsrg", "Date first regd. TP", "Date first regd. TP", FieldDataTypes.DateTime));
            // The fuel type fields come from helper methods because, unlike the other fields, they
            // carry shortlist values.
            _fields.Add(Field_wcr_cfuelt());
            _fields.Add(new DataDictionaryAssistantField("wcr_cmake", "Make & Model TP", "Make & Model TP", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("wcr_cnoco2", "No Approved CO2 TP", "No Approved CO2 TP", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("wcr_cprice", "Calculated Price TP", "Calculated Price TP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wcr_cwthdr", "Free Fuel Withdrawn TP", "Free Fuel Withdrawn TP", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("wcr_czerom", "Zero emiss. mile. TP", "Zero emiss. mile. TP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wcr_czerov", "Zero emiss. vehc. TP", "Zero emiss. vehc. TP", FieldDataTypes.Boolean));
            // wcr_group and wcr_ref are the only wcr_ fields outside the paired blocks.
            _fields.Add(new DataDictionaryAssistantField("wcr_group", "Employee Group", "Employee Group", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("wcr_lavlfr", "Available From LP", "Available From LP", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("wcr_lavlto", "Available To LP", "Available To LP", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("wcr_lcarid", "Car Identifier LP", "Car Identifier LP", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("wcr_lcashe", "Cash Equivalent LP", "Cash Equivalent LP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wcr_lco2", "CO2 Emissions LP", "CO2 Emissions LP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wcr_lcshef", "Cash Equivalent Fuel LP", "Cash Equivalent Fuel LP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wcr_lffl", "Free Fuel LP", "Free Fuel LP", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("wcr_lfflpr", "Free Fuel Provided LP", "Free Fuel Provided LP", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("wcr_lfrsrg", "Date first regd. LP", "Date first regd. LP", FieldDataTypes.DateTime));
            // Same helper pattern as wcr_cfuelt, keeping this field at its alphabetical place in
            // the LP block.
            _fields.Add(Field_wcr_lfuelt());
            _fields.Add(new DataDictionaryAssistantField("wcr_lmake", "Make & Model LP", "Make & Model LP", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("wcr_lnoco2", "No Approved CO2 LP", "No Approved CO2 LP", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("wcr_lprice", "Calculated Price LP", "Calculated Price LP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wcr_lwthdr", "Free Fuel Withdrawn LP", "Free Fuel Withdrawn LP", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("wcr_lzerom", "Zero emiss. mile. LP", "Zero emiss. mile. LP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wcr_lzerov", "Zero emiss. vehc. LP", "Zero emiss. vehc. LP", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("wcr_ref", "Employee Ref.", "Employee Ref.", FieldDataTypes.Text));
        }

        /// <summary>
        /// Builds a Text field whose shortlist has four entries, with one-letter codes A, D, E and
        /// H. Each entry pairs the code with a name and two display texts, and they are added in
        /// that letter order.
        /// </summary>
        private DataDictionaryAssistantField Field_wcr_cfuelt()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wcr_cfuelt", "Fuel Type TP", "Fuel Type TP", FieldDataTypes.Text);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "OtherAll", "Other (All)", "Other (All)"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "Diesel", "Diesel", "Diesel"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("E", "Electric", "Electric", "Electric"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "Hybrid", "Hybrid", "Hybrid"));
            return field;
        }

        /// <summary>
        /// Builds the LP fuel type field with the same four shortlist entries as Field_wcr_cfuelt,
        /// so an edit to one list normally belongs in both.
        /// </summary>
        private DataDictionaryAssistantField Field_wcr_lfuelt()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wcr_lfuelt", "Fuel Type LP", "Fuel Type LP", FieldDataTypes.Text);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "OtherAll", "Other (All)", "Other (All)"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "Diesel", "Diesel", "Diesel"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("E", "Electric", "Electric", "Electric"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "Hybrid", "Hybrid", "Hybrid"));
            return field;
        }
    }
}
