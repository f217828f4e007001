/*
 * Describes the "dname" table, captioned "Individuals", to callers through IDataDictionaryTable.
 * Fixed metadata such as module, table name and availability flags comes back as constants. The
 * field list is built on the first read of Fields and reused after that. Joins are supplied
 * through AddJoin into one list, which ParentJoins and ChildJoins filter by which side of each
 * join this table sits on.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System.Collections.Generic;
    using System.Linq;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

    public class DnameTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then creates and fills it
        /// once.
        /// </summary>
        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds joins in both directions. A join whose parent and child are both this table shows
        /// up in both ParentJoins and ChildJoins.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        
        internal DnameTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// There is no duplicate check, so adding the same join twice makes it appear twice in
        /// Joins and in the filtered views.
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
        
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Hands back the live list typed as a read-only collection, so joins added later
            // through AddJoin are visible through a reference taken earlier.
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
            get { return "Individuals"; }
        }
        
        string IDataDictionaryTable.TableName
        {
            get { return "dname"; }
        }

        
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        #endregion
        #region IDataDictionaryTable Members

        /// <summary>
        /// Unlike the other members, this is public rather than an explicit interface
        /// implementation, so it can be read from a DnameTableModel reference without casting. Each
        /// call wraps the same cached list in a new read-only view.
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

        #endregion
        #region IDataDictionaryTable Members

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Compares the join's table to this by reference. ToList takes a snapshot, so
                // joins added after the call are missing from the returned collection.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        #endregion
        #region IDataDictionaryTable Members

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion
        
        
        // DNAME TABLE

        #region Load Fields

        private void InitialiseFieldList()
        {
            // Columns are added in alphabetical order of column name, and Fields exposes them in
            // this same order.
            _fields = new List<IDataDictionaryField>();
            
            // Checksum check1
            _fields.Add(new DataDictionaryAssistantField("check1", "Checksum 1", "Checksum 1", FieldDataTypes.Numeric));
            // Date created datecreated
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            // Date modified datemodified
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            // Purchasing Dept dn_ddref
            _fields.Add(new DataDictionaryAssistantField("dn_ddref", "Purchasing Dept", "Purchasing Dept", FieldDataTypes.Text));
            // Inactive dn_inact
            _fields.Add(new DataDictionaryAssistantField("dn_inact", "Inactive", "Inactive", FieldDataTypes.Logic));
            // Job Title dn_jtitle
            _fields.Add(new DataDictionaryAssistantField("dn_jtitle", "Job Title", "Job Title", FieldDataTypes.Text));
            // Individual dn_ref
            _fields.Add(new DataDictionaryAssistantField("dn_ref", "Individual", "Individual", FieldDataTypes.Text));
            // Fax Number dn_wfaxno
            _fields.Add(new DataDictionaryAssistantField("dn_wfaxno", "Fax Number", "Fax Number", FieldDataTypes.Text));
            // Telephone dn_wteleno
            _fields.Add(new DataDictionaryAssistantField("dn_wteleno", "Telephone", "Telephone", FieldDataTypes.Text));
            // Standard Id
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            // Comments sq_memo
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes.Memo));
            // Standard State
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.LinkId));

        }

        #endregion
    }
}
