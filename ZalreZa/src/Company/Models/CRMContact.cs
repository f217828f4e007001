/*
 * Maps each row of the "dmcont" table to one contact object for Entity Framework Core. Each scalar
 * property is bound to one column by its Column attribute, so C# code and LINQ queries use the
 * property name while the SQL uses the column name. The properties at the end are navigations to
 * related entities, which EF Core fills only when they are loaded. The class holds no logic and no
 * shared state, and nothing in it checks or keeps in step any pair of related fields, so callers
 * must keep them consistent themselves. Every member is virtual so that EF Core proxies, if they
 * are enabled, can override it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable enable

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The class-level PrimaryKey attribute and the Key attribute on ContactID both name the same
    /// property, so they agree. Moving the key means changing both. The RecordId property below,
    /// mapped to column "id", is not the key even though it looks like one.
    /// </summary>
    [Table("dmcont")]
    [PrimaryKey("ContactID")]
    public class CRMContact
    {
        /// <summary>
        /// RecordId is a non-nullable Int32, so every row is expected to hold a value in "id".
        /// Nothing here says how that value is assigned when a contact is inserted.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual Int32 RecordId { get; set; }

        /// <summary>
        /// This is a non-nullable creation timestamp on column "datecreated". It is separate from
        /// the nullable CreatedOn on "createdon" further down. The class never copies one into the
        /// other, so code that writes one does not update the other.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// RecordStatus is stored as a 16-bit integer. No meaning for its values is defined in this
        /// class, so any value that fits in Int16 is accepted.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual Int16 RecordStatus { get; set; }

        /// <summary>
        /// This is the entity key. Tracking, Find and updates identify a contact by this value,
        /// which is stored in column "contid" rather than "id".
        /// </summary>
        [Column("contid")]
        [Display(Name = "ContactID")]
        [Key]
        public virtual Int32 ContactID { get; set; }

        /// <summary>
        /// Each non-nullable String is initialised with default! to silence the nullable-reference
        /// warning. The property is still null on a newly constructed object until it is set or EF
        /// Core fills it, so new objects need these strings assigned before use.
        /// </summary>
        [Column("firstname")]
        [Display(Name = "FirstName")]
        public virtual String FirstName { get; set; } = default!;

        [Column("salutation")]
        [Display(Name = "Salutation")]
        public virtual String Salutation { get; set; } = default!;

        [Column("jobtitle")]
        [Display(Name = "JobTitleCode")]
        public virtual String JobTitleCode { get; set; } = default!;

        [Column("department")]
        [Display(Name = "DepartmentCode")]
        public virtual String DepartmentCode { get; set; } = default!;

        /// <summary>
        /// BusinessTelephone is "phone1". The phone columns are numbered 1 to 7 and pair by number
        /// with the "lallphoneN" flags further down. For example, "phone3" AssistantTelephone goes
        /// with "lallphone3" IsAllowAssistantTelephone.
        /// </summary>
        [Column("phone1")]
        [Display(Name = "BusinessTelephone")]
        public virtual String BusinessTelephone { get; set; } = default!;

        [Column("phone2")]
        [Display(Name = "DirectLine")]
        public virtual String DirectLine { get; set; } = default!;

        [Column("fax")]
        [Display(Name = "Fax")]
        public virtual String Fax { get; set; } = default!;

        [Column("mobile")]
        [Display(Name = "Mobile")]
        public virtual String Mobile { get; set; } = default!;

        /// <summary>
        /// DateOfBirth is nullable, so a missing date is null rather than DateTime.MinValue.
        /// </summary>
        [Column("dob")]
        [Display(Name = "DateOfBirth")]
        public virtual DateTime? DateOfBirth { get; set; }

        [Column("address1")]
        [Display(Name = "AddressLine1")]
        public virtual String AddressLine1 { get; set; } = default!;

        [Column("address2")]
        [Display(Name = "AddressLine2")]
        public virtual String AddressLine2 { get; set; } = default!;

        [Column("address3")]
        [Display(Name = "AddressLine3")]
        public virtual String AddressLine3 { get; set; } = default!;

        [Column("address4")]
        [Display(Name = "AddressLine4")]
        public virtual String AddressLine4 { get; set; } = default!;

        [Column("postcode")]
        [Display(Name = "PostCode")]
        public virtual String PostCode { get; set; } = default!;

        [Column("country")]
        [Display(Name = "CountryCode")]
        public virtual String CountryCode { get; set; } = default!;

        [Column("website")]
        [Display(Name = "WebSite")]
        public virtual String WebSite { get; set; } = default!;

        [Column("email")]
        [Display(Name = "PrimaryEmailAddress")]
        public virtual String PrimaryEmailAddress { get; set; } = default!;

        /// <summary>
        /// LastContact is stored as text, not as a date. The class does no parsing, so any ordering
        /// or date comparison on it works on the string value.
        /// </summary>
        [Column("lastcont")]
        [Display(Name = "LastContact")]
        public virtual String LastContact { get; set; } = default!;

        /// <summary>
        /// CompanyID is a non-nullable integer that sits beside the CRMCompany navigation. No
        /// ForeignKey attribute links the two in this class. Setting one does not change the other
        /// until EF Core fixes up a relationship it knows about.
        /// </summary>
        [Column("compid")]
        [Display(Name = "CompanyID")]
        public virtual Int32 CompanyID { get; set; }

        /// <summary>
        /// Six user-defined text fields come first, on "cudf1" to "cudf6". Fields 7 and 8 are
        /// declared further down, on "cudf7" and "cudf8", and are mapped the same way.
        /// </summary>
        [Column("cudf1")]
        [Display(Name = "UserDefinedField1")]
        public virtual String UserDefinedField1 { get; set; } = default!;

        [Column("cudf2")]
        [Display(Name = "UserDefinedField2")]
        public virtual String UserDefinedField2 { get; set; } = default!;

        [Column("cudf3")]
        [Display(Name = "UserDefinedField3")]
        public virtual String UserDefinedField3 { get; set; } = default!;

        [Column("cudf4")]
        [Display(Name = "UserDefinedField4")]
        public virtual String UserDefinedField4 { get; set; } = default!;

        [Column("cudf5")]
        [Display(Name = "UserDefinedField5")]
        public virtual String UserDefinedField5 { get; set; } = default!;

        [Column("cudf6")]
        [Display(Name = "UserDefinedField6")]
        public virtual String UserDefinedField6 { get; set; } = default!;

        [Column("ownerid")]
        [Display(Name = "OwnerID")]
        public virtual Int32 OwnerID { get; set; }

        /// <summary>
        /// CreatedOn, CreatedID and ChangedOn are nullable, unlike RecordCreationDate and
        /// RecordLastModifiedDate. A row may therefore have the first set of audit values without
        /// the second.
        /// </summary>
        [Column("createdon")]
        [Display(Name = "CreatedOn")]
        public virtual DateTime? CreatedOn { get; set; }

        [Column("createdid")]
        [Display(Name = "CreatedID")]
        public virtual Int32? CreatedID { get; set; }

        [Column("changedon")]
        [Display(Name = "ChangedOn")]
        public virtual DateTime? ChangedOn { get; set; }

        /// <summary>
        /// The column is "lastname" but the property is Surname. Queries must use c.Surname, and
        /// renaming the property does not touch the database as long as the Column attribute stays.
        /// </summary>
        [Column("lastname")]
        [Display(Name = "Surname")]
        public virtual String Surname { get; set; } = default!;

        [Column("cudf7")]
        [Display(Name = "UserDefinedField7")]
        public virtual String UserDefinedField7 { get; set; } = default!;

        [Column("cudf8")]
        [Display(Name = "UserDefinedField8")]
        public virtual String UserDefinedField8 { get; set; } = default!;

        [Column("contnotes")]
        [Display(Name = "ContactNotes")]
        public virtual String ContactNotes { get; set; } = default!;

        [Column("username")]
        [Display(Name = "UserName")]
        public virtual String UserName { get; set; } = default!;

        [Column("ext1")]
        [Display(Name = "Extension1")]
        public virtual String Extension1 { get; set; } = default!;

        [Column("ext2")]
        [Display(Name = "Extension2")]
        public virtual String Extension2 { get; set; } = default!;

        [Column("phone3")]
        [Display(Name = "AssistantTelephone")]
        public virtual String AssistantTelephone { get; set; } = default!;

        [Column("phone4")]
        [Display(Name = "HomeTelephone")]
        public virtual String HomeTelephone { get; set; } = default!;

        [Column("phone5")]
        [Display(Name = "HomeFax")]
        public virtual String HomeFax { get; set; } = default!;

        [Column("phone6")]
        [Display(Name = "OtherTelephone")]
        public virtual String OtherTelephone { get; set; } = default!;

        [Column("phone7")]
        [Display(Name = "OtherFax")]
        public virtual String OtherFax { get; set; } = default!;

        /// <summary>
        /// This flag and the other Boolean? flags have three states. A test such as x.IsNoMailShots
        /// == false does not match rows where the column is NULL, so code must decide how it treats
        /// null.
        /// </summary>
        [Column("lnomail")]
        [Display(Name = "IsNoMailShots")]
        public virtual Boolean? IsNoMailShots { get; set; }

        /// <summary>
        /// The twenty search flags map one-to-one by number from "lsearch1" to "lsearch20". Each is
        /// its own nullable column, and nothing groups them.
        /// </summary>
        [Column("lsearch1")]
        [Display(Name = "IsSearchField1")]
        public virtual Boolean? IsSearchField1 { get; set; }

        [Column("lsearch2")]
        [Display(Name = "IsSearchField2")]
        public virtual Boolean? IsSearchField2 { get; set; }

        [Column("lsearch3")]
        [Display(Name = "IsSearchField3")]
        public virtual Boolean? IsSearchField3 { get; set; }

        [Column("lsearch4")]
        [Display(Name = "IsSearchField4")]
        public virtual Boolean? IsSearchField4 { get; set; }

        [Column("lsearch5")]
        [Display(Name = "IsSearchField5")]
        public virtual Boolean? IsSearchField5 { get; set; }

        [Column("lsearch6")]
        [Display(Name = "IsSearchField6")]
        public virtual Boolean? IsSearchField6 { get; set; }

        [Column("lsearch7")]
        [Display(Name = "IsSearchField7")]
        public virtual Boolean? IsSearchField7 { get; set; }

        [Column("lsearch8")]
        [Display(Name = "IsSearchField8")]
        public virtual Boolean? IsSearchField8 { get; set; }

        [Column("lsearch9")]
        [Display(Name = "IsSearchField9")]
        public virtual Boolean? IsSearchField9 { get; set; }

        [Column("lsearch10")]
        [Display(Name = "IsSearchField10")]
        public virtual Boolean? IsSearchField10 { get; set; }

        [Column("lsearch11")]
        [Display(Name = "IsSearchField11")]
        public virtual Boolean? IsSearchField11 { get; set; }

        [Column("lsearch12")]
        [Display(Name = "IsSearchField12")]
        public virtual Boolean? IsSearchField12 { get; set; }

        [Column("lsearch13")]
        [Display(Name = "IsSearchField13")]
        public virtual Boolean? IsSearchField13 { get; set; }

        [Column("lsearch14")]
        [Display(Name = "IsSearchField14")]
        public virtual Boolean? IsSearchField14 { get; set; }

        [Column("lsearch15")]
        [Display(Name = "IsSearchField15")]
        public virtual Boolean? IsSearchField15 { get; set; }

        [Column("lsearch16")]
        [Display(Name = "IsSearchField16")]
        public virtual Boolean? IsSearchField16 { get; set; }

        [Column("lsearch17")]
        [Display(Name = "IsSearchField17")]
        public virtual Boolean? IsSearchField17 { get; set; }

        [Column("lsearch18")]
        [Display(Name = "IsSearchField18")]
        public virtual Boolean? IsSearchField18 { get; set; }

        [Column("lsearch19")]
        [Display(Name = "IsSearchField19")]
        public virtual Boolean? IsSearchField19 { get; set; }

        [Column("lsearch20")]
        [Display(Name = "IsSearchField20")]
        public virtual Boolean? IsSearchField20 { get; set; }

        /// <summary>
        /// IsNoBulkEmail on "lnoemail" is a separate column from IsNoMailShots on "lnomail".
        /// Setting one has no effect on the other.
        /// </summary>
        [Column("lnoemail")]
        [Display(Name = "IsNoBulkEmail")]
        public virtual Boolean? IsNoBulkEmail { get; set; }

        /// <summary>
        /// AddressID is nullable, so a contact may have no address id. The CRMContactAddress
        /// navigation further down is also nullable and is null unless it is loaded.
        /// </summary>
        [Column("addrid")]
        [Display(Name = "AddressID")]
        public virtual Int32? AddressID { get; set; }

        [Column("lnocalls")]
        [Display(Name = "IsNoColdCalls")]
        public virtual Boolean? IsNoColdCalls { get; set; }

        /// <summary>
        /// CompanyAccess is held as a nullable decimal rather than a flag. No allowed range is
        /// enforced here.
        /// </summary>
        [Column("compaccess")]
        [Display(Name = "CompanyAccess")]
        public virtual Decimal? CompanyAccess { get; set; }

        /// <summary>
        /// Six free-text attribute columns map in order, from "attribute1" to "attribute6".
        /// </summary>
        [Column("attribute1")]
        [Display(Name = "Attribute1")]
        public virtual String Attribute1 { get; set; } = default!;

        [Column("attribute2")]
        [Display(Name = "Attribute2")]
        public virtual String Attribute2 { get; set; } = default!;

        [Column("attribute3")]
        [Display(Name = "Attribute3")]
        public virtual String Attribute3 { get; set; } = default!;

        [Column("attribute4")]
        [Display(Name = "Attribute4")]
        public virtual String Attribute4 { get; set; } = default!;

        [Column("attribute5")]
        [Display(Name = "Attribute5")]
        public virtual String Attribute5 { get; set; } = default!;

        [Column("attribute6")]
        [Display(Name = "Attribute6")]
        public virtual String Attribute6 { get; set; } = default!;

        /// <summary>
        /// Allow flags for the seven phone columns. IsAllowFax ("lallfax") and IsAllowMobile
        /// ("lallmobile") are separate columns that sit alongside "lallphone5" and "lallphone7"
        /// rather than replacing them.
        /// </summary>
        [Column("lallphone1")]
        [Display(Name = "IsAllowBusinessTelephone")]
        public virtual Boolean? IsAllowBusinessTelephone { get; set; }

        [Column("lallphone2")]
        [Display(Name = "IsAllowDirectLine")]
        public virtual Boolean? IsAllowDirectLine { get; set; }

        [Column("lallphone3")]
        [Display(Name = "IsAllowAssistantTelephone")]
        public virtual Boolean? IsAllowAssistantTelephone { get; set; }

        [Column("lallphone4")]
        [Display(Name = "IsAllowHomeTelephone")]
        public virtual Boolean? IsAllowHomeTelephone { get; set; }

        [Column("lallphone5")]
        [Display(Name = "IsAllowHomeFax")]
        public virtual Boolean? IsAllowHomeFax { get; set; }

        [Column("lallphone6")]
        [Display(Name = "IsAllowOtherTelephone")]
        public virtual Boolean? IsAllowOtherTelephone { get; set; }

        [Column("lallphone7")]
        [Display(Name = "IsAllowOtherFax")]
        public virtual Boolean? IsAllowOtherFax { get; set; }

        [Column("lemployee")]
        [Display(Name = "IsEmployee")]
        public virtual Boolean? IsEmployee { get; set; }

        [Column("lsubc")]
        [Display(Name = "IsSubContractor")]
        public virtual Boolean? IsSubContractor { get; set; }

        [Column("lprojl")]
        [Display(Name = "IsProjectLeader")]
        public virtual Boolean? IsProjectLeader { get; set; }

        [Column("lallfax")]
        [Display(Name = "IsAllowFax")]
        public virtual Boolean? IsAllowFax { get; set; }

        [Column("lallmobile")]
        [Display(Name = "IsAllowMobile")]
        public virtual Boolean? IsAllowMobile { get; set; }

        /// <summary>
        /// ContactOption is a nullable decimal code. The text for it is read from its own column on
        /// the next property. The class does not derive or check one from the other, so writing
        /// ContactOption leaves ContactOptionDisplayText unchanged in memory.
        /// </summary>
        [Column("noptcont")]
        [Display(Name = "ContactOption")]
        public virtual Decimal? ContactOption { get; set; }

        /// <summary>
        /// This is mapped like any other string column. Its value comes from whatever the database
        /// holds in that column, not from ContactOption.
        /// </summary>
        [Column("_Calculation_enumdisplay_dmcont_ContactOptionDisplayText")]
        [Display(Name = "ContactOptionDisplayText")]
        public virtual String ContactOptionDisplayText { get; set; } = default!;

        [Column("lallemail")]
        [Display(Name = "IsAllowEmail")]
        public virtual Boolean? IsAllowEmail { get; set; }

        /// <summary>
        /// LedgerContactID is declared as Decimal?, not as an integer. Comparisons with integer ids
        /// need a conversion.
        /// </summary>
        [Column("operaid")]
        [Display(Name = "LedgerContactID")]
        public virtual Decimal? LedgerContactID { get; set; }

        [Column("title")]
        [Display(Name = "Title")]
        public virtual String Title { get; set; } = default!;

        /// <summary>
        /// OutlookStoreID and OutlookEntryID are a pair of opaque identifier strings. The class
        /// neither validates them nor keeps them in step.
        /// </summary>
        [Column("ctstoreid")]
        [Display(Name = "OutlookStoreID")]
        public virtual String OutlookStoreID { get; set; } = default!;

        [Column("ctentryid")]
        [Display(Name = "OutlookEntryID")]
        public virtual String OutlookEntryID { get; set; } = default!;

        [Column("histtext")]
        [Display(Name = "HistoryText")]
        public virtual String HistoryText { get; set; } = default!;

        [Column("dm_terrtry")]
        [Display(Name = "TerritoryCode")]
        public virtual String TerritoryCode { get; set; } = default!;

        /// <summary>
        /// Secondary and tertiary email addresses are plain strings next to PrimaryEmailAddress. No
        /// format check happens here.
        /// </summary>
        [Column("email2")]
        [Display(Name = "EmailAddressSecondary")]
        public virtual String EmailAddressSecondary { get; set; } = default!;

        [Column("email3")]
        [Display(Name = "EmailAddressTertiary")]
        public virtual String EmailAddressTertiary { get; set; } = default!;

        /// <summary>
        /// HourlyCost ("cost") and HourlyCharge ("charge") are separate nullable decimals. Null
        /// means no value was stored, which is different from zero.
        /// </summary>
        [Column("cost")]
        [Display(Name = "HourlyCost")]
        public virtual Decimal? HourlyCost { get; set; }

        [Column("installeng")]
        [Display(Name = "IsInstallationEngineer")]
        public virtual Boolean? IsInstallationEngineer { get; set; }

        [Column("mainteng")]
        [Display(Name = "IsMaintenanceEngineer")]
        public virtual Boolean? IsMaintenanceEngineer { get; set; }

        [Column("linactive")]
        [Display(Name = "IsInactive")]
        public virtual Boolean? IsInactive { get; set; }

        /// <summary>
        /// CompanyReference, CompanyName, SalesAccountReference, PurchaseAccountReference and
        /// SiteName are read from columns on this row itself. They are available without loading
        /// the CRMCompany navigation, but nothing here keeps them equal to that company's data.
        /// </summary>
        [Column("comp_no")]
        [Display(Name = "CompanyReference")]
        public virtual String CompanyReference { get; set; } = default!;

        [Column("comp_name")]
        [Display(Name = "CompanyName")]
        public virtual String CompanyName { get; set; } = default!;

        [Column("customer")]
        [Display(Name = "SalesAccountReference")]
        public virtual String SalesAccountReference { get; set; } = default!;

        [Column("supplier")]
        [Display(Name = "PurchaseAccountReference")]
        public virtual String PurchaseAccountReference { get; set; } = default!;

        [Column("peopleprof")]
        [Display(Name = "PeopleProfileCode")]
        public virtual String PeopleProfileCode { get; set; } = default!;

        [Column("site_name")]
        [Display(Name = "SiteName")]
        public virtual String SiteName { get; set; } = default!;

        [Column("skillmemo")]
        [Display(Name = "Skills")]
        public virtual String Skills { get; set; } = default!;

        /// <summary>
        /// Gender is free text with no restriction on its values.
        /// </summary>
        [Column("gender")]
        [Display(Name = "Gender")]
        public virtual String Gender { get; set; } = default!;

        [Column("outofhours")]
        [Display(Name = "IsWorkOutOfHours")]
        public virtual Boolean? IsWorkOutOfHours { get; set; }

        [Column("ovrdiary")]
        [Display(Name = "IsOverrideDiary")]
        public virtual Boolean? IsOverrideDiary { get; set; }

        [Column("callalloc")]
        [Display(Name = "IsCallAllocator")]
        public virtual Boolean? IsCallAllocator { get; set; }

        /// <summary>
        /// HrReference is mapped from "wn_ref".
        /// </summary>
        [Column("wn_ref")]
        [Display(Name = "HrReference")]
        public virtual String HrReference { get; set; } = default!;

        [Column("charge")]
        [Display(Name = "HourlyCharge")]
        public virtual Decimal? HourlyCharge { get; set; }

        [Column("issuewh")]
        [Display(Name = "DefaultIssueWarehouse")]
        public virtual String DefaultIssueWarehouse { get; set; } = default!;

        /// <summary>
        /// OperanetUserId is a nullable integer, so a contact may have no value here.
        /// </summary>
        [Column("operanetid")]
        [Display(Name = "OperanetUserId")]
        public virtual Int32? OperanetUserId { get; set; }

        [Column("callowner")]
        [Display(Name = "IsCallOwner")]
        public virtual Boolean? IsCallOwner { get; set; }

        /// <summary>
        /// NotificationGroupID is a string even though its name ends in ID. NotifyUser and
        /// NotifyOwnChanges are independent nullable flags.
        /// </summary>
        [Column("notgrpid")]
        [Display(Name = "NotificationGroupID")]
        public virtual String NotificationGroupID { get; set; } = default!;

        [Column("notuser")]
        [Display(Name = "NotifyUser")]
        public virtual Boolean? NotifyUser { get; set; }

        [Column("notownch")]
        [Display(Name = "NotifyOwnChanges")]
        public virtual Boolean? NotifyOwnChanges { get; set; }

        /// <summary>
        /// The CRMCompany navigation is null unless it is loaded, for example with Include or with
        /// lazy-loading proxies. Code must check for null before using it.
        /// </summary>
        public virtual CRMCompany? CRMCompany { get; set; }

        /// <summary>
        /// The collection navigations have no initialiser, so each is null until EF Core loads it
        /// or the caller assigns a collection. Adding to one on a new object needs a collection
        /// created first.
        /// </summary>
        public virtual ICollection<CRMSalesProject>? CRMSalesProjects { get; set; }
        /// <summary>
        /// CRMContactActivities is the collection of related activity entities. It follows the same
        /// null-until-loaded rule.
        /// </summary>
        public virtual ICollection<CRMContactActivity>? CRMContactActivities { get; set; }
        /// <summary>
        /// This is the single related address entity, shown alongside the nullable AddressID column
        /// above.
        /// </summary>
        public virtual CRMContactAddress? CRMContactAddress { get; set; }
        /// <summary>
        /// Related notes. The collection is null until loaded.
        /// </summary>
        public virtual ICollection<CRMNote>? CRMNotes { get; set; }
        /// <summary>
        /// Links from this contact to groups.
        /// </summary>
        public virtual ICollection<CRMContactGroupLink>? CRMContactGroupLinks { get; set; }
        /// <summary>
        /// Related processing-purpose entities for this contact.
        /// </summary>
        public virtual ICollection<CRMContactProcessingPurpose>? CRMContactProcessingPurposes { get; set; }
        /// <summary>
        /// This is the department entity, next to the DepartmentCode string. Changing
        /// DepartmentCode does not reload this navigation.
        /// </summary>
        public virtual CRMDepartment? CRMDepartment { get; set; }
        /// <summary>
        /// The name is singular but the type is a collection. Callers must use it exactly as
        /// spelled.
        /// </summary>
        public virtual ICollection<CRMContactWorkingPattern>? CRMContactWorkingPattern { get; set; }
        /// <summary>
        /// This is the job-title entity, next to the JobTitleCode string. The two are not kept in
        /// step in memory.
        /// </summary>
        public virtual CRMJobTitle? CRMJobTitle { get; set; }
        /// <summary>
        /// SOPHeaders is the collection of related header entities. Like the other collections, it
        /// is null until loaded.
        /// </summary>
        public virtual ICollection<SOPHeader>? SOPHeaders { get; set; }
    }
}
