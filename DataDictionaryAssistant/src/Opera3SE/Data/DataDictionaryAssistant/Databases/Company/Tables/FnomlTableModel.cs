/*
 * Describes the fnoml table for the data dictionary: fixed metadata (module, caption, table name
 * and availability flags), a field list built lazily, and joins registered after construction. The
 * parent database is set once by the constructor. Joins are added through AddJoin. Fields builds
 * its seventeen field descriptions on first read and keeps them. ParentJoins and ChildJoins both
 * filter the single join list by which side of each join is this instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most members are explicit interface implementations, reachable only through
    /// IDataDictionaryTable; Fields alone is public.
    /// </summary>
    public class FnomlTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields calls InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds joins in both directions; the ParentJoins and ChildJoins getters tell them apart
        /// by comparing each join's table references with this instance.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Stores the given database as is, with no null check.
        /// </summary>
        internal FnomlTableModel(IDataDictionaryDatabase parentDatabase)
        { _database = parentDatabase; }

        /// <summary>
        /// Nothing stops duplicates, so a join added twice shows up twice in Joins and in the
        /// filtered collections.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        /// <summary>
        /// Returns the live list, so joins added later are visible through a reference obtained
        /// earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

        string IDataDictionaryTable.Module { get { return "Fixed Assets"; } }

        string IDataDictionaryTable.ModuleShortCode { get { return "F"; } }

        string IDataDictionaryTable.Caption { get { return "Nominal Transfer"; } }

        string IDataDictionaryTable.TableName { get { return "fnoml"; } }

        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }

        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get 
            {
                // The list is built once and reused; AsReadOnly wraps it so callers can't add or
                // remove fields.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly(); 
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Joins where this table is the child, meaning the links to its parents; ToList
                // takes a snapshot, so a later AddJoin doesn't change an already returned
                // collection.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Joins where this table is the parent; a join naming this table on both sides
                // would appear here and in ParentJoins.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Adds fields in alphabetical order of column name; the order of these calls is the order
        /// Fields reports.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("fx_bsacc", "Balance Sheet Accnt", "Balance Sheet Accnt", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("fx_comment", "Comments", "Comments", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("fx_date", "Date", "Date", FieldDataTypes.Date));
            // Built by a helper because this field also carries a shortlist of allowed values.
            _fields.Add(Field_fx_done());
            _fields.Add(new DataDictionaryAssistantField("fx_job", "Nominal Department", "Nominal Department", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("fx_jrnl", "Journal Number", "Journal Number", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("fx_nacnt", "Account", "Account", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("fx_ncntr", "Cost Centre", "Cost Centre", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("fx_nlpdate", "NL Posting Date", "NL Posting Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("fx_project", "Nominal Project", "Nominal Project", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("fx_tref", "Reference", "Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("fx_unique", "Unique ID", "Unique ID", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("fx_value", "Value", "Value", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Other));
        }
         // Method to initialise Field (fx_done) [start]
        private DataDictionaryAssistantField Field_fx_done()
        {
            // Each shortlist entry pairs a stored code with its display texts, here Current,
            // Advanced and Done.
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("fx_done", "Transferred", "Transferred", FieldDataTypes.String);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "Current", "Current", "Current"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Advanced", "Advanced", "Advanced"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Done", "Done", "Done"));
            return field;
        }
         // Method to initialise Field (fx_done) [end]

    }
}
