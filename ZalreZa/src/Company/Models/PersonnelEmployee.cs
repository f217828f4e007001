/*
 * Maps each row of the hname table to an Entity Framework Core entity; every property is bound to
 * its column by a Column attribute, so properties can be renamed freely, but the column strings
 * must match the database exactly. Rows are identified by the string EmployeeReference, not by the
 * integer RecordId. Apart from the four record columns at the top, every value-type property is
 * nullable, so absent data reads as null. The three navigation properties at the end stay empty
 * unless a query or proxy loads them.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The table name is fixed here, so the class or DbSet name has no effect on which table is
    /// queried. This PrimaryKey attribute and the Key attribute on EmployeeReference name the same
    /// property; changing the key means updating both so they don't disagree.
    /// </summary>
    [Table("hname")]
    [PrimaryKey(nameof(EmployeeReference))]
    public class PersonnelEmployee
    {
       /// <summary>
       /// The id column is mapped as an ordinary property rather than the key, so EF Core does not
       /// use it for identity tracking or Find; lookups by id need an explicit query.
       /// </summary>
       [Column("id"),Display(Name="RecordId")]
       public virtual int RecordId {get; set;}

       /// <summary>
       /// These four record columns use non-nullable types, so a NULL stored in any of them makes
       /// EF Core throw while materialising the row; if the database allows NULL here, the type
       /// must become nullable first.
       /// </summary>
       [Column("datecreated"),Display(Name="RecordCreationDate")]
       public virtual DateTime RecordCreationDate {get; set;}

       [Column("datemodified"),Display(Name="RecordLastModifiedDate")]
       public virtual DateTime RecordLastModifiedDate {get; set;}

       /// <summary>
       /// Int16 pins this to a 16-bit column such as smallint, limiting values to -32768..32767;
       /// changing the CLR type without the column type breaks reads.
       /// </summary>
       [Column("state"),Display(Name="RecordStatus")]
       public virtual Int16 RecordStatus {get; set;}

       /// <summary>
       /// As the primary key, EF Core tracks at most one instance per reference value within a
       /// context, so attaching a second object with the same reference throws. The change tracker
       /// compares string keys ordinally, while database queries follow the column collation, so
       /// values differing only in case or trailing spaces can behave differently in the two
       /// places.
       /// </summary>
       [Column("hr_ref"),Display(Name="EmployeeReference")]
       [Key]
       public virtual string EmployeeReference {get; set;}

       [Column("hr_group"),Display(Name="PayrollGroupCode")]
       public virtual string PayrollGroupCode { get; set; }

       /// <summary>
       /// Flags are bool?, so a NULL column reads as null, which is distinct from false; a LINQ
       /// filter such as DobVerified == false translates to a comparison that does not match NULL
       /// rows.
       /// </summary>
       [Column("hr_verdob"),Display(Name="DobVerified")]
       public virtual bool? DobVerified { get; set; }

       [Column("hr_jtitle"),Display(Name="JobTitle")]
       public virtual string JobTitle { get; set; }

       [Column("hr_htele"),Display(Name="HomeTelephoneNumber")]
       public virtual string HomeTelephoneNumber { get; set; }

       [Column("hr_disabl"),Display(Name="Disabled")]
       public virtual bool? Disabled { get; set; }

       [Column("hr_disabln"),Display(Name="DisabledNumber")]
       public virtual string DisabledNumber { get; set; }

       [Column("hr_ethnico"),Display(Name="EthnicOriginCode")]
       public virtual string EthnicOriginCode { get; set; }

       [Column("hr_marital"),Display(Name="MaritalStatusCode")]
       public virtual string MaritalStatusCode { get; set; }

       /// <summary>
       /// Counts like this are stored as Decimal?, so a value of 2 reads back as 2m; casting to int
       /// truncates any fractional part the column may hold.
       /// </summary>
       [Column("hr_depend"),Display(Name="Dependents")]
       public virtual Decimal? Dependents { get; set; }

       [Column("hr_maiden"),Display(Name="MaidenName")]
       public virtual string MaidenName { get; set; }

       [Column("hr_carownr"),Display(Name="CarOwner")]
       public virtual bool? CarOwner { get; set; }

       [Column("hr_compcar"),Display(Name="CompanyCar")]
       public virtual bool? CompanyCar { get; set; }

       [Column("hr_carreg"),Display(Name="CarRegistration")]
       public virtual string CarRegistration { get; set; }

       [Column("hr_licno"),Display(Name="LicenceNumber")]
       public virtual string LicenceNumber { get; set; }

       [Column("hr_liccln"),Display(Name="CleanLicence")]
       public virtual bool? CleanLicence { get; set; }

       [Column("hr_points"),Display(Name="PointsOnLicence")]
       public virtual Decimal? PointsOnLicence { get; set; }

       /// <summary>
       /// Date columns are plain DateTime?, and this class applies no time-zone handling, so any
       /// conversion must happen where the value is used.
       /// </summary>
       [Column("hr_chkdte"),Display(Name="DateChecked")]
       public virtual DateTime? DateChecked { get; set; }

       [Column("hr_eyetest"),Display(Name="EyeTestDate")]
       public virtual DateTime? EyeTestDate { get; set; }

       [Column("hr_meddate"),Display(Name="MedicalDate")]
       public virtual DateTime? MedicalDate { get; set; }

       [Column("hr_permemo"),Display(Name="Memo")]
       public virtual string Memo { get; set; }

       [Column("hr_c1surn"),Display(Name="Contact1Surname")]
       public virtual string Contact1Surname { get; set; }

       [Column("hr_c1foren"),Display(Name="Contact1Forenames")]
       public virtual string Contact1Forenames { get; set; }

       [Column("hr_c1title"),Display(Name="Contact1Title")]
       public virtual string Contact1Title { get; set; }

       [Column("hr_c1rel"),Display(Name="Contact1Relation")]
       public virtual string Contact1Relation { get; set; }

       /// <summary>
       /// Nothing in the class links the next-of-kin and emergency flags, so a contact may have
       /// both, either or neither set, or leave them null.
       /// </summary>
       [Column("hr_c1nxtk"),Display(Name="Contact1NextKin")]
       public virtual bool? Contact1NextKin { get; set; }

       [Column("hr_c1emerg"),Display(Name="Contact1Emergency")]
       public virtual bool? Contact1Emergency { get; set; }

       [Column("hr_c1addr2"),Display(Name="Contact1Address2")]
       public virtual string Contact1Address2 { get; set; }

       [Column("hr_c1addr3"),Display(Name="Contact1Address3")]
       public virtual string Contact1Address3 { get; set; }

       [Column("hr_c1addr4"),Display(Name="Contact1Address4")]
       public virtual string Contact1Address4 { get; set; }

       [Column("hr_c1addr5"),Display(Name="Contact1Address5")]
       public virtual string Contact1Address5 { get; set; }

       [Column("hr_c1htel"),Display(Name="Contact1HomeTel")]
       public virtual string Contact1HomeTel { get; set; }

       [Column("hr_c1wtel"),Display(Name="Contact1WorkTel")]
       public virtual string Contact1WorkTel { get; set; }

       [Column("hr_c1mtel"),Display(Name="Contact1MobileTel")]
       public virtual string Contact1MobileTel { get; set; }

       /// <summary>
       /// Contact 2 repeats contact 1's set of fields on its own c2 columns, with Address1 kept in
       /// sequence here; the two contacts share no storage, so updating one never changes the
       /// other.
       /// </summary>
       [Column("hr_c2surn"),Display(Name="Contact2Surname")]
       public virtual string Contact2Surname { get; set; }

       [Column("hr_c2foren"),Display(Name="Contact2Forenames")]
       public virtual string Contact2Forenames { get; set; }

       [Column("hr_c2title"),Display(Name="Contact2Title")]
       public virtual string Contact2Title { get; set; }

       [Column("hr_c2rel"),Display(Name="Contact2Relation")]
       public virtual string Contact2Relation { get; set; }

       [Column("hr_c2nxtk"),Display(Name="Contact2NextKin")]
       public virtual bool? Contact2NextKin { get; set; }

       [Column("hr_c2emerg"),Display(Name="Contact2Emergency")]
       public virtual bool? Contact2Emergency { get; set; }

       [Column("hr_c2addr1"),Display(Name="Contact2Address1")]
       public virtual string Contact2Address1 { get; set; }

       [Column("hr_c2addr2"),Display(Name="Contact2Address2")]
       public virtual string Contact2Address2 { get; set; }

       [Column("hr_c2addr3"),Display(Name="Contact2Address3")]
       public virtual string Contact2Address3 { get; set; }

       [Column("hr_c2addr4"),Display(Name="Contact2Address4")]
       public virtual string Contact2Address4 { get; set; }

       [Column("hr_c2addr5"),Display(Name="Contact2Address5")]
       public virtual string Contact2Address5 { get; set; }

       [Column("hr_c2htel"),Display(Name="Contact2HomeTel")]
       public virtual string Contact2HomeTel { get; set; }

       [Column("hr_c2wtel"),Display(Name="Contact2WorkTel")]
       public virtual string Contact2WorkTel { get; set; }

       [Column("hr_c2mtel"),Display(Name="Contact2MobileTel")]
       public virtual string Contact2MobileTel { get; set; }

       [Column("hr_smoker"),Display(Name="Smoker")]
       public virtual bool? Smoker { get; set; }

       [Column("hr_locker"),Display(Name="LockerNumber")]
       public virtual string LockerNumber { get; set; }

       [Column("hr_badge"),Display(Name="BadgeNumber")]
       public virtual string BadgeNumber { get; set; }

       [Column("hr_others"),Display(Name="OtherQualifications")]
       public virtual string OtherQualifications { get; set; }

       [Column("hr_cntmemo"),Display(Name="ContactsMemo")]
       public virtual string ContactsMemo { get; set; }

       /// <summary>
       /// Contact 1's first address line is declared here, apart from its other lines. Declaration
       /// order does not affect mapping, because every property names its column, but code that
       /// enumerates properties by reflection sees this order.
       /// </summary>
       [Column("hr_c1addr1"),Display(Name="Contact1Address1")]
       public virtual string Contact1Address1 { get; set; }

       /// <summary>
       /// From here to LegacyMiscComment, the columns come in twelve flag, value and comment
       /// triples that share a stem ending in l, v or c. The class keeps them as independent
       /// properties, so a value can be present while its flag is null or false, and code reading
       /// them must check each one.
       /// </summary>
       [Column("hr_ccl"),Display(Name="LegacyCompanyCarFlag")]
       public virtual bool? LegacyCompanyCarFlag { get; set; }

       [Column("hr_ccv"),Display(Name="LegacyCompanyCarValue")]
       public virtual Decimal? LegacyCompanyCarValue { get; set; }

       [Column("hr_ccc"),Display(Name="LegacyCompanyCarComment")]
       public virtual string LegacyCompanyCarComment { get; set; }

       [Column("hr_cfbl"),Display(Name="LegacyCarFuelBenFlag")]
       public virtual bool? LegacyCarFuelBenFlag { get; set; }

       [Column("hr_cfbv"),Display(Name="LegacyCarFuelBenValue")]
       public virtual Decimal? LegacyCarFuelBenValue { get; set; }

       [Column("hr_cfbc"),Display(Name="LegacyCarFuelBenComment")]
       public virtual string LegacyCarFuelBenComment { get; set; }

       [Column("hr_tasl"),Display(Name="LegacyTravAndSubsFlag")]
       public virtual bool? LegacyTravAndSubsFlag { get; set; }

       [Column("hr_tasv"),Display(Name="LegacyTravAndSubsValue")]
       public virtual Decimal? LegacyTravAndSubsValue { get; set; }

       [Column("hr_tasc"),Display(Name="LegacyTravAndSubsComment")]
       public virtual string LegacyTravAndSubsComment { get; set; }

       [Column("hr_pml"),Display(Name="LegacyPrivMedicalFlag")]
       public virtual bool? LegacyPrivMedicalFlag { get; set; }

       [Column("hr_pmv"),Display(Name="LegacyPrivMedicalValue")]
       public virtual Decimal? LegacyPrivMedicalValue { get; set; }

       [Column("hr_pmc"),Display(Name="LegacyPrivMedicalComm")]
       public virtual string LegacyPrivMedicalComm { get; set; }

       [Column("hr_subsl"),Display(Name="LegacySubsFlag")]
       public virtual bool? LegacySubsFlag { get; set; }

       [Column("hr_subsv"),Display(Name="LegacySubsValue")]
       public virtual Decimal? LegacySubsValue { get; set; }

       [Column("hr_subsc"),Display(Name="LegacySubsComment")]
       public virtual string LegacySubsComment { get; set; }

       [Column("hr_edsubl"),Display(Name="LegacyEducAssistFlag")]
       public virtual bool? LegacyEducAssistFlag { get; set; }

       [Column("hr_edsubv"),Display(Name="LegacyEducAssistValue")]
       public virtual Decimal? LegacyEducAssistValue { get; set; }

       [Column("hr_edsubc"),Display(Name="LegacyEducAssistComment")]
       public virtual string LegacyEducAssistComment { get; set; }

       [Column("hr_tell"),Display(Name="LegacyTelephoneFlag")]
       public virtual bool? LegacyTelephoneFlag { get; set; }

       [Column("hr_telv"),Display(Name="LegacyTelephoneValue")]
       public virtual Decimal? LegacyTelephoneValue { get; set; }

       [Column("hr_telc"),Display(Name="LegacyTelephoneComment")]
       public virtual string LegacyTelephoneComment { get; set; }

       [Column("hr_nursel"),Display(Name="LegacyNurseryFlag")]
       public virtual bool? LegacyNurseryFlag { get; set; }

       [Column("hr_nursev"),Display(Name="LegacyNurseryValue")]
       public virtual Decimal? LegacyNurseryValue { get; set; }

       [Column("hr_nursec"),Display(Name="LegacyNurseryComment")]
       public virtual string LegacyNurseryComment { get; set; }

       [Column("hr_vouchl"),Display(Name="LegacyVouchersFlag")]
       public virtual bool? LegacyVouchersFlag { get; set; }

       [Column("hr_vouchv"),Display(Name="LegacyVouchersValue")]
       public virtual Decimal? LegacyVouchersValue { get; set; }

       [Column("hr_vouchc"),Display(Name="LegacyVouchersComment")]
       public virtual string LegacyVouchersComment { get; set; }

       [Column("hr_bloanl"),Display(Name="LegacyBeneficialLoanFlag")]
       public virtual bool? LegacyBeneficialLoanFlag { get; set; }

       /// <summary>
       /// The Display name here shortens to BenLoan while the flag uses BeneficialLoan; each
       /// Display name equals its property name, so any label built from these attributes inherits
       /// the mismatch.
       /// </summary>
       [Column("hr_bloanv"),Display(Name="LegacyBenLoanValue")]
       public virtual Decimal? LegacyBenLoanValue { get; set; }

       [Column("hr_bloanc"),Display(Name="LegacyBenLoanComment")]
       public virtual string LegacyBenLoanComment { get; set; }

       [Column("hr_relocl"),Display(Name="LegacyRelocationFlag")]
       public virtual bool? LegacyRelocationFlag { get; set; }

       [Column("hr_relocv"),Display(Name="LegacyRelocationValue")]
       public virtual Decimal? LegacyRelocationValue { get; set; }

       [Column("hr_relocc"),Display(Name="LegacyRelocationComment")]
       public virtual string LegacyRelocationComment { get; set; }

       [Column("hr_miscl"),Display(Name="LegacyMiscellaneousFlag")]
       public virtual bool? LegacyMiscellaneousFlag { get; set; }

       [Column("hr_miscv"),Display(Name="LegacyMiscValue")]
       public virtual Decimal? LegacyMiscValue { get; set; }

       [Column("hr_miscc"),Display(Name="LegacyMiscComment")]
       public virtual string LegacyMiscComment { get; set; }

       [Column("hr_school"),Display(Name="SchoolAttended")]
       public virtual string SchoolAttended { get; set; }

       /// <summary>
       /// Nothing here orders the from and to dates, so either may be null, or From may fall after
       /// To; range checks must handle each case.
       /// </summary>
       [Column("hr_sdatef"),Display(Name="SchoolDateFrom")]
       public virtual DateTime? SchoolDateFrom { get; set; }

       [Column("hr_sdatet"),Display(Name="SchoolDateTo")]
       public virtual DateTime? SchoolDateTo { get; set; }

       /// <summary>
       /// Qualification counts are Decimal? like the other counts, so null means no value was
       /// stored, which is different from zero.
       /// </summary>
       [Column("hr_gcse"),Display(Name="Gcses")]
       public virtual Decimal? Gcses { get; set; }

       [Column("hr_olevels"),Display(Name="OLevels")]
       public virtual Decimal? OLevels { get; set; }

       [Column("hr_nvqs"),Display(Name="Nvqs")]
       public virtual Decimal? Nvqs { get; set; }

       [Column("hr_alevels"),Display(Name="ALevels")]
       public virtual Decimal? ALevels { get; set; }

       [Column("hr_slevels"),Display(Name="AsLevels")]
       public virtual Decimal? AsLevels { get; set; }

       [Column("hr_oeduc"),Display(Name="OtherCerts")]
       public virtual Decimal? OtherCerts { get; set; }

       [Column("hr_eddets"),Display(Name="EducationalDetails")]
       public virtual string EducationalDetails { get; set; }

       [Column("hr_edchk"),Display(Name="QualsChecked")]
       public virtual bool? QualsChecked { get; set; }

       [Column("hr_furthed"),Display(Name="FurtherEducation")]
       public virtual string FurtherEducation { get; set; }

       [Column("hr_furthdf"),Display(Name="FurtherDateFrom")]
       public virtual DateTime? FurtherDateFrom { get; set; }

       [Column("hr_furthdt"),Display(Name="FurtherDateTo")]
       public virtual DateTime? FurtherDateTo { get; set; }

       [Column("hr_furthql"),Display(Name="FurtherQual")]
       public virtual string FurtherQual { get; set; }

       [Column("hr_furthde"),Display(Name="FurtherDetails")]
       public virtual string FurtherDetails { get; set; }

       /// <summary>
       /// The property name and Display name carry this spelling as written; renaming the property
       /// changes anything that binds by property name, but not the hr_furthch column.
       /// </summary>
       [Column("hr_furthch"),Display(Name="FutherChecked")]
       public virtual bool? FutherChecked { get; set; }

       [Column("hr_chkr1id"),Display(Name="IdOfChecker")]
       public virtual string IdOfChecker { get; set; }

       [Column("hr_chkr2id"),Display(Name="IDofChecker2")]
       public virtual string IDofChecker2 { get; set; }

       [Column("hr_hourly"),Display(Name="HourlyPaid")]
       public virtual bool? HourlyPaid { get; set; }

       [Column("hr_carinsb"),Display(Name="CarInsuredForBusinessUse")]
       public virtual bool? CarInsuredForBusinessUse { get; set; }

       /// <summary>
       /// Being Decimal?, this can hold a fractional day count such as 2.5.
       /// </summary>
       [Column("hr_holcarr"),Display(Name="NumberHolidayDaysCarriedOver")]
       public virtual Decimal? NumberHolidayDaysCarriedOver { get; set; }

       [Column("hr_mobile"),Display(Name="MobilePhoneNumber")]
       public virtual string MobilePhoneNumber { get; set; }

       [Column("hr_mobper"),Display(Name="PersonalMobileFlag")]
       public virtual bool? PersonalMobileFlag { get; set; }

       /// <summary>
       /// A second audit trail: creation and amendment dates are DateTime?, while the matching
       /// times are kept as strings in separate columns, so a full timestamp has to be built by
       /// parsing the time text and combining it with the date. These columns are separate from
       /// datecreated and datemodified above, and nothing in this class keeps the two sets in step.
       /// </summary>
       [Column("sq_crdate"),Display(Name="CreationDate")]
       public virtual DateTime? CreationDate { get; set; }

       [Column("sq_crtime"),Display(Name="CreationTime")]
       public virtual string CreationTime { get; set; }

       [Column("sq_cruser"),Display(Name="CreationUser")]
       public virtual string CreationUser { get; set; }

       [Column("sq_amdate"),Display(Name="AmendmentDate")]
       public virtual DateTime? AmendmentDate { get; set; }

       [Column("sq_amtime"),Display(Name="AmendmentTime")]
       public virtual string AmendmentTime { get; set; }

       [Column("sq_amuser"),Display(Name="AmendmentUser")]
       public virtual string AmendmentUser { get; set; }

       [Column("hr_email"),Display(Name="PersonnelEmailAddress")]
       public virtual string PersonnelEmailAddress { get; set; }

       /// <summary>
       /// Stored as a plain string with no key or index declared here, so EF Core does not enforce
       /// uniqueness on it.
       /// </summary>
       [Column("pwxid"),Display(Name="PwxUniqueId")]
       public virtual string PwxUniqueId { get; set; }

        #region navigation properties
        /// <summary>
        /// The navigation properties are virtual like the rest, which lets lazy-loading or
        /// change-tracking proxies override them when those are enabled; otherwise they stay null
        /// unless a query loads them with Include. No foreign-key attribute is declared for them
        /// here, so how they join is set by the model configuration rather than by this class's
        /// attributes.
        /// </summary>
        public virtual PersonnelEthnic EthnicOrigin { get; set; }
        public virtual PersonnelMaritalStatusFile MaritalStatus { get; set; }
        public virtual PayrollEmployee PayrollEmployee { get; set; }

        #endregion
    }
}
