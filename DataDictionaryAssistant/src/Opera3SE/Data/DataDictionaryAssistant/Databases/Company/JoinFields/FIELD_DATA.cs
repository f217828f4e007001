/*
 * Declares twenty stateless join-field descriptors, each exported through MEF under the
 * IDataDictionaryJoinField contract so a composition container can discover them without
 * registration code. Each class pairs one child column name with one parent column name and
 * reports FieldJoinValueTypes.NONE for both join types, so the classes differ only in their two
 * strings. There is no shared state and no call order: every getter returns a constant, and every
 * member is an explicit interface implementation reached only through an IDataDictionaryJoinField
 * reference. The namespace block is opened seven times, and C# merges these into one namespace.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// The Export attribute names the interface rather than the concrete type, so the class is
	/// offered under the IDataDictionaryJoinField contract; without the attribute, attribute-based
	/// MEF discovery would not find the class even though it still compiles.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class pname_dmhead_PurchaseAccount_POPModelOrderHeaders1 : IDataDictionaryJoinField
	{	
		/// <summary>
		/// Because this is an explicit interface implementation, the property is not on the class's
		/// public surface, and a variable typed as the concrete class must be cast to the interface
		/// before ChildJoinType can be read.
		/// </summary>
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		/// <summary>
		/// ChildValue and ParentValue are bare column-name strings with no table qualifier; this
		/// class matches dc_account on the child side against pn_account on the parent side.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue { get { return "dc_account"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		/// <summary>
		/// pn_account is also the parent value in four more classes below, so renaming that column
		/// means editing five classes, not one.
		/// </summary>
		string IDataDictionaryJoinField.ParentValue { get { return "pn_account"; } }
	}

	/// <summary>
	/// This has the same shape as the class above; only the two column strings change, here
	/// dc_currcy against xc_curr.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class zxchg_dmhead_Currency_POPModelOrderHeaders1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "dc_currcy"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		/// <summary>
		/// xc_curr recurs as the parent value in three further classes, each with a different child
		/// column.
		/// </summary>
		string IDataDictionaryJoinField.ParentValue { get { return "xc_curr"; } }
	}

}

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// Every namespace block adds to the same namespace, so class names must be unique across all
	/// blocks, not just within one.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class pname_dmline_PurchaseAccount_POPModelOrderLines1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "do_account"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "pn_account"; } }
	}

	[Export(typeof(IDataDictionaryJoinField))]
	public class cname_dmline_StockItem_POPModelOrderLines1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "do_cnref"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "cn_ref"; } }
	}

	/// <summary>
	/// The child value do_currcy returned here is also returned by
	/// zxchg_doline_Currency_POPOrderLines1 further down, and both pair it with xc_curr, so the two
	/// entries carry identical strings and only their classes tell them apart.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class zxchg_dmline_Currency_POPModelOrderLines1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "do_currcy"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "xc_curr"; } }
	}

	/// <summary>
	/// cw_code appears as a parent value only in this class.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class cware_dmline_IntendedWarehouse_POPModelOrderLines1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "do_cwcode"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "cw_code"; } }
	}

	/// <summary>
	/// The parent column dc_ref carries the dc_ prefix that the child columns of the first block
	/// use, while this class's child column do_dmref has the do_ prefix of this block.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class dmhead_dmline_Model_POPModelOrderLines1 : IDataDictionaryJoinField
	{	
		/// <summary>
		/// This class also returns NONE for both join types. Every class in the file does the same
		/// on both sides, so changing one join type would make that class the only exception.
		/// </summary>
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "do_dmref"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "dc_ref"; } }
	}

}

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	[Export(typeof(IDataDictionaryJoinField))]
	public class zxchg_doline_Currency_POPOrderLines1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "do_currcy"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "xc_curr"; } }
	}

	/// <summary>
	/// The parent column dh_ref appears only in this class, paired with the child column do_dhref.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class drhead_doline_RequisitionDocument_POPOrderLines1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "do_dhref"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "dh_ref"; } }
	}

}

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// The child columns in this block use the dl_ prefix. They map to pn_account here and to
	/// cn_ref in the next class.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class pname_drline_PurchaseAccount_POPRequisitionLines1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "dl_account"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "pn_account"; } }
	}

	/// <summary>
	/// cn_ref is the parent value here and in two other classes, each with its own child column:
	/// do_cnref, dl_cnref and ds_cnref.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class cname_drline_StockItem_POPRequisitionLines1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "dl_cnref"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "cn_ref"; } }
	}

}

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// The four classes in this block all use child columns with the ds_ prefix, and each maps to a
	/// different parent column.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class pname_dsprod_PurchaseAccount_POPSupplierProducts1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "ds_account"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "pn_account"; } }
	}

	[Export(typeof(IDataDictionaryJoinField))]
	public class cname_dsprod_StockItem_POPSupplierProducts1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "ds_cnref"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "cn_ref"; } }
	}

	/// <summary>
	/// The child column here is ds_curr, not the dc_currcy or do_currcy used by the other classes
	/// that map to xc_curr, so child names cannot be inferred from the parent name.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class zxchg_dsprod_Currency_POPSupplierProducts1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "ds_curr"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "xc_curr"; } }
	}

	/// <summary>
	/// cf_code appears as a parent value only in this class.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class cfact_dsprod_StockProfile_POPSupplierProducts1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "ds_fact"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "cf_code"; } }
	}

}

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// This is the only class in its block; it maps fa_supplr to pn_account and is the fifth and
	/// last class using that parent column.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class pname_fasset_PurchaseAccount_FixedAssetsAssets1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "fa_supplr"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "pn_account"; } }
	}

}

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// The child columns in this block start with hb_ or hf_, and each class maps one of them to a
	/// different parent column.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class wparm_habtrn_PayrollOption_PersonnelAbsenceRecords1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "hb_group"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "wp_group"; } }
	}

	/// <summary>
	/// hs_code appears as a parent value only in this class.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class hsreas_habtrn_Reason_PersonnelAbsenceRecords1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "hb_reason"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "hs_code"; } }
	}

	/// <summary>
	/// wn_ref is the parent value here and in the next class, each paired with a different child
	/// column: hb_ref and hf_ref.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class wname_habtrn_Employee_PersonnelAbsenceRecords1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "hb_ref"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "wn_ref"; } }
	}

	/// <summary>
	/// This is the last class in the file and follows the same pattern as all the others, with two
	/// constant column strings and NONE for both join types.
	/// </summary>
	[Export(typeof(IDataDictionaryJoinField))]
	public class wname_hbenft_Employee_PersonnelBenefit1 : IDataDictionaryJoinField
	{	
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ChildValue { get { return "hf_ref"; } }
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.NONE; } }
		string IDataDictionaryJoinField.ParentValue { get { return "wn_ref"; } }
	}

}
