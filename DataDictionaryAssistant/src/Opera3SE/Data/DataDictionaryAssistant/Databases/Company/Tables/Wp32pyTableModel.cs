/*
 * Describes the Payroll "wp32py" table to the data dictionary through IDataDictionaryTable, with
 * fixed metadata, a field list and a set of joins. The owning database is fixed at construction,
 * and joins arrive afterwards one at a time through AddJoin. Each read of ParentJoins or
 * ChildJoins filters that one join list by which side of the join this table sits on. The 23 field
 * definitions are built on the first read of Fields and reused on later reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class Wp32pyTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, which fills it with InitialiseFieldList.
        /// </summary>
        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join added through AddJoin, whether this table is its parent or its child
        /// side; the two filtered views below are derived from it.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in this assembly can create the table; it is then tied to the
        /// database it was created for.
        /// </summary>
        internal Wp32pyTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Duplicates are not checked, so adding the same join twice makes it appear twice in Joins
        /// and in the filtered views.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        /// <summary>
        /// Hands out the backing list itself as a read-only collection, so later AddJoin calls show
        /// up through the same reference.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

        string IDataDictionaryTable.Module { get { return "Payroll"; } }

        string IDataDictionaryTable.ModuleShortCode { get { return "W"; } }

        string IDataDictionaryTable.Caption { get { return "P32 Payments"; } }

        string IDataDictionaryTable.TableName { get { return "wp32py"; } }

        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }

        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        /// <summary>
        /// On the first read, _fields is null and gets built; every later read wraps the same list
        /// in a new read-only view.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields { get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); } }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Uses reference equality against this instance; for example, a join whose
                // ChildTable is this table and whose ParentTable is another table shows up here
                // and not in ChildJoins.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // A join whose ParentTable and ChildTable are both this instance would match both
                // this filter and the one in ParentJoins.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Replaces _fields with a new list, so calling it again would discard any earlier list;
        /// entries are added in alphabetical order of column name.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // Each entry passes the column name, then two captions that carry the same text here,
            // then the data type.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Array));
            _fields.Add(new DataDictionaryAssistantField("wpy_amntpd", "Payment Amount", "Payment Amount", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wpy_comp", "Company Code", "Company Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("wpy_dtepd", "Date Payment Made", "Date Payment Made", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wpy_eaamnt", "Emp. Allowance", "Emp. Allowance", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wpy_frmonth", "From Month", "From Month", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wpy_lvdue", "Appr. Levy Due", "Appr. Levy Due", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wpy_memo", "Memo", "Memo", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("wpy_netnic", "Net NIC", "Net NIC", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wpy_nettax", "Net Tax", "Net Tax", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wpy_ref", "Reference", "Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("wpy_tomonth", "To Month", "To Month", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wpy_week", "Week", "Week", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wpy_year", "Tax Year", "Tax Year", FieldDataTypes.Text));
        }
    }
}
