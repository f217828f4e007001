/*
 * Describes the jccost table for a data dictionary: its module, caption, table name and
 * reporting-availability flags, the list of its columns and the joins that link it to other
 * tables. Columns are built lazily the first time Fields is read, in a fixed order. Joins are
 * registered from outside through AddJoin into one list. ParentJoins and ChildJoins then split
 * that list by whether this instance is the child or the parent side of each join.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class JccostTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, which calls InitialiseFieldList to fill it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every registered join regardless of direction; the ParentJoins and ChildJoins
        /// views filter it on each read.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in the same assembly can create the model and set its owning
        /// database.
        /// </summary>
        internal JccostTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// No duplicate check is made, so adding the same join twice makes it appear twice in Joins
        /// and in the matching filtered view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join) { _joins.Add(join); }

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Returns every join, unfiltered, in the order they were added.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

        string IDataDictionaryTable.Module { get { return "Job Costing"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "J"; } }
        string IDataDictionaryTable.Caption { get { return "Cost Code Rates"; } }
        string IDataDictionaryTable.TableName { get { return "jccost"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        /// <summary>
        /// The first read builds the list and later reads reuse it; each read wraps that same list
        /// in a new read-only view.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields { get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); } }
        /// <summary>
        /// Keeps joins whose ChildTable is this exact instance, compared by reference, and returns
        /// a fresh snapshot list on each access.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
        /// <summary>
        /// Mirrors ParentJoins, keeping joins whose ParentTable is this instance.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }


        /// <summary>
        /// The order of the adds below is the order Fields exposes: 18 columns, sorted by column
        /// name.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.UniqueIdentifier));
            _fields.Add(new DataDictionaryAssistantField("jo_ccode", "Cost Code", "Cost Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jo_cstunit", "Cost", "Cost", FieldDataTypes.Decimal));
            // Built by a helper because this column also carries a shortlist of allowed values.
            _fields.Add(Field_jo_extcost());
            _fields.Add(new DataDictionaryAssistantField("jo_ohmult", "Overhead Multiply?", "Overhead Multiply?", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("jo_ohperc", "Overhead Percentage", "Overhead Percentage", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jo_ohval", "Overhead Amount", "Overhead Amount", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jo_rate", "Cost Rate", "Cost Rate", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jo_wgpay", "Payment Number", "Payment Number", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "user Last Amendment", "user Last Amendment", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.WideString));
        }

        /// <summary>
        /// Each call returns a new field carrying four shortlist entries whose stored values run
        /// from "0" to "3".
        /// </summary>
        private DataDictionaryAssistantField Field_jo_extcost()
        {
            DataDictionaryAssistantField f = new DataDictionaryAssistantField("jo_extcost", "Use Ext Cost?", "Use Ext Cost?", FieldDataTypes.Decimal);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "ByCostCode", "By Cost Code Definition", "By Cost Code Definition"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Sell", "Sell", "Sell"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Cost", "Cost", "Cost"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Pay", "Pay", "Pay"));            
            return f;
        }
    }
}
