/*
 * Describes the Payroll table wsqdhr, captioned as the SSP QDs profile header, through
 * IDataDictionaryTable. Its name, caption, module and availability flags are constants. Its 14
 * fields are built lazily on the first read of Fields. Joins arrive from outside through AddJoin,
 * and ParentJoins and ChildJoins split them by which end of each join is this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WsqdhrTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Fixed at construction and returned unchanged by the Database property.
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Single store for all joins, in arrival order, with duplicates kept.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #region constructor(s)

        internal WsqdhrTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region join management

        /// <summary>
        /// Does not look at the join's ends, so a join that does not touch this table is stored too
        /// and surfaces only through Joins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region properties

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
                // Hands out the list itself, so its contents follow later AddJoin calls.
                return this._joins;
            }
        }

        string IDataDictionaryTable.Module
        {
        get
        {
            return "Payroll";
        }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
        get
        {
            return "W";
        }
        }

        string IDataDictionaryTable.Caption
        {
        get
        {
            return "SSP QDs Prof Header";
        }
        }

        string IDataDictionaryTable.TableName
        {
        get
        {
            return "wsqdhr";
        }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
        get
        {
            // Both availability flags are constant true, so the table is offered to XRL and
            // Reporting Services alike.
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
        /// On the first read this fills _fields. Later reads wrap the same list again in a fresh
        /// ReadOnlyCollection.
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
                // Compares each join's child end with this object by reference. ToList copies the
                // matches, so the returned collection is fixed at the time of the call.
                return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins, keeping the joins where this table is the parent end.
                return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

     
        #region Internal data structures

        // Collection of this table's fields.
        private List<IDataDictionaryField> _fields;

        #endregion

        #region initialisation
        /// <summary>
        /// Fills 14 entries sorted by column name: the audit and state columns come first, then the
        /// wj_ pattern columns.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Guid));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("wj_code", "SSP QD Pattern Code", "SSP QD Pattern Code", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("wj_desc", "SSP QD Pattern Desc", "SSP QD Pattern Desc", FieldDataTypes.Text));
            // wj_memo is the only Memo-typed field in this table.
            _fields.Add(new Core.DataDictionaryAssistantField("wj_memo", "SSP QD Pattern Memo", "SSP QD Pattern Memo", FieldDataTypes.Memo));
            _fields.Add(new Core.DataDictionaryAssistantField("wj_startdt", "Profile start date", "Profile start date", FieldDataTypes.Date));

        }
        #endregion
    }
}
