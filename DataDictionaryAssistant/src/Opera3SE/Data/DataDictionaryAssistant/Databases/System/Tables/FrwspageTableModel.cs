/*
 * Describes the frwspage table to the data dictionary through IDataDictionaryTable, with caption
 * "Pension age bands", no module, and no availability in XRL or Reporting Services. Fixed metadata
 * comes from explicit interface properties. Joins are added after construction by internal code
 * and kept in one list, and ParentJoins and ChildJoins filter that list by which side is this
 * table. The field list is built on the first read of Fields and reused afterwards.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb;

    /// <summary>
    /// Table model for the FRWSPAGE table.
    /// </summary>
    public class FrwspageTableModel : IDataDictionaryTable
    {
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Holds every join registered through AddJoin, whichever side this table is on.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal FrwspageTableModel(IDataDictionaryDatabase parentDatabase)
        {
            this._database = parentDatabase;
        }

        /// <summary>
        /// No duplicate check is made, so adding the same join twice makes it appear twice in Joins
        /// and in the filtered views.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            this._joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return this._database; } }

        /// <summary>
        /// Returns the live list itself, so the collection a caller holds reflects joins added
        /// later.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return this._joins; } }

        string IDataDictionaryTable.Module { get { return ""; } }

        string IDataDictionaryTable.ModuleShortCode { get { return ""; } }

        string IDataDictionaryTable.Caption { get { return "Pension age bands"; } }

        string IDataDictionaryTable.TableName { get { return "frwspage"; } }

        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }

        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }


        /// <summary>
        /// Gets the fields for this table.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // A null list means the fields have not been built yet; after the first build the
                // same list is reused.
                if (this._fields == null)
                {
                    this.InitialiseFieldList();
                }

                // AsReadOnly wraps the list on every call, so callers cannot add to or remove
                // fields.
                return this._fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Compares against this instance: a join is a parent join when this table is its child.
        /// ToList takes a snapshot, so joins added afterwards are not in a collection already
        /// returned.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }


        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }

        /// <summary>
        /// Builds eleven entries, each from a column name, two text values and a data type, in the
        /// order Fields returns them.
        /// </summary>
        private void InitialiseFieldList()
        {
            List<IDataDictionaryField> newFieldList = new List<IDataDictionaryField>();

            newFieldList.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            newFieldList.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            newFieldList.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.CharacterUUID));
            newFieldList.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.LongMemo));
            newFieldList.Add(new DataDictionaryAssistantField("wag_bounda", "Wag_bounda", "Wag_bounda", FieldDataTypes.Numeric));
            newFieldList.Add(new DataDictionaryAssistantField("wag_dobfr", "Wag_dobfr", "Wag_dobfr", FieldDataTypes.DateTime));
            newFieldList.Add(new DataDictionaryAssistantField("wag_dobto", "Wag_dobto", "Wag_dobto", FieldDataTypes.DateTime));
            newFieldList.Add(new DataDictionaryAssistantField("wag_gender", "Wag_gender", "Wag_gender", FieldDataTypes.Character));
            newFieldList.Add(new DataDictionaryAssistantField("wag_months", "Wag_months", "Wag_months", FieldDataTypes.Numeric));
            newFieldList.Add(new DataDictionaryAssistantField("wag_spaged", "Wag_spaged", "Wag_spaged", FieldDataTypes.DateTime));
            newFieldList.Add(new DataDictionaryAssistantField("wag_years", "Wag_years", "Wag_years", FieldDataTypes.Numeric));

            // Assigned only once the list is complete, so Fields keeps seeing null until all
            // eleven entries exist.
            this._fields = newFieldList;
        }
    }
}
