/*
 * Gives the data dictionary its description of the dmfaults table, the helpdesk fault code list of
 * the Service Management module, via explicit IDataDictionaryTable members. Constant getters
 * supply the names and flags, the nine column definitions are created on the first read of Fields
 * and kept, and joins registered by AddJoin are split on request into those where this table is
 * parent and those where it is child.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmfaultsTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first Fields read, which fills it once for the life of the object.
        /// </summary>
        private List<IDataDictionaryField>  _fields;
        private IDataDictionaryDatabase     _database     = null;
        /// <summary>
        /// Accumulates joins from AddJoin in arrival order; nothing in this class removes any.
        /// </summary>
        private List<IDataDictionaryJoin>   _joins        = new List<IDataDictionaryJoin>();


        internal DmfaultsTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Stores the join as given, so duplicates are kept and each shows up separately in Joins,
        /// ParentJoins and ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }


        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // The live list is handed out, not a copy, so it reflects joins added after the
                // call.
                return _joins;
            }
        }

        string IDataDictionaryTable.Module
        {
            get
            {
                return "Service Management";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "T";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Helpdesk Fault Codes";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "dmfaults";
            }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Defines the nine columns in alphabetical order of name; schdhours and schdmins are both
        /// Float.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("code", "Code", "Code", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("descript", "Description", "Description", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("schdhours", "Max Hours To Schedule", "Max Hours To Schedule", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("schdmins", "Max Minutes To Schedule", "Max Minutes To Schedule", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
            _fields.Add(new DataDictionaryAssistantField("workhours", "Working Hours", "Working Hours", FieldDataTypes.Logical));
  
        }
        /// <summary>
        /// Builds the list on first use, then wraps the cached list in a fresh read-only view on
        /// every call.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Snapshot of joins in which this table is the child, matched by reference.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Snapshot of joins in which this table is the parent, matched by reference.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

    }
}
