/*
 * Describes the nproj table to the data dictionary. It exposes fixed traits such as module and
 * caption, a column list built on first request, and the joins that link the table to others. The
 * owning database comes in through the constructor, and joins arrive one at a time through
 * AddJoin. ParentJoins and ChildJoins both filter that single join list by which side of the join
 * this instance sits on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class NprojTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, which fills it through InitialiseFieldList; later
        /// reads reuse the same list.
        /// </summary>
        List<IDataDictionaryField> _fields;


        IDataDictionaryDatabase _database = null;
        internal NprojTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Holds every join touching this table, whichever side it is on, in the order AddJoin
        /// received them, with no check for nulls or duplicates.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable Members

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // Returns the list itself rather than a copy, so joins added later also show up
                // through a reference obtained earlier.
                return _joins;
            }
        }
        #region Trait     
        string IDataDictionaryTable.Module
        { get { return "Nominal Ledger"; } }
        string IDataDictionaryTable.ModuleShortCode
        { get { return "N"; } }
        string IDataDictionaryTable.Caption
        { get { return "Nominal Project"; } }
        string IDataDictionaryTable.TableName
        { get { return "nproj"; } }
        bool IDataDictionaryTable.IsAvailableInXRL
        { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices
        { get { return true; } }
        #endregion

        #region Field List construction
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the cached list without copying it, so each call gives a new
                // wrapper over the same eight entries.
                return _fields.AsReadOnly();
            }
        }
        #endregion
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Because ChildTable is interface-typed, == compares references, so only joins
                // holding this exact instance match; ToList takes a snapshot that later AddJoin
                // calls leave unchanged.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

        private void InitialiseFieldList()
        {
            // Entries are added in alphabetical order of their first argument, and Fields exposes
            // them in that order.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique Id", "Unique Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("nr_crbudg", "Credit Budget", "Credit Budget", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("nr_desc", "Description", "Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("nr_extcode", "External Project Code", "External Project Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("nr_project", "Project", "Project", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
        }
    }
}
