/*
 * Describes one company-database table to the data dictionary tooling through the
 * IDataDictionaryTable contract. Its name, caption, module and availability flags are fixed
 * constants. Its field list is built lazily the first time Fields is read. Its joins are supplied
 * from outside through AddJoin, and are then split into parent and child views by comparing each
 * join's table references with this instance. Because those views are filtered on every read,
 * joins added after construction appear in them at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class JelineTableModel : IDataDictionaryTable
    {
        #region Fields

        /// <summary>
        /// Stays null until the first read of Fields; that null check is what triggers
        /// InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set once by the constructor and only handed back through the Database property.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered through AddJoin, whichever side this table is on; the
        /// ParentJoins and ChildJoins getters filter it on each call.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region C'tors

        /// <summary>
        /// Stores the owning database so IDataDictionaryTable.Database can return it; fields and
        /// joins are not set up here.
        /// </summary>
        internal JelineTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Appends with no duplicate or null check, so a join added twice is listed twice by Joins
        /// and by whichever filtered view it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region IDataDictionaryTable Implementation

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the whole list, in insertion order, without copying or filtering.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Job Costing"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "J"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Estimate Details"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "jeline"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        /// <summary>
        /// Unlike the other members, this one is public as well as an explicit interface
        /// implementation, so callers holding the concrete type can read it too.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                // Wraps the existing list rather than copying it.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Keeps joins whose child is this table, meaning those that lead to a parent. Matching
            // uses reference equality, because operators on interface types compare references. A
            // join whose parent and child are both this instance appears in both this view and
            // ChildJoins.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Builds a new list on each call from joins whose parent is this table.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Adds the 23 column definitions in a fixed order, which Fields then exposes unchanged.
        /// Each entry gives the column name, the same label twice and a data type.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("jd_ccode", "Cost Code", "Cost Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("jd_cstunit", "Cost/Unit", "Cost/Unit", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_desc", "Description", "Description", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("jd_estdoc", "Estimate", "Estimate", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("jd_line", "Line Number", "Line Number", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("jd_phase", "Phase", "Phase", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("jd_profile", "Framework", "Framework", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("jd_profqty", "Framework Quantity", "Framework Quantity", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_qty", "Quantity", "Quantity", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_rate", "Cost Rate", "Cost Rate", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_stref", "Stock Reference", "Stock Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("jd_value", "Value", "Value", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amendment", "User Last Amendment", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Memo", "Memo", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Boolean));
        }

        #endregion
    }
}
