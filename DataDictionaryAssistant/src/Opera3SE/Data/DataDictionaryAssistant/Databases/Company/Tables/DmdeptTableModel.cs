/*
 * Describes the dmdept table to the data dictionary in the same shape as the other table models: a
 * constant module, caption and flags; a six-column field list built on first request; and joins
 * attached through AddJoin. The parent and child join views are filtered from the single join list
 * on every read. Their contents therefore depend on which joins were added before the read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Model for dmdept.dbf
    /// </summary>
    public class DmdeptTableModel : IDataDictionaryTable
    {
        #region Fields

        /// <summary>
        /// Null until Fields is first read; it is then built once by InitialiseFieldList and
        /// reused.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Assigned only by the constructor and returned as-is by the Database property.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Collects joins in the order AddJoin receives them, including any that do not name this
        /// table.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor is internal; the database reference is kept exactly as given, with no
        /// null check.
        /// </summary>
        internal DmdeptTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Appends without checking for duplicates or whether the join mentions this table at all.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region IDataDictionaryTable

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Returns the live join list, not a copy, so later AddJoin calls show through it.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        string IDataDictionaryTable.Module { get { return "Sales Pipeline Management"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "X"; } }
        string IDataDictionaryTable.Caption { get { return "Departments"; } }
        string IDataDictionaryTable.TableName { get { return "dmdept"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Only the first read builds the list; every later read reuses it.
                if (_fields == null)
                {
                    InitialiseFieldList();
                }

                // A read-only wrapper over the same list rather than a copy.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Joins where this table is the child, rebuilt as a new list on each read.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Joins where this table is the parent; a join with this table on both sides also
                // appears in ParentJoins.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

        #region Model Definition

        private void InitialiseFieldList()
        {
            // Six columns follow, in alphabetical order of column name.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("code", "Department Code", "Department Code",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField("descript", "Department Description", "Department Description",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));

            // id is typed Double and state is Integer, matching the same columns in the dmcview
            // and dmdocket models.
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));

            _fields.Add(new DataDictionaryAssistantField("state", "State", "State",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
        }

        #endregion
    }
}
