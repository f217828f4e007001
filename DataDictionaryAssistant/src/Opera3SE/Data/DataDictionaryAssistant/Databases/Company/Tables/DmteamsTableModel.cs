/*
 * Describes the dmteams table to the data dictionary. It reports a fixed module, caption and
 * availability, a column list created lazily on first access, and joins supplied from outside
 * through AddJoin. These are split on request into parent and child sets.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmteamsTableModel
        : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read. InitialiseFieldList then builds it once, and the
        /// result is cached for later reads.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal DmteamsTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends with no duplicate check, so repeated joins show up repeatedly in every join
        /// view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins; 
        string IDataDictionaryTable.Module => "Service Management";
        string IDataDictionaryTable.ModuleShortCode => "T";
        string IDataDictionaryTable.Caption => "Teams";
        string IDataDictionaryTable.TableName => "dmteams";
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }
        /// <summary>
        /// Reference comparison selects joins where this instance is the child. A new list is built
        /// on each read, so the result does not change if more joins are added afterwards. A
        /// self-join appears here and in ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); 
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); 

        private void InitialiseFieldList()
        {
            // Columns are listed in alphabetical order of column name, each with its column name,
            // two captions and a FieldDataTypes value.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("code", "Code", "Code", FieldDataTypes.Character));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("descript", "Description", "Description", FieldDataTypes.Character));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.ByteArray));
        }
    }
}
