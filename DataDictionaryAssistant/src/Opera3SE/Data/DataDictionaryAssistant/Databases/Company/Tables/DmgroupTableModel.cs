/*
 * Describes the dmgroup table for the data dictionary by returning fixed metadata, a column list
 * and the joins that touch the table. The column list is built only on the first read of Fields
 * and reused after that. Joins are registered one at a time through AddJoin, and ParentJoins and
 * ChildJoins split that one list by which end of each join is this instance.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmgroupTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, and is then filled once by InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;
        private IDataDictionaryDatabase _database = null;

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;
        /// <summary>
        /// Holds joins in which this table is either parent or child. Joins hands out this same
        /// list object, so joins added later show through it.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal DmgroupTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// There is no duplicate check, so adding the same join twice makes it appear twice in
        /// Joins and in the filtered views.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        /// <summary>
        /// These are explicit interface members, so callers reach them only through an
        /// IDataDictionaryTable reference, unlike the public Fields.
        /// </summary>
        string IDataDictionaryTable.Module => "Sales Pipeline Management";
        string IDataDictionaryTable.ModuleShortCode => "X";
        string IDataDictionaryTable.Caption => "Group";
        string IDataDictionaryTable.TableName => "dmgroup";
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                // The read-only wrapper stops callers from adding to or removing from the cached
                // list.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Matching is by reference to this instance. A join with this table on both ends would be
        /// listed in both ParentJoins and ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        private void InitialiseFieldList()
        {
            // Callers see the fields in this order: thirteen columns, sorted alphabetically by
            // column name.
            _fields = new List<IDataDictionaryField>();
                            _fields.Add(new DataDictionaryAssistantField("changedon", "Changed On", "Changed On", FieldDataTypes.Date));
                            _fields.Add(new DataDictionaryAssistantField("createdid", "Created ID", "Created ID", FieldDataTypes.Numeric));
                            _fields.Add(new DataDictionaryAssistantField("createdon", "Created On", "Created On", FieldDataTypes.Date));
                            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateAndTime));
                            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateAndTime));
                            _fields.Add(new DataDictionaryAssistantField("groupdesc", "Group Description", "Group Description", FieldDataTypes.TextString));
                            _fields.Add(new DataDictionaryAssistantField("groupid", "Group ID", "Group ID", FieldDataTypes.Numeric));
                            _fields.Add(new DataDictionaryAssistantField("groupname", "Group Name", "Group Name", FieldDataTypes.TextString));
                            _fields.Add(new DataDictionaryAssistantField("histtext", "History Text", "History Text", FieldDataTypes.memo));
                            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Numeric));
                            _fields.Add(new DataDictionaryAssistantField("ownerid", "Owner ID", "Owner ID", FieldDataTypes.Numeric));
                            _fields.Add(new DataDictionaryAssistantField("parentid", "Parent Group ID", "Parent Group ID", FieldDataTypes.Numeric));
                            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
                        }
    }
}
