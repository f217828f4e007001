/*
 * Describes one database table for the data dictionary, mostly through explicit
 * IDataDictionaryTable members that return fixed strings and flags. The field list is built on the
 * first read of Fields and then cached, so later reads wrap the same nine entries. Joins arrive
 * only through AddJoin after construction. Joins, ParentJoins and ChildJoins all read that one
 * list, and the last two filter it by which side of each join this instance sits on.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmhelpeqTableModel : IDataDictionaryTable
    {
        #region Fields.

        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList fills it once and nothing
        /// resets it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds the joins behind all three join properties. A join added twice is listed twice,
        /// and a null entry makes ParentJoins and ChildJoins throw when they read its tables.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Methods.

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        /// <summary>
        /// Returns the live list under a read-only type, so joins added later still show through a
        /// reference taken earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        string IDataDictionaryTable.Module => "Service Management";
        string IDataDictionaryTable.ModuleShortCode => "T";

        string IDataDictionaryTable.Caption => "Helpdesk Equipment";

        string IDataDictionaryTable.TableName => "dmhelpeq";

        bool IDataDictionaryTable.IsAvailableInXRL => true;

        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        internal DmhelpeqTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase; 
        }

        #endregion

        #region Properties.

        /// <summary>
        /// return fields
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Matches by reference against this instance, then copies the matches, so the result does
        /// not grow when more joins are added. A join with this table on both sides appears here
        /// and in ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        #endregion

        #region  Methods

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        private void InitialiseFieldList()
        {
            // A new list is assigned rather than cleared, and entries keep this order.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("eregid", "Equipment ID", "Equipment ID", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("estrucid", "Component ID", "Component ID", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("helpeqid", "Item", "Item", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("helpid", "Helpdesk ID", "Helpdesk ID", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("servicekit", "Service Kit Required", "Service Kit Required", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
        }

        #endregion  
    }
}
