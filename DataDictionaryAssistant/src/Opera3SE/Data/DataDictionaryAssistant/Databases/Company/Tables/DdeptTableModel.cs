/*
 * Describes the ddept table to the data dictionary, with fixed module, caption and name strings
 * and both availability flags false. Its eight field descriptions are built only when Fields is
 * first read and then cached. Joins come from outside through AddJoin and are held in one list.
 * The ParentJoins and ChildJoins views sort that list by which end of each join is this instance.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DdeptTableModel:IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first read of Fields. After that it holds the same list for the life of
        /// the object.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database=null;
        private List<IDataDictionaryJoin> _joins=new List<IDataDictionaryJoin>();

        internal DdeptTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database= parentDatabase;
        }

        /// <summary>
        /// Does no duplicate or null check; the join is appended as given.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable Members

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the join list itself, with no filtering or copy.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Purchase Order Processing"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "D"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Purchasing Dept."; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "ddept"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        /// <summary>
        /// Each read wraps the same cached list in a new read-only view, so InitialiseFieldList
        /// runs at most once per instance.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // For example, a join with ParentTable set to this instance and ChildTable set to
            // another table appears here but not in ParentJoins. A join with both ends set to this
            // instance appears in both.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        #endregion



        private void InitialiseFieldList()
        {
            _fields =
            new List<IDataDictionaryField>();
			// Columns are listed alphabetically by name, and the single Memo column is sq_memo.
			_fields.Add(new DataDictionaryAssistantField("datecreated","Date created","Date created",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified","Date modified","Date modified",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("dd_locatio","Location","Location",FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("dd_name","Name","Name",FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("dd_ref","Department","Department",FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("id","Id","Id",FieldDataTypes.Autoinc));
			_fields.Add(new DataDictionaryAssistantField("sq_memo","Comments","Comments",FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("state","State","State",FieldDataTypes.State));
        }
    }

}
