/*
 * Defines the left join between nproj as parent and panal as child, matched on a single join
 * field. Creating an instance registers it with whichever of the two table models is supplied. The
 * properties return the stored tables, the one-element field list and LeftJoin.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	using System.Collections.Generic;
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

	/// <summary>Join between nproj and panal (PurchaseAnalysisSet).</summary>
	public class nproj_panal_NominalProject_PurchaseAnalysisSet : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal nproj_panal_NominalProject_PurchaseAnalysisSet(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;

			// Registration needs the concrete NprojTableModel type because AddJoin is called on
			// it, not on the interface. Passing any other IDataDictionaryTable implementation
			// throws at the cast.
			if(this._parentTable != null)
				((NprojTableModel)this._parentTable).AddJoin(this);

			if(this._childTable != null)
				((PanalTableModel)this._childTable).AddJoin(this);

			this._fields.Add(new nproj_panal_NominalProject_PurchaseAnalysisSet1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get { return this._childTable; }
		}

		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get { return this._parentTable; }
		}

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
		{
			get { return this._fields; }
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.LeftJoin; }
		}
	}
}
