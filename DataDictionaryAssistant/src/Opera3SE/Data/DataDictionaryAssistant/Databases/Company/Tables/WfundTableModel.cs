/*
 * Describes the Payroll "wfund" table to the data dictionary. Its fixed metadata comes from
 * constant property values, and its field list is built on the first read of Fields and then
 * reused. Joins are registered afterwards through AddJoin. ParentJoins and ChildJoins filter that
 * one shared join list on each read, according to which end of each join is this instance. Most
 * members are explicit interface implementations, so they can only be reached through an
 * IDataDictionaryTable reference. Fields is public.
 */
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WfundTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, then holds the list that InitialiseFieldList
        /// built for every later read.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join passed to AddJoin, whichever end of the join this table is on.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal WfundTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates or whether the join involves this table. Adding
        /// the same join twice makes it appear twice in Joins and in the filtered views.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database { get => _database; }

        /// <summary>
        /// Returns the backing list itself as a read-only interface, so joins added later are
        /// visible through a reference obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get => _joins; }

        string IDataDictionaryTable.Module { get => "Payroll"; }

        string IDataDictionaryTable.ModuleShortCode { get => "W"; }

        string IDataDictionaryTable.Caption { get => "Funding Details"; }

        string IDataDictionaryTable.TableName { get => "wfund"; }

        bool IDataDictionaryTable.IsAvailableInXRL { get => true; }

        bool IDataDictionaryTable.IsAvailableInReportingServices { get => true; }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the list only on the first read. Each read returns a new read-only
                // wrapper over that same list.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Selects joins whose ChildTable is this instance, meaning another table is the parent.
        /// Because == on an interface type compares references, only this exact object matches.
        /// ToList copies the result, so joins added later are not in a view already returned.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Mirrors ParentJoins, selecting joins where this instance is the ParentTable.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        private void InitialiseFieldList()
        {
            // Each entry passes a column name, two text labels (identical here) and a data type.
            // Entries are listed in alphabetical order of column name.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wv_amount", "Funding Amount", "Funding Amount", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wv_dterec", "Date Funding Received", "Date Funding Received", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wv_memo", "Memo", "Memo", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("wv_ref", "Reference", "Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wv_type", "Funding Type", "Funding Type", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wv_year", "Tax Year", "Tax Year", FieldDataTypes.String));
        }
    }
}
