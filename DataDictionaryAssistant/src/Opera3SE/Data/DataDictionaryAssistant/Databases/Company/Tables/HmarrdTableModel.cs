/*
 * Describes the company database table holding marital status codes for the data dictionary, with
 * a fixed name, caption, module and flags. The table gets its owning database at construction and
 * receives its joins one at a time through AddJoin. Its columns are created on demand when Fields
 * is first read. The parent and child join views are recomputed from the shared join list on every
 * read.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class HmarrdTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first read of Fields, which fills it through InitialiseFieldList and
        /// keeps it for all later reads.
        /// </summary>
        List<IDataDictionaryField> _fields;

        IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Starts empty and only grows through AddJoin; nothing here removes or deduplicates joins,
        /// so adding the same join twice lists it twice.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal HmarrdTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// Hands out the backing list directly, so it reflects joins added after the call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return this._joins;
            }
        }

        string IDataDictionaryTable.Module
        {
            get
            {
                return "Personnel";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "H";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Marital Status File";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "hmarrd";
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
        /// The null check makes the column list load lazily and only once. AsReadOnly gives each
        /// caller a wrapper over the shared list instead of the list itself.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (this._fields == null)
                    InitialiseFieldList();

                return this._fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Filters on the child end matching this instance, so it yields the joins that
                // reach out to parent tables. The result is copied, so it is unaffected by later
                // AddJoin calls.
                return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Filters on the parent end instead, yielding the joins from this table down to
                // child tables, again as a copied snapshot.
                return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        #endregion

        private void InitialiseFieldList()
        {
            // Fills the list in column-name order. Each entry passes the column name, an identical
            // label twice, and the field's data type.
            this._fields = new List<IDataDictionaryField>();

            this._fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            this._fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            this._fields.Add(new Core.DataDictionaryAssistantField("hy_code", "Status Code", "Status Code", FieldDataTypes.Text));
            this._fields.Add(new Core.DataDictionaryAssistantField("hy_desc", "Description", "Description", FieldDataTypes.Text));
            this._fields.Add(new Core.DataDictionaryAssistantField("hy_memo", "Memo", "Memo", FieldDataTypes.Memo));
            this._fields.Add(new Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Character));
            this._fields.Add(new Core.DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.DateTime));
            this._fields.Add(new Core.DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Text));
            this._fields.Add(new Core.DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Text));
            this._fields.Add(new Core.DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.DateTime));
            this._fields.Add(new Core.DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Text));
            this._fields.Add(new Core.DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Text));
            this._fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
;
        }
    }
}
