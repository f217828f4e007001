/*
 * Describes the dmdocket table to the data dictionary under the Service Management module, with
 * constant captions and flags. It exposes a twelve-column field list built on first request and a
 * set of joins supplied through AddJoin. The joins are kept in one list, which ParentJoins and
 * ChildJoins filter by whether this table is the child or the parent of each join. A fresh list is
 * built on every read.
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
    /// Model for dmdocket.dbf
    /// </summary>
    public class DmdocketTableModel : IDataDictionaryTable
    {
        #region Fields

        /// <summary>
        /// Null until the first read of Fields; the list built then is reused afterwards.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Kept for the object's lifetime and returned unchanged by Database.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Every join handed to AddJoin, in arrival order, including ones that do not name this
        /// table.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor is internal; parentDatabase is stored without a null check.
        /// </summary>
        internal DmdocketTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region Methods

        /// <summary>
        /// A join added twice is counted twice, both in Joins and in whichever filtered view it
        /// matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region IDataDictionaryTable

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// The live list itself is returned, so joins added later appear through an earlier
        /// reference.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        string IDataDictionaryTable.Module { get { return "Service Management"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "T"; } }
        string IDataDictionaryTable.Caption { get { return "Worksheet Dockets"; } }
        string IDataDictionaryTable.TableName { get { return "dmdocket"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the column list on the first read only.
                if (_fields == null)
                {
                    InitialiseFieldList();
                }

                // Wraps the same list read-only instead of copying it.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Joins where this table is the child. Example: a single join whose ChildTable and
                // ParentTable are both this table is returned once here and once by ChildJoins,
                // while Joins still holds it once.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Joins where this table is the parent, filtered into a new list on each read.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

        #region Model Definition

        private void InitialiseFieldList()
        {
            // Twelve columns follow in alphabetical order of column name; five of them are Double
            // columns ending in id (contid, createdid, docketid, engineerid, id).
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("contid", "Contact Id", "Contact Id",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));

            _fields.Add(new DataDictionaryAssistantField("createdid", "Created Id", "Created Id",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));

            // createdon is typed DateTime, while datecreated, datemodified and docketdate below
            // are Date only.
            _fields.Add(new DataDictionaryAssistantField("createdon", "Created On", "Created On",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField("docketdate", "Docket Date", "Docket Date",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField("docketdesc", "Docket Description", "Docket Description",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField("docketid", "docketid", "docketid",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));

            // docketno is a Character column, while docketid above is Double.
            _fields.Add(new DataDictionaryAssistantField("docketno", "Docket No.", "Docket No.",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField("engineerid", "Engineer Id", "Engineer Id",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));

            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));

            // state is the only Integer column in this table.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
        }

        #endregion
    }
}
