/*
 * Describes one table, "zvonline", to the data dictionary: its fixed metadata (module, caption,
 * availability flags), its columns and the joins that link it to other tables. The owning database
 * creates the table, then registers joins through AddJoin, and every join list is served from that
 * one shared list. Parent and child joins are picked out of that list by checking which side of
 * each join this instance sits on. The column list is built on the first read of Fields and reused
 * from then on.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Apart from Fields, every interface member is implemented explicitly, so it can only be
    /// reached through an IDataDictionaryTable reference.
    /// </summary>
    public class ZvonlineTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set only by the constructor and handed back unchanged by the Database property.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered for this table, whether this table is the parent or the
        /// child side. It starts empty, so all three join properties return empty collections until
        /// AddJoin is called.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        // This class may only be instantiated by the database to which it belongs.
        internal ZvonlineTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        // This method allows the database to add joins after it has instantiated a table.
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // There is no duplicate check, so adding the same join twice makes it appear twice in
            // Joins and in whichever filtered list it matches.
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the live list itself, so a caller holding this collection sees joins added
            // later.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "System"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "Y"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "VAT Submissions"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "zvonline"; }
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
                // Only the first read builds the list; later reads find it non-null and reuse it.
                if (_fields == null)
                    InitialiseFieldList();

                // Each read wraps the same list in a new read-only view, so callers cannot add or
                // remove fields through it.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Interface types cannot overload ==, so this is a reference comparison with this
            // instance. For example, a join whose ParentTable is another table and whose
            // ChildTable is this one lands here and not in ChildJoins. ToList takes a snapshot, so
            // joins added afterwards do not show up in a collection already returned.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Mirrors ParentJoins: this picks the joins where this instance is the parent, which
            // makes it the child side's parent. The result is also a snapshot taken at the time of
            // the call.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // Columns are added in alphabetical order of column name, and Fields returns them in
            // that same order.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "UniqueID", "UniqueID", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.DateTime));
            // Amendment and creation times are typed as strings, while the matching dates are
            // typed DateTime.
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation date", "Creation date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation time", "Creation time", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation user", "Creation user", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.AutoNumber));
            _fields.Add(new DataDictionaryAssistantField("vo_aas", "AAS Balance", "AAS Balance", FieldDataTypes.Double));
            // The Comm and Subm box columns both use the numbers 1, 2, 4, 6, 7, 8 and 9, each
            // once.
            _fields.Add(new DataDictionaryAssistantField("vo_comm1", "Comm_Box_1", "Comm_Box_1", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("vo_comm2", "Comm_Box_2", "Comm_Box_2", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("vo_comm4", "Comm_Box_4", "Comm_Box_4", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("vo_comm6", "Comm_Box_6", "Comm_Box_6", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("vo_comm7", "Comm_Box_7", "Comm_Box_7", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("vo_comm8", "Comm_Box_8", "Comm_Box_8", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("vo_comm9", "Comm_Box_9", "Comm_Box_9", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("vo_consol", "Group Consolidation", "Group Consolidation", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("vo_date", "Period Ended Date", "Period Ended Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("vo_mtd", "MTD Submission", "MTD Submission", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("vo_notes", "Notes", "Notes", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("vo_origin", "Record origin", "Record origin", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("vo_resp", "Government Response", "Government Response", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("vo_source", "Source Company", "Source Company", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("vo_subm1", "Subm_Box_1", "Subm_Box_1", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("vo_subm2", "Subm_Box_2", "Subm_Box_2", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("vo_subm4", "Subm_Box_4", "Subm_Box_4", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("vo_subm6", "Subm_Box_6", "Subm_Box_6", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("vo_subm7", "Subm_Box_7", "Subm_Box_7", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("vo_subm8", "Subm_Box_8", "Subm_Box_8", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("vo_subm9", "Subm_Box_9", "Subm_Box_9", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("vo_useaas", "Use AAS", "Use AAS", FieldDataTypes.Logical));
        }
    }
}
