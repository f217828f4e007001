/*
 * Describes another Payroll table, flagged as available in XRL and Reporting Services, using the
 * same pattern as the table above. It has constant metadata getters, a join list filled through
 * AddJoin and filtered by reference into parent and child views, and a column list built lazily on
 * the first read of Fields. Two of the ten columns come from helper methods because they also
 * carry shortlists of values; the rest are built inline. InitialiseFieldList must run before the
 * list is returned, and the Fields getter ensures this by checking for null.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WpngpTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first Fields read; after that, each read wraps the same list
        /// instance, so callers cannot add or remove entries.
        /// </summary>
        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal WpngpTableModel(IDataDictionaryDatabase parentDatabase)
        {
            this._database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return this._database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the live list typed as read-only, so AddJoin calls made later show up in a
            // collection a caller already holds.
            get { return this._joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Payroll"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "W"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Pension Groups"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "wpngp"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get 
            {
                if (this._fields == null)
                    InitialiseFieldList();
                // AsReadOnly wraps without copying: each call creates a new wrapper over the same
                // underlying list.
                return this._fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return this._joins.Where(j => object.ReferenceEquals(j.ChildTable, this)).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Keeps joins whose parent end is this exact instance. A join from this table to a
            // child table appears here and not in ParentJoins, and ToList freezes the result at
            // the moment of the read.
            get { return this._joins.Where(j => object.ReferenceEquals(j.ParentTable, this)).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            this._fields = new List<IDataDictionaryField>();
            this._fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            this._fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            this._fields.Add(new Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.LongVarChar));
            this._fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.ByFlags));
            this._fields.Add(new Core.DataDictionaryAssistantField("wpg_code", "Pen. Group Code", "Pen. Group Code", FieldDataTypes.VarChar));
            this._fields.Add(new Core.DataDictionaryAssistantField("wpg_desc", "Description", "Description", FieldDataTypes.VarChar));
            // Helper calls sit at the positions where their columns belong, so the list keeps one
            // column order across inline and helper-built entries.
            this._fields.Add(this.Field_wpg_freq());
            this._fields.Add(new Core.DataDictionaryAssistantField("wpg_memo", "Memo", "Memo", FieldDataTypes.Memo));
            this._fields.Add(this.Field_wpg_prvdr());
            this._fields.Add(new Core.DataDictionaryAssistantField("wpg_schcd", "Scheme Code", "Scheme Code", FieldDataTypes.VarChar));
        }

        /// <summary>
        /// Builds the frequency column and attaches four shortlist entries in this order, each with
        /// a code ("2", "4", "M", "W") followed by three text values.
        /// </summary>
        Core.DataDictionaryAssistantField Field_wpg_freq()
        {
            var newField = new Core.DataDictionaryAssistantField("wpg_freq", "Frequency", "Frequency", FieldDataTypes.VarChar);
            newField.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("2", "TwoWeekly", "2-Weekly", "2-Weekly"));
            newField.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("4", "FourWeekly", "4-Weekly", "4-Weekly"));
            newField.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("M", "Monthly", "Monthly", "Monthly"));
            newField.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("W", "Weekly", "Weekly", "Weekly"));
            return newField;
        }

        /// <summary>
        /// Builds the provider column and attaches three shortlist entries coded "1", "2" and "3",
        /// each followed by three text values.
        /// </summary>
        Core.DataDictionaryAssistantField Field_wpg_prvdr()
        {
            var newField = new Core.DataDictionaryAssistantField("wpg_prvdr", "Provider Link", "Provider Link", FieldDataTypes.YesNo);
            newField.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("1", "None", "None", "None"));
            newField.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("2", "Nest", "NEST", "NEST"));
            newField.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("3", "Now", "NOW", "NOW"));
            return newField;
        }
    }
}
