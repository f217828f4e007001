/*
 * Describes twenty joins between data dictionary tables, each as a class with no state that
 * implements IDataDictionaryJoinField explicitly and returns only fixed values. In every class,
 * ChildValue and ParentValue name the one column on each side of the join, and ChildJoinType and
 * ParentJoinType both return FieldJoinValueTypes.None. No class has fields, constructors or logic,
 * so the order in which properties are read does not matter and any two instances of one class
 * behave the same. The members are explicit interface implementations, so callers can read them
 * only through an IDataDictionaryJoinField reference, not through the class type. Where two class
 * names differ only in their trailing digit, each class supplies one column pair for the same
 * named tables.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    /// <summary>
    /// Joins child column jb_wgpay to parent column wy_cde; the two names share no part, so nothing
    /// here requires joined columns to match by name or suffix.
    /// </summary>
    public class wpayd_jbline_PayrollPayment_CostingBatchDetails1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        /// <summary>
        /// Both join types are None here and in every other class below, so only the two strings
        /// tell one class's join apart from another's.
        /// </summary>
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        /// <summary>
        /// Each read returns this literal, with no backing field. The compiler does not check it
        /// against any table definition, so renaming a column means editing every class that
        /// repeats the string.
        /// </summary>
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jb_wgpay";

        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        /// <summary>
        /// Paired with ChildValue above as one column match; the interface holds exactly one child
        /// and one parent string, so a class can never describe more than one column pair.
        /// </summary>
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "wy_cde";
    }

    /// <summary>
    /// Joins jo_ccode to ja_ccode. jo_ccode appears again as the parent in
    /// jccost_jcline_CostingCostCodeRate_CostingJobDetails1, and ja_ccode is the parent again in
    /// jccode_jeline_CostingCostCode_CostingEstimateDetails1.
    /// </summary>
    public class jccode_jccost_CostingCostCode_CostingCostCodeRates1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jo_ccode";

        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "ja_ccode";
    }

    /// <summary>
    /// Child ja_csttype to parent je_csttype. No string is shared through a constant, so editing
    /// this class leaves every other class's values unchanged.
    /// </summary>
    public class jctype_jccode_CostingType_CostingCostCodes1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "ja_csttype";

        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "je_csttype";
    }

    /// <summary>
    /// Child ja_pcode to parent pp_acode. The ssale class below has the same shape with different
    /// literals, so each keeps its own class.
    /// </summary>
    public class ppurch_jccode_PurchaseSupplyCode_CostingCostCodes1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "ja_pcode";

        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "pp_acode";
    }

    /// <summary>
    /// Child ja_scode to parent ss_acode. The parent suffix matches the ppurch class above, but the
    /// prefixes differ, so the two joins do not share a value.
    /// </summary>
    public class ssale_jccode_SalesCode_CostingCostCodes1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "ja_scode";

        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "ss_acode";
    }

    /// <summary>
    /// Child ja_stref to parent cn_ref. cname_jcline_StockItem_CostingJobDetails1 repeats the
    /// parent literal cn_ref, so a change here must be mirrored there by hand.
    /// </summary>
    public class cname_jccode_StockItem_CostingCostCodes1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "ja_stref";

        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "cn_ref";


    }


    /// <summary>
    /// Child jh_account to parent sn_account. sname_jehead_SalesAccount_CostingEstimateHeaders1
    /// returns the same two strings, so only the class type tells these joins apart.
    /// </summary>
    public class sname_jchead_SalesAccount_CostingJobHeaders1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jh_account";
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "sn_account";
    }


    /// <summary>
    /// Returns exactly the same four values as
    /// jdept_jehead_CostingDepartment_CostingEstimateHeaders1, child jh_prjdept and parent jm_code.
    /// Code that must tell the two joins apart has to go by type, because the values are equal.
    /// </summary>
    public class jdept_jchead_CostingDepartment_CostingJobHeaders1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jh_prjdept";
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "jm_code";
    }


    /// <summary>
    /// First of two classes with this name prefix: it pairs jd_ccode with jo_ccode, and the class
    /// ending in 2 pairs jd_rate with jo_rate. Because each class holds a single column pair, using
    /// both column matches takes both classes.
    /// </summary>
    public class jccost_jcline_CostingCostCodeRate_CostingJobDetails1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        /// <summary>
        /// The same child literal jd_ccode is used in
        /// jccode_jeline_CostingCostCode_CostingEstimateDetails1, where it is paired with ja_ccode
        /// instead of jo_ccode.
        /// </summary>
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jd_ccode";

        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "jo_ccode";
    }

    /// <summary>
    /// Second class for this name prefix, supplying the rate column pair. Deleting either class
    /// removes that column match without any compile error, since nothing here links the two
    /// classes.
    /// </summary>
    public class jccost_jcline_CostingCostCodeRate_CostingJobDetails2 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        /// <summary>
        /// The column names follow the same pattern as the code pair in the class ending in 1: only
        /// the part after the underscore changes, from ccode to rate.
        /// </summary>
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jd_rate";

        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "jo_rate";
    }


    /// <summary>
    /// First of two classes for this name prefix: it joins jd_cstdoc to jh_cstdoc, and the class
    /// ending in 2 joins jd_phase to jh_phase.
    /// </summary>
    public class jchead_jcline_CostingJobHeader_CostingJobDetails1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jd_cstdoc";

        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "jh_cstdoc";
    }

    /// <summary>
    /// Second class for the same name prefix. Like its partner, it keeps the part after the
    /// underscore identical on both sides, so only the prefix differs between child and parent.
    /// </summary>
    public class jchead_jcline_CostingJobHeader_CostingJobDetails2 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jd_phase";

        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "jh_phase";
    }

    /// <summary>
    /// Joins jd_profile to jf_profile. jphead_jeline_CostingFramework_CostingEstimateDetails1
    /// returns the same four values, so these two classes also differ only by type.
    /// </summary>
    public class jphead_jcline_CostingFramework_CostingJobDetails1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jd_profile";

        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "jf_profile";
    }



    /// <summary>
    /// Child jd_stref to parent cn_ref. The parent string matches
    /// cname_jccode_StockItem_CostingCostCodes1 exactly, while the child columns differ, jd_stref
    /// here and ja_stref there.
    /// </summary>
    public class cname_jcline_StockItem_CostingJobDetails1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jd_stref";

        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "cn_ref";


    }



    /// <summary>
    /// Child jc_account to parent sn_account. This is the third class in the file with sn_account
    /// as its parent column, each paired with a different child column or class.
    /// </summary>
    public class sname_jcntr_SalesAccount_CostingContracts1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jc_account";
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "sn_account";
    }


    /// <summary>
    /// Returns the same child and parent strings as sname_jchead_SalesAccount_CostingJobHeaders1.
    /// Any change to jh_account or sn_account must be made in both classes to keep them equal.
    /// </summary>
    public class sname_jehead_SalesAccount_CostingEstimateHeaders1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jh_account";

        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "sn_account";
    }


    /// <summary>
    /// Child jh_cntract to parent jc_cntract. jc_cntract shares the jc_ prefix with jc_account,
    /// which is a child column in sname_jcntr_SalesAccount_CostingContracts1 above.
    /// </summary>
    public class jcntr_jehead_Contract_CostingEstimateHeaders1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jh_cntract";
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "jc_cntract";
    }


    /// <summary>
    /// Same values as jdept_jchead_CostingDepartment_CostingJobHeaders1. Both join types are None
    /// here as well, so even the type properties give no way to tell them apart.
    /// </summary>
    public class jdept_jehead_CostingDepartment_CostingEstimateHeaders1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jh_prjdept";
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "jm_code";
    }




    /// <summary>
    /// Child jd_ccode to parent ja_ccode. The same child string is paired with jo_ccode in
    /// jccost_jcline_CostingCostCodeRate_CostingJobDetails1, so the parent column depends on which
    /// class is used.
    /// </summary>
    public class jccode_jeline_CostingCostCode_CostingEstimateDetails1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        /// <summary>
        /// Only ParentValue differs from the cost-code-rate join with the same child column.
        /// Reading just ChildValue cannot show which of the two joins an instance describes.
        /// </summary>
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jd_ccode";

        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "ja_ccode";
    }

    /// <summary>
    /// Last class in the file, repeating the jd_profile to jf_profile pair of
    /// jphead_jcline_CostingFramework_CostingJobDetails1. Changing the strings in one of these two
    /// classes without the other breaks the match between them.
    /// </summary>
    public class jphead_jeline_CostingFramework_CostingEstimateDetails1 : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField
    {
        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ChildValue => "jd_profile";

        CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentJoinType => CodeGeneratorInterfaces.DataDictionaryAssistant.FieldJoinValueTypes.None;

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoinField.ParentValue => "jf_profile";
    }



}
