/*
 * Describes one payroll table to data-dictionary consumers through the IDataDictionaryTable
 * interface: fixed metadata (module, short code, caption, table name, availability flags), a field
 * list and the joins it takes part in. The owning database is passed in at construction, and joins
 * arrive later through AddJoin. All joins live in one list, and the parent and child views filter
 * it by which side this instance sits on. The field list is built on the first read of Fields and
 * then reused.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WsconTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read; InitialiseFieldList then fills it once, and later reads
        /// reuse the same list.
        /// </summary>
        List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set only by the constructor and exposed through the explicit Database property.
        /// </summary>
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join this table belongs to, on either side; ParentJoins and ChildJoins both
        /// filter this one list.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        /// <summary>
        /// Internal, so only code in the same assembly creates instances, supplying the database
        /// that owns the table.
        /// </summary>
        internal WsconTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Adds with no null or duplicate check, so adding the same join twice makes it appear
        /// twice in Joins and in whichever filtered view it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Returns the live list typed as read-only, so joins added later also show up through a
        /// reference taken earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;
        string IDataDictionaryTable.Module => "Payroll";
        string IDataDictionaryTable.ModuleShortCode => "W";

        string IDataDictionaryTable.Caption => "SCON Transactions";
        string IDataDictionaryTable.TableName => "wscon";

        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        /// <summary>
        /// The first read builds the list; every read wraps the same underlying list, so the count
        /// stays fixed once it is built.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields is null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Keeps joins whose ChildTable is this instance, compared by reference, and copies them at
        /// each read. A join with ChildTable == this and another ParentTable appears here and not
        /// in ChildJoins, and a later AddJoin does not change a collection already returned.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// The mirror of ParentJoins: keeps joins whose ParentTable is this instance, copied at
        /// each read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        #region Code to initialise the list of fields.
        
        /// <summary>
        /// Called only from Fields while _fields is null. Each entry passes the column name, two
        /// identical labels and a data type, and Fields returns the entries in the order they are
        /// added here.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.BinaryObject));
            _fields.Add(new DataDictionaryAssistantField("wc_ceee", "Ern up to THR C/fwd", "Ern up to THR C/fwd", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_clee", "Ern up to LEL C/fwd", "Ern up to LEL C/fwd", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_cleee", "Ern up to EET C/fwd", "Ern up to EET C/fwd", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_cnico", "C/fwd Contracted Out", "C/fwd Contracted Out", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_cniee", "C/fwd Employee NI", "C/fwd Employee NI", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_cnier", "C/fwd Employer NI", "C/fwd Employer NI", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_cniern", "C/F NI'able Earnings", "C/F NI'able Earnings", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_cnioe", "C/fwd C/O Earnings", "C/fwd C/O Earnings", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_cuee", "Ern up to UEL C/fwd", "Ern up to UEL C/fwd", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_group", "Payroll Group", "Payroll Group", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wc_nicde", "NI Code", "NI Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wc_ref", "Employee Reference", "Employee Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wc_scon", "SCON Code", "SCON Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wc_teee", "Ern up to THR Total", "Ern up to THR Total", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_tlee", "Ern up to LEL Total", "Ern up to LEL Total", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_tleee", "Ern up to EET Total", "Ern up to EET Total", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_tnico", "Total Contracted Out", "Total Contracted Out", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_tnicoe", "Total C/O Earnings", "Total C/O Earnings", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_tniee", "Total Employee NI", "Total Employee NI", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_tnier", "Total Employer NI", "Total Employer NI", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_tniern", "Tot NI'able Earnings", "Tot NI'able Earnings", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_tuee", "Ern up to UEL Total", "Ern up to UEL Total", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("wc_year", "NI Year", "NI Year", FieldDataTypes.String));
        }
        #endregion

    }
}
