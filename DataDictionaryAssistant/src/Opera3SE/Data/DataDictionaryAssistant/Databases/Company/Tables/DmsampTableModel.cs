/*
 * Supplies the data dictionary description of the dmsamp table, captioned Samples, in the Service
 * Management module. Every member except Fields is an explicit interface implementation, so
 * callers reach those members only through an IDataDictionaryTable reference. Field definitions
 * are created lazily on first access. The join list grows through AddJoin, and each read of
 * ParentJoins or ChildJoins filters whatever the list holds at that moment.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmsampTableModel : IDataDictionaryTable
    {
        #region Member Variables
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;

        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        #endregion

        internal DmsampTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #region IDataDictionaryTable Implementation

        /// <summary>
        /// Only one list is kept, so this call serves both ParentJoins and ChildJoins; the join's
        /// own ParentTable and ChildTable decide which side it lands on.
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
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Service Management"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "T"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Samples"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmsamp"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The null check makes the first read build the list. Each call wraps the same
                // list in a new read-only view, so callers cannot add or remove fields through it.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Selects joins in which this instance is the parent. Given two joins, one naming this
            // table as parent and one as child, this returns the first and ParentJoins returns the
            // second.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // Entries are added in alphabetical order of field name, and that insertion order is
            // the order Fields reports.
            _fields = new List<IDataDictionaryField>();


            // Most entries here pass the raw column name as both text arguments. The exceptions
            // are datecreated, datemodified, id and state, which carry readable captions.
            _fields.Add( new DataDictionaryAssistantField("action", "action", "action", FieldDataTypes.Logical));
            _fields.Add( new DataDictionaryAssistantField("calldate", "calldate", "calldate", FieldDataTypes.Date));
            _fields.Add( new DataDictionaryAssistantField("compid", "compid", "compid", FieldDataTypes.Integer));
            _fields.Add( new DataDictionaryAssistantField("contid", "contid", "contid", FieldDataTypes.Integer));
            _fields.Add( new DataDictionaryAssistantField("date", "date", "date", FieldDataTypes.Date));
            _fields.Add( new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add( new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add( new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add( new DataDictionaryAssistantField("itemval", "itemval", "itemval", FieldDataTypes.Numeric));
            _fields.Add( new DataDictionaryAssistantField("notes", "notes", "notes", FieldDataTypes.Memo));
            _fields.Add( new DataDictionaryAssistantField("pstk", "pstk", "pstk", FieldDataTypes.String));
            _fields.Add( new DataDictionaryAssistantField("qty", "qty", "qty", FieldDataTypes.Numeric));
            _fields.Add( new DataDictionaryAssistantField("ref", "ref", "ref", FieldDataTypes.String));
            _fields.Add( new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
            _fields.Add( new DataDictionaryAssistantField("totval", "totval", "totval", FieldDataTypes.Numeric));

        }
        #endregion
    }
}
