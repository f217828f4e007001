/*
 * Declares fixed join descriptions for the data dictionary. Each class implements
 * IDataDictionaryJoinField and reports a child side and a parent side, each with a join type and a
 * string value. Every getter returns a constant, so the classes hold no state and are independent
 * of call order. Where a side's type is FieldValuePassed, its string is always an underscore-named
 * field such as "sn_account". Where it is ValueIntended, its string is a single letter or the
 * "<<Empty>>" text. No class marks both sides ValueIntended.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    /// <summary>
    /// Child side is ValueIntended with the "&lt;&lt;Empty&gt;&gt;" text, and the parent side
    /// passes "sc_account". The class named with the same stem and ending in 2 supplies the second
    /// condition, which links "sn_cprfl" to "sc_code".
    /// </summary>
    public class sprfls_sname_CustomerProfileByProfileCode_ProfileCustomerAccounts1: IDataDictionaryJoinField
    {
        /// <summary>
        /// All members are explicit interface implementations. They can only be read through an
        /// IDataDictionaryJoinField reference, not through a variable typed as this class, so any
        /// caller must cast or hold the interface.
        /// </summary>
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.ValueIntended; } }
        string IDataDictionaryJoinField.ChildValue { get { return "<<Empty>>"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ParentValue { get { return "sc_account"; } }

    }

    /// <summary>
    /// Both sides are FieldValuePassed here, so this condition compares two fields and has no fixed
    /// text.
    /// </summary>
    public class sprfls_sname_CustomerProfileByProfileCode_ProfileCustomerAccounts2: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "sn_cprfl"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ParentValue { get { return "sc_code"; } }

    }

    /// <summary>
    /// The child side carries the "sr_" fields, matched against "sn_account" on the parent. This is
    /// the mirror of the sterms_sname pair below, which puts "sr_account" and "sr_code" on the
    /// parent side instead.
    /// </summary>
    public class sname_sterms_TermsCustomerAccount_CustomerTermsByAccountCode1: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "sr_account"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ParentValue { get { return "sn_account"; } }

    }

    /// <summary>
    /// Here the fixed "&lt;&lt;Empty&gt;&gt;" value sits on the parent side, the reverse of the
    /// first class in the file. Swapping ChildJoinType and ParentJoinType would move which side is
    /// read as a field.
    /// </summary>
    public class sname_sterms_TermsCustomerAccount_CustomerTermsByAccountCode2: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "sr_code"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.ValueIntended; } }
        string IDataDictionaryJoinField.ParentValue { get { return "<<Empty>>"; } }

    }

    /// <summary>
    /// The parent passes "sr_account" while the child side is the fixed "&lt;&lt;Empty&gt;&gt;"
    /// text. This matches the shape of the first class, with the sides the opposite way round to
    /// the sname_sterms version.
    /// </summary>
    public class sterms_sname_CustomerTermsByTermsCode_TermsCustomerAccounts1: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.ValueIntended; } }
        string IDataDictionaryJoinField.ChildValue { get { return "<<Empty>>"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ParentValue { get { return "sr_account"; } }

    }

    /// <summary>
    /// Second condition of this pair: the child's "sn_tprfl" is compared with the parent's
    /// "sr_code". Renaming either field means editing this string and any paired class that names
    /// it.
    /// </summary>
    public class sterms_sname_CustomerTermsByTermsCode_TermsCustomerAccounts2: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "sn_tprfl"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ParentValue { get { return "sr_code"; } }

    }

    /// <summary>
    /// This class and the four after it all use "no_job" as the parent value, each with a different
    /// child field. A change to that parent field name has to be made in all five.
    /// </summary>
    public class njob_pname_NominalDepartment_PurchaseAccountsPls1: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "pn_job"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ParentValue { get { return "no_job"; } }

    }

    /// <summary>
    /// Same shape as the class above. Only the child field differs, "px_job" in place of "pn_job".
    /// </summary>
    public class njob_pnoml_NominalDepartment_PurchaseNominalTransfers1: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "px_job"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ParentValue { get { return "no_job"; } }

    }

    public class njob_sanal_NominalDepartment_SalesAnalysisSet1: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "sa_job"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ParentValue { get { return "no_job"; } }

    }

    /// <summary>
    /// The child field "sn_job" is also the stem used by the sales-side classes further down. Only
    /// this class pairs it with "no_job".
    /// </summary>
    public class njob_sname_NominalDepartment_SalesAccountsSls1: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "sn_job"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ParentValue { get { return "no_job"; } }

    }

    public class njob_snoml_NominalDepartment_SalesNominalTransfers1: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "sx_job"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ParentValue { get { return "no_job"; } }

    }

    /// <summary>
    /// Links "zc_account" to "pn_account". Its partner ending in 2 narrows the match by setting
    /// "zc_module" against the literal "P".
    /// </summary>
    public class pname_zcontacts_PurchaseAccountsPl_SupplierContacts1: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "zc_account"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ParentValue { get { return "pn_account"; } }

    }

    /// <summary>
    /// ValueIntended makes the parent value the letter "P" itself, not a field name. The customer
    /// version below uses "S" on the same child field.
    /// </summary>
    public class pname_zcontacts_PurchaseAccountsPl_SupplierContacts2: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "zc_module"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.ValueIntended; } }
        string IDataDictionaryJoinField.ParentValue { get { return "P"; } }

    }

    /// <summary>
    /// Same account link as the supplier pair above, but the parent field is "sn_account" rather
    /// than "pn_account".
    /// </summary>
    public class sname_zcontacts_SalesAccountsSl_CustomerContacts1: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "zc_account"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ParentValue { get { return "sn_account"; } }

    }

    /// <summary>
    /// Keeps the case of "S" as written, since the value is returned verbatim to whatever reads the
    /// join.
    /// </summary>
    public class sname_zcontacts_SalesAccountsSl_CustomerContacts2: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "zc_module"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.ValueIntended; } }
        string IDataDictionaryJoinField.ParentValue { get { return "S"; } }

    }

    /// <summary>
    /// Begins a pair of the same shape as the contacts pairs, using "va_account" and "va_source" in
    /// place of the "zc_" fields.
    /// </summary>
    public class pname_zvtran_PurchaseAccounts_PurchaseAccountsVatDataCollections1: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "va_account"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ParentValue { get { return "pn_account"; } }

    }

    /// <summary>
    /// Fixed "P" on the parent side against child field "va_source", following the same pattern as
    /// the supplier contacts class.
    /// </summary>
    public class pname_zvtran_PurchaseAccounts_PurchaseAccountsVatDataCollections2: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "va_source"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.ValueIntended; } }
        string IDataDictionaryJoinField.ParentValue { get { return "P"; } }

    }

    /// <summary>
    /// Sales counterpart of the purchase VAT pair. Only the parent field changes, to "sn_account".
    /// </summary>
    public class sname_zvtran_SalesAccounts_SalesVatDataCollections1: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "va_account"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ParentValue { get { return "sn_account"; } }

    }

    /// <summary>
    /// Fixed "S" against "va_source". Together with the class above, this gives two conditions on
    /// the same child record.
    /// </summary>
    public class sname_zvtran_SalesAccounts_SalesVatDataCollections2: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ChildValue { get { return "va_source"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.ValueIntended; } }
        string IDataDictionaryJoinField.ParentValue { get { return "S"; } }

    }

    /// <summary>
    /// The one class where the child's fixed value is "Y". The parent field "lk_type" is passed, so
    /// the child side is matched against the literal letter, not a field.
    /// </summary>
    public class slook_sname_CustomerType_TypeCustomerAccounts1: IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType { get { return FieldJoinValueTypes.ValueIntended; } }
        string IDataDictionaryJoinField.ChildValue { get { return "Y"; } }
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType { get { return FieldJoinValueTypes.FieldValuePassed; } }
        string IDataDictionaryJoinField.ParentValue { get { return "lk_type"; } }

    }

}
