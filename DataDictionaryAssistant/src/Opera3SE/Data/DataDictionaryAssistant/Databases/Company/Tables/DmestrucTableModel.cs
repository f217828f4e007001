/*
 * Describes the dmestruc table to the data dictionary through explicit IDataDictionaryTable
 * members. Module, caption, table name and availability flags come from constant getters, and the
 * 25 column definitions are built on the first read of Fields. Joins are registered from outside
 * through AddJoin after construction, then split on request into parent and child sets by
 * comparing each join's ends with this instance. The owning database is fixed when the model is
 * constructed.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmestrucTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read; InitialiseFieldList then fills it, and every later read
        /// reuses the same list.
        /// </summary>
        private List<IDataDictionaryField>  _fields;
        private IDataDictionaryDatabase     _database     = null;
        /// <summary>
        /// Holds every join registered through AddJoin, whichever end this table sits on;
        /// ParentJoins and ChildJoins filter it.
        /// </summary>
        private List<IDataDictionaryJoin>   _joins        = new List<IDataDictionaryJoin>();


        internal DmestrucTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends with no duplicate check and no check that this table is an end of the join, so a
        /// join added twice appears twice in Joins and in the filtered sets.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }


        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// Returns the list itself rather than a copy, so joins added later through AddJoin are
        /// visible through a reference taken earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }

        string IDataDictionaryTable.Module
        {
            get
            {
                return "Service Management";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "T";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Equipment Components";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "dmestruc";
            }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Builds the 25 columns in alphabetical order of column name, each with its data type; the
        /// second and third arguments carry the same text for every column. It replaces any
        /// existing list, so it is only called while _fields is null.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("changedon", "Component Changed On", "Component Changed On", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("comments", "Component Comments", "Component Comments", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("createdid", "Component Created By", "Component Created By", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("createdon", "Component Created On", "Component Created On", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("docketno", "Docket Reference", "Docket Reference", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("effdate", "Component Effective Date", "Component Effective Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("eregid", "eregid", "eregid", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("estrucid", "estrucid", "estrucid", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("helpid", "Helpdesk ID", "Helpdesk ID", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("histtext", "Change History Text", "Change History Text", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("lactive", "Component Active", "Component Active", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("loperanet", "OperaNet Component", "OperaNet Component", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("partcode", "Component Part Code", "Component Part Code", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("partdesc", "Component Part Description", "Component Part Description", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("quantity", "Component Quantity", "Component Quantity", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("reference", "Component Reference", "Component Reference", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("serialno", "Component Traceable Id", "Component Traceable Id", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("servcode", "Service Level Codes", "Service Level Codes", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("softrev", "Software Revision No.", "Software Revision No.", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
            _fields.Add(new DataDictionaryAssistantField("stockref", "Stock Reference", "Stock Reference", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("warrexp", "Warranty Expiry Date", "Warranty Expiry Date", FieldDataTypes.Date));
  
        }
        /// <summary>
        /// The first read builds the list and later reads reuse it. Each read returns a new
        /// read-only wrapper over that same list, so callers cannot add or remove fields through
        /// it.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Joins where this table is the child, i.e. those leading to a parent; == on the interface
        /// type compares references. ToList takes a snapshot, so later AddJoin calls do not change
        /// a collection already returned.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Mirror of ParentJoins for joins where this table is the parent; a join with both ends on
        /// this table appears in both sets.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

    }
}
