/*
 * Describes an inner join from an NsubtTableModel parent to an NhistTableModel child that carries
 * two join fields. The constructor stores the tables, calls AddJoin on each table that is not
 * null, and then appends both fields.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;



using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;



namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins

{
	/// <remarks>

    ///<para>Join for Nsubt Table Model to Nhist Table Model.</para>

	///</remarks>	

	public class nsubt_nhist_NominalSubType_NominalHistories : IDataDictionaryJoin

	{

		private IDataDictionaryTable _childTable = null;

		private IDataDictionaryTable _parentTable = null;

		/// <summary>
		/// Starts empty and receives its two entries only after the AddJoin calls, so AddJoin sees
		/// no fields.
		/// </summary>
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();



		internal nsubt_nhist_NominalSubType_NominalHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)

		{

			_parentTable = linkedParentTable;

			_childTable = linkedChildTable;



			if (_parentTable != null)

				((NsubtTableModel)_parentTable).AddJoin(this);



			if (_childTable != null)

				((NhistTableModel)_childTable).AddJoin(this);



			// The two fields are added in this order, field 1 then field 2. Fields yields them in
			// the same order because it returns the underlying List.
			_fields.Add(new nsubt_nhist_NominalSubType_NominalHistories1());

			_fields.Add(new nsubt_nhist_NominalSubType_NominalHistories2());

		}



		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }



		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }



		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }



		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }

	}

}
