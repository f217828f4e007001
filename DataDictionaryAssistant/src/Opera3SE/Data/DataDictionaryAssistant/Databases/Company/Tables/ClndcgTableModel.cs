/*
 * Describes the landed cost stock group table "clndcg" to the data dictionary. Its metadata is
 * constant and the field list is created on first read. Joins are collected through AddJoin after
 * the parent database has been passed to the constructor. Joins exposes that collection directly,
 * while ParentJoins and ChildJoins return filtered copies based on whether this instance is the
 * child or the parent end of each join.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class ClndcgTableModel : IDataDictionaryTable
    {

        /// <summary>
        /// Stays null until the Fields getter first runs. After that the same list backs every
        /// read-only view it hands out.
        /// </summary>
        private List<IDataDictionaryField> _fields; 

        IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Shared by all three join properties. Registration order is kept, and the list starts
        /// empty, so the join views are empty until AddJoin is called.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal ClndcgTableModel(IDataDictionaryDatabase parentDatabase)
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
            // Returns the join list itself rather than a copy. Joins added later through AddJoin
            // therefore show up through a reference obtained earlier.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Landed Costs"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            // This table uses the single character "~" as its short code rather than a letter. The
            // clndct model in the same module uses the same value.
            get { return "~"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Stock LC Groups"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "clndcg"; }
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
                // The list is built lazily, so merely constructing the model creates no field
                // objects. Each call wraps the same list again in a fresh read-only view.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Selects joins whose parent table is this exact instance, using reference
                // comparison. The result is a snapshot taken when the property is read.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        private void InitialiseFieldList()
        {
            // Builds the ten fields in the order callers will see them. The account fields
            // "clg_lcin", "clg_lcout" and "clg_lcst" are Text and "clg_memo" is Memo.
            _fields = new List<IDataDictionaryField>() ;
             _fields.Add(new DataDictionaryAssistantField("clg_code", "Code", "Code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));

            _fields.Add(new DataDictionaryAssistantField("clg_desc", "Description", "Description", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));

            _fields.Add(new DataDictionaryAssistantField("clg_lcin", "LC In A/C", "LC In A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));

            _fields.Add(new DataDictionaryAssistantField("clg_lcout", "LC Out A/C", "LC Out A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));

            _fields.Add(new DataDictionaryAssistantField("clg_lcst", "Stock LC A/C", "Stock LC A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));

            _fields.Add(new DataDictionaryAssistantField("clg_memo", "Memo", "Memo", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Memo));

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));

            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.BinaryLongText));
        }
    }
}
