/*
 * Describes one table of the company database for a data dictionary. Its name, caption, module and
 * flags are fixed values, and its column list is built the first time Fields is read. Its joins
 * are handed in after construction through AddJoin by code in the same assembly. ParentJoins and
 * ChildJoins both filter that one join list by which end of each join is this instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class HjobsTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once and every
        /// later read reuses it.
        /// </summary>
        List<IDataDictionaryField> _fields;

        IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Holds every join passed to AddJoin, whichever side this table is on; the parent and
        /// child views are filtered from it on each read.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal HjobsTableModel(IDataDictionaryDatabase parentDatabase)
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
        /// Returns the list itself rather than a copy, so joins added later show up in a collection
        /// a caller already holds.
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
                return "Jobs File";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "hjobs";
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
        /// Builds the column list on the first read, then wraps that same list in a new read-only
        /// view on each call.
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
                // Keeps joins whose child end is this exact instance (reference comparison), that
                // is, the joins that lead to a parent table. ToList takes a snapshot, so a later
                // AddJoin does not change a collection already returned.
                return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins: keeps the joins where this instance is the parent end. A
                // join with this table at both ends would appear in both views.
                return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        #endregion

        private void InitialiseFieldList()
        {
            // Columns are added in name order, and Fields exposes them in that order. Each entry
            // carries the column name, the same label twice, and a data type.
            this._fields = new List<IDataDictionaryField>();

            this._fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            this._fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            this._fields.Add(new Core.DataDictionaryAssistantField("hz_code", "Job Code", "Job Code", FieldDataTypes.Text));
            this._fields.Add(new Core.DataDictionaryAssistantField("hz_desc", "Job Title", "Job Title", FieldDataTypes.Text));
            this._fields.Add(new Core.DataDictionaryAssistantField("hz_hours", "Hours Per Week", "Hours Per Week", FieldDataTypes.Decimal));
            this._fields.Add(new Core.DataDictionaryAssistantField("hz_memo", "Memo", "Memo", FieldDataTypes.Memo));
            this._fields.Add(new Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Character));
            this._fields.Add(new Core.DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.DateTime));
            this._fields.Add(new Core.DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Text));
            this._fields.Add(new Core.DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Text));
            this._fields.Add(new Core.DataDictionaryAssistantField("sq_crdate", "Creation date", "Creation date", FieldDataTypes.DateTime));
            this._fields.Add(new Core.DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Text));
            this._fields.Add(new Core.DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Text));
            this._fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
;
        }
    }
}
