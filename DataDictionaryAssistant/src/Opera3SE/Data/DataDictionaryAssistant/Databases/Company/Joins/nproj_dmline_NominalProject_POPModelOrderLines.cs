/*
 * Declares the inner join linking an NprojTableModel parent to a DmlineTableModel child through a
 * single join field. The constructor records the tables, calls AddJoin on each non-null one, and
 * then adds the field. The explicit interface properties return the recorded values as they are.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Data Dictionary Join
    /// Join between NprojTableModel and DmlineTableModel
    /// </summary>
    public class nproj_dmline_NominalProject_POPModelOrderLines : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
		
        /// <summary>
        /// If a table is null, its registration is skipped and its property returns null. A table
        /// of another model type makes the cast throw InvalidCastException.
        /// </summary>
        internal nproj_dmline_NominalProject_POPModelOrderLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null) ((NprojTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((DmlineTableModel)_childTable).AddJoin(this);

			// The field is created after both tables have been given this join, so it is absent
			// during registration.
			_fields.Add(new nproj_dmline_NominalProject_POPModelOrderLines1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }
		/// <summary>
		/// Returns the constructor's own list instance, typed as a read-only collection.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get { return _fields; }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.Inner; }
        }
    }
}
