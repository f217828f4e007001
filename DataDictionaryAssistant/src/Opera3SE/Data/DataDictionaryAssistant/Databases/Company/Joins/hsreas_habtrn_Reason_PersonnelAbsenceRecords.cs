/*
 * Defines one data dictionary join from an HsreasTableModel parent to a HabtrnTableModel child.
 * Construction records both tables, registers the join with each table that is not null, and adds
 * a single join field. The join is read through the explicitly implemented IDataDictionaryJoin
 * members.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
		/// <summary>
		/// hsreas_habtrn_Reason_PersonnelAbsenceRecords
		/// </summary>
		public class hsreas_habtrn_Reason_PersonnelAbsenceRecords : IDataDictionaryJoin
		{
            private IDataDictionaryTable _childTable = null;
            private IDataDictionaryTable _parentTable = null;
            private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();


            /// <summary>
            /// Being internal, this constructor can only be called from inside the same assembly.
            /// Either argument may be null.
            /// </summary>
            internal hsreas_habtrn_Reason_PersonnelAbsenceRecords(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
            {
                _parentTable = linkedParentTable;
                _childTable = linkedChildTable;

                if (_parentTable != null)
                    ((HsreasTableModel)_parentTable).AddJoin(this);

                if (_childTable != null)
                    ((HabtrnTableModel)_childTable).AddJoin(this);

                // The single field is added only after registration, so each table's AddJoin
                // receives this join with an empty Fields collection.
                _fields.Add(new hsreas_habtrn_Reason_PersonnelAbsenceRecords1());
            }
            
			#region Interface Methods

			IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
			IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
            IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }

            TableJoinTypes IDataDictionaryJoin.JoinType
            {
                get
                {
                    return TableJoinTypes.Empty;
                }
            }
			#endregion	
		}
}
