/*
 * Defines one data dictionary join from a WnameTableModel parent to a HabtrnTableModel child. The
 * constructor stores both tables, registers the join with each non-null table, and then adds one
 * join field. Every member is an explicit IDataDictionaryJoin implementation, reachable only
 * through that interface.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
		/// <summary>
		/// wname_habtrn_Employee_PersonnelAbsenceRecords
		/// </summary>
		public class wname_habtrn_Employee_PersonnelAbsenceRecords : IDataDictionaryJoin
		{
            private IDataDictionaryTable _childTable = null;
            private IDataDictionaryTable _parentTable = null;
            private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();


            internal wname_habtrn_Employee_PersonnelAbsenceRecords(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
            {
                _parentTable = linkedParentTable;
                _childTable = linkedChildTable;

                // The parent must be a WnameTableModel, or the cast throws InvalidCastException. A
                // null parent is simply not registered.
                if (_parentTable != null)
                    ((WnameTableModel)_parentTable).AddJoin(this);

                if (_childTable != null)
                    ((HabtrnTableModel)_childTable).AddJoin(this);

                // This is added after both AddJoin calls, so the tables receive this join before
                // it has any field.
                _fields.Add(new wname_habtrn_Employee_PersonnelAbsenceRecords1());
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
