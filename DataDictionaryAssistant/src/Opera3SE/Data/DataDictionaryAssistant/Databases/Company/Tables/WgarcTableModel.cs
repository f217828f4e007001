/*
 * Describes the Payroll "wgarc" table, captioned "Group Archive", to the data dictionary. It has
 * constant metadata properties and a field list created on the first read of Fields and then
 * cached. Its join list is filled by AddJoin. ParentJoins and ChildJoins are recomputed from that
 * list on every read by comparing each join's ChildTable or ParentTable with this instance by
 * reference. A view read before an AddJoin call does not include that join.
 */
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WgarcTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first read of Fields triggers InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Backs Joins directly and feeds both filtered join views.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal WgarcTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends with no duplicate or ownership check, so a join added twice is listed twice.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database { get => _database; }

        /// <summary>
        /// Exposes the live backing list rather than a copy.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get => _joins; }

        string IDataDictionaryTable.Module { get => "Payroll"; }

        string IDataDictionaryTable.ModuleShortCode { get => "W"; }

        string IDataDictionaryTable.Caption { get => "Group Archive"; }

        string IDataDictionaryTable.TableName { get => "wgarc"; }

        bool IDataDictionaryTable.IsAvailableInXRL { get => true; }

        bool IDataDictionaryTable.IsAvailableInReportingServices { get => true; }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the field list only once; later reads wrap the cached list.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Selects joins where this object is the child, by reference. The returned list is a
        /// snapshot copy.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Selects joins where this object is the parent, also as a snapshot copy.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        private void InitialiseFieldList()
        {
            // Entries give column name, two identical labels and a data type, in alphabetical
            // order of column name.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.DoublePrecision));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time created", "Time created", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User created", "User created", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wga_fnlapd", "Final actual pay date", "Final actual pay date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wga_fnlpyd", "Final usual pay date", "Final usual pay date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wga_fnlpyp", "Final pay period", "Final pay period", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wga_group", "Payroll group code", "Payroll group code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wga_year", "Tax year of archive", "Tax year of archive", FieldDataTypes.String));
        }
    }
}
