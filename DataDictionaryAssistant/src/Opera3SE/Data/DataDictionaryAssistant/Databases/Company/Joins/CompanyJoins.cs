/*
 * Defines table joins for a data dictionary, each implementing IDataDictionaryJoin to link one
 * parent table model to one child table model. Each constructor stores both tables and registers
 * the join with each non-null table through that table's AddJoin. It then adds a single join field
 * object. The joins expose their tables, that one-field list and a fixed INNER join type only
 * through the interface. Six joins share JblineTableModel as child, two share JccodeTableModel as
 * child, and JccodeTableModel is also the parent of one join.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Inner join with SsaleTableModel as parent and JblineTableModel as child, matched on the
	/// single field in ssale_jbline_SalesCode_CostingBatchDetails1.
	/// </summary>
	public class ssale_jbline_SalesCode_CostingBatchDetails : IDataDictionaryJoin
	{
		/// <summary>
		/// Set only by the constructor. It stays null when a null child is passed, and ChildTable
		/// then returns null.
		/// </summary>
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		/// <summary>
		/// Holds exactly one entry once the constructor returns; nothing in this class adds or
		/// removes entries afterwards.
		/// </summary>
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// Internal, so only code in this assembly can build the join. Either table may be null,
		/// which skips that side's registration. A non-null table of another concrete type makes
		/// the cast throw InvalidCastException.
		/// </summary>
		internal ssale_jbline_SalesCode_CostingBatchDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// The cast is needed because AddJoin is called on the concrete table model, not on
			// IDataDictionaryTable. Registering here means creating the join is enough to attach
			// it to both tables.
			if (_parentTable != null) ((SsaleTableModel)_parentTable).AddJoin(this); 
			if (_childTable != null) ((JblineTableModel)_childTable).AddJoin(this);

			// This runs after both AddJoin calls, so anything that reads Fields during
			// registration sees an empty list.
			_fields.Add(new ssale_jbline_SalesCode_CostingBatchDetails1());
		}

		/// <summary>
		/// Explicit interface implementations, so these members are reachable only through an
		/// IDataDictionaryJoin reference, not through the class type.
		/// </summary>
		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;
		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;
        /// <summary>
        /// Returns the same list instance typed as IReadOnlyCollection, so callers holding the
        /// interface cannot add fields through it.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
        /// <summary>
        /// Fixed for every instance; no constructor argument changes the join kind.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.INNER;

    }
	/// <summary>
	/// Same pattern as the join above, but the parent must be a CnameTableModel or null.
	/// </summary>
	public class cname_jbline_StockItem_CostingBatchDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal cname_jbline_StockItem_CostingBatchDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// A parent of any type other than CnameTableModel throws here before the child is
			// registered or the field is added.
			if (_parentTable != null) ((CnameTableModel)_parentTable).AddJoin(this); 
			if (_childTable != null) ((JblineTableModel)_childTable).AddJoin(this);

			_fields.Add(new cname_jbline_StockItem_CostingBatchDetails1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;
		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.INNER;

    }
	/// <summary>
	/// Inner join from a CwareTableModel parent to a JblineTableModel child, using one field.
	/// </summary>
	public class cware_jbline_StockWarehouse_CostingBatchDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal cware_jbline_StockWarehouse_CostingBatchDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			if (_parentTable != null) ((CwareTableModel)_parentTable).AddJoin(this); 
			// The child is registered even if the parent was null, so a join can be attached to
			// only one side.
			if (_childTable != null) ((JblineTableModel)_childTable).AddJoin(this);

			_fields.Add(new cware_jbline_StockWarehouse_CostingBatchDetails1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;
		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.INNER;

    }
	/// <summary>
	/// Inner join from a JsconTableModel parent to a JblineTableModel child, using one field.
	/// </summary>
	public class jscon_jbline_Subcontractor_CostingBatchDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal jscon_jbline_Subcontractor_CostingBatchDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			if (_parentTable != null) ((JsconTableModel)_parentTable).AddJoin(this); 
			if (_childTable != null) ((JblineTableModel)_childTable).AddJoin(this);

			// The join field is a new object per join, so two instances of this join share no
			// field state.
			_fields.Add(new jscon_jbline_Subcontractor_CostingBatchDetails1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;
		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.INNER;

    }
	/// <summary>
	/// Inner join from a WnameTableModel parent to a JblineTableModel child, using one field.
	/// </summary>
	public class wname_jbline_PayrollEmployee_CostingBatchDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal wname_jbline_PayrollEmployee_CostingBatchDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			if (_parentTable != null) ((WnameTableModel)_parentTable).AddJoin(this); 
			// JblineTableModel is the child in six joins here, so each of them calls AddJoin on it
			// when built with that table.
			if (_childTable != null) ((JblineTableModel)_childTable).AddJoin(this);

			_fields.Add(new wname_jbline_PayrollEmployee_CostingBatchDetails1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;
		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.INNER;

    }
	/// <summary>
	/// Inner join from a WpaydTableModel parent to a JblineTableModel child, using one field.
	/// </summary>
	public class wpayd_jbline_PayrollPayment_CostingBatchDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal wpayd_jbline_PayrollPayment_CostingBatchDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// Requires a WpaydTableModel or null; any other table type fails the cast.
			if (_parentTable != null) ((WpaydTableModel)_parentTable).AddJoin(this); 
			if (_childTable != null) ((JblineTableModel)_childTable).AddJoin(this);

			_fields.Add(new wpayd_jbline_PayrollPayment_CostingBatchDetails1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;
		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.INNER;

    }
	/// <summary>
	/// Inner join from a JccodeTableModel parent to a JccostTableModel child. JccodeTableModel is
	/// the parent here and the child in the next two joins.
	/// </summary>
	public class jccode_jccost_CostingCostCode_CostingCostCodeRates : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal jccode_jccost_CostingCostCode_CostingCostCodeRates(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			if (_parentTable != null) ((JccodeTableModel)_parentTable).AddJoin(this); 
			// The child cast targets JccostTableModel, unlike the joins above whose child is
			// JblineTableModel.
			if (_childTable != null) ((JccostTableModel)_childTable).AddJoin(this);

			_fields.Add(new jccode_jccost_CostingCostCode_CostingCostCodeRates1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;
		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.INNER;

    }
	/// <summary>
	/// Inner join from a JctypeTableModel parent to a JccodeTableModel child, using one field.
	/// </summary>
	public class jctype_jccode_CostingType_CostingCostCodes : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal jctype_jccode_CostingType_CostingCostCodes(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			if (_parentTable != null) ((JctypeTableModel)_parentTable).AddJoin(this); 
			// Registers this join on the JccodeTableModel child, the same model that acts as
			// parent in the join above.
			if (_childTable != null) ((JccodeTableModel)_childTable).AddJoin(this);

			_fields.Add(new jctype_jccode_CostingType_CostingCostCodes1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;
		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.INNER;

    }
	/// <summary>
	/// Inner join from a PpurchTableModel parent to a JccodeTableModel child, using one field.
	/// </summary>
	public class ppurch_jccode_PurchaseSupplyCode_CostingCostCodes : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal ppurch_jccode_PurchaseSupplyCode_CostingCostCodes(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			if (_parentTable != null) ((PpurchTableModel)_parentTable).AddJoin(this); 
			if (_childTable != null) ((JccodeTableModel)_childTable).AddJoin(this);

			// As in every join here, exactly one field is added, so Fields always holds a count of
			// one after construction.
			_fields.Add(new ppurch_jccode_PurchaseSupplyCode_CostingCostCodes1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;
		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.INNER;

    }
}
