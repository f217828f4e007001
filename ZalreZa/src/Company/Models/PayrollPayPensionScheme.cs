/*
 * Maps one pension scheme row from table wpnsc to an EF Core entity keyed by the scheme code
 * alone. It holds contribution limits and defaults, earnings restriction bands, many behaviour
 * flags, provider and administrator contact details, and two sets of audit stamps. Several numeric
 * setting columns sit next to a string column whose name starts with _Calculation_enumdisplay_ and
 * holds display text for the same setting. Two collection navigations lead from a scheme to
 * employee pension detail records and to PayrollPayPenSchPaymt rows, whose own reference points
 * back here. Every member is a virtual auto-property, so the class itself enforces no ranges,
 * nulls or defaults.
 */
namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.ComponentModel.DataAnnotations;
    using Microsoft.EntityFrameworkCore;
    
    /// <summary>
    /// The empty array means the key is the single property PensionSchemeCode; for example, two
    /// schemes with the same code but different id values would clash as one key in EF Core.
    /// </summary>
    [Table("wpnsc")]
    [PrimaryKey("PensionSchemeCode", new string[] {})]

    public class PayrollPayPensionScheme {
        #region Primitive Properties
        
    	
    	// Mapped but not the key, so it plays no part in EF Core identity, change tracking by key,
    	// or Find.
    	[Column("id")]
    	[Display(Name = "RecordId")]
        public virtual int RecordId
        {
            get;
            set;
        }
        
    	
    	// Non-nullable DateTime: a null in this column makes materialization fail, and a new
    	// entity left unset carries DateTime.MinValue into inserts.
    	[Column("datecreated")]
    	[Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate
        {
            get;
            set;
        }
        
    	
    	[Column("datemodified")]
    	[Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate
        {
            get;
            set;
        }
        
    	
    	// A short status code; nothing in this class limits or names its values.
    	[Column("state")]
    	[Display(Name = "RecordStatus")]
        public virtual short RecordStatus
        {
            get;
            set;
        }
        
    	
    	// The single key: once an entity is tracked, EF Core refuses changes to this value, so
    	// renaming a scheme code means removing and re-adding the row, along with any
    	// PayrollPayPenSchPaymt rows keyed on it.
    	[Column("wps_code")]
    	[Display(Name = "PensionSchemeCode")]
        [Key]
        public virtual string PensionSchemeCode
        {
            get;
            set;
        }
        
    	
    	[Column("wps_desc")]
    	[Display(Name = "SchemeDescription")]
        public virtual string SchemeDescription
        {
            get;
            set;
        }
        
    	
    	// Nullable decimal code, so null (no value stored) is distinct from zero and must be
    	// handled separately by callers.
    	[Column("wps_type")]
    	[Display(Name = "SchemeType")]
        public virtual Nullable<decimal> SchemeType
        {
            get;
            set;
        }
        
    	
    	[Column("wps_scon")]
    	[Display(Name = "Scon")]
        public virtual string Scon
        {
            get;
            set;
        }
        
    	
    	// The minimum and maximum contribution columns are independent nullable decimals; nothing
    	// here keeps a minimum at or below its matching maximum, or makes them non-negative.
    	[Column("wps_ermin")]
    	[Display(Name = "EmployersMinContribution")]
        public virtual Nullable<decimal> EmployersMinContribution
        {
            get;
            set;
        }
        
    	
    	[Column("wps_eemin")]
    	[Display(Name = "EmployeesMinContribution")]
        public virtual Nullable<decimal> EmployeesMinContribution
        {
            get;
            set;
        }
        
    	
    	[Column("wps_ereem")]
    	[Display(Name = "ErsEesMinContribution")]
        public virtual Nullable<decimal> ErsEesMinContribution
        {
            get;
            set;
        }
        
    	
    	[Column("wps_ermax")]
    	[Display(Name = "EmployersMaxContribution")]
        public virtual Nullable<decimal> EmployersMaxContribution
        {
            get;
            set;
        }
        
    	
    	[Column("wps_eemax")]
    	[Display(Name = "EmployeesMaxContribution")]
        public virtual Nullable<decimal> EmployeesMaxContribution
        {
            get;
            set;
        }
        
    	
    	// This numeric setting and its display text below are separate properties; writing one
    	// does not update the other, so code that relies on the text must set both.
    	[Column("wps_erper")]
    	[Display(Name = "EmployerContValueOrPerc")]
        public virtual Nullable<decimal> EmployerContValueOrPerc
        {
            get;
            set;
        }
        
    	
    	// Mapped as an ordinary column, so EF Core reads it in queries and writes it for added or
    	// changed entities; the column must exist in wpnsc or queries on this entity fail.
    	[Column("_Calculation_enumdisplay_wpnsc_EmployerContValueOrPercDisplayText")]
    	[Display(Name = "EmployerContValueOrPercDisplayText")]
        public virtual string EmployerContValueOrPercDisplayText
        {
            get;
            set;
        }
        
    	
    	// The default contribution is stored on its own; nothing in this class checks it against
    	// the minimum and maximum values above.
    	[Column("wps_erdct")]
    	[Display(Name = "DefaultEmployerCont")]
        public virtual Nullable<decimal> DefaultEmployerCont
        {
            get;
            set;
        }
        
    	
    	// The employee setting mirrors the employer one above, with its own display-text column
    	// and default.
    	[Column("wps_eeper")]
    	[Display(Name = "EmployeeContValueOrPerc")]
        public virtual Nullable<decimal> EmployeeContValueOrPerc
        {
            get;
            set;
        }
        
    	
    	[Column("_Calculation_enumdisplay_wpnsc_EmployeeContValueOrPercDisplayText")]
    	[Display(Name = "EmployeeContValueOrPercDisplayText")]
        public virtual string EmployeeContValueOrPercDisplayText
        {
            get;
            set;
        }
        
    	
    	[Column("wps_eedct")]
    	[Display(Name = "DefaultEmployeeCont")]
        public virtual Nullable<decimal> DefaultEmployeeCont
        {
            get;
            set;
        }
        
    	
    	// Restriction setting with a lower and an upper band value for the employer; the class
    	// does not require the lower value to sit below the upper one, or either to be set when
    	// the other is.
    	[Column("wps_errst")]
    	[Display(Name = "EmployerEarnRestr")]
        public virtual Nullable<decimal> EmployerEarnRestr
        {
            get;
            set;
        }
        
    	
    	[Column("wps_erlel")]
    	[Display(Name = "EmployerRestrLel")]
        public virtual Nullable<decimal> EmployerRestrLel
        {
            get;
            set;
        }
        
    	
    	[Column("wps_eruel")]
    	[Display(Name = "EmployerRestrUel")]
        public virtual Nullable<decimal> EmployerRestrUel
        {
            get;
            set;
        }
        
    	
    	// Employee restriction and bands, kept separately from the employer ones, so the two sides
    	// can differ.
    	[Column("wps_eerst")]
    	[Display(Name = "EmployeeEarnRestr")]
        public virtual Nullable<decimal> EmployeeEarnRestr
        {
            get;
            set;
        }
        
    	
    	[Column("wps_eelel")]
    	[Display(Name = "EmployeeRestrLel")]
        public virtual Nullable<decimal> EmployeeRestrLel
        {
            get;
            set;
        }
        
    	
    	[Column("wps_eeuel")]
    	[Display(Name = "EmployeeRestrUel")]
        public virtual Nullable<decimal> EmployeeRestrUel
        {
            get;
            set;
        }
        
    	
    	// Nullable bool flags have three states; a test written as value == true treats null like
    	// false, while GetValueOrDefault(true) treats it like true, so the choice changes
    	// behaviour for rows with no value.
    	[Column("wps_eebtax")]
    	[Display(Name = "EmployeeContNetTax")]
        public virtual Nullable<bool> EmployeeContNetTax
        {
            get;
            set;
        }
        
    	
    	[Column("wps_allpay")]
    	[Display(Name = "PercAllPaym")]
        public virtual Nullable<bool> PercAllPaym
        {
            get;
            set;
        }
        
    	
    	[Column("wps_eoyclr")]
    	[Display(Name = "ClearContrYend")]
        public virtual Nullable<bool> ClearContrYend
        {
            get;
            set;
        }
        
    	
    	[Column("wps_shp")]
    	[Display(Name = "StakeholdBased")]
        public virtual Nullable<bool> StakeholdBased
        {
            get;
            set;
        }
        
    	
    	// Provider contact block; no length attributes are present, so only the database column
    	// limits string sizes.
    	[Column("wps_prname")]
    	[Display(Name = "ProviderName")]
        public virtual string ProviderName
        {
            get;
            set;
        }
        
    	
    	[Column("wps_pradd1")]
    	[Display(Name = "ProviderAddress1")]
        public virtual string ProviderAddress1
        {
            get;
            set;
        }
        
    	
    	[Column("wps_pradd2")]
    	[Display(Name = "ProviderAddress2")]
        public virtual string ProviderAddress2
        {
            get;
            set;
        }
        
    	
    	[Column("wps_pradd3")]
    	[Display(Name = "ProviderAddress3")]
        public virtual string ProviderAddress3
        {
            get;
            set;
        }
        
    	
    	[Column("wps_pradd4")]
    	[Display(Name = "ProviderAddress4")]
        public virtual string ProviderAddress4
        {
            get;
            set;
        }
        
    	
    	[Column("wps_pradd5")]
    	[Display(Name = "ProviderAddress5")]
        public virtual string ProviderAddress5
        {
            get;
            set;
        }
        
    	
    	[Column("wps_prpscd")]
    	[Display(Name = "ProviderPostcode")]
        public virtual string ProviderPostcode
        {
            get;
            set;
        }
        
    	
    	[Column("wps_prtel")]
    	[Display(Name = "ProviderTelNo")]
        public virtual string ProviderTelNo
        {
            get;
            set;
        }
        
    	
    	[Column("wps_prfax")]
    	[Display(Name = "ProviderFaxNo")]
        public virtual string ProviderFaxNo
        {
            get;
            set;
        }
        
    	
    	[Column("wps_preml")]
    	[Display(Name = "ProviderEmail")]
        public virtual string ProviderEmail
        {
            get;
            set;
        }
        
    	
    	[Column("wps_prcnt")]
    	[Display(Name = "ProviderContact")]
        public virtual string ProviderContact
        {
            get;
            set;
        }
        
    	
    	[Column("wps_prref")]
    	[Display(Name = "ProviderReference")]
        public virtual string ProviderReference
        {
            get;
            set;
        }
        
    	
    	// Scheme reference is a separate column from the provider and administrator references
    	// around it.
    	[Column("wps_scref")]
    	[Display(Name = "SchemeReference")]
        public virtual string SchemeReference
        {
            get;
            set;
        }
        
    	
    	// Administrator block mirrors the provider block field for field, with its own columns.
    	[Column("wps_adname")]
    	[Display(Name = "AdministratorName")]
        public virtual string AdministratorName
        {
            get;
            set;
        }
        
    	
    	[Column("wps_adadd1")]
    	[Display(Name = "AdministratorAddr1")]
        public virtual string AdministratorAddr1
        {
            get;
            set;
        }
        
    	
    	[Column("wps_adadd2")]
    	[Display(Name = "AdministratorAddr2")]
        public virtual string AdministratorAddr2
        {
            get;
            set;
        }
        
    	
    	[Column("wps_adadd3")]
    	[Display(Name = "AdministratorAddr3")]
        public virtual string AdministratorAddr3
        {
            get;
            set;
        }
        
    	
    	[Column("wps_adadd4")]
    	[Display(Name = "AdministratorAddr4")]
        public virtual string AdministratorAddr4
        {
            get;
            set;
        }
        
    	
    	[Column("wps_adadd5")]
    	[Display(Name = "AdministratorAddr5")]
        public virtual string AdministratorAddr5
        {
            get;
            set;
        }
        
    	
    	[Column("wps_adpscd")]
    	[Display(Name = "AdministratorPostcode")]
        public virtual string AdministratorPostcode
        {
            get;
            set;
        }
        
    	
    	[Column("wps_adtel")]
    	[Display(Name = "AdministratorTelNo")]
        public virtual string AdministratorTelNo
        {
            get;
            set;
        }
        
    	
    	[Column("wps_adfax")]
    	[Display(Name = "AdministratorFaxNo")]
        public virtual string AdministratorFaxNo
        {
            get;
            set;
        }
        
    	
    	[Column("wps_ademl")]
    	[Display(Name = "AdministratorEmail")]
        public virtual string AdministratorEmail
        {
            get;
            set;
        }
        
    	
    	[Column("wps_adcnt")]
    	[Display(Name = "AdministratorContact")]
        public virtual string AdministratorContact
        {
            get;
            set;
        }
        
    	
    	[Column("wps_adref")]
    	[Display(Name = "AdministratorReference")]
        public virtual string AdministratorReference
        {
            get;
            set;
        }
        
    	
    	// Free-text memo with no length attribute.
    	[Column("wps_memo")]
    	[Display(Name = "Memo")]
        public virtual string Memo
        {
            get;
            set;
        }
        
    	
    	// A second audit set: date as a nullable DateTime, time as a string and a user string,
    	// separate from datecreated and datemodified; nothing here keeps the two sets in step.
    	[Column("sq_crdate")]
    	[Display(Name = "CreationDate")]
        public virtual Nullable<DateTime> CreationDate
        {
            get;
            set;
        }
        
    	
    	[Column("sq_crtime")]
    	[Display(Name = "CreationTime")]
        public virtual string CreationTime
        {
            get;
            set;
        }
        
    	
    	[Column("sq_cruser")]
    	[Display(Name = "CreationUser")]
        public virtual string CreationUser
        {
            get;
            set;
        }
        
    	
    	// Amendment stamps follow the same three-column form as the creation stamps above.
    	[Column("sq_amdate")]
    	[Display(Name = "AmendmentDate")]
        public virtual Nullable<DateTime> AmendmentDate
        {
            get;
            set;
        }
        
    	
    	[Column("sq_amtime")]
    	[Display(Name = "AmendmentTime")]
        public virtual string AmendmentTime
        {
            get;
            set;
        }
        
    	
    	[Column("sq_amuser")]
    	[Display(Name = "AmendmentUser")]
        public virtual string AmendmentUser
        {
            get;
            set;
        }
        
    	
    	// Employer counterpart of EmployeeContNetTax; the two flags are independent columns.
    	[Column("wps_erbtax")]
    	[Display(Name = "EmployerContNetTax")]
        public virtual Nullable<bool> EmployerContNetTax
        {
            get;
            set;
        }
        
    	
    	[Column("wps_ae")]
    	[Display(Name = "UseForAe")]
        public virtual Nullable<bool> UseForAe
        {
            get;
            set;
        }
        
    	
    	// Numeric code with a display-text partner below, set and read independently like the
    	// other pairs.
    	[Column("wps_opert")]
    	[Display(Name = "SchemeOperation")]
        public virtual Nullable<decimal> SchemeOperation
        {
            get;
            set;
        }
        
    	
    	[Column("_Calculation_enumdisplay_wpnsc_SchemeOperationDisplayText")]
    	[Display(Name = "SchemeOperationDisplayText")]
        public virtual string SchemeOperationDisplayText
        {
            get;
            set;
        }
        
    	
    	// Despite the name, this is a nullable decimal code, not a navigation; its display text
    	// sits in the next property.
    	[Column("wps_prvdr")]
    	[Display(Name = "ProviderLink")]
        public virtual Nullable<decimal> ProviderLink
        {
            get;
            set;
        }
        
    	
    	[Column("_Calculation_enumdisplay_wpnsc_ProviderLinkDisplayText")]
    	[Display(Name = "ProviderLinkDisplayText")]
        public virtual string ProviderLinkDisplayText
        {
            get;
            set;
        }
        
    	
    	// Plain string codes with no navigation declared here, so EF Core will not load or check a
    	// matching record through them.
    	[Column("wps_pengp")]
    	[Display(Name = "DefaultPensionGroupCode")]
        public virtual string DefaultPensionGroupCode
        {
            get;
            set;
        }
        
    	
    	[Column("wps_penps")]
    	[Display(Name = "DefaultPensionPaymentSrc")]
        public virtual string DefaultPensionPaymentSrc
        {
            get;
            set;
        }
        
    	
    	// HoldOntoContribs is a decimal code with display text, while HoldOntoMethod further down
    	// is a separate nullable bool; changing one does not affect the other.
    	[Column("wps_holdc")]
    	[Display(Name = "HoldOntoContribs")]
        public virtual Nullable<decimal> HoldOntoContribs
        {
            get;
            set;
        }
        
    	
    	[Column("_Calculation_enumdisplay_wpnsc_HoldOntoContribsDisplayText")]
    	[Display(Name = "HoldOntoContribsDisplayText")]
        public virtual string HoldOntoContribsDisplayText
        {
            get;
            set;
        }
        
    	
    	[Column("wps_opprv")]
    	[Display(Name = "DirectOptOut")]
        public virtual Nullable<bool> DirectOptOut
        {
            get;
            set;
        }
        
    	
    	[Column("wps_updclr")]
    	[Display(Name = "ClearCurrDueAtUpd")]
        public virtual Nullable<bool> ClearCurrDueAtUpd
        {
            get;
            set;
        }
        
    	
    	// SalSacPaymentProf is a plain string; unlike PaymentProfCode on PayrollPayPenSchPaymt it
    	// is part of no key or navigation.
    	[Column("wps_salsac")]
    	[Display(Name = "SalarySacrifice")]
        public virtual Nullable<bool> SalarySacrifice
        {
            get;
            set;
        }
        
    	
    	[Column("wps_salspp")]
    	[Display(Name = "SalSacPaymentProf")]
        public virtual string SalSacPaymentProf
        {
            get;
            set;
        }
        
    	
    	[Column("wps_postss")]
    	[Display(Name = "EmployerPostSalSac")]
        public virtual Nullable<bool> EmployerPostSalSac
        {
            get;
            set;
        }
        
    	
    	[Column("wps_erniss")]
    	[Display(Name = "AddEmployerNiSave")]
        public virtual Nullable<bool> AddEmployerNiSave
        {
            get;
            set;
        }
        
    	
    	[Column("wps_ermxss")]
    	[Display(Name = "MaxNiSave")]
        public virtual Nullable<bool> MaxNiSave
        {
            get;
            set;
        }
        
    	
    	// Nullable decimal with no range check here; null and zero remain different values.
    	[Column("wps_erprss")]
    	[Display(Name = "PercentageNiSave")]
        public virtual Nullable<decimal> PercentageNiSave
        {
            get;
            set;
        }
        
    	
    	[Column("wps_web")]
    	[Display(Name = "WebsiteUrlPensionProvider")]
        public virtual string WebsiteUrlPensionProvider
        {
            get;
            set;
        }
        
    	
    	[Column("wps_avbtax")]
    	[Display(Name = "AvcNetTax")]
        public virtual Nullable<bool> AvcNetTax
        {
            get;
            set;
        }
        
    	
    	[Column("wps_prvcom")]
    	[Display(Name = "ProviderAllComms")]
        public virtual Nullable<bool> ProviderAllComms
        {
            get;
            set;
        }
        
    	
    	[Column("wps_holdm")]
    	[Display(Name = "HoldOntoMethod")]
        public virtual Nullable<bool> HoldOntoMethod
        {
            get;
            set;
        }
        
    	
    	[Column("wps_appruk")]
    	[Display(Name = "RukForNetBr")]
        public virtual Nullable<bool> RukForNetBr
        {
            get;
            set;
        }
        
    	
    	[Column("wps_pensuf")]
    	[Display(Name = "UniqueFilename")]
        public virtual Nullable<bool> UniqueFilename
        {
            get;
            set;
        }
        
    	
    	// Stored as a nullable decimal rather than a bool like the flags above, so callers must
    	// compare it as a number.
    	[Column("wps_roundu")]
    	[Display(Name = "AlwaysRoundUpContribs")]
        public virtual Nullable<decimal> AlwaysRoundUpContribs
        {
            get;
            set;
        }
    	
        #endregion

         
        #region Navigation Properties
        
        // No initializer: on a new entity this collection is null until assigned or loaded, so
        // calling Add on it first throws NullReferenceException.
        public virtual ICollection<PayrollEmpPensionDetail> PayrollEmpPensionDetails
        {
            get;
            set;
        }
        
        // Pairs with the PayrollPayPensionScheme reference on PayrollPayPenSchPaymt as the two
        // ends of one relationship; like the collection above, it starts null on a new instance.
        public virtual ICollection<PayrollPayPenSchPaymt> PayrollPayPenSchPaymts
        {
            get;
            set;
        }
        
        #endregion

    }
}
