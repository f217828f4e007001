/*
 * Defines one data dictionary join from a WparmTableModel parent to a HabtrnTableModel child.
 * Construction records both tables, hands the join to each one that is present, then adds its
 * single join field. The members are explicit IDataDictionaryJoin implementations, so callers must
 * go through that interface.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
		/// <summary>
		/// wparm_habtrn_PayrollOption_PersonnelAbsenceRecords
		/// </summary>
		public class wparm_habtrn_PayrollOption_PersonnelAbsenceRecords : IDataDictionaryJoin
		{
            private IDataDictionaryTable _childTable = null;
            private IDataDictionaryTable _parentTable = null;
            private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();


            internal wparm_habtrn_PayrollOption_PersonnelAbsenceRecords(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
            {
                _parentTable = linkedParentTable;
                _childTable = linkedChildTable;

                // Either table may be null; that table is then not registered, and its property
                // returns null.
                if (_parentTable != null)
                    ((WparmTableModel)_parentTable).AddJoin(this);

                if (_childTable != null)
                    ((HabtrnTableModel)_childTable).AddJoin(this);

                _fields.Add(new wparm_habtrn_PayrollOption_PersonnelAbsenceRecords1());
            }
            
			#region Interface Methods

			IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
			IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
            IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }

            TableJoinTypes IDataDictionaryJoin.JoinType
            {
                get
                {
                    // Every instance reports TableJoinTypes.Empty, whatever tables it links.
                    return TableJoinTypes.Empty;
                }
            }
			#endregion	
		}
}
