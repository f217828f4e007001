/*
 * Describes the Payroll module's wsspt table to the data dictionary assistant as an
 * IDataDictionaryTable, and marks it as unavailable in both XRL and Reporting Services. Module,
 * caption and table name are fixed property values. The column list is built on the first read of
 * Fields. Joins are supplied from outside through AddJoin and then split by which side of each
 * join this instance is on.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WssptTableModel : IDataDictionaryTable
    {
        #region Constructors

        /// <summary>
        /// Initialises a new instance of <see cref="WssptTableModel"/>.
        /// </summary>
        /// <param name="parentDatabase">The database that the WssptTableModel instance belongs to.</param>
        internal WssptTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // The parent database is stored as given with no null check, so Database returns
            // whatever was passed, null included.
            _database = parentDatabase;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it, and later
        /// reads reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Holds every join registered for this table, whichever side it is on; ParentJoins and
        /// ChildJoins split it by comparing each side against this instance.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Internal Methods

        /// <summary>
        /// Appends without checking for duplicates, so registering the same join twice makes it
        /// appear twice in Joins and in the filtered views.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region Interface Implementation

        #region IDataDictionaryTable Implementation

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // Returns the live list itself rather than a copy, so joins added later through
                // AddJoin show up in a collection obtained earlier.
                return _joins;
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
                return "SSP Tables";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "wsspt";
            }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return false;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return false;
            }
        }

        #endregion

        #endregion

        #region Properties

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first read builds the seven columns, and every later read wraps the same
                // list in a fresh read-only view.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps the joins in which this instance is the child side, matched by reference;
                // ToList takes a snapshot, so later AddJoin calls do not change the returned
                // collection.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirrors ParentJoins for joins where this table is the parent; a join naming this
                // instance on both sides would appear in both views.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

        #region Private Methods

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            // Columns are exposed through Fields in the order they are added here.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.MemoGUID));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.MemoBinary));
            _fields.Add(new DataDictionaryAssistantField("ws_number", "SSP Number", "SSP Number", FieldDataTypes.NumericInteger));
            _fields.Add(new DataDictionaryAssistantField("ws_ssprg", "SSP Range", "SSP Range", FieldDataTypes.NumericInteger));
            _fields.Add(new DataDictionaryAssistantField("ws_ssprt", "SSP Rate", "SSP Rate", FieldDataTypes.NumericInteger));
        }

        #endregion
    }
}
