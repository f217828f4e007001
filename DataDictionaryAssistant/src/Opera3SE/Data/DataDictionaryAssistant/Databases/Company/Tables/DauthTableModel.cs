/*
 * Describes the dauth table to the data dictionary as a set of fixed strings and flags, a field
 * list and a list of joins. The field list is built on the first read of Fields and kept after
 * that. The owning database is set in the constructor, and joins are added later through AddJoin.
 * ParentJoins and ChildJoins split that join list by whether this instance is the child end or the
 * parent end of each join, so they only show joins added before they are read.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DauthTableModel:IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read. InitialiseFieldList then fills it once, and later
        /// reads reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database=null;
        private List<IDataDictionaryJoin> _joins=new List<IDataDictionaryJoin>();

        internal DauthTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database= parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates, so a join added twice shows up twice in Joins
        /// and in whichever of ParentJoins or ChildJoins matches it.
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
            get { return "Purchase Order Processing"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "D"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Authorities"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dauth"; }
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
        /// Fields is public, unlike the explicitly implemented members, so it can be read through
        /// the class type as well as through the interface.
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
            // Keeps the joins whose child end is this exact instance, compared by reference. The
            // matches are copied into a new list on every read, so a join added afterwards does
            // not appear in a result already returned.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        #endregion



        private void InitialiseFieldList()
        {
            _fields =
            new List<IDataDictionaryField>();
			// Columns are added in alphabetical order of their names. Each has two identical label
			// strings and a data type.
			_fields.Add(new DataDictionaryAssistantField("da_amount","Limit","Limit",FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("da_ddref","Department","Department",FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("da_dnref","Individual","Individual",FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("datecreated","Date created","Date created",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified","Date modified","Date modified",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id","Id","Id",FieldDataTypes.Autoinc));
			_fields.Add(new DataDictionaryAssistantField("state","State","State",FieldDataTypes.State));
        }
    }

}
