/*
 * Describes the landed cost stock type table "clndct" to the data dictionary. It holds constant
 * table metadata, a field list created on first access, and the joins registered through AddJoin.
 * Most fields are plain name, caption and type entries. The calculation method field is built by
 * Field_clc_method, which attaches a shortlist of allowed values. The join views split the shared
 * join list by whether this instance is the parent or the child side of each join.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class ClndctTableModel : IDataDictionaryTable
    {

        /// <summary>
        /// Null until Fields is read. InitialiseFieldList assigns it once, including the
        /// shortlist-bearing method field.
        /// </summary>
        private List<IDataDictionaryField> _fields; 

        IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Receives joins from AddJoin in call order. ParentJoins and ChildJoins both read from
        /// this one list, so a join naming this table on both sides would appear in both views.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal ClndctTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Landed Costs"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "~"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Stock LC Types"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "clndct"; }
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
                // The null check means InitialiseFieldList, and with it Field_clc_method, runs
                // only on the first read for each model instance.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Filters for joins in which this instance is the child table. The ToList call
                // freezes the result at the moment of reading.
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

        private void InitialiseFieldList()
        {
            // Thirteen fields are added in a fixed order. Reordering these calls changes the order
            // exposed through Fields.
            _fields = new List<IDataDictionaryField>() ;
             _fields.Add(new DataDictionaryAssistantField("clc_code", "Code", "Code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));

            _fields.Add(new DataDictionaryAssistantField("clc_desc", "Description", "Description", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));

            _fields.Add(new DataDictionaryAssistantField("clc_grpcde", "Group Code", "Group Code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));

            _fields.Add(new DataDictionaryAssistantField("clc_lcin", "LC In A/C", "LC In A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));

            _fields.Add(new DataDictionaryAssistantField("clc_lcout", "LC Out A/C", "LC Out A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));

            _fields.Add(new DataDictionaryAssistantField("clc_lcst", "Stock LC A/C", "Stock LC A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));

            _fields.Add(new DataDictionaryAssistantField("clc_memo", "Memo", "Memo", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Memo));

            // The method field is added here, between "clc_memo" and "clc_mthval", so it keeps its
            // place in the list even though it is created by a separate helper.
            _fields.Add(Field_clc_method());

            _fields.Add(new DataDictionaryAssistantField("clc_mthval", "LC Method Value", "LC Method Value", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));

            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.BinaryLongText));
        }

        /// <summary>
        /// Creates the Numeric "clc_method" field and attaches three shortlist entries. A new field
        /// object is built on each call, but the lazy check in Fields means it is called only once
        /// per table instance.
        /// </summary>
        private DataDictionaryAssistantField Field_clc_method()
        {
            DataDictionaryAssistantField returnField = new DataDictionaryAssistantField("clc_method", "Calc. Method", "Calc. Method", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Numeric);
            // Entries are added in code order "1", "2", "3". Each entry takes the code string, a
            // short identifier, and the same description text twice.
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "FixedVal", "Fixed Value.", "Fixed Value."));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "AggCostPcnt", "Agg. Cost Percentage", "Agg. Cost Percentage"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "PcntOfLineVal", "Percentage of Line Value.", "Percentage of Line Value."));
            return returnField;
        }
    }
}
