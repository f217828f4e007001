/*
 * Describes the payroll transaction-history table "whtran" to the data dictionary. It holds fixed
 * metadata such as module, caption and table name, a column list built on demand, and the joins
 * that link it to other tables. The owning database is passed to the constructor, and internal
 * code attaches joins afterwards through AddJoin. ParentJoins and ChildJoins split that one join
 * list by which side of each join this instance sits on. Column definitions are created on the
 * first read of Fields and reused after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WhtranTableModel: IDataDictionaryTable
    {
        #region Constructor

        /// <summary>
        /// Keeps the owning database so it can be reported through the Database property; no joins
        /// or fields exist at this point.
        /// </summary>
        internal WhtranTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region Member variables

        /// <summary>
        /// Stays null until Fields is first read; the null check there is what triggers building
        /// the column list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// One list holds joins in both directions; ParentJoins and ChildJoins filter it instead of
        /// keeping separate lists.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Member functions

        /// <summary>
        /// Appends without a duplicate check, so adding the same join twice makes it appear twice
        /// in Joins and in the filtered lists.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region IDataDictionaryTable properties and methods

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        string IDataDictionaryTable.Module { get { return "Payroll"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "W"; } }
        string IDataDictionaryTable.Caption { get { return "Transaction History"; } }
        string IDataDictionaryTable.TableName { get { return "whtran"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        /// <summary>
        /// Returns a list of all the fields that must be expanded when the 'select all fields' shortcut occurs
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first call fills _fields with 26 definitions and later calls reuse them;
                // AsReadOnly returns a read-only wrapper over that same list, not a copy.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Each call filters by reference to this instance and builds a new list, so a collection
        /// returned before a later AddJoin will not contain that join. A join whose parent and
        /// child are both this table appears in both ParentJoins and ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }

        #endregion

        #region Initialisation functions

        /// <summary>
        /// Columns are added in alphabetical order of name, each with a column name, two identical
        /// captions and a data type. Only w4_payfrq is built by a helper, because it also carries a
        /// shortlist of values.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField($"datecreated", $"Date created", $"Date created", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField($"datemodified", $"Date modified", $"Date modified", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField($"id", $"Unique ID", $"Unique ID", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField($"pwxid", $"PWX Unique ID", $"PWX Unique ID", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField($"sq_crdate", $"Creation Date", $"Creation Date", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField($"sq_crtime", $"Creation Time", $"Creation Time", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField($"sq_cruser", $"Creation User", $"Creation User", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField($"state", $"State", $"State", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField($"w4_baltd", $"Balance To-Date", $"Balance To-Date", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField($"w4_baltdtp", $"Balance To-Date plus TP", $"Balance To-Date plus TP", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField($"w4_group", $"Group Code", $"Group Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField($"w4_job", $"Nominal Job", $"Nominal Job", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField($"w4_paydte", $"Actual Payment Date", $"Actual Payment Date", FieldDataTypes.DateField));
            _fields.Add(Field_w4_payfrq());
            _fields.Add(new DataDictionaryAssistantField($"w4_payprd", $"Payment Period", $"Payment Period", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField($"w4_payval", $"This Period Pay Value", $"This Period Pay Value", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField($"w4_permval", $"Permanent Value", $"Permanent Value", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField($"w4_perprm", $"Percentage Indicator", $"Percentage Indicator", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField($"w4_pertmp", $"Zeroise This Period Indicator", $"Zeroise This Period Indicator", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField($"w4_project", $"Nominal Project", $"Nominal Project", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField($"w4_rate", $"Rate", $"Rate", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField($"w4_ref", $"Employee Ref.", $"Employee Ref.", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField($"w4_taxyear", $"Tax Year", $"Tax Year", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField($"w4_tempval", $"Temporary Value", $"Temporary Value", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField($"w4_trncde", $"Payment/Deduction Code", $"Payment/Deduction Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField($"w4_units", $"Units/Hours", $"Units/Hours", FieldDataTypes.Float));
        }



        /// <summary>
        /// Builds the payment-frequency column and attaches four shortlist entries, each pairing a
        /// short value such as "M" with its names and labels; they are added in the order 2, 4, M,
        /// W.
        /// </summary>
        private DataDictionaryAssistantField Field_w4_payfrq()
        {
            var retVal = new DataDictionaryAssistantField($"w4_payfrq", $"Payment Frequency", $"Payment Frequency", FieldDataTypes.String);
            retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "TwoWeekly", "2-Weekly", "2-Weekly"));
            retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "FourWeekly", "4-Weekly", "4-Weekly"));
            retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("M", "Monthly", "Monthly", "Monthly"));
            retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "Weekly", "Weekly", "Weekly"));
            return retVal;
        }


        #endregion
    }

}
