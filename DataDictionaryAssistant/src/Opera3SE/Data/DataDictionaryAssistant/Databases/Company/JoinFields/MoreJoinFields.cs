/*
 * Describes joins between data dictionary tables as a set of small classes, each implementing
 * IDataDictionaryJoinField with four constant getters. Each class yields one match condition: a
 * child side and a parent side, each with a value type and a value. Character values here are
 * underscore-prefixed field names such as "st_fcurr". String values are short literals such as "S"
 * or "P". Classes whose names differ only in a trailing 1 or 2 share their parent and child
 * tables. No class holds state, so every read returns the same answer and the order of reads does
 * not matter.
 */
using System;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// Matches the child "st_fcurr" to the parent "xc_curr", with both sides typed Character. The
	/// same parent field is reused by zxchg_zvtran below.
	/// </summary>
	public class zxchg_stran_SystemExchangeRate_SalesTransactions1 : IDataDictionaryJoinField
	{

		#region " Properties"

		/// <summary>
		/// Explicit interface implementation: these getters are reachable only through an
		/// IDataDictionaryJoinField reference, not through a variable typed as this class.
		/// </summary>
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		/// <summary>
		/// The child's field name; it goes with ChildJoinType, just as ParentValue goes with
		/// ParentJoinType.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue
		{
			get { return "st_fcurr"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "xc_curr"; }
		} 

		#endregion
	}

	/// <summary>
	/// Matches the child "st_rcode" to the parent "so_code", both Character.
	/// </summary>
	public class sreasn_stran_SalesReasonsForDispute_SalesTransactions1 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "st_rcode"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "so_code"; }
		} 

		#endregion
	}

	/// <summary>
	/// Matches the child "va_commod" to the parent "vc_commod", both Character.
	/// </summary>
	public class vcomm_zvtran_ECVATCommodity_SystemVatDataCollections1 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "va_commod"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "vc_commod"; }
		} 

		#endregion
	}

	/// <summary>
	/// Matches the child "va_country" to the parent "vt_country", both Character. Note the parent
	/// prefix is vt_, unlike vc_ in the commodity join above.
	/// </summary>
	public class vcntry_zvtran_ECVATCountry_SystemVatDataCollections1 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "va_country"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "vt_country"; }
		} 

		#endregion
	}

	/// <summary>
	/// Same parent field as zxchg_stran above ("xc_curr"), but the child is "va_fcurr" in place of
	/// "st_fcurr".
	/// </summary>
	public class zxchg_zvtran_SystemExchangeRate_SystemVatDataCollections1 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "va_fcurr"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "xc_curr"; }
		} 

		#endregion
	}

	/// <summary>
	/// Matches the child "pg_pfid" to the parent field "id", both Character. sdealloch below has
	/// the same shape with "sg_sfid".
	/// </summary>
	public class pdealloch_pdealloct_Header_Transactions1 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "pg_pfid"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "id"; }
		} 

		#endregion
	}

	/// <summary>
	/// Matches the child "sg_sfid" to the parent "id", mirroring pdealloch above.
	/// </summary>
	public class sdealloch_sdealloct_Header_Transactions1 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "sg_sfid"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "id"; }
		} 

		#endregion
	}

	/// <summary>
	/// First condition of the zcontacts/slcmacts pair: the child "sm_contcid" against the parent
	/// "id". The class ending in 2 adds a second condition.
	/// </summary>
	public class zcontacts_slcmacts_SystemContact_SalesCreditManagementDiaryActions1 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "sm_contcid"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "id"; }
		} 

		#endregion
	}

	/// <summary>
	/// Second condition of the pair: the parent field "zc_module" against the fixed literal "S".
	/// </summary>
	public class zcontacts_slcmacts_SystemContact_SalesCreditManagementDiaryActions2 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			// This is String, not Character, because the child side is the literal "S" rather than
			// a field name. Changing one of these without the other would mismatch the value with
			// its type.
			get { return FieldJoinValueTypes.String; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "S"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "zc_module"; }
		} 

		#endregion
	}

	/// <summary>
	/// Condition 1 of the slook/sname pair puts a literal on the child side: "C" against the parent
	/// field "lk_type". Condition 2 then matches "sn_cmgroup" to "lk_code".
	/// </summary>
	public class slook_sname_CreditManagementGroup_CreditManagementCustomers1 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			// String pairs with the literal "C" returned by ChildValue below.
			get { return FieldJoinValueTypes.String; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "C"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "lk_type"; }
		} 

		#endregion
	}

	/// <summary>
	/// Condition 2 of the slook/sname pair: the child "sn_cmgroup" against the parent "lk_code",
	/// both Character.
	/// </summary>
	public class slook_sname_CreditManagementGroup_CreditManagementCustomers2 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "sn_cmgroup"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "lk_code"; }
		} 

		#endregion
	}

	/// <summary>
	/// Condition 1 of the pname/znotes pair: the child "zn_account" against the parent
	/// "pn_account", both Character.
	/// </summary>
	public class pname_znotes_PurchaseAccountsPl_SupplierNotes1 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "zn_account"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "pn_account"; }
		} 

		#endregion
	}

	/// <summary>
	/// Condition 2 of the pname/znotes pair. Unlike zcontacts and slook above, the literal sits on
	/// the parent side here: the child field "zn_module" against "P".
	/// </summary>
	public class pname_znotes_PurchaseAccountsPl_SupplierNotes2 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "zn_module"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			// The String type is on the parent side in this class, so ParentValue holds the
			// literal "P". The child keeps the field name and the Character type.
			get { return FieldJoinValueTypes.String; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "P"; }
		} 

		#endregion
	}

	/// <summary>
	/// Matches the child "pa_job" to the parent "no_job", both Character.
	/// </summary>
	public class njob_hpanal_NominalDepartment_SupplierNominalDepartmentHistories1 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "pa_job"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "no_job"; }
		} 

		#endregion
	}

	/// <summary>
	/// Condition 1 of the nacnt/ndetl pair: the child "nd_account" against the parent "na_acnt".
	/// </summary>
	public class nacnt_ndetl_NominalAccount_NominalPreJournals1 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "nd_account"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "na_acnt"; }
		} 

		#endregion
	}

	/// <summary>
	/// The same child field "nd_account" as condition 1, but matched to a different parent field,
	/// "na_cntr". The two classes differ only in ParentValue.
	/// </summary>
	public class nacnt_ndetl_NominalAccount_NominalPreJournals2 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "nd_account"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "na_cntr"; }
		} 

		#endregion
	}

	/// <summary>
	/// Condition 1 of the nacnt/nbudg pair: the child "nb_account" against "na_acnt". It has the
	/// same layout as the nacnt/ndetl pair, with the nb_ prefix.
	/// </summary>
	public class nacnt_nbudg_NominalAccount_NominalBudget1 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "nb_account"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "na_acnt"; }
		} 

		#endregion
	}

	/// <summary>
	/// Condition 2 of the nacnt/nbudg pair: the child "nb_account" again, now against the parent
	/// "na_cntr".
	/// </summary>
	public class nacnt_nbudg_NominalAccount_NominalBudget2 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "nb_account"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "na_cntr"; }
		} 

		#endregion
	}

	/// <summary>
	/// Condition 1 of the pname/pprfls pair: the child "pc_account" against the parent
	/// "pn_account", both Character.
	/// </summary>
	public class pname_pprfls_ProfileSupplierAccount_SupplierProfileByAccountCode1 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "pc_account"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get { return "pn_account"; }
		} 

		#endregion
	}

	/// <summary>
	/// Condition 2 of the pname/pprfls pair: the child field "pc_code" against a String-typed
	/// parent value, the same layout as pname/znotes condition 2.
	/// </summary>
	public class pname_pprfls_ProfileSupplierAccount_SupplierProfileByAccountCode2 : IDataDictionaryJoinField
	{

		#region " Properties"

		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get { return FieldJoinValueTypes.Character; }
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get { return "pc_code"; }
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			// String here, because ParentValue returns the literal text below and not a parent
			// field name.
			get { return FieldJoinValueTypes.String; }
		}

		string IDataDictionaryJoinField.ParentValue
		{
			// Returned exactly as written, angle brackets included. It is typed String like the
			// other literals, so it is not a field name.
			get { return "<<Empty>>"; }
		} 

		#endregion
	}
}
