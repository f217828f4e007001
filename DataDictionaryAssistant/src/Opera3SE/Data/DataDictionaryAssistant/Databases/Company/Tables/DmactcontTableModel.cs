/*
 * Describes the dmactcont table to the data dictionary, and both availability flags are set to
 * true. Fixed strings give its module, short code, caption and table name. A list of nine field
 * descriptions is created lazily on the first read of Fields. Joins are supplied afterwards
 * through AddJoin, and the ParentJoins and ChildJoins views filter them by reference against this
 * instance.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmactcontTableModel:IDataDictionaryTable
    {
        /// <summary>
        /// Remains null until Fields is read. InitialiseFieldList fills it, and the same list is
        /// reused on every later read.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database=null;
        private List<IDataDictionaryJoin> _joins=new List<IDataDictionaryJoin>();

        internal DmactcontTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database= parentDatabase;
        }

        /// <summary>
        /// Appends in call order. Nothing stops the same join from being added more than once.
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
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Sales Pipeline Management"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "X"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Contacts/Activities"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmactcont"; }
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
                // The null check is the only thing that prevents the list from being rebuilt on
                // later reads.
                if (_fields == null) InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Builds a fresh list on every read from the joins whose ChildTable is this instance,
            // so later calls to AddJoin show up in the next read.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Mirrors ParentJoins, but matches on ParentTable instead.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        #endregion



        private void InitialiseFieldList()
        {
            _fields =
            new List<IDataDictionaryField>();
			// Four columns (actcontid, activid, contid and id) are typed Autoinc, and the two
			// Outlook columns are typed Memo.
			_fields.Add(new DataDictionaryAssistantField("actcontid","Activity Contact ID","Activity Contact ID",FieldDataTypes.Autoinc));
			_fields.Add(new DataDictionaryAssistantField("activid","Activity ID","Activity ID",FieldDataTypes.Autoinc));
			_fields.Add(new DataDictionaryAssistantField("contid","Contact ID","Contact ID",FieldDataTypes.Autoinc));
			_fields.Add(new DataDictionaryAssistantField("ctentryid","Outlook Entry ID","Outlook Entry ID",FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("ctstoreid","Outlook Store ID","Outlook Store ID",FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("datecreated","Date created","Date created",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified","Date modified","Date modified",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id","Id","Id",FieldDataTypes.Autoinc));
			_fields.Add(new DataDictionaryAssistantField("state","State","State",FieldDataTypes.State));
        }
    }

}
