/*
 * Describes the payroll table "wmisc", captioned "Gen. ER Details", to the data dictionary. It
 * uses the same pattern as the other table model: fixed metadata, a column list built on the first
 * read of Fields, and a join list filled through AddJoin and split by ParentJoins and ChildJoins.
 * Both availability flags return false here, so the table reports itself as unavailable to XRL and
 * Reporting Services.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WmiscTableModel: IDataDictionaryTable
    {
        #region Constructor

        /// <summary>
        /// Stores only the parent database; joins are added later through AddJoin.
        /// </summary>
        internal WmiscTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region Member variables

        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Member functions

        /// <summary>
        /// There is no duplicate check, so the same join added twice is listed twice.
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
        string IDataDictionaryTable.Caption { get { return "Gen. ER Details"; } }
        string IDataDictionaryTable.TableName { get { return "wmisc"; } }
        /// <summary>
        /// Both flags are constant false, in contrast to whtran, which answers true to both.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }

        /// <summary>
        /// Returns a list of all the fields that must be expanded when the 'select all fields' shortcut occurs
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first access builds the 9 column definitions; later reads wrap the same list
                // read-only without rebuilding it.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Each call returns a new filtered snapshot, so joins added afterwards are missing from a
        /// collection already handed out.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }

        #endregion

        #region Initialisation functions

        /// <summary>
        /// No column here carries a shortlist, so every entry is built inline; wms_aetxt is the
        /// only Memo column, and the rest are dates, the id, and state.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField($"datecreated", $"Date created", $"Date created", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField($"datemodified", $"Date modified", $"Date modified", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField($"id", $"Id", $"Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField($"state", $"State", $"State", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField($"wms_aecred", $"Cyc. Re-Enrol Dt.", $"Cyc. Re-Enrol Dt.", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField($"wms_aeredt", $"Cyc. Re-Decl. Dt.", $"Cyc. Re-Decl. Dt.", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField($"wms_aergdt", $"Employer registers with TPR", $"Employer registers with TPR", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField($"wms_aestdt", $"Duties start or staging date", $"Duties start or staging date", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField($"wms_aetxt", $"Memo for input of misc. notes", $"Memo for input of misc. notes", FieldDataTypes.Memo));
        }



        #endregion
    }

}
