/*
 * Maps one row of the "dmcomp" database table to an Entity Framework Core entity, with each
 * property bound to a column by its [Column] attribute. EF Core reads and writes the scalar
 * properties directly and fills the navigation properties at the end when related data is loaded.
 * Every member is virtual, so a runtime-generated subclass such as a proxy can override the
 * accessors. Columns mapped to non-nullable value types must never hold NULL, because EF Core
 * throws when it reads NULL into such a property. The nullable value types (DateTime?, int?,
 * bool?, decimal?) are the columns where NULL is allowed to round-trip.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

#nullable disable
namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The table name and primary key are set by attributes here rather than by convention, so the
    /// class name has no effect on the table name. CompanyID, not RecordId, is the identity EF Core
    /// uses to track, find and update rows.
    /// </summary>
    [Table("dmcomp")]
    [PrimaryKey(nameof(CompanyID))]
    public class CRMCompany
    {

        /// <summary>
        /// Mapped to the "id" column but not part of the key, so EF Core treats it as an ordinary
        /// column and does not use it to identify an entity. On a new instance it starts at 0
        /// unless set.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so a NULL in "datecreated" makes reading the row fail. A new
        /// instance holds DateTime.MinValue until this is assigned.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// A short, so the stored value must fit in -32768 to 32767 to be read back. The meaning of
        /// each status number is not defined in this class.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// [Key] names the same property as the class-level [PrimaryKey], so the two agree. If the
        /// key ever moves to another property, both attributes have to change together.
        /// </summary>
        [Column("compid")]
        [Key]
        [Display(Name = "CompanyID")]
        public virtual int CompanyID { get; set; }
        /// <summary>
        /// Because nullable annotations are disabled, string properties like this carry no
        /// compile-time null checks, and a NULL column simply reads back as a null string.
        /// </summary>
        [Column("comp_no")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }
        [Column("comp_name")]
        [Display(Name = "Name")]
        public virtual string Name { get; set; }
        [Column("address1")]
        [Display(Name = "AddressLine1")]
        public virtual string AddressLine1 { get; set; }
        [Column("address2")]
        [Display(Name = "AddressLine2")]
        public virtual string AddressLine2 { get; set; }
        [Column("address3")]
        [Display(Name = "AddressLine3")]
        public virtual string AddressLine3 { get; set; }
        [Column("address4")]
        [Display(Name = "AddressLine4")]
        public virtual string AddressLine4 { get; set; }
        [Column("postcode")]
        [Display(Name = "PostCode")]
        public virtual string PostCode { get; set; }
        [Column("country")]
        [Display(Name = "CountryCode")]
        public virtual string CountryCode { get; set; }
        [Column("telephone")]
        [Display(Name = "Telephone")]
        public virtual string Telephone { get; set; }
        [Column("fax")]
        [Display(Name = "Fax")]
        public virtual string Fax { get; set; }
        [Column("website")]
        [Display(Name = "WebSite")]
        public virtual string WebSite { get; set; }
        [Column("email")]
        [Display(Name = "EmailAddress")]
        public virtual string EmailAddress { get; set; }
        [Column("comptype")]
        [Display(Name = "CompanyType")]
        public virtual string CompanyType { get; set; }
        /// <summary>
        /// These three account references are plain strings copied from the "customer", "supplier"
        /// and "othercomp" columns. No [ForeignKey] attribute in this class ties them to the
        /// SalesAccount or PurchaseAccounts navigations.
        /// </summary>
        [Column("customer")]
        [Display(Name = "SalesAccountReference")]
        public virtual string SalesAccountReference { get; set; }
        [Column("supplier")]
        [Display(Name = "PurchaseAccountReference")]
        public virtual string PurchaseAccountReference { get; set; }
        [Column("othercomp")]
        [Display(Name = "OtherAccountReference")]
        public virtual string OtherAccountReference { get; set; }
        [Column("referred")]
        [Display(Name = "ReferralMethodCode")]
        public virtual string ReferralMethodCode { get; set; }
        [Column("cudf1")]
        [Display(Name = "UserDefinedField1")]
        public virtual string UserDefinedField1 { get; set; }
        [Column("cudf2")]
        [Display(Name = "UserDefinedField2")]
        public virtual string UserDefinedField2 { get; set; }
        [Column("cudf3")]
        [Display(Name = "UserDefinedField3")]
        public virtual string UserDefinedField3 { get; set; }
        [Column("cudf4")]
        [Display(Name = "UserDefinedField4")]
        public virtual string UserDefinedField4 { get; set; }
        [Column("cudf5")]
        [Display(Name = "UserDefinedField5")]
        public virtual string UserDefinedField5 { get; set; }
        [Column("cudf6")]
        [Display(Name = "UserDefinedField6")]
        public virtual string UserDefinedField6 { get; set; }
        [Column("comm1")]
        [Display(Name = "Comment1")]
        public virtual string Comment1 { get; set; }
        [Column("comm2")]
        [Display(Name = "Comment2")]
        public virtual string Comment2 { get; set; }
        [Column("price_list")]
        [Display(Name = "PriceListCode")]
        public virtual string PriceListCode { get; set; }
        [Column("currency")]
        [Display(Name = "CurrencyCode")]
        public virtual string CurrencyCode { get; set; }
        /// <summary>
        /// Unlike RecordCreationDate, this is DateTime?, so a NULL in "createdon" reads back as
        /// null instead of failing. The same holds for ChangedOn below.
        /// </summary>
        [Column("createdon")]
        [Display(Name = "CreatedOn")]
        public virtual DateTime? CreatedOn { get; set; }
        [Column("createdid")]
        [Display(Name = "CreatedID")]
        public virtual int? CreatedID { get; set; }
        [Column("changedon")]
        [Display(Name = "ChangedOn")]
        public virtual DateTime? ChangedOn { get; set; }
        /// <summary>
        /// A non-nullable int, so "ownerid" must hold a value in every row. A new instance writes 0
        /// unless the caller sets it.
        /// </summary>
        [Column("ownerid")]
        [Display(Name = "OwnerID")]
        public virtual int OwnerID { get; set; }
        [Column("cudf7")]
        [Display(Name = "UserDefinedField7")]
        public virtual string UserDefinedField7 { get; set; }
        [Column("cudf8")]
        [Display(Name = "UserDefinedField8")]
        public virtual string UserDefinedField8 { get; set; }
        [Column("cudf9")]
        [Display(Name = "UserDefinedField9")]
        public virtual string UserDefinedField9 { get; set; }
        [Column("cudf10")]
        [Display(Name = "UserDefinedField10")]
        public virtual string UserDefinedField10 { get; set; }
        [Column("compnotes")]
        [Display(Name = "CompanyNotes")]
        public virtual string CompanyNotes { get; set; }
        [Column("ind_cat")]
        [Display(Name = "IndustryCategoryCode")]
        public virtual string IndustryCategoryCode { get; set; }
        /// <summary>
        /// The display name for the "dp_code" column is the same as the property name, so anything
        /// that shows DisplayAttribute names will label it "NotUsed".
        /// </summary>
        [Column("dp_code")]
        [Display(Name = "NotUsed")]
        public virtual string NotUsed { get; set; }
        [Column("dm_region")]
        [Display(Name = "RegionCode")]
        public virtual string RegionCode { get; set; }
        [Column("dm_terrtry")]
        [Display(Name = "TerritoryCode")]
        public virtual string TerritoryCode { get; set; }
        [Column("oth_cat")]
        [Display(Name = "CompanyCategoryCode")]
        public virtual string CompanyCategoryCode { get; set; }
        /// <summary>
        /// Each bool? flag has three states. Null means the column is NULL, which is different from
        /// false, so a check like `== true` treats null and false the same way.
        /// </summary>
        [Column("isprivate")]
        [Display(Name = "PrivateAccount")]
        public virtual bool? PrivateAccount { get; set; }
        [Column("histtext")]
        [Display(Name = "HistoryText")]
        public virtual string HistoryText { get; set; }
        [Column("lreseller")]
        [Display(Name = "IsReseller")]
        public virtual bool? IsReseller { get; set; }
        [Column("dm_custype")]
        [Display(Name = "CustomerTypeCode")]
        public virtual string CustomerTypeCode { get; set; }
        [Column("vatreg")]
        [Display(Name = "IsVatRegistered")]
        public virtual bool? IsVatRegistered { get; set; }
        /// <summary>
        /// Twenty numbered search flags, "lsearch1" to "lsearch20", each mapped to its own column.
        /// Nothing in this class gives any one flag a meaning.
        /// </summary>
        [Column("lsearch1")]
        [Display(Name = "IsSearchField1")]
        public virtual bool? IsSearchField1 { get; set; }
        [Column("lsearch2")]
        [Display(Name = "IsSearchField2")]
        public virtual bool? IsSearchField2 { get; set; }
        [Column("lsearch3")]
        [Display(Name = "IsSearchField3")]
        public virtual bool? IsSearchField3 { get; set; }
        [Column("lsearch4")]
        [Display(Name = "IsSearchField4")]
        public virtual bool? IsSearchField4 { get; set; }
        [Column("lsearch5")]
        [Display(Name = "IsSearchField5")]
        public virtual bool? IsSearchField5 { get; set; }
        [Column("lsearch6")]
        [Display(Name = "IsSearchField6")]
        public virtual bool? IsSearchField6 { get; set; }
        [Column("lsearch7")]
        [Display(Name = "IsSearchField7")]
        public virtual bool? IsSearchField7 { get; set; }
        [Column("lsearch8")]
        [Display(Name = "IsSearchField8")]
        public virtual bool? IsSearchField8 { get; set; }
        [Column("lsearch9")]
        [Display(Name = "IsSearchField9")]
        public virtual bool? IsSearchField9 { get; set; }
        [Column("lsearch10")]
        [Display(Name = "IsSearchField10")]
        public virtual bool? IsSearchField10 { get; set; }
        [Column("lsearch11")]
        [Display(Name = "IsSearchField11")]
        public virtual bool? IsSearchField11 { get; set; }
        [Column("lsearch12")]
        [Display(Name = "IsSearchField12")]
        public virtual bool? IsSearchField12 { get; set; }
        [Column("lsearch13")]
        [Display(Name = "IsSearchField13")]
        public virtual bool? IsSearchField13 { get; set; }
        [Column("lsearch14")]
        [Display(Name = "IsSearchField14")]
        public virtual bool? IsSearchField14 { get; set; }
        [Column("lsearch15")]
        [Display(Name = "IsSearchField15")]
        public virtual bool? IsSearchField15 { get; set; }
        [Column("lsearch16")]
        [Display(Name = "IsSearchField16")]
        public virtual bool? IsSearchField16 { get; set; }
        [Column("lsearch17")]
        [Display(Name = "IsSearchField17")]
        public virtual bool? IsSearchField17 { get; set; }
        [Column("lsearch18")]
        [Display(Name = "IsSearchField18")]
        public virtual bool? IsSearchField18 { get; set; }
        [Column("lsearch19")]
        [Display(Name = "IsSearchField19")]
        public virtual bool? IsSearchField19 { get; set; }
        [Column("lsearch20")]
        [Display(Name = "IsSearchField20")]
        public virtual bool? IsSearchField20 { get; set; }
        [Column("lkeyaccnt")]
        [Display(Name = "IsKeyAccount")]
        public virtual bool? IsKeyAccount { get; set; }
        [Column("warehouse")]
        [Display(Name = "DefaultWarehouseCode")]
        public virtual string DefaultWarehouseCode { get; set; }
        [Column("slaprofile")]
        [Display(Name = "SLAProfileCode")]
        public virtual string SLAProfileCode { get; set; }
        [Column("site_name")]
        [Display(Name = "SiteName")]
        public virtual string SiteName { get; set; }
        [Column("servarea")]
        [Display(Name = "ServiceAreaCode")]
        public virtual string ServiceAreaCode { get; set; }
        [Column("poreq")]
        [Display(Name = "IsPORequiredOnHelpdesk")]
        public virtual bool? IsPORequiredOnHelpdesk { get; set; }
        /// <summary>
        /// Nullable, so a company can have no reseller value; null is stored as NULL, not 0.
        /// </summary>
        [Column("resellerid")]
        [Display(Name = "ResellerID")]
        public virtual int? ResellerID { get; set; }
        /// <summary>
        /// The cost and charge amounts are decimal?, so null and 0 are distinct. No precision or
        /// type name is given here, so the scale of a value read back depends on how the database
        /// column is defined.
        /// </summary>
        [Column("cost")]
        [Display(Name = "DefaultEmployeeHourlyCost")]
        public virtual decimal? DefaultEmployeeHourlyCost { get; set; }
        [Column("charge")]
        [Display(Name = "DefaultEmployeeCharge")]
        public virtual decimal? DefaultEmployeeCharge { get; set; }
        [Column("priorty")]
        [Display(Name = "BillingPriorityCode")]
        public virtual string BillingPriorityCode { get; set; }
        [Column("dormant")]
        [Display(Name = "IsDormant")]
        public virtual bool? IsDormant { get; set; }
        [Column("hourcharge")]
        [Display(Name = "DefaultHourlyCharge")]
        public virtual decimal? DefaultHourlyCharge { get; set; }
        [Column("dm_analsys")]
        [Display(Name = "SalesAnalysisCode")]
        public virtual string SalesAnalysisCode { get; set; }
        [Column("dm_desp")]
        [Display(Name = "DespatchMethodCode")]
        public virtual string DespatchMethodCode { get; set; }
        [Column("dm_route")]
        [Display(Name = "RouteCode")]
        public virtual string RouteCode { get; set; }

        /// <summary>
        /// The initializer assigns null, so a new instance has no SalesAccount or PurchaseAccounts
        /// until one is assigned or EF Core loads it. Reading them without loading them first gives
        /// null.
        /// </summary>
        public virtual SalesAccount SalesAccount { get; set; } = null!;
        public virtual PurchaseAccount PurchaseAccounts { get; set; } = null!;


        /// <summary>
        /// Both collections start as null rather than empty. Calling Add on them for a new instance
        /// throws NullReferenceException unless a collection is assigned first. EF Core supplies
        /// the collection when it loads related rows.
        /// </summary>
        public virtual ICollection<CRMContact> CRMContacts { get; set; } = null!;
        public virtual ICollection<CRMContactAddress> CRMContactAddresses { get; set; } = null!;

        /// <summary>
        /// These lookup navigations for industry category, company category and referral method
        /// also start as null. They are only filled when EF Core loads the related rows.
        /// </summary>
        public virtual CRMIndustryCategory CRMIndustryCategory { get; set; } = null!;
        public virtual CRMCompanyCategory CRMCompanyCategory { get; set; } = null!;
        public virtual CRMReferralMethod CRMReferralMethod { get; set; } = null!;
    }
}
