/*
 * Describes the "wetxc" table for a data dictionary, reporting fixed metadata such as module,
 * caption, table name and availability flags through explicit interface members. Its joins are
 * supplied by the owning code through AddJoin after construction. Its 33 field definitions are
 * built on the first read of Fields and reused after that. ParentJoins and ChildJoins both filter
 * the same join list, comparing this instance with each join's child or parent table, so a join
 * added once can appear under either view.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

// ReSharper disable once CheckNamespace
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables 
{
    /// <summary>
    /// One instance per parent database; its joins and cached fields belong to that instance only.
    /// </summary>
    public class WetxcTableModel: IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, which is what triggers InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds joins in both directions, so ParentJoins and ChildJoins each filter this single
        /// list.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in the same assembly can create the table and bind it to its
        /// database.
        /// </summary>
        internal WetxcTableModel(IDataDictionaryDatabase parentDatabase)
        {
            this._database = parentDatabase;
        }

        /// <summary>
        /// Does no duplicate check, so adding the same join twice makes it appear twice in Joins
        /// and in the filtered views.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable Implementation

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }


        /// <summary>
        /// Hands back the live list, so joins added later show up through a reference obtained
        /// earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

        string IDataDictionaryTable.Module { get { return "Payroll"; } }


        string IDataDictionaryTable.ModuleShortCode { get { return "W"; } }


        string IDataDictionaryTable.Caption { get { return "Emp Tax Credits"; } }


        string IDataDictionaryTable.TableName { get { return "wetxc"; } }


        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }


        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        /// <summary>
        /// Public rather than explicit, so it can be read through the class type as well as through
        /// the interface.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The list is built only once; later reads return the cached list.
                if (_fields == null) InitialiseFieldList();
                // Wraps the cached list instead of copying it, so callers can read it but cannot
                // add to it.
                return _fields.AsReadOnly();
            }
        }


        /// <summary>
        /// Uses reference comparison, since == on interface types cannot be overloaded; a join
        /// whose ChildTable is this exact instance is listed here. The result is a new snapshot on
        /// each call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();


        /// <summary>
        /// Mirrors ParentJoins: it keeps the joins whose ParentTable is this instance, and a
        /// self-join would appear in both views.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
        #endregion

        /// <summary>
        /// Adds entries sorted by column name, using the same text for the second and third
        /// arguments in every entry.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField(@"datecreated", "Date created", @"Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField(@"datemodified", "Date modified", @"Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField(@"id", "Unique ID", @"Unique ID", FieldDataTypes.Uuid));
            _fields.Add(new DataDictionaryAssistantField(@"sq_amdate", "Amendment Date", @"Amendment Date", FieldDataTypes.DateTime));
            // Amendment and creation times are typed as String, while the matching dates use
            // DateTime.
            _fields.Add(new DataDictionaryAssistantField(@"sq_amtime", "Amendment Time", @"Amendment Time", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField(@"sq_amuser", "Amendment User", @"Amendment User", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField(@"sq_crdate", "Creation Date", @"Creation Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField(@"sq_crtime", "Creation Time", @"Creation Time", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField(@"sq_cruser", "Creation User", @"Creation User", FieldDataTypes.String));
            // The state column is the only one typed Binary.
            _fields.Add(new DataDictionaryAssistantField(@"state", "State", @"State", FieldDataTypes.Binary));
            _fields.Add(new DataDictionaryAssistantField(@"wb_group", "Group Code", @"Group Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField(@"wb_ldays", "Days Paid TDTP", @"Days Paid TDTP", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField(@"wb_lpaid", "Total Paid TDTP", @"Total Paid TDTP", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField(@"wb_lpaydt", "Pay Date TDTP", @"Pay Date TDTP", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField(@"wb_lpaypd", "Pay Period TDTP", @"Pay Period TDTP", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField(@"wb_ltcactv", "Active TDTP", @"Active TDTP", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField(@"wb_ltccmpl", "Completed TDTP", @"Completed TDTP", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField(@"wb_ltcrem", "Amount Remain. TDTP", @"Amount Remain. TDTP", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField(@"wb_memo", "Memo", @"Memo", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField(@"wb_ref", "Employee Reference", @"Employee Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField(@"wb_stoprsn", "Stop Reason", @"Stop Reason", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField(@"wb_tcfrdt", "From Date", @"From Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField(@"wb_tcrate", "Daily Rate", @"Daily Rate", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField(@"wb_tcstpdt", "Stop Date", @"Stop Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField(@"wb_tctodt", "To Date", @"To Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField(@"wb_tctotam", "Total Amount", @"Total Amount", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField(@"wb_tdays", "Days Paid TD", @"Days Paid TD", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField(@"wb_tpaid", "Total Paid TD", @"Total Paid TD", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField(@"wb_tpaydt", "Pay Date TD", @"Pay Date TD", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField(@"wb_tpaypd", "Pay Period TD", @"Pay Period TD", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField(@"wb_ttcactv", "Active TD", @"Active TD", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField(@"wb_ttccmpl", "Completed TD", @"Completed TD", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField(@"wb_ttcrem", "Amount Remain. TD", @"Amount Remain. TD", FieldDataTypes.Float));
        }

    }
}
