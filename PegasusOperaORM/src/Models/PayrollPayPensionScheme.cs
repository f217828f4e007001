/*
 * Maps one pension scheme row of the wpnsc table to an entity class, binding each readable
 * property to a column and attaching range and required checks as attributes. A record is usually
 * built with the three-argument constructor, which stores the owning CompanyDatabase and can then
 * fill in defaults and a fresh record id. Numeric codes stored in decimal columns are also exposed
 * through enum and display-text properties that read and write the same backing property, so the
 * different views of a code always agree. Before saving, PreSave pushes the scheme code into any
 * loaded child payment rows. CopyRecord starts a fluent request that copies a chosen subset of
 * fields from this record into another one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /*
     * State: 1 is Active 2 is Deleted 3 is Transaction
     */
    [Table("wpnsc")]
    [DebuggerDisplay("PayrollPayPensionScheme [PensionSchemeCode={PensionSchemeCode}, SchemeDescription={SchemeDescription}]")]
    public class PayrollPayPensionScheme  : CoreModelClass
    {
        /// <summary>
        /// Returns the same table name as the Table attribute on the class and as the static
        /// GetDatabaseTableName, so renaming the table means changing all three places together.
        /// </summary>
        public override string GetTableName()
        {
            return "wpnsc";
        }

        /// <summary>
        /// Static twin of GetTableName that can be called without an instance; both methods return
        /// the identical literal.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "wpnsc";
        }

        /// <summary>
        /// Leaves ParentContext unset, applies no defaults and assigns no record id.
        /// AsPayrollPayPensionScheme falls back to this constructor when the source record has no
        /// context.
        /// </summary>
        public PayrollPayPensionScheme()
        {

        }

        /// <summary>
        /// The context is stored first, so the two optional steps run with it already in place.
        /// Defaults are applied before the id, and either step can be skipped. Passing false and
        /// false gives an object like the parameterless one, except that ParentContext is set.
        /// </summary>
        public PayrollPayPensionScheme(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Gives every string column an empty string instead of null, and sets the few non-string
        /// fields that need a non-zero start. Decimal columns such as EmployerContValueOrPerc and
        /// HoldOntoContribs are not assigned here, and neither are the nullable CreationDate and
        /// AmendmentDate or any bool other than RukForNetBr.
        /// </summary>
        public void SetDefaultValues()
        {
            PensionSchemeCode = "";
            SchemeDescription = "";
            Scon = "";
            ProviderName = "";
            ProviderAddress1 = "";
            ProviderAddress2 = "";
            ProviderAddress3 = "";
            ProviderAddress4 = "";
            ProviderAddress5 = "";
            ProviderPostcode = "";
            ProviderTelNo = "";
            ProviderFaxNo = "";
            ProviderEmail = "";
            ProviderContact = "";
            ProviderReference = "";
            SchemeReference = "";
            AdministratorName = "";
            AdministratorAddr1 = "";
            AdministratorAddr2 = "";
            AdministratorAddr3 = "";
            AdministratorAddr4 = "";
            AdministratorAddr5 = "";
            AdministratorPostcode = "";
            AdministratorTelNo = "";
            AdministratorFaxNo = "";
            AdministratorEmail = "";
            AdministratorContact = "";
            AdministratorReference = "";
            Memo = "";
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";

            // 1 is the lowest code that the SchemeOperationEnum and ProviderLinkEnum getters
            // recognise, and both read it as Unspec. A value of 0 here would read back as Unknown
            // and display as an empty string.
            SchemeOperation = 1;
            ProviderLink = 1;
            DefaultPensionGroupCode = "";
            DefaultPensionPaymentSrc = "";
            SalSacPaymentProf = "";
            WebsiteUrlPensionProvider = "";
            
            // The only bool this method sets, and it sets it to true; every other bool column
            // keeps whatever value it held before the call.
            RukForNetBr = true;

            // Each timestamp comes from its own call to the base-class Now helper. RecordStatus 1
            // is the Active code, both in the class comment and in the RecordStatusType getter.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Replaces RecordId with the value returned by the base-class NewId helper. Calling this
        /// on a record that already has an id overwrites that id.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Every underscore-named property in this class follows this pattern. NotMapped keeps it
        /// out of the entity model, and Obsolete with true turns any use into a compile error whose
        /// message names the mapped property to use instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PensionSchemeCode' instead.",true)]
        public virtual string _wps_code { get; set; }
        /// <summary>
        /// Required text column, marked through OperaRequired with the text data type. PreSave
        /// copies this value into every loaded child payment row, and Into copies it unless the
        /// field is excluded.
        /// </summary>
        [Column("wps_code")]
        [Display(Name = "Pension Scheme Code")]
        [OperaRequired(ErrorMessage = "Pension Scheme Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string PensionSchemeCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SchemeDescription' instead.",true)]
        public virtual string _wps_desc { get; set; }
        [Column("wps_desc")]
        [Display(Name = "Scheme Description")]
        [OperaRequired(ErrorMessage = "Scheme Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SchemeDescription { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SchemeType' instead.",true)]
        public virtual decimal _wps_type { get; set; }
        /// <summary>
        /// Range bounds on these decimal columns are strings parsed as decimals, and both ends are
        /// inclusive. Here a value from -9 to 99 passes, so 99 is accepted and 100 is rejected.
        /// </summary>
        [Column("wps_type")]
        [Display(Name = "Scheme Type")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SchemeType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Scon' instead.",true)]
        public virtual string _wps_scon { get; set; }
        /// <summary>
        /// Plain string column with no validation attribute; SetDefaultValues sets it to an empty
        /// string.
        /// </summary>
        [Column("wps_scon")]
        [Display(Name = "SCON")]
        public virtual string Scon { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployersMinContribution' instead.",true)]
        public virtual decimal _wps_ermin { get; set; }
        /// <summary>
        /// The contribution, limit and default-amount columns share the bounds -999999999 to
        /// 9999999999. The lower bound has nine digits and the upper bound has ten, so 9999999999
        /// passes while -9999999999 fails.
        /// </summary>
        [Column("wps_ermin")]
        [Display(Name = "ERs Min Contribution")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployersMinContribution { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployeesMinContribution' instead.",true)]
        public virtual decimal _wps_eemin { get; set; }
        [Column("wps_eemin")]
        [Display(Name = "EEs Min Contribution")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployeesMinContribution { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ErsEesMinContribution' instead.",true)]
        public virtual decimal _wps_ereem { get; set; }
        /// <summary>
        /// Combined minimum held in its own column, separate from the two individual minimums
        /// above. Each of the three is validated only against its own range.
        /// </summary>
        [Column("wps_ereem")]
        [Display(Name = "ERs+EEs Min Contribution")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ErsEesMinContribution { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployersMaxContribution' instead.",true)]
        public virtual decimal _wps_ermax { get; set; }
        [Column("wps_ermax")]
        [Display(Name = "ERs Max Contribution")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployersMaxContribution { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployeesMaxContribution' instead.",true)]
        public virtual decimal _wps_eemax { get; set; }
        [Column("wps_eemax")]
        [Display(Name = "EEs Max Contribution")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployeesMaxContribution { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployerContValueOrPerc' instead.",true)]
        public virtual decimal _wps_erper { get; set; }
        /// <summary>
        /// The range of 0 to 9 is wider than the set of codes the enum wrapper below understands.
        /// Only 0, 1 and 2 map to named members, so a stored 5 passes validation but reads back as
        /// Unknown and displays as an empty string.
        /// </summary>
        [Column("wps_erper")]
        [Display(Name = "ER Cont Val or Perc")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployerContValueOrPerc { get; set; }

        /// <summary>
        /// The getter maps the stored decimal code to an enum member, and any code outside 0 to 2
        /// gives Unknown. The setter writes 0, 1 or 2 for the three named members and leaves
        /// EmployerContValueOrPerc unchanged for any other member, including Unknown. Setting
        /// Percentage writes 1, after which EmployerContValueOrPercDisplayText returns
        /// "Percentage".
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "ER Cont Val or Perc")]
        public PayrollPayPensionSchemeEmployerContValueOrPercEnums EmployerContValueOrPercEnum
        {
            get
            {
                // The comparisons are on decimals, so a stored 1.0 equals 1 and maps to
                // Percentage, while 1.5 matches none of the tests and falls through to Unknown.
                if (EmployerContValueOrPerc == 0) return PayrollPayPensionSchemeEmployerContValueOrPercEnums.Undefined;
                if (EmployerContValueOrPerc == 1) return PayrollPayPensionSchemeEmployerContValueOrPercEnums.Percentage;
                if (EmployerContValueOrPerc == 2) return PayrollPayPensionSchemeEmployerContValueOrPercEnums.Amount;
                return PayrollPayPensionSchemeEmployerContValueOrPercEnums.Unknown;
            }
            set
            {
                // A switch with no default branch: any member other than the three listed leaves
                // the backing decimal exactly as it was.
                switch(value)
                {
                    case PayrollPayPensionSchemeEmployerContValueOrPercEnums.Undefined:
                        EmployerContValueOrPerc = 0;
                        break;
                    case PayrollPayPensionSchemeEmployerContValueOrPercEnums.Percentage:
                        EmployerContValueOrPerc = 1;
                        break;
                    case PayrollPayPensionSchemeEmployerContValueOrPercEnums.Amount:
                        EmployerContValueOrPerc = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Text form of the same code, built from the decimal directly rather than through the enum
        /// property. For 0 to 2 the strings match the enum member names; for any other code the
        /// result is an empty string, not "Unknown".
        /// </summary>
        [Computed]
        [Display(Name = "ER Cont Val or Perc")]
        public virtual string EmployerContValueOrPercDisplayText
        {
            get
            {
                if (EmployerContValueOrPerc == 0) return "Undefined";
                if (EmployerContValueOrPerc == 1) return "Percentage";
                if (EmployerContValueOrPerc == 2) return "Amount";
                return "";
            }
        }        

        [NotMapped]
        [Obsolete("Use property 'DefaultEmployerCont' instead.",true)]
        public virtual decimal _wps_erdct { get; set; }
        /// <summary>
        /// Validated only against the shared amount range. Nothing in this class ties this value to
        /// EmployerContValueOrPerc.
        /// </summary>
        [Column("wps_erdct")]
        [Display(Name = "Default ER Cont")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DefaultEmployerCont { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployeeContValueOrPerc' instead.",true)]
        public virtual decimal _wps_eeper { get; set; }
        /// <summary>
        /// Uses the same 0 to 9 range and the same 0, 1 and 2 coding as the employer field. The two
        /// fields are independent, so each side can hold a different code.
        /// </summary>
        [Column("wps_eeper")]
        [Display(Name = "EE Cont Val or Perc")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployeeContValueOrPerc { get; set; }

        /// <summary>
        /// Mirror of EmployerContValueOrPercEnum that works on EmployeeContValueOrPerc. Code 2
        /// reads as Amount and code 7 reads as Unknown, and assigning Unknown writes nothing.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "EE Cont Val or Perc")]
        public PayrollPayPensionSchemeEmployeeContValueOrPercEnums EmployeeContValueOrPercEnum
        {
            get
            {
                // A stored 0 reads as Undefined, which is also what a record holds when this
                // column has never been assigned.
                if (EmployeeContValueOrPerc == 0) return PayrollPayPensionSchemeEmployeeContValueOrPercEnums.Undefined;
                if (EmployeeContValueOrPerc == 1) return PayrollPayPensionSchemeEmployeeContValueOrPercEnums.Percentage;
                if (EmployeeContValueOrPerc == 2) return PayrollPayPensionSchemeEmployeeContValueOrPercEnums.Amount;
                return PayrollPayPensionSchemeEmployeeContValueOrPercEnums.Unknown;
            }
            set
            {
                switch(value)
                {
                    case PayrollPayPensionSchemeEmployeeContValueOrPercEnums.Undefined:
                        EmployeeContValueOrPerc = 0;
                        break;
                    case PayrollPayPensionSchemeEmployeeContValueOrPercEnums.Percentage:
                        EmployeeContValueOrPerc = 1;
                        break;
                    case PayrollPayPensionSchemeEmployeeContValueOrPercEnums.Amount:
                        EmployeeContValueOrPerc = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns an empty string for any code outside 0 to 2, for example a stored 3 or a stored
        /// -1.
        /// </summary>
        [Computed]
        [Display(Name = "EE Cont Val or Perc")]
        public virtual string EmployeeContValueOrPercDisplayText
        {
            get
            {
                if (EmployeeContValueOrPerc == 0) return "Undefined";
                if (EmployeeContValueOrPerc == 1) return "Percentage";
                if (EmployeeContValueOrPerc == 2) return "Amount";
                return "";
            }
        }        

        [NotMapped]
        [Obsolete("Use property 'DefaultEmployeeCont' instead.",true)]
        public virtual decimal _wps_eedct { get; set; }
        [Column("wps_eedct")]
        [Display(Name = "Default EE Cont")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DefaultEmployeeCont { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployerEarnRestr' instead.",true)]
        public virtual decimal _wps_errst { get; set; }
        /// <summary>
        /// Range -9 to 99, like the other small code columns SchemeType, EmployeeEarnRestr,
        /// SchemeOperation and ProviderLink. No enum wrapper in this class interprets this column.
        /// </summary>
        [Column("wps_errst")]
        [Display(Name = "ER Earn Restr")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployerEarnRestr { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployerRestrLel' instead.",true)]
        public virtual decimal _wps_erlel { get; set; }
        /// <summary>
        /// Each lower and upper earnings value in the employer and employee pairs is validated only
        /// against its own range. No attribute here compares one value of a pair with the other.
        /// </summary>
        [Column("wps_erlel")]
        [Display(Name = "ER Restr LEL")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployerRestrLel { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployerRestrUel' instead.",true)]
        public virtual decimal _wps_eruel { get; set; }
        [Column("wps_eruel")]
        [Display(Name = "ER Restr UEL")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployerRestrUel { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployeeEarnRestr' instead.",true)]
        public virtual decimal _wps_eerst { get; set; }
        [Column("wps_eerst")]
        [Display(Name = "EE Earn Restr")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployeeEarnRestr { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployeeRestrLel' instead.",true)]
        public virtual decimal _wps_eelel { get; set; }
        [Column("wps_eelel")]
        [Display(Name = "EE Restr LEL")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployeeRestrLel { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployeeRestrUel' instead.",true)]
        public virtual decimal _wps_eeuel { get; set; }
        [Column("wps_eeuel")]
        [Display(Name = "EE Restr UEL")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployeeRestrUel { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployeeContNetTax' instead.",true)]
        public virtual bool _wps_eebtax { get; set; }
        /// <summary>
        /// Bool columns like this one carry no validation attribute. SetDefaultValues leaves every
        /// bool except RukForNetBr unassigned.
        /// </summary>
        [Column("wps_eebtax")]
        [Display(Name = "EE Cont Net Tax")]
        public virtual bool EmployeeContNetTax { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PercAllPaym' instead.",true)]
        public virtual bool _wps_allpay { get; set; }
        [Column("wps_allpay")]
        [Display(Name = "Perc All Paym")]
        public virtual bool PercAllPaym { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ClearContrYend' instead.",true)]
        public virtual bool _wps_eoyclr { get; set; }
        [Column("wps_eoyclr")]
        [Display(Name = "Clear Contr YEnd")]
        public virtual bool ClearContrYend { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StakeholdBased' instead.",true)]
        public virtual bool _wps_shp { get; set; }
        [Column("wps_shp")]
        [Display(Name = "Stakehold Based")]
        public virtual bool StakeholdBased { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProviderName' instead.",true)]
        public virtual string _wps_prname { get; set; }
        /// <summary>
        /// The provider block and the administrator block each hold a name, five address lines, a
        /// postcode, a phone number, a fax number, an email, a contact and a reference. All of them
        /// are plain strings with no length or required attribute, and SetDefaultValues sets each
        /// one to an empty string.
        /// </summary>
        [Column("wps_prname")]
        [Display(Name = "Provider Name")]
        public virtual string ProviderName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProviderAddress1' instead.",true)]
        public virtual string _wps_pradd1 { get; set; }
        [Column("wps_pradd1")]
        [Display(Name = "Provider Address 1")]
        public virtual string ProviderAddress1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProviderAddress2' instead.",true)]
        public virtual string _wps_pradd2 { get; set; }
        [Column("wps_pradd2")]
        [Display(Name = "Provider Address 2")]
        public virtual string ProviderAddress2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProviderAddress3' instead.",true)]
        public virtual string _wps_pradd3 { get; set; }
        [Column("wps_pradd3")]
        [Display(Name = "Provider Address 3")]
        public virtual string ProviderAddress3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProviderAddress4' instead.",true)]
        public virtual string _wps_pradd4 { get; set; }
        [Column("wps_pradd4")]
        [Display(Name = "Provider Address 4")]
        public virtual string ProviderAddress4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProviderAddress5' instead.",true)]
        public virtual string _wps_pradd5 { get; set; }
        [Column("wps_pradd5")]
        [Display(Name = "Provider Address 5")]
        public virtual string ProviderAddress5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProviderPostcode' instead.",true)]
        public virtual string _wps_prpscd { get; set; }
        [Column("wps_prpscd")]
        [Display(Name = "Provider Postcode")]
        public virtual string ProviderPostcode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProviderTelNo' instead.",true)]
        public virtual string _wps_prtel { get; set; }
        [Column("wps_prtel")]
        [Display(Name = "Provider Tel No")]
        public virtual string ProviderTelNo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProviderFaxNo' instead.",true)]
        public virtual string _wps_prfax { get; set; }
        [Column("wps_prfax")]
        [Display(Name = "Provider Fax No")]
        public virtual string ProviderFaxNo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProviderEmail' instead.",true)]
        public virtual string _wps_preml { get; set; }
        [Column("wps_preml")]
        [Display(Name = "Provider Email")]
        public virtual string ProviderEmail { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProviderContact' instead.",true)]
        public virtual string _wps_prcnt { get; set; }
        [Column("wps_prcnt")]
        [Display(Name = "Provider Contact")]
        public virtual string ProviderContact { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProviderReference' instead.",true)]
        public virtual string _wps_prref { get; set; }
        [Column("wps_prref")]
        [Display(Name = "Provider Ref")]
        public virtual string ProviderReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SchemeReference' instead.",true)]
        public virtual string _wps_scref { get; set; }
        [Column("wps_scref")]
        [Display(Name = "Scheme Ref")]
        public virtual string SchemeReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdministratorName' instead.",true)]
        public virtual string _wps_adname { get; set; }
        /// <summary>
        /// The administrator fields mirror the provider fields one for one, and Into copies each of
        /// them under its own Fields member.
        /// </summary>
        [Column("wps_adname")]
        [Display(Name = "Administrator Name")]
        public virtual string AdministratorName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdministratorAddr1' instead.",true)]
        public virtual string _wps_adadd1 { get; set; }
        [Column("wps_adadd1")]
        [Display(Name = "Administrator Addr 1")]
        public virtual string AdministratorAddr1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdministratorAddr2' instead.",true)]
        public virtual string _wps_adadd2 { get; set; }
        [Column("wps_adadd2")]
        [Display(Name = "Administrator Addr 2")]
        public virtual string AdministratorAddr2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdministratorAddr3' instead.",true)]
        public virtual string _wps_adadd3 { get; set; }
        [Column("wps_adadd3")]
        [Display(Name = "Administrator Addr 3")]
        public virtual string AdministratorAddr3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdministratorAddr4' instead.",true)]
        public virtual string _wps_adadd4 { get; set; }
        [Column("wps_adadd4")]
        [Display(Name = "Administrator Addr 4")]
        public virtual string AdministratorAddr4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdministratorAddr5' instead.",true)]
        public virtual string _wps_adadd5 { get; set; }
        [Column("wps_adadd5")]
        [Display(Name = "Administrator Addr 5")]
        public virtual string AdministratorAddr5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdministratorPostcode' instead.",true)]
        public virtual string _wps_adpscd { get; set; }
        [Column("wps_adpscd")]
        [Display(Name = "Administrator Postcode")]
        public virtual string AdministratorPostcode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdministratorTelNo' instead.",true)]
        public virtual string _wps_adtel { get; set; }
        [Column("wps_adtel")]
        [Display(Name = "Administrator Tel No")]
        public virtual string AdministratorTelNo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdministratorFaxNo' instead.",true)]
        public virtual string _wps_adfax { get; set; }
        [Column("wps_adfax")]
        [Display(Name = "Administrator Fax No")]
        public virtual string AdministratorFaxNo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdministratorEmail' instead.",true)]
        public virtual string _wps_ademl { get; set; }
        [Column("wps_ademl")]
        [Display(Name = "Administrator Email")]
        public virtual string AdministratorEmail { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdministratorContact' instead.",true)]
        public virtual string _wps_adcnt { get; set; }
        [Column("wps_adcnt")]
        [Display(Name = "Administrator Contact")]
        public virtual string AdministratorContact { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdministratorReference' instead.",true)]
        public virtual string _wps_adref { get; set; }
        [Column("wps_adref")]
        [Display(Name = "Administrator Ref")]
        public virtual string AdministratorReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Memo' instead.",true)]
        public virtual string _wps_memo { get; set; }
        /// <summary>
        /// Free-text column, set to an empty string by default and copied by Into like any other
        /// string field.
        /// </summary>
        [Column("wps_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.",true)]
        public virtual DateTime? _sq_crdate { get; set; }
        /// <summary>
        /// A nullable column that is separate from RecordCreationDate. SetDefaultValues leaves this
        /// one unassigned, while the required RecordCreationDate is filled from Now.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.",true)]
        public virtual string _sq_crtime { get; set; }
        /// <summary>
        /// Time is stored as a string, separately from CreationDate. SetDefaultValues sets it to an
        /// empty string even though the matching date stays unassigned.
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationUser' instead.",true)]
        public virtual string _sq_cruser { get; set; }
        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentDate' instead.",true)]
        public virtual DateTime? _sq_amdate { get; set; }
        /// <summary>
        /// Nullable like CreationDate and also left unassigned by SetDefaultValues. Its time and
        /// user columns below default to empty strings.
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentTime' instead.",true)]
        public virtual string _sq_amtime { get; set; }
        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
        public virtual string AmendmentTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentUser' instead.",true)]
        public virtual string _sq_amuser { get; set; }
        [Column("sq_amuser")]
        [Display(Name = "Amendment User")]
        public virtual string AmendmentUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployerContNetTax' instead.",true)]
        public virtual bool _wps_erbtax { get; set; }
        [Column("wps_erbtax")]
        [Display(Name = "ER Cont Net Tax")]
        public virtual bool EmployerContNetTax { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UseForAe' instead.",true)]
        public virtual bool _wps_ae { get; set; }
        [Column("wps_ae")]
        [Display(Name = "Use for AE")]
        public virtual bool UseForAe { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SchemeOperation' instead.",true)]
        public virtual decimal _wps_opert { get; set; }
        /// <summary>
        /// Codes 1, 2 and 3 map to Unspec, Persnl and Occup in the wrapper below. The column range
        /// of -9 to 99 still accepts 0 or a negative value, and either reads as Unknown.
        /// </summary>
        [Column("wps_opert")]
        [Display(Name = "Scheme Operation")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SchemeOperation { get; set; }

        /// <summary>
        /// Unlike the contribution wrappers, code 0 has no member here because the numbering starts
        /// at 1, which matches the 1 that SetDefaultValues writes. Setting Occup stores 3; setting
        /// Unknown leaves SchemeOperation as it was.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Scheme Operation")]
        public PayrollPayPensionSchemeSchemeOperationEnums SchemeOperationEnum
        {
            get
            {
                // A stored 2.00 equals 2 under decimal comparison, so it reads as Persnl.
                if (SchemeOperation == 1) return PayrollPayPensionSchemeSchemeOperationEnums.Unspec;
                if (SchemeOperation == 2) return PayrollPayPensionSchemeSchemeOperationEnums.Persnl;
                if (SchemeOperation == 3) return PayrollPayPensionSchemeSchemeOperationEnums.Occup;
                return PayrollPayPensionSchemeSchemeOperationEnums.Unknown;
            }
            set
            {
                switch(value)
                {
                    case PayrollPayPensionSchemeSchemeOperationEnums.Unspec:
                        SchemeOperation = 1;
                        break;
                    case PayrollPayPensionSchemeSchemeOperationEnums.Persnl:
                        SchemeOperation = 2;
                        break;
                    case PayrollPayPensionSchemeSchemeOperationEnums.Occup:
                        SchemeOperation = 3;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the enum member names as plain text for codes 1 to 3 and an empty string
        /// otherwise, so a stored 0 shows as blank.
        /// </summary>
        [Computed]
        [Display(Name = "Scheme Operation")]
        public virtual string SchemeOperationDisplayText
        {
            get
            {
                if (SchemeOperation == 1) return "Unspec";
                if (SchemeOperation == 2) return "Persnl";
                if (SchemeOperation == 3) return "Occup";
                return "";
            }
        }        

        [NotMapped]
        [Obsolete("Use property 'ProviderLink' instead.",true)]
        public virtual decimal _wps_prvdr { get; set; }
        /// <summary>
        /// Starts at 1, like SchemeOperation. Codes 2 and 3 select the two named provider members
        /// in ProviderLinkEnum, and SetDefaultValues writes 1.
        /// </summary>
        [Column("wps_prvdr")]
        [Display(Name = "Provider Link")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ProviderLink { get; set; }

        /// <summary>
        /// Reads ProviderLink with the same three-way mapping and Unknown fallback as
        /// SchemeOperationEnum. Assigning the member for code 3 stores 3, and
        /// ProviderLinkDisplayText then returns that member's name.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Provider Link")]
        public PayrollPayPensionSchemeProviderLinkEnums ProviderLinkEnum
        {
            get
            {
                if (ProviderLink == 1) return PayrollPayPensionSchemeProviderLinkEnums.Unspec;
                if (ProviderLink == 2) return PayrollPayPensionSchemeProviderLinkEnums.Nest;
                if (ProviderLink == 3) return PayrollPayPensionSchemeProviderLinkEnums.Origo;
                return PayrollPayPensionSchemeProviderLinkEnums.Unknown;
            }
            set
            {
                switch(value)
                {
                    case PayrollPayPensionSchemeProviderLinkEnums.Unspec:
                        ProviderLink = 1;
                        break;
                    case PayrollPayPensionSchemeProviderLinkEnums.Nest:
                        ProviderLink = 2;
                        break;
                    case PayrollPayPensionSchemeProviderLinkEnums.Origo:
                        ProviderLink = 3;
                        break;
                }
            }
        }

        /// <summary>
        /// Text mirror of ProviderLinkEnum; a stored 4 returns an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Provider Link")]
        public virtual string ProviderLinkDisplayText
        {
            get
            {
                if (ProviderLink == 1) return "Unspec";
                if (ProviderLink == 2) return "Nest";
                if (ProviderLink == 3) return "Origo";
                return "";
            }
        }        

        [NotMapped]
        [Obsolete("Use property 'DefaultPensionGroupCode' instead.",true)]
        public virtual string _wps_pengp { get; set; }
        [Column("wps_pengp")]
        [Display(Name = "Default Pen. Group")]
        public virtual string DefaultPensionGroupCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DefaultPensionPaymentSrc' instead.",true)]
        public virtual string _wps_penps { get; set; }
        [Column("wps_penps")]
        [Display(Name = "Default Pen. Pay. Src.")]
        public virtual string DefaultPensionPaymentSrc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HoldOntoContribs' instead.",true)]
        public virtual decimal _wps_holdc { get; set; }
        /// <summary>
        /// The range is 0 to 9, but only 0 and 1 have meaning in the wrapper below. A stored 2
        /// passes validation and reads as Unknown.
        /// </summary>
        [Column("wps_holdc")]
        [Display(Name = "Hold onto Contribs.")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HoldOntoContribs { get; set; }

        /// <summary>
        /// Two-valued mapping in which 0 is No and 1 is Yes. Setting Yes writes 1, and setting
        /// Unknown writes nothing.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Hold onto Contribs.")]
        public PayrollPayPensionSchemeHoldOntoContribsEnums HoldOntoContribsEnum
        {
            get
            {
                // A record whose column was never assigned and holds 0 reads as No here.
                if (HoldOntoContribs == 0) return PayrollPayPensionSchemeHoldOntoContribsEnums.No;
                if (HoldOntoContribs == 1) return PayrollPayPensionSchemeHoldOntoContribsEnums.Yes;
                return PayrollPayPensionSchemeHoldOntoContribsEnums.Unknown;
            }
            set
            {
                switch(value)
                {
                    case PayrollPayPensionSchemeHoldOntoContribsEnums.No:
                        HoldOntoContribs = 0;
                        break;
                    case PayrollPayPensionSchemeHoldOntoContribsEnums.Yes:
                        HoldOntoContribs = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns "No" for 0, "Yes" for 1 and an empty string for every other value.
        /// </summary>
        [Computed]
        [Display(Name = "Hold onto Contribs.")]
        public virtual string HoldOntoContribsDisplayText
        {
            get
            {
                if (HoldOntoContribs == 0) return "No";
                if (HoldOntoContribs == 1) return "Yes";
                return "";
            }
        }        

        [NotMapped]
        [Obsolete("Use property 'DirectOptOut' instead.",true)]
        public virtual bool _wps_opprv { get; set; }
        [Column("wps_opprv")]
        [Display(Name = "Direct Opt Out")]
        public virtual bool DirectOptOut { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ClearCurrDueAtUpd' instead.",true)]
        public virtual bool _wps_updclr { get; set; }
        [Column("wps_updclr")]
        [Display(Name = "Clear Curr Due at Upd")]
        public virtual bool ClearCurrDueAtUpd { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SalarySacrifice' instead.",true)]
        public virtual bool _wps_salsac { get; set; }
        /// <summary>
        /// SalarySacrifice, SalSacPaymentProf, EmployerPostSalSac, AddEmployerNiSave, MaxNiSave and
        /// PercentageNiSave are stored independently. Nothing in this class makes one of them
        /// depend on another.
        /// </summary>
        [Column("wps_salsac")]
        [Display(Name = "Salary Sacrifice")]
        public virtual bool SalarySacrifice { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SalSacPaymentProf' instead.",true)]
        public virtual string _wps_salspp { get; set; }
        [Column("wps_salspp")]
        [Display(Name = "Sal. Sac. Pay. Prof.")]
        public virtual string SalSacPaymentProf { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployerPostSalSac' instead.",true)]
        public virtual bool _wps_postss { get; set; }
        [Column("wps_postss")]
        [Display(Name = "ER Post Sal. Sac.")]
        public virtual bool EmployerPostSalSac { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AddEmployerNiSave' instead.",true)]
        public virtual bool _wps_erniss { get; set; }
        [Column("wps_erniss")]
        [Display(Name = "Add ER NI Save")]
        public virtual bool AddEmployerNiSave { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MaxNiSave' instead.",true)]
        public virtual bool _wps_ermxss { get; set; }
        [Column("wps_ermxss")]
        [Display(Name = "Max. NI Save")]
        public virtual bool MaxNiSave { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PercentageNiSave' instead.",true)]
        public virtual decimal _wps_erprss { get; set; }
        /// <summary>
        /// Wider range than the small codes, from -99999 to 999999, so values such as 100 or 250.5
        /// both pass validation.
        /// </summary>
        [Column("wps_erprss")]
        [Display(Name = "% NI Save")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PercentageNiSave { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WebsiteUrlPensionProvider' instead.",true)]
        public virtual string _wps_web { get; set; }
        /// <summary>
        /// Plain string with no format check; SetDefaultValues sets it to an empty string.
        /// </summary>
        [Column("wps_web")]
        [Display(Name = "Website URL pension provider")]
        public virtual string WebsiteUrlPensionProvider { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AvcNetTax' instead.",true)]
        public virtual bool _wps_avbtax { get; set; }
        [Column("wps_avbtax")]
        [Display(Name = "AVC Net Tax")]
        public virtual bool AvcNetTax { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProviderAllComms' instead.",true)]
        public virtual bool _wps_prvcom { get; set; }
        [Column("wps_prvcom")]
        [Display(Name = "Provider All Comms")]
        public virtual bool ProviderAllComms { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HoldOntoMethod' instead.",true)]
        public virtual bool _wps_holdm { get; set; }
        /// <summary>
        /// A bool that is separate from the decimal HoldOntoContribs; neither property reads the
        /// other.
        /// </summary>
        [Column("wps_holdm")]
        [Display(Name = "Hold-onto method")]
        public virtual bool HoldOntoMethod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RukForNetBr' instead.",true)]
        public virtual bool _wps_appruk { get; set; }
        /// <summary>
        /// The one bool that SetDefaultValues sets to true.
        /// </summary>
        [Column("wps_appruk")]
        [Display(Name = "rUK for Net BR")]
        public virtual bool RukForNetBr { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UniqueFilename' instead.",true)]
        public virtual bool _wps_pensuf { get; set; }
        [Column("wps_pensuf")]
        [Display(Name = "Unique Filename")]
        public virtual bool UniqueFilename { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AlwaysRoundUpContribs' instead.",true)]
        public virtual decimal _wps_roundu { get; set; }
        /// <summary>
        /// The range is 0 to 9, and no enum wrapper interprets this column. Into copies the raw
        /// value like any other plain column.
        /// </summary>
        [Column("wps_roundu")]
        [Display(Name = "Always Round Up Contribs.")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AlwaysRoundUpContribs { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.",true)]
        public virtual DateTime _datecreated { get; set; }
        /// <summary>
        /// Required date that SetDefaultValues fills from Now. It has no member in Fields, so a
        /// copy request never copies it and the target keeps its own value.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.",true)]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// Also filled from Now by SetDefaultValues and also absent from Fields, so a copied record
        /// keeps its own modification date.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.",true)]
        public virtual short _state { get; set; }
        /// <summary>
        /// Required small-integer status whose codes follow the class comment. SetDefaultValues
        /// writes 1, and RecordStatusType gives the enum view of the same value.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Navigation collections declared virtual, which lets Entity Framework override them in
        /// proxy types. Neither collection is touched by SetDefaultValues, CopyRecord or Into.
        /// </summary>
        [Display(Name = "Collection of Emp Pension Details")]
        public virtual ICollection<PayrollEmpPensionDetail> PayrollEmpPensionDetails { get; set; }

        /// <summary>
        /// PreSave walks this collection so that each child's PensionSchemeCode matches this
        /// record's.
        /// </summary>
        [Display(Name = "Collection of Pay. Pen. Sch. Paymts")]
        public virtual ICollection<PayrollPayPenSchPaymt> PayrollPayPenSchPaymts { get; set; }

        [Computed]
        [NotMapped]
        public RecordStatusTypes RecordStatusType
        {
            // Compares RecordStatus against local copies of the codes 1, 2 and 3 from the class
            // comment. Any other value, such as 0, gives UnknownType.
            get
            {
                var RecordStatusTypeActive = (short)1;
                var RecordStatusTypeDeleted = (short)2;
                var RecordStatusTypeTransaction = (short)3;
                if (RecordStatus == RecordStatusTypeActive) return RecordStatusTypes.Active;
                if (RecordStatus == RecordStatusTypeDeleted) return RecordStatusTypes.Deleted;
                if (RecordStatus == RecordStatusTypeTransaction) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            set
            {
                switch(value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
            
        }
        /// <summary>
        /// Base-class hook that receives a context. For every child payment row already in memory,
        /// it overwrites the child's PensionSchemeCode with this record's code, so a changed code
        /// reaches those children. IsLoaded is checked first, and the &amp;&amp; stops the check
        /// there, so the navigation property is not read when the rows were never loaded. The null
        /// test covers a collection that was never assigned.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // Fix the PensionSchemeCode on loaded child records
            if (context.Entry(this).Collection(p => p.PayrollPayPenSchPaymts).IsLoaded && PayrollPayPenSchPaymts != null)
            {
                // Assigns to each child, including children that already hold the same code. Rows
                // that exist in the database but were not loaded are left untouched.
                foreach(var child in PayrollPayPenSchPaymts)
                {
                    child.PensionSchemeCode = PensionSchemeCode;
                }
            }
        }      
        /// <summary>
        /// Starts a copy request with this record as the source. Nothing is copied until Into or
        /// AsPayrollPayPensionScheme is called on the result.
        /// </summary>
        public PayrollPayPensionSchemeCopyRecordRequest CopyRecord()
        {
            return new PayrollPayPensionSchemeCopyRecordRequest(this);
        }
        /// <summary>
        /// Fluent builder that holds the source record and two field lists. An empty include list
        /// means every field. Any field in the exclude list is skipped, even when it is also in the
        /// include list.
        /// </summary>
        public class PayrollPayPensionSchemeCopyRecordRequest
        {
            /// <summary>
            /// The record that values are read from when Into runs.
            /// </summary>
            private PayrollPayPensionScheme ParentEntity { get; set; }
            private PayrollPayPensionScheme TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty, so a request with no WithFields or ExceptFields call copies
            /// every field in Fields.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollPayPensionSchemeCopyRecordRequest(PayrollPayPensionScheme entity)
            {
                // Keeps a reference to the source rather than a snapshot. Values are read when
                // Into runs, so changes made to the source between CopyRecord and Into are carried
                // over.
                ParentEntity = entity;
            }

            /// <summary>
            /// The first parameter forces at least one field. The params array and the single field
            /// are combined into a new list that replaces any earlier include list, so only the
            /// last WithFields call counts. For example, WithFields(Fields.Memo, Fields.Scon) ends
            /// with the list Scon, Memo.
            /// </summary>
            public PayrollPayPensionSchemeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same shape as WithFields, but for the exclusion list. The two lists are independent,
            /// and Into tests exclusion first.
            /// </summary>
            public PayrollPayPensionSchemeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each property from ParentEntity into the given record when its field passes
            /// both tests: it is not excluded, and either no include list was given or the field is
            /// in it. For example, WithFields(Memo, Scon) with ExceptFields(Scon) copies only Memo,
            /// and ExceptFields(PensionSchemeCode) alone copies every other field. The navigation
            /// collections, RecordId and the two record dates are never assigned here, so the
            /// target keeps its own.
            /// </summary>
            public void Into(PayrollPayPensionScheme template)
            {
                // Each line repeats the same two-part test for one field. A new mapped property is
                // copied only if it gets both a Fields member and a matching line here.
                if (!ExcludedFields.Contains(Fields.AddEmployerNiSave) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddEmployerNiSave))) template.AddEmployerNiSave = ParentEntity.AddEmployerNiSave;
                if (!ExcludedFields.Contains(Fields.AdministratorAddr1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdministratorAddr1))) template.AdministratorAddr1 = ParentEntity.AdministratorAddr1;
                if (!ExcludedFields.Contains(Fields.AdministratorAddr2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdministratorAddr2))) template.AdministratorAddr2 = ParentEntity.AdministratorAddr2;
                if (!ExcludedFields.Contains(Fields.AdministratorAddr3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdministratorAddr3))) template.AdministratorAddr3 = ParentEntity.AdministratorAddr3;
                if (!ExcludedFields.Contains(Fields.AdministratorAddr4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdministratorAddr4))) template.AdministratorAddr4 = ParentEntity.AdministratorAddr4;
                if (!ExcludedFields.Contains(Fields.AdministratorAddr5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdministratorAddr5))) template.AdministratorAddr5 = ParentEntity.AdministratorAddr5;
                if (!ExcludedFields.Contains(Fields.AdministratorContact) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdministratorContact))) template.AdministratorContact = ParentEntity.AdministratorContact;
                if (!ExcludedFields.Contains(Fields.AdministratorEmail) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdministratorEmail))) template.AdministratorEmail = ParentEntity.AdministratorEmail;
                if (!ExcludedFields.Contains(Fields.AdministratorFaxNo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdministratorFaxNo))) template.AdministratorFaxNo = ParentEntity.AdministratorFaxNo;
                if (!ExcludedFields.Contains(Fields.AdministratorName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdministratorName))) template.AdministratorName = ParentEntity.AdministratorName;
                if (!ExcludedFields.Contains(Fields.AdministratorPostcode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdministratorPostcode))) template.AdministratorPostcode = ParentEntity.AdministratorPostcode;
                if (!ExcludedFields.Contains(Fields.AdministratorReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdministratorReference))) template.AdministratorReference = ParentEntity.AdministratorReference;
                if (!ExcludedFields.Contains(Fields.AdministratorTelNo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdministratorTelNo))) template.AdministratorTelNo = ParentEntity.AdministratorTelNo;
                if (!ExcludedFields.Contains(Fields.AlwaysRoundUpContribs) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AlwaysRoundUpContribs))) template.AlwaysRoundUpContribs = ParentEntity.AlwaysRoundUpContribs;
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate))) template.AmendmentDate = ParentEntity.AmendmentDate;
                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime))) template.AmendmentTime = ParentEntity.AmendmentTime;
                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser))) template.AmendmentUser = ParentEntity.AmendmentUser;
                if (!ExcludedFields.Contains(Fields.AvcNetTax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AvcNetTax))) template.AvcNetTax = ParentEntity.AvcNetTax;
                if (!ExcludedFields.Contains(Fields.ClearContrYend) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ClearContrYend))) template.ClearContrYend = ParentEntity.ClearContrYend;
                if (!ExcludedFields.Contains(Fields.ClearCurrDueAtUpd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ClearCurrDueAtUpd))) template.ClearCurrDueAtUpd = ParentEntity.ClearCurrDueAtUpd;
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime))) template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser))) template.CreationUser = ParentEntity.CreationUser;
                if (!ExcludedFields.Contains(Fields.DefaultEmployeeCont) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultEmployeeCont))) template.DefaultEmployeeCont = ParentEntity.DefaultEmployeeCont;
                if (!ExcludedFields.Contains(Fields.DefaultEmployerCont) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultEmployerCont))) template.DefaultEmployerCont = ParentEntity.DefaultEmployerCont;
                if (!ExcludedFields.Contains(Fields.DefaultPensionGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultPensionGroupCode))) template.DefaultPensionGroupCode = ParentEntity.DefaultPensionGroupCode;
                if (!ExcludedFields.Contains(Fields.DefaultPensionPaymentSrc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultPensionPaymentSrc))) template.DefaultPensionPaymentSrc = ParentEntity.DefaultPensionPaymentSrc;
                if (!ExcludedFields.Contains(Fields.DirectOptOut) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DirectOptOut))) template.DirectOptOut = ParentEntity.DirectOptOut;
                if (!ExcludedFields.Contains(Fields.EmployeeContNetTax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeContNetTax))) template.EmployeeContNetTax = ParentEntity.EmployeeContNetTax;
                // Copying the raw code also changes the enum and display-text views on the target,
                // because those read this same property.
                if (!ExcludedFields.Contains(Fields.EmployeeContValueOrPerc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeContValueOrPerc))) template.EmployeeContValueOrPerc = ParentEntity.EmployeeContValueOrPerc;
                if (!ExcludedFields.Contains(Fields.EmployeeEarnRestr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeEarnRestr))) template.EmployeeEarnRestr = ParentEntity.EmployeeEarnRestr;
                if (!ExcludedFields.Contains(Fields.EmployeeRestrLel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeRestrLel))) template.EmployeeRestrLel = ParentEntity.EmployeeRestrLel;
                if (!ExcludedFields.Contains(Fields.EmployeeRestrUel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeRestrUel))) template.EmployeeRestrUel = ParentEntity.EmployeeRestrUel;
                if (!ExcludedFields.Contains(Fields.EmployeesMaxContribution) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesMaxContribution))) template.EmployeesMaxContribution = ParentEntity.EmployeesMaxContribution;
                if (!ExcludedFields.Contains(Fields.EmployeesMinContribution) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesMinContribution))) template.EmployeesMinContribution = ParentEntity.EmployeesMinContribution;
                if (!ExcludedFields.Contains(Fields.EmployerContNetTax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerContNetTax))) template.EmployerContNetTax = ParentEntity.EmployerContNetTax;
                if (!ExcludedFields.Contains(Fields.EmployerContValueOrPerc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerContValueOrPerc))) template.EmployerContValueOrPerc = ParentEntity.EmployerContValueOrPerc;
                if (!ExcludedFields.Contains(Fields.EmployerEarnRestr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerEarnRestr))) template.EmployerEarnRestr = ParentEntity.EmployerEarnRestr;
                if (!ExcludedFields.Contains(Fields.EmployerPostSalSac) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerPostSalSac))) template.EmployerPostSalSac = ParentEntity.EmployerPostSalSac;
                if (!ExcludedFields.Contains(Fields.EmployerRestrLel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerRestrLel))) template.EmployerRestrLel = ParentEntity.EmployerRestrLel;
                if (!ExcludedFields.Contains(Fields.EmployerRestrUel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerRestrUel))) template.EmployerRestrUel = ParentEntity.EmployerRestrUel;
                if (!ExcludedFields.Contains(Fields.EmployersMaxContribution) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersMaxContribution))) template.EmployersMaxContribution = ParentEntity.EmployersMaxContribution;
                if (!ExcludedFields.Contains(Fields.EmployersMinContribution) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersMinContribution))) template.EmployersMinContribution = ParentEntity.EmployersMinContribution;
                if (!ExcludedFields.Contains(Fields.ErsEesMinContribution) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ErsEesMinContribution))) template.ErsEesMinContribution = ParentEntity.ErsEesMinContribution;
                if (!ExcludedFields.Contains(Fields.HoldOntoContribs) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HoldOntoContribs))) template.HoldOntoContribs = ParentEntity.HoldOntoContribs;
                if (!ExcludedFields.Contains(Fields.HoldOntoMethod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HoldOntoMethod))) template.HoldOntoMethod = ParentEntity.HoldOntoMethod;
                if (!ExcludedFields.Contains(Fields.MaxNiSave) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaxNiSave))) template.MaxNiSave = ParentEntity.MaxNiSave;
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo))) template.Memo = ParentEntity.Memo;
                // The scheme code is copied like any other field unless it is excluded, so the
                // target ends up with the same code unless the caller excludes it or changes it
                // afterwards.
                if (!ExcludedFields.Contains(Fields.PensionSchemeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionSchemeCode))) template.PensionSchemeCode = ParentEntity.PensionSchemeCode;
                if (!ExcludedFields.Contains(Fields.PercAllPaym) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PercAllPaym))) template.PercAllPaym = ParentEntity.PercAllPaym;
                if (!ExcludedFields.Contains(Fields.PercentageNiSave) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PercentageNiSave))) template.PercentageNiSave = ParentEntity.PercentageNiSave;
                if (!ExcludedFields.Contains(Fields.ProviderAddress1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProviderAddress1))) template.ProviderAddress1 = ParentEntity.ProviderAddress1;
                if (!ExcludedFields.Contains(Fields.ProviderAddress2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProviderAddress2))) template.ProviderAddress2 = ParentEntity.ProviderAddress2;
                if (!ExcludedFields.Contains(Fields.ProviderAddress3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProviderAddress3))) template.ProviderAddress3 = ParentEntity.ProviderAddress3;
                if (!ExcludedFields.Contains(Fields.ProviderAddress4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProviderAddress4))) template.ProviderAddress4 = ParentEntity.ProviderAddress4;
                if (!ExcludedFields.Contains(Fields.ProviderAddress5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProviderAddress5))) template.ProviderAddress5 = ParentEntity.ProviderAddress5;
                if (!ExcludedFields.Contains(Fields.ProviderAllComms) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProviderAllComms))) template.ProviderAllComms = ParentEntity.ProviderAllComms;
                if (!ExcludedFields.Contains(Fields.ProviderContact) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProviderContact))) template.ProviderContact = ParentEntity.ProviderContact;
                if (!ExcludedFields.Contains(Fields.ProviderEmail) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProviderEmail))) template.ProviderEmail = ParentEntity.ProviderEmail;
                if (!ExcludedFields.Contains(Fields.ProviderFaxNo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProviderFaxNo))) template.ProviderFaxNo = ParentEntity.ProviderFaxNo;
                if (!ExcludedFields.Contains(Fields.ProviderLink) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProviderLink))) template.ProviderLink = ParentEntity.ProviderLink;
                if (!ExcludedFields.Contains(Fields.ProviderName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProviderName))) template.ProviderName = ParentEntity.ProviderName;
                if (!ExcludedFields.Contains(Fields.ProviderPostcode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProviderPostcode))) template.ProviderPostcode = ParentEntity.ProviderPostcode;
                if (!ExcludedFields.Contains(Fields.ProviderReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProviderReference))) template.ProviderReference = ParentEntity.ProviderReference;
                if (!ExcludedFields.Contains(Fields.ProviderTelNo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProviderTelNo))) template.ProviderTelNo = ParentEntity.ProviderTelNo;
                // Status is copied as well, so copying from a record whose status is 2 gives a
                // target with status 2 unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RukForNetBr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RukForNetBr))) template.RukForNetBr = ParentEntity.RukForNetBr;
                if (!ExcludedFields.Contains(Fields.SalarySacrifice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalarySacrifice))) template.SalarySacrifice = ParentEntity.SalarySacrifice;
                if (!ExcludedFields.Contains(Fields.SalSacPaymentProf) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalSacPaymentProf))) template.SalSacPaymentProf = ParentEntity.SalSacPaymentProf;
                if (!ExcludedFields.Contains(Fields.SchemeDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SchemeDescription))) template.SchemeDescription = ParentEntity.SchemeDescription;
                // Copied as the raw decimal, so the target's SchemeOperationEnum and
                // SchemeOperationDisplayText follow automatically.
                if (!ExcludedFields.Contains(Fields.SchemeOperation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SchemeOperation))) template.SchemeOperation = ParentEntity.SchemeOperation;
                if (!ExcludedFields.Contains(Fields.SchemeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SchemeReference))) template.SchemeReference = ParentEntity.SchemeReference;
                if (!ExcludedFields.Contains(Fields.SchemeType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SchemeType))) template.SchemeType = ParentEntity.SchemeType;
                if (!ExcludedFields.Contains(Fields.Scon) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Scon))) template.Scon = ParentEntity.Scon;
                if (!ExcludedFields.Contains(Fields.StakeholdBased) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StakeholdBased))) template.StakeholdBased = ParentEntity.StakeholdBased;
                if (!ExcludedFields.Contains(Fields.UniqueFilename) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UniqueFilename))) template.UniqueFilename = ParentEntity.UniqueFilename;
                if (!ExcludedFields.Contains(Fields.UseForAe) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseForAe))) template.UseForAe = ParentEntity.UseForAe;
                if (!ExcludedFields.Contains(Fields.WebsiteUrlPensionProvider) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WebsiteUrlPensionProvider))) template.WebsiteUrlPensionProvider = ParentEntity.WebsiteUrlPensionProvider;
            }

            /// <summary>
            /// Creates the target itself, runs Into on it and returns it; nothing in this method
            /// saves the new record.
            /// </summary>
            public PayrollPayPensionScheme AsPayrollPayPensionScheme()
            {
                // With a context, the new record comes from the context's
                // GetNewPayrollPayPensionScheme, called with false and true. Without one, the
                // parameterless constructor is used, which assigns no defaults and no id. The copy
                // then overwrites whichever fields the request selects.
                var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollPayPensionScheme(false, true) : new PayrollPayPensionScheme();
                Into(template);
                return template;
            }
        }

        /// <summary>
        /// One member for each property that Into can copy, in alphabetical order. The member names
        /// match the property names, not the column names.
        /// </summary>
        public enum Fields
        {
            AddEmployerNiSave,
            AdministratorAddr1,
            AdministratorAddr2,
            AdministratorAddr3,
            AdministratorAddr4,
            AdministratorAddr5,
            AdministratorContact,
            AdministratorEmail,
            AdministratorFaxNo,
            AdministratorName,
            AdministratorPostcode,
            AdministratorReference,
            AdministratorTelNo,
            AlwaysRoundUpContribs,
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            AvcNetTax,
            ClearContrYend,
            ClearCurrDueAtUpd,
            CreationDate,
            CreationTime,
            CreationUser,
            DefaultEmployeeCont,
            DefaultEmployerCont,
            DefaultPensionGroupCode,
            DefaultPensionPaymentSrc,
            DirectOptOut,
            EmployeeContNetTax,
            EmployeeContValueOrPerc,
            EmployeeEarnRestr,
            EmployeeRestrLel,
            EmployeeRestrUel,
            EmployeesMaxContribution,
            EmployeesMinContribution,
            EmployerContNetTax,
            EmployerContValueOrPerc,
            EmployerEarnRestr,
            EmployerPostSalSac,
            EmployerRestrLel,
            EmployerRestrUel,
            EmployersMaxContribution,
            EmployersMinContribution,
            ErsEesMinContribution,
            HoldOntoContribs,
            HoldOntoMethod,
            MaxNiSave,
            Memo,
            PensionSchemeCode,
            PercAllPaym,
            PercentageNiSave,
            ProviderAddress1,
            ProviderAddress2,
            ProviderAddress3,
            ProviderAddress4,
            ProviderAddress5,
            ProviderAllComms,
            ProviderContact,
            ProviderEmail,
            ProviderFaxNo,
            ProviderLink,
            ProviderName,
            ProviderPostcode,
            ProviderReference,
            ProviderTelNo,
            RecordStatus,
            RukForNetBr,
            SalarySacrifice,
            SalSacPaymentProf,
            SchemeDescription,
            SchemeOperation,
            SchemeReference,
            SchemeType,
            Scon,
            StakeholdBased,
            UniqueFilename,
            UseForAe,
            WebsiteUrlPensionProvider,
        }
    }
}
