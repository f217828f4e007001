/*
 * Gives the data dictionary a fixed description of the lastver table through IDataDictionaryTable.
 * It places the table in the System module with short code Y and marks it unavailable to XRL and
 * Reporting Services. Joins are appended by AddJoin and read back either whole or filtered by
 * which end refers to this instance. The six column definitions are created on the first read of
 * Fields and cached.
 */
using System.Collections.Generic;
using System.Data;
using System.CodeDom;
using System.Security.Cryptography;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    public class LastverTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Every join passed to AddJoin, in insertion order and with duplicates kept.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal LastverTableModel(IDataDictionaryDatabase parentDatabase){
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join){
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins {
            get { return _joins; }
        }

        string IDataDictionaryTable.Module {
            get {
                return "System";
            }
        }

        string IDataDictionaryTable.ModuleShortCode {
            get {
                return "Y";
            }
        }

        string IDataDictionaryTable.Caption {
            get {
                return "Last Versn per User";
            }
        }

        string IDataDictionaryTable.TableName {
            get {
                return "lastver";
            }
        }

        bool IDataDictionaryTable.IsAvailableInXRL {
            get {
                return false;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices {
            get {
                return false;
            }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields {
            get {
                if(this._fields == null)
                    InitialiseFieldList();

                // The wrapper sits over the cached list and is not a copy.
                return this._fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins {
            get {
                // The comparison is against this instance, so this holds joins where this table is
                // the child end; each read returns a new list.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins {
            get {
                // A self-join, with this table at both ends, is listed both here and in
                // ParentJoins.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Columns are added in alphabetical order of column name, each with a column name, two
        /// display strings and a FieldDataTypes value; lv_user and lv_version are Character
        /// columns.
        /// </summary>
        private void InitialiseFieldList(){
            this._fields = new List<IDataDictionaryField>();
            this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Id));
            this._fields.Add(new DataDictionaryAssistantField("lv_user", "User", "User", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField("lv_version", "Last Version", "Last Version", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
        }
    }
}
