/*
 * Maps one contact row of the dmcont table to an Entity Framework entity and adds the behaviour
 * that surrounds it. The constructor that takes a CompanyDatabase stores it as ParentContext, then
 * optionally fills creation defaults through SetDefaultValues and a record id through
 * SetNewRecordId. Before a save, PreSave copies the contact's ContactID into any working-pattern
 * children that are already loaded. CopyRecord starts a builder that holds this contact by
 * reference; WithFields or ExceptFields narrow the copy, and Into or AsCRMContact write the
 * values, with AsCRMContact using ParentContext to create the target. Computed properties at the
 * end turn the stored RecordStatus and ContactOption codes into enum values and display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using DelegateDecompiler;

    /// <summary>
    ///  Model class for the database table dmcont
    /// </summary>
    [Table("dmcont")]
    public class CRMContact : CoreModelClass
    {
        #region Constructors

        /// <summary>
        ///  No Parameters Constructor
        /// </summary>
        public CRMContact()
        {
        }
        
        /// <summary>
        ///  Constructor
        /// </summary>
        public CRMContact(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
            : this()
        {
            // Set before the default-value and id steps so that anything they read from the owning
            // context is already in place.
            ParentContext = parentContext;
            // Default values are applied before the record id, so the two flags can be used
            // independently and neither overwrites the other.
            if (setDefaultValues) this.SetDefaultValues();
            // Passing false for both flags leaves every property at its language default. Strings
            // are then null rather than empty, numbers are 0, flags are false and the two required
            // record dates hold DateTime.MinValue until the caller fills them.
            if (setRecordNewId) this.SetNewRecordId();
        }


        /// <summary>
        ///  Sets the fields in this entity to their default values as dictated by the database schema
        /// </summary>
        public void SetDefaultValues()
        {
            // The contact number comes from JxNewId, separately from the RecordId assigned by
            // SetNewRecordId.
            ContactID = JxNewId();
            // Text columns start as empty strings rather than null, so a new record saves and
            // compares with blank text.
            FirstName = "";
            Salutation = "";
            // JobTitleCode and DepartmentCode start blank here. The CRMJobTitle and CRMDepartment
            // navigation properties are not set anywhere in this method and stay null on a new
            // instance.
            JobTitleCode = "";
            DepartmentCode = "";
            BusinessTelephone = "";
            DirectLine = "";
            Fax = "";
            Mobile = "";
            // The four address lines, PostCode and CountryCode all start blank. AddressID is not
            // set here, so it stays at 0 on a new contact until the caller assigns it.
            AddressLine1 = "";
            AddressLine2 = "";
            AddressLine3 = "";
            AddressLine4 = "";
            PostCode = "";
            CountryCode = "";
            WebSite = "";
            // The three email columns all start blank. IsAllowEmail and IsNoBulkEmail are not set
            // by this method, so both start false.
            PrimaryEmailAddress = "";
            LastContact = "";
            // User fields 1 to 6 are set here, and 7 and 8 follow Surname further down. The order
            // does not matter, because each line is an independent assignment to its own
            // auto-property.
            UserDefinedField1 = "";
            UserDefinedField2 = "";
            UserDefinedField3 = "";
            UserDefinedField4 = "";
            UserDefinedField5 = "";
            UserDefinedField6 = "";
            // FirstName and Surname both start blank, so a record saved straight after defaults
            // has no name unless the caller sets one.
            Surname = "";
            UserDefinedField7 = "";
            UserDefinedField8 = "";
            ContactNotes = "";
            // UserName is text and starts blank. OperanetUserId is a separate integer column that
            // this method leaves at 0.
            UserName = "";
            Extension1 = "";
            Extension2 = "";
            // The seven numbered phone columns all start blank here. Their matching IsAllow flags
            // are not set by this method, so each starts false.
            AssistantTelephone = "";
            HomeTelephone = "";
            HomeFax = "";
            OtherTelephone = "";
            OtherFax = "";
            // One lies inside the 0 to 9 range declared on CompanyAccess.
            CompanyAccess = 1;
            // Like CompanyAccess above, the other decimal columns have ranges, but
            // LedgerContactID, HourlyCost and HourlyCharge are not set here. They start at 0,
            // which lies inside each of their declared ranges.
            Attribute1 = "";
            Attribute2 = "";
            Attribute3 = "";
            Attribute4 = "";
            Attribute5 = "";
            Attribute6 = "";
            // New contacts are flagged as employees unless the caller changes it.
            IsEmployee = true;
            // Three maps to OtherContact in ContactOptionEnum and to "Other Contact" in
            // ContactOptionDisplayText.
            ContactOption = 3;
            // IsEmployee is the only flag this method sets. The other Boolean columns, including
            // IsInactive and the twenty search flags, keep false.
            Title = "";
            // OutlookStoreID and OutlookEntryID both start blank, so a new contact carries neither
            // identifier until one is assigned.
            OutlookStoreID = "";
            OutlookEntryID = "";
            HistoryText = "";
            TerritoryCode = "";
            EmailAddressSecondary = "";
            EmailAddressTertiary = "";
            // CompanyReference and CompanyName are plain text columns, set independently of the
            // required integer CompanyID. Nothing in this method derives one from the other.
            CompanyReference = "";
            CompanyName = "";
            // Both ledger account references start blank. No link to a sales or purchase account
            // is made here.
            SalesAccountReference = "";
            PurchaseAccountReference = "";
            PeopleProfileCode = "";
            SiteName = "";
            Skills = "";
            Gender = "";
            HrReference = "";
            // DefaultIssueWarehouse is text and starts blank, like the other code columns.
            DefaultIssueWarehouse = "";
            // NotificationGroupID is text and starts blank. NotifyUser and NotifyOwnChanges are
            // not set here, so both start false.
            NotificationGroupID = "";
            // Creation and modification dates both come from Now(), so a new record starts with
            // them equal or nearly so.
            RecordCreationDate = Now();
            // CreatedOn and ChangedOn are separate nullable columns that this method does not
            // touch, so they stay null. DateOfBirth also stays null.
            RecordLastModifiedDate = Now();
            // One reads back as RecordStatusTypes.Active through RecordStatusType.
            RecordStatus = 1;
        }
        
        /// <summary>
        ///  Method called before save
        /// </summary>
        /// <param name="context"></param>
        internal override void PreSave(CoreContext context)
        {
            // Only a collection that is already loaded and not null is touched. An unloaded
            // collection is left alone, so saving never pulls the children in just to update them.
            if (context.Entry(this).Collection(p => p.CRMContactWorkingPattern).IsLoaded && this.CRMContactWorkingPattern != null)
            {
                // The loop only assigns the foreign-key value. It adds and removes no rows, and
                // with an empty loaded collection it does nothing.
                foreach (CRMContactWorkingPattern oChildRecord in this.CRMContactWorkingPattern)
                {
                    // Each loaded working-pattern row takes this contact's current ContactID, so a
                    // contact number changed or set after the children were attached carries
                    // through to them on save.
                    oChildRecord.ContactID = this.ContactID;
                }
            }
        }
        
        /// <summary>
        ///  Sets the record Id to a new GUID
        /// </summary>
        public void SetNewRecordId()
        {
            // RecordId is never part of a field copy, so each copy made through AsCRMContact keeps
            // the id given when it was created.
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a copy of the current instance into a template
        /// </summary>
        /// <returns>the copy request object</returns>
        public CRMContactCopyRecordRequest CopyRecord()
        {
            // Nothing is copied until Into or AsCRMContact is called. Field choices made in
            // between decide which values move.
            return new CRMContactCopyRecordRequest(this);
        }
        

        /// <summary>
        /// A helper class to support the copying of the current instance into a template, with the ability to specify included or excluded fields
        /// </summary>
        public class CRMContactCopyRecordRequest
        {
            /// <summary>
            /// The object that is the source of the copy - the current instance of this entity
            /// </summary>
            private CRMContact ParentEntity { get; set; }

            /// <summary>
            /// If this is set, then only these fields will be copied
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// If this is set, then all fields except these will be copied
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            private CRMContact TemplateSalesAccount { get; set; }

            /// <summary>
            ///  Constructor
            /// </summary>
            public CRMContactCopyRecordRequest(CRMContact entity)
            {
                // The source is held by reference, so a copy reads the source's values as they are
                // when Into runs, not when the request was built.
                ParentEntity = entity;
            }

            /// <summary>
            /// Specify the fields that you only want to copy
            /// </summary>
            /// <returns>the copy request object</returns>
            public CRMContactCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the whole include list rather than adding to it, so only the
                // last WithFields call counts.
                IncludedFields = fields.ToList();
                // The first field is a separate parameter so that at least one field is always
                // named. Naming the same field twice has no extra effect, because only membership
                // is tested.
                IncludedFields.Add(field);

                // Returning the same request lets the calls chain. For example,
                // CopyRecord().WithFields(Fields.Surname, Fields.FirstName).Into(target) first
                // builds [FirstName] from the params array and then appends Surname. It then
                // copies only those two values.
                return this;
            }

            /// <summary>
            /// Specify the fields that you do not want to copy
            /// </summary>
            /// <returns>the copy request object</returns>
            public CRMContactCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // As with WithFields, a later call replaces the exclude list, so only the last
                // ExceptFields call counts.
                ExcludedFields = fields.ToList();
                // The first argument is appended after the params array, so
                // ExceptFields(Fields.Title, Fields.Fax) holds [Fax, Title]. The order is
                // irrelevant, because Into only tests membership.
                ExcludedFields.Add(field);

                // WithFields and ExceptFields can be called in either order. Each writes its own
                // list, and Into reads both only when it runs.
                return this;
            }

            /// <summary>
            /// Execute the copy from the current instance into the specified template
            /// </summary>
            /// <param name="template">The target object to receive the copied values</param>
            public void Into(CRMContact template)
            {
                // Each field follows the same rule: an excluded field is never copied, even if it
                // is also included. With an empty include list every field not excluded is copied.
                // For example, WithFields(Surname, Title) plus ExceptFields(Title) copies only
                // Surname.
                if (!ExcludedFields.Contains(Fields.AddressID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressID))) template.AddressID = ParentEntity.AddressID;
                // Text values are copied as references. Strings are immutable, so a later
                // assignment to the source's AddressLine1 replaces only the source's reference and
                // leaves the copy unchanged.
                if (!ExcludedFields.Contains(Fields.AddressLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine1))) template.AddressLine1 = ParentEntity.AddressLine1;
                if (!ExcludedFields.Contains(Fields.AddressLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine2))) template.AddressLine2 = ParentEntity.AddressLine2;
                if (!ExcludedFields.Contains(Fields.AddressLine3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine3))) template.AddressLine3 = ParentEntity.AddressLine3;
                if (!ExcludedFields.Contains(Fields.AddressLine4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine4))) template.AddressLine4 = ParentEntity.AddressLine4;
                if (!ExcludedFields.Contains(Fields.AssistantTelephone) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssistantTelephone))) template.AssistantTelephone = ParentEntity.AssistantTelephone;
                if (!ExcludedFields.Contains(Fields.Attribute1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Attribute1))) template.Attribute1 = ParentEntity.Attribute1;
                if (!ExcludedFields.Contains(Fields.Attribute2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Attribute2))) template.Attribute2 = ParentEntity.Attribute2;
                if (!ExcludedFields.Contains(Fields.Attribute3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Attribute3))) template.Attribute3 = ParentEntity.Attribute3;
                if (!ExcludedFields.Contains(Fields.Attribute4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Attribute4))) template.Attribute4 = ParentEntity.Attribute4;
                if (!ExcludedFields.Contains(Fields.Attribute5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Attribute5))) template.Attribute5 = ParentEntity.Attribute5;
                if (!ExcludedFields.Contains(Fields.Attribute6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Attribute6))) template.Attribute6 = ParentEntity.Attribute6;
                // Each phone number and its allow flag are separate Fields members.
                // WithFields(Fields.BusinessTelephone) therefore copies the number but not
                // IsAllowBusinessTelephone.
                if (!ExcludedFields.Contains(Fields.BusinessTelephone) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BusinessTelephone))) template.BusinessTelephone = ParentEntity.BusinessTelephone;
                // Audit values such as ChangedOn, CreatedOn and CreatedID are copied like any
                // other field unless they are excluded.
                if (!ExcludedFields.Contains(Fields.ChangedOn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChangedOn))) template.ChangedOn = ParentEntity.ChangedOn;
                // Into assigns the value directly, so no Range check runs here. A source
                // CompanyAccess outside 0 to 9 reaches the target unchanged.
                if (!ExcludedFields.Contains(Fields.CompanyAccess) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyAccess))) template.CompanyAccess = ParentEntity.CompanyAccess;
                // CompanyID and OwnerID are copied by default, so the target carries the source's
                // ids unless they are excluded or the include list leaves them out.
                if (!ExcludedFields.Contains(Fields.CompanyID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyID))) template.CompanyID = ParentEntity.CompanyID;
                // CompanyName, CompanyReference and CompanyID are independent members. A copy that
                // includes only one of them leaves the others as the target already had them.
                if (!ExcludedFields.Contains(Fields.CompanyName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyName))) template.CompanyName = ParentEntity.CompanyName;
                if (!ExcludedFields.Contains(Fields.CompanyReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyReference))) template.CompanyReference = ParentEntity.CompanyReference;
                // ContactID is copied by default, so a copy shares the source's contact number
                // unless ContactID is excluded or the included fields leave it out.
                if (!ExcludedFields.Contains(Fields.ContactID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContactID))) template.ContactID = ParentEntity.ContactID;
                if (!ExcludedFields.Contains(Fields.ContactNotes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContactNotes))) template.ContactNotes = ParentEntity.ContactNotes;
                // The stored decimal is copied, not the enum view. A code that ContactOptionEnum
                // reads as Unknown, such as 5, is carried across as it stands.
                if (!ExcludedFields.Contains(Fields.ContactOption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContactOption))) template.ContactOption = ParentEntity.ContactOption;
                if (!ExcludedFields.Contains(Fields.CountryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CountryCode))) template.CountryCode = ParentEntity.CountryCode;
                // CreatedID and CreatedOn are copied from the source, so the target reports the
                // source's creator and creation time. RecordCreationDate is not a Fields member
                // and is never touched here.
                if (!ExcludedFields.Contains(Fields.CreatedID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreatedID))) template.CreatedID = ParentEntity.CreatedID;
                if (!ExcludedFields.Contains(Fields.CreatedOn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreatedOn))) template.CreatedOn = ParentEntity.CreatedOn;
                // A null DateOfBirth in the source is copied as null. It overwrites any date the
                // target already held, and the same overwrite applies to null strings from a bare
                // source.
                if (!ExcludedFields.Contains(Fields.DateOfBirth) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateOfBirth))) template.DateOfBirth = ParentEntity.DateOfBirth;
                if (!ExcludedFields.Contains(Fields.DefaultIssueWarehouse) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultIssueWarehouse))) template.DefaultIssueWarehouse = ParentEntity.DefaultIssueWarehouse;
                if (!ExcludedFields.Contains(Fields.DepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DepartmentCode))) template.DepartmentCode = ParentEntity.DepartmentCode;
                if (!ExcludedFields.Contains(Fields.DirectLine) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DirectLine))) template.DirectLine = ParentEntity.DirectLine;
                if (!ExcludedFields.Contains(Fields.EmailAddressSecondary) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailAddressSecondary))) template.EmailAddressSecondary = ParentEntity.EmailAddressSecondary;
                if (!ExcludedFields.Contains(Fields.EmailAddressTertiary) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailAddressTertiary))) template.EmailAddressTertiary = ParentEntity.EmailAddressTertiary;
                if (!ExcludedFields.Contains(Fields.Extension1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Extension1))) template.Extension1 = ParentEntity.Extension1;
                if (!ExcludedFields.Contains(Fields.Extension2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Extension2))) template.Extension2 = ParentEntity.Extension2;
                if (!ExcludedFields.Contains(Fields.Fax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Fax))) template.Fax = ParentEntity.Fax;
                // Each check scans both lists with List.Contains, so the work per field grows with
                // the number of fields named in WithFields and ExceptFields.
                if (!ExcludedFields.Contains(Fields.FirstName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FirstName))) template.FirstName = ParentEntity.FirstName;
                if (!ExcludedFields.Contains(Fields.Gender) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Gender))) template.Gender = ParentEntity.Gender;
                if (!ExcludedFields.Contains(Fields.HistoryText) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HistoryText))) template.HistoryText = ParentEntity.HistoryText;
                if (!ExcludedFields.Contains(Fields.HomeFax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HomeFax))) template.HomeFax = ParentEntity.HomeFax;
                if (!ExcludedFields.Contains(Fields.HomeTelephone) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HomeTelephone))) template.HomeTelephone = ParentEntity.HomeTelephone;
                if (!ExcludedFields.Contains(Fields.HourlyCharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HourlyCharge))) template.HourlyCharge = ParentEntity.HourlyCharge;
                // HourlyCost and HourlyCharge are separate members, and each is copied without its
                // Range check.
                if (!ExcludedFields.Contains(Fields.HourlyCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HourlyCost))) template.HourlyCost = ParentEntity.HourlyCost;
                if (!ExcludedFields.Contains(Fields.HrReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HrReference))) template.HrReference = ParentEntity.HrReference;
                // The allow flags are copied one by one. Excluding one flag, for example
                // IsAllowFax, leaves that target flag as it was while the rest follow the source.
                if (!ExcludedFields.Contains(Fields.IsAllowAssistantTelephone) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsAllowAssistantTelephone))) template.IsAllowAssistantTelephone = ParentEntity.IsAllowAssistantTelephone;
                if (!ExcludedFields.Contains(Fields.IsAllowBusinessTelephone) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsAllowBusinessTelephone))) template.IsAllowBusinessTelephone = ParentEntity.IsAllowBusinessTelephone;
                if (!ExcludedFields.Contains(Fields.IsAllowDirectLine) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsAllowDirectLine))) template.IsAllowDirectLine = ParentEntity.IsAllowDirectLine;
                if (!ExcludedFields.Contains(Fields.IsAllowEmail) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsAllowEmail))) template.IsAllowEmail = ParentEntity.IsAllowEmail;
                if (!ExcludedFields.Contains(Fields.IsAllowFax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsAllowFax))) template.IsAllowFax = ParentEntity.IsAllowFax;
                if (!ExcludedFields.Contains(Fields.IsAllowHomeFax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsAllowHomeFax))) template.IsAllowHomeFax = ParentEntity.IsAllowHomeFax;
                if (!ExcludedFields.Contains(Fields.IsAllowHomeTelephone) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsAllowHomeTelephone))) template.IsAllowHomeTelephone = ParentEntity.IsAllowHomeTelephone;
                if (!ExcludedFields.Contains(Fields.IsAllowMobile) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsAllowMobile))) template.IsAllowMobile = ParentEntity.IsAllowMobile;
                if (!ExcludedFields.Contains(Fields.IsAllowOtherFax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsAllowOtherFax))) template.IsAllowOtherFax = ParentEntity.IsAllowOtherFax;
                if (!ExcludedFields.Contains(Fields.IsAllowOtherTelephone) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsAllowOtherTelephone))) template.IsAllowOtherTelephone = ParentEntity.IsAllowOtherTelephone;
                if (!ExcludedFields.Contains(Fields.IsCallAllocator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsCallAllocator))) template.IsCallAllocator = ParentEntity.IsCallAllocator;
                if (!ExcludedFields.Contains(Fields.IsCallOwner) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsCallOwner))) template.IsCallOwner = ParentEntity.IsCallOwner;
                // IsEmployee is copied like any other flag, so a source holding false overrides a
                // target that was built with defaults and started true.
                if (!ExcludedFields.Contains(Fields.IsEmployee) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsEmployee))) template.IsEmployee = ParentEntity.IsEmployee;
                // IsInactive is copied independently of RecordStatus. A copy can therefore carry
                // an inactive flag while its RecordStatus comes from elsewhere, or the other way
                // round.
                if (!ExcludedFields.Contains(Fields.IsInactive) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsInactive))) template.IsInactive = ParentEntity.IsInactive;
                if (!ExcludedFields.Contains(Fields.IsInstallationEngineer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsInstallationEngineer))) template.IsInstallationEngineer = ParentEntity.IsInstallationEngineer;
                if (!ExcludedFields.Contains(Fields.IsMaintenanceEngineer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsMaintenanceEngineer))) template.IsMaintenanceEngineer = ParentEntity.IsMaintenanceEngineer;
                if (!ExcludedFields.Contains(Fields.IsNoBulkEmail) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsNoBulkEmail))) template.IsNoBulkEmail = ParentEntity.IsNoBulkEmail;
                if (!ExcludedFields.Contains(Fields.IsNoColdCalls) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsNoColdCalls))) template.IsNoColdCalls = ParentEntity.IsNoColdCalls;
                if (!ExcludedFields.Contains(Fields.IsNoMailShots) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsNoMailShots))) template.IsNoMailShots = ParentEntity.IsNoMailShots;
                if (!ExcludedFields.Contains(Fields.IsOverrideDiary) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsOverrideDiary))) template.IsOverrideDiary = ParentEntity.IsOverrideDiary;
                if (!ExcludedFields.Contains(Fields.IsProjectLeader) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsProjectLeader))) template.IsProjectLeader = ParentEntity.IsProjectLeader;
                // A search flag that is left out of the copy keeps the target's own value, which
                // is false on a bare target.
                if (!ExcludedFields.Contains(Fields.IsSearchField1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField1))) template.IsSearchField1 = ParentEntity.IsSearchField1;
                if (!ExcludedFields.Contains(Fields.IsSearchField10) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField10))) template.IsSearchField10 = ParentEntity.IsSearchField10;
                if (!ExcludedFields.Contains(Fields.IsSearchField11) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField11))) template.IsSearchField11 = ParentEntity.IsSearchField11;
                if (!ExcludedFields.Contains(Fields.IsSearchField12) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField12))) template.IsSearchField12 = ParentEntity.IsSearchField12;
                if (!ExcludedFields.Contains(Fields.IsSearchField13) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField13))) template.IsSearchField13 = ParentEntity.IsSearchField13;
                if (!ExcludedFields.Contains(Fields.IsSearchField14) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField14))) template.IsSearchField14 = ParentEntity.IsSearchField14;
                if (!ExcludedFields.Contains(Fields.IsSearchField15) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField15))) template.IsSearchField15 = ParentEntity.IsSearchField15;
                if (!ExcludedFields.Contains(Fields.IsSearchField16) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField16))) template.IsSearchField16 = ParentEntity.IsSearchField16;
                if (!ExcludedFields.Contains(Fields.IsSearchField17) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField17))) template.IsSearchField17 = ParentEntity.IsSearchField17;
                if (!ExcludedFields.Contains(Fields.IsSearchField18) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField18))) template.IsSearchField18 = ParentEntity.IsSearchField18;
                if (!ExcludedFields.Contains(Fields.IsSearchField19) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField19))) template.IsSearchField19 = ParentEntity.IsSearchField19;
                if (!ExcludedFields.Contains(Fields.IsSearchField2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField2))) template.IsSearchField2 = ParentEntity.IsSearchField2;
                if (!ExcludedFields.Contains(Fields.IsSearchField20) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField20))) template.IsSearchField20 = ParentEntity.IsSearchField20;
                if (!ExcludedFields.Contains(Fields.IsSearchField3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField3))) template.IsSearchField3 = ParentEntity.IsSearchField3;
                if (!ExcludedFields.Contains(Fields.IsSearchField4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField4))) template.IsSearchField4 = ParentEntity.IsSearchField4;
                if (!ExcludedFields.Contains(Fields.IsSearchField5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField5))) template.IsSearchField5 = ParentEntity.IsSearchField5;
                if (!ExcludedFields.Contains(Fields.IsSearchField6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField6))) template.IsSearchField6 = ParentEntity.IsSearchField6;
                if (!ExcludedFields.Contains(Fields.IsSearchField7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField7))) template.IsSearchField7 = ParentEntity.IsSearchField7;
                if (!ExcludedFields.Contains(Fields.IsSearchField8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField8))) template.IsSearchField8 = ParentEntity.IsSearchField8;
                if (!ExcludedFields.Contains(Fields.IsSearchField9) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField9))) template.IsSearchField9 = ParentEntity.IsSearchField9;
                if (!ExcludedFields.Contains(Fields.IsSubContractor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSubContractor))) template.IsSubContractor = ParentEntity.IsSubContractor;
                if (!ExcludedFields.Contains(Fields.IsWorkOutOfHours) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsWorkOutOfHours))) template.IsWorkOutOfHours = ParentEntity.IsWorkOutOfHours;
                if (!ExcludedFields.Contains(Fields.JobTitleCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobTitleCode))) template.JobTitleCode = ParentEntity.JobTitleCode;
                if (!ExcludedFields.Contains(Fields.LastContact) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastContact))) template.LastContact = ParentEntity.LastContact;
                // LedgerContactID is copied as the stored decimal, including any negative value
                // its range allows.
                if (!ExcludedFields.Contains(Fields.LedgerContactID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LedgerContactID))) template.LedgerContactID = ParentEntity.LedgerContactID;
                if (!ExcludedFields.Contains(Fields.Mobile) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Mobile))) template.Mobile = ParentEntity.Mobile;
                // NotificationGroupID, NotifyUser and NotifyOwnChanges are three separate members.
                // Choosing one of them leaves the other two as the target had them.
                if (!ExcludedFields.Contains(Fields.NotificationGroupID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotificationGroupID))) template.NotificationGroupID = ParentEntity.NotificationGroupID;
                if (!ExcludedFields.Contains(Fields.NotifyOwnChanges) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotifyOwnChanges))) template.NotifyOwnChanges = ParentEntity.NotifyOwnChanges;
                if (!ExcludedFields.Contains(Fields.NotifyUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotifyUser))) template.NotifyUser = ParentEntity.NotifyUser;
                if (!ExcludedFields.Contains(Fields.OperanetUserId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OperanetUserId))) template.OperanetUserId = ParentEntity.OperanetUserId;
                if (!ExcludedFields.Contains(Fields.OtherFax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OtherFax))) template.OtherFax = ParentEntity.OtherFax;
                if (!ExcludedFields.Contains(Fields.OtherTelephone) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OtherTelephone))) template.OtherTelephone = ParentEntity.OtherTelephone;
                if (!ExcludedFields.Contains(Fields.OutlookEntryID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OutlookEntryID))) template.OutlookEntryID = ParentEntity.OutlookEntryID;
                // OutlookStoreID and OutlookEntryID are copied like other text. A copy carries the
                // same pair as its source unless both are excluded.
                if (!ExcludedFields.Contains(Fields.OutlookStoreID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OutlookStoreID))) template.OutlookStoreID = ParentEntity.OutlookStoreID;
                // OwnerID is required on the entity, and the source's value is carried over unless
                // excluded. A target built without defaults otherwise keeps 0 here.
                if (!ExcludedFields.Contains(Fields.OwnerID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OwnerID))) template.OwnerID = ParentEntity.OwnerID;
                if (!ExcludedFields.Contains(Fields.PeopleProfileCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeopleProfileCode))) template.PeopleProfileCode = ParentEntity.PeopleProfileCode;
                if (!ExcludedFields.Contains(Fields.PostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostCode))) template.PostCode = ParentEntity.PostCode;
                if (!ExcludedFields.Contains(Fields.PrimaryEmailAddress) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrimaryEmailAddress))) template.PrimaryEmailAddress = ParentEntity.PrimaryEmailAddress;
                if (!ExcludedFields.Contains(Fields.PurchaseAccountReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountReference))) template.PurchaseAccountReference = ParentEntity.PurchaseAccountReference;
                // RecordStatus is copied, but RecordCreationDate, RecordLastModifiedDate and
                // RecordId have no Fields member and are never copied.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.SalesAccountReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAccountReference))) template.SalesAccountReference = ParentEntity.SalesAccountReference;
                if (!ExcludedFields.Contains(Fields.Salutation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Salutation))) template.Salutation = ParentEntity.Salutation;
                if (!ExcludedFields.Contains(Fields.SiteName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SiteName))) template.SiteName = ParentEntity.SiteName;
                if (!ExcludedFields.Contains(Fields.Skills) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Skills))) template.Skills = ParentEntity.Skills;
                // Surname is taken from the source on a default copy, so a copy made for a
                // different person needs Surname and FirstName set afterwards or excluded.
                if (!ExcludedFields.Contains(Fields.Surname) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Surname))) template.Surname = ParentEntity.Surname;
                if (!ExcludedFields.Contains(Fields.TerritoryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TerritoryCode))) template.TerritoryCode = ParentEntity.TerritoryCode;
                if (!ExcludedFields.Contains(Fields.Title) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Title))) template.Title = ParentEntity.Title;
                if (!ExcludedFields.Contains(Fields.UserDefinedField1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField1))) template.UserDefinedField1 = ParentEntity.UserDefinedField1;
                if (!ExcludedFields.Contains(Fields.UserDefinedField2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField2))) template.UserDefinedField2 = ParentEntity.UserDefinedField2;
                if (!ExcludedFields.Contains(Fields.UserDefinedField3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField3))) template.UserDefinedField3 = ParentEntity.UserDefinedField3;
                if (!ExcludedFields.Contains(Fields.UserDefinedField4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField4))) template.UserDefinedField4 = ParentEntity.UserDefinedField4;
                if (!ExcludedFields.Contains(Fields.UserDefinedField5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField5))) template.UserDefinedField5 = ParentEntity.UserDefinedField5;
                if (!ExcludedFields.Contains(Fields.UserDefinedField6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField6))) template.UserDefinedField6 = ParentEntity.UserDefinedField6;
                if (!ExcludedFields.Contains(Fields.UserDefinedField7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField7))) template.UserDefinedField7 = ParentEntity.UserDefinedField7;
                if (!ExcludedFields.Contains(Fields.UserDefinedField8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField8))) template.UserDefinedField8 = ParentEntity.UserDefinedField8;
                if (!ExcludedFields.Contains(Fields.UserName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserName))) template.UserName = ParentEntity.UserName;
                // Navigation properties such as CRMCompany and the child collections have no
                // Fields member and no check here, so Into never sets them on the target.
                if (!ExcludedFields.Contains(Fields.WebSite) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WebSite))) template.WebSite = ParentEntity.WebSite;
            }

            /// <summary>
            /// Create a new instance of type CRMContact, executing the copy and returns the new instance.
            /// </summary>
            /// <returns>The new instance - a copy of the current instance</returns>
            public CRMContact AsCRMContact()
            {
                // The target is built first and then filled by Into, so any values the factory
                // sets are overwritten for every field that gets copied.
                CRMContact oTemplate;

                // With an owning context the new contact comes from that context's factory with a
                // new record id and no default values. Without one it is a bare instance with a
                // null ParentContext.
                if (ParentEntity.ParentContext != null)
                {
                    // The cast to CompanyDatabase throws InvalidCastException if ParentContext
                    // holds another context type. Otherwise the target comes from the same context
                    // as the source.
                    oTemplate = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMContact(false, true);
                }
                else
                {
                    // A bare target has null strings, zero numbers, false flags and
                    // DateTime.MinValue in its two required dates. Into then overwrites whichever
                    // fields are selected.
                    oTemplate = new CRMContact();
                }

                // Fields left out of the copy keep whatever the new instance already holds, which
                // is the type's default for a bare instance.
                this.Into(oTemplate);
                // For example, CopyRecord().ExceptFields(Fields.ContactID).AsCRMContact() returns
                // a contact whose other listed fields come from the source, while ContactID keeps
                // whatever the new instance already held.
                return oTemplate;
            }
        }

        /// <summary>
        /// Members name the copyable properties one for one. Into tests each by name, so a property
        /// added here also needs its own line in Into before it can be copied.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Members take implicit values from 0 in declaration order, so AddressID is 0.
            /// Inserting a member shifts the value of every member after it, which matters wherever
            /// a member's integer value is stored or compared.
            /// </summary>
            AddressID,
            AddressLine1,
            AddressLine2,
            AddressLine3,
            AddressLine4,
            AssistantTelephone,
            Attribute1,
            Attribute2,
            Attribute3,
            Attribute4,
            Attribute5,
            Attribute6,
            BusinessTelephone,
            ChangedOn,
            CompanyAccess,
            CompanyID,
            CompanyName,
            CompanyReference,
            ContactID,
            ContactNotes,
            ContactOption,
            CountryCode,
            CreatedID,
            CreatedOn,
            DateOfBirth,
            DefaultIssueWarehouse,
            DepartmentCode,
            DirectLine,
            EmailAddressSecondary,
            EmailAddressTertiary,
            Extension1,
            Extension2,
            Fax,
            FirstName,
            Gender,
            HistoryText,
            HomeFax,
            HomeTelephone,
            HourlyCharge,
            HourlyCost,
            HrReference,
            IsAllowAssistantTelephone,
            IsAllowBusinessTelephone,
            IsAllowDirectLine,
            IsAllowEmail,
            IsAllowFax,
            IsAllowHomeFax,
            IsAllowHomeTelephone,
            IsAllowMobile,
            IsAllowOtherFax,
            IsAllowOtherTelephone,
            IsCallAllocator,
            IsCallOwner,
            IsEmployee,
            IsInactive,
            IsInstallationEngineer,
            IsMaintenanceEngineer,
            IsNoBulkEmail,
            IsNoColdCalls,
            IsNoMailShots,
            IsOverrideDiary,
            IsProjectLeader,
            /// <summary>
            /// Members follow text order, which is why IsSearchField10 to IsSearchField19 come
            /// right after IsSearchField1 and IsSearchField20 comes after IsSearchField2.
            /// </summary>
            IsSearchField1,
            IsSearchField10,
            IsSearchField11,
            IsSearchField12,
            IsSearchField13,
            IsSearchField14,
            IsSearchField15,
            IsSearchField16,
            IsSearchField17,
            IsSearchField18,
            IsSearchField19,
            IsSearchField2,
            IsSearchField20,
            IsSearchField3,
            IsSearchField4,
            IsSearchField5,
            IsSearchField6,
            IsSearchField7,
            IsSearchField8,
            IsSearchField9,
            IsSubContractor,
            IsWorkOutOfHours,
            JobTitleCode,
            LastContact,
            LedgerContactID,
            Mobile,
            NotificationGroupID,
            NotifyOwnChanges,
            NotifyUser,
            OperanetUserId,
            OtherFax,
            OtherTelephone,
            OutlookEntryID,
            OutlookStoreID,
            OwnerID,
            PeopleProfileCode,
            PostCode,
            PrimaryEmailAddress,
            PurchaseAccountReference,
            RecordStatus,
            SalesAccountReference,
            Salutation,
            SiteName,
            Skills,
            Surname,
            TerritoryCode,
            Title,
            UserDefinedField1,
            UserDefinedField2,
            UserDefinedField3,
            UserDefinedField4,
            UserDefinedField5,
            UserDefinedField6,
            UserDefinedField7,
            UserDefinedField8,
            UserName,
            /// <summary>
            /// WebSite is the last member and, with counting starting at 0 from AddressID, holds
            /// the value 118.
            /// </summary>
            WebSite
        }


        #endregion

        #region Public Static Get Database Info Methods

        /// <summary>
        /// Returns the database table name that this class is a model for as a string
        /// </summary>
        /// <returns>string</returns>
        public static string GetDatabaseTableName()
        {
            // Must match the Table attribute on the class and GetTableName.
            return "dmcont";
        }

        /// <summary>
        /// Returns the database table name that this class is a model for as a string 
        /// Note: This is the instance counterpart of GetDatabaseTableName and returns the same value.
        /// </summary>
        /// <returns>string</returns>
        public override string GetTableName()
        {
            // Kept equal to GetDatabaseTableName and the Table attribute.
            return "dmcont";
        }
        #endregion

        #region Database Field Properties

        /// <summary>
        /// Each mapped property has a matching NotMapped alias named after its column. The alias is
        /// marked Obsolete with error set, so any use of it fails to compile.
        /// </summary>
        [Column("contid")]
        [Display(Name = "Contact ID")]
        [OperaRequired(ErrorMessage = "Contact ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual System.Int32 ContactID { get; set; }

        /// <summary>
        /// Marked NotMapped, so Entity Framework ignores it and no second column is mapped.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContactID' instead.", true)]
        public virtual System.Int32 _contid { get; set; }

        /// <summary>
        /// Column attributes give the stored names, while code and the Fields members use the
        /// property names. For example, FirstName reads and writes the column firstname.
        /// </summary>
        [Column("firstname")]
        [Display(Name = "First Name")]
        public virtual System.String FirstName { get; set; }

        /// <summary>
        /// _firstname has its own backing storage, separate from FirstName. Even a write made
        /// through reflection leaves FirstName unchanged.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FirstName' instead.", true)]
        public virtual System.String _firstname { get; set; }

        [Column("salutation")]
        [Display(Name = "Salutation")]
        public virtual System.String Salutation { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Salutation' instead.", true)]
        public virtual System.String _salutation { get; set; }

        [Column("jobtitle")]
        [Display(Name = "Job Title ")]
        public virtual System.String JobTitleCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'JobTitleCode' instead.", true)]
        public virtual System.String _jobtitle { get; set; }

        [Column("department")]
        [Display(Name = "Department ")]
        public virtual System.String DepartmentCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DepartmentCode' instead.", true)]
        public virtual System.String _department { get; set; }

        /// <summary>
        /// The phone columns are numbered phone1 to phone7, and each pairs by number with an allow
        /// column lallphone1 to lallphone7. Fax, Mobile and email use their own allow columns
        /// lallfax, lallmobile and lallemail.
        /// </summary>
        [Column("phone1")]
        [Display(Name = "Business Telephone")]
        public virtual System.String BusinessTelephone { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BusinessTelephone' instead.", true)]
        public virtual System.String _phone1 { get; set; }

        [Column("phone2")]
        [Display(Name = "Direct Line")]
        public virtual System.String DirectLine { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DirectLine' instead.", true)]
        public virtual System.String _phone2 { get; set; }

        [Column("fax")]
        [Display(Name = "Fax")]
        public virtual System.String Fax { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Fax' instead.", true)]
        public virtual System.String _fax { get; set; }

        [Column("mobile")]
        [Display(Name = "Mobile")]
        public virtual System.String Mobile { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Mobile' instead.", true)]
        public virtual System.String _mobile { get; set; }

        /// <summary>
        /// DateOfBirth is a Nullable&lt;DateTime&gt;, so reading .Value while it holds no date
        /// throws InvalidOperationException. Check HasValue first.
        /// </summary>
        [Column("dob")]
        [Display(Name = "Date of Birth")]
        public virtual Nullable<System.DateTime> DateOfBirth { get; set; }

        /// <summary>
        /// Each alias has the same type as the mapped property it shadows; here both are nullable
        /// dates.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DateOfBirth' instead.", true)]
        public virtual Nullable<System.DateTime> _dob { get; set; }

        [Column("address1")]
        [Display(Name = "Address Line 1 ")]
        public virtual System.String AddressLine1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AddressLine1' instead.", true)]
        public virtual System.String _address1 { get; set; }

        [Column("address2")]
        [Display(Name = "Address Line 2 ")]
        public virtual System.String AddressLine2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AddressLine2' instead.", true)]
        public virtual System.String _address2 { get; set; }

        [Column("address3")]
        [Display(Name = "Address Line 3 ")]
        public virtual System.String AddressLine3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AddressLine3' instead.", true)]
        public virtual System.String _address3 { get; set; }

        [Column("address4")]
        [Display(Name = "Address Line 4 ")]
        public virtual System.String AddressLine4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AddressLine4' instead.", true)]
        public virtual System.String _address4 { get; set; }

        [Column("postcode")]
        [Display(Name = "Post Code ")]
        public virtual System.String PostCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PostCode' instead.", true)]
        public virtual System.String _postcode { get; set; }

        [Column("country")]
        [Display(Name = "Country ")]
        public virtual System.String CountryCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CountryCode' instead.", true)]
        public virtual System.String _country { get; set; }

        [Column("website")]
        [Display(Name = "Web Site ")]
        public virtual System.String WebSite { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WebSite' instead.", true)]
        public virtual System.String _website { get; set; }

        /// <summary>
        /// PrimaryEmailAddress reads column email. The second and third addresses sit in email2 and
        /// email3 under their own properties.
        /// </summary>
        [Column("email")]
        [Display(Name = "Primary Email Address ")]
        public virtual System.String PrimaryEmailAddress { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PrimaryEmailAddress' instead.", true)]
        public virtual System.String _email { get; set; }

        /// <summary>
        /// LastContact is stored as text, not as a date, so SetDefaultValues gives it an empty
        /// string and no date conversion applies to it.
        /// </summary>
        [Column("lastcont")]
        [Display(Name = "Last Contact")]
        public virtual System.String LastContact { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LastContact' instead.", true)]
        public virtual System.String _lastcont { get; set; }

        /// <summary>
        /// OperaRequired applies to the integer id columns ContactID, CompanyID and OwnerID.
        /// SetDefaultValues sets only ContactID, so a new record needs CompanyID and OwnerID
        /// supplied by the caller.
        /// </summary>
        [Column("compid")]
        [Display(Name = "Company ID")]
        [OperaRequired(ErrorMessage = "Company ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual System.Int32 CompanyID { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CompanyID' instead.", true)]
        public virtual System.Int32 _compid { get; set; }

        /// <summary>
        /// Columns cudf1 to cudf8 map to UserDefinedField1 to UserDefinedField8. Their Display
        /// names read User Field 1 to User Field 8.
        /// </summary>
        [Column("cudf1")]
        [Display(Name = "User Field 1 ")]
        public virtual System.String UserDefinedField1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserDefinedField1' instead.", true)]
        public virtual System.String _cudf1 { get; set; }

        [Column("cudf2")]
        [Display(Name = "User Field 2 ")]
        public virtual System.String UserDefinedField2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserDefinedField2' instead.", true)]
        public virtual System.String _cudf2 { get; set; }

        [Column("cudf3")]
        [Display(Name = "User Field 3 ")]
        public virtual System.String UserDefinedField3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserDefinedField3' instead.", true)]
        public virtual System.String _cudf3 { get; set; }

        [Column("cudf4")]
        [Display(Name = "User Field 4 ")]
        public virtual System.String UserDefinedField4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserDefinedField4' instead.", true)]
        public virtual System.String _cudf4 { get; set; }

        [Column("cudf5")]
        [Display(Name = "User Field 5 ")]
        public virtual System.String UserDefinedField5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserDefinedField5' instead.", true)]
        public virtual System.String _cudf5 { get; set; }

        [Column("cudf6")]
        [Display(Name = "User Field 6 ")]
        public virtual System.String UserDefinedField6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserDefinedField6' instead.", true)]
        public virtual System.String _cudf6 { get; set; }

        /// <summary>
        /// OwnerID is an Int32, so it can never hold null. An owner that has not been set reads as
        /// 0.
        /// </summary>
        [Column("ownerid")]
        [Display(Name = "Owner ID")]
        [OperaRequired(ErrorMessage = "Owner ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual System.Int32 OwnerID { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OwnerID' instead.", true)]
        public virtual System.Int32 _ownerid { get; set; }

        /// <summary>
        /// CreatedOn and ChangedOn are nullable and separate from the required RecordCreationDate
        /// and RecordLastModifiedDate. Nothing in this class keeps the two pairs in step.
        /// </summary>
        [Column("createdon")]
        [Display(Name = "Created On ")]
        public virtual Nullable<System.DateTime> CreatedOn { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreatedOn' instead.", true)]
        public virtual Nullable<System.DateTime> _createdon { get; set; }

        /// <summary>
        /// CreatedID is neither required nor nullable, so a value that has not been set reads 0.
        /// </summary>
        [Column("createdid")]
        [Display(Name = "Created ID")]
        public virtual System.Int32 CreatedID { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreatedID' instead.", true)]
        public virtual System.Int32 _createdid { get; set; }

        [Column("changedon")]
        [Display(Name = "Changed On ")]
        public virtual Nullable<System.DateTime> ChangedOn { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ChangedOn' instead.", true)]
        public virtual Nullable<System.DateTime> _changedon { get; set; }

        [Column("lastname")]
        [Display(Name = "Surname")]
        public virtual System.String Surname { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Surname' instead.", true)]
        public virtual System.String _lastname { get; set; }

        [Column("cudf7")]
        [Display(Name = "User Field 7 ")]
        public virtual System.String UserDefinedField7 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserDefinedField7' instead.", true)]
        public virtual System.String _cudf7 { get; set; }

        [Column("cudf8")]
        [Display(Name = "User Field 8 ")]
        public virtual System.String UserDefinedField8 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserDefinedField8' instead.", true)]
        public virtual System.String _cudf8 { get; set; }

        [Column("contnotes")]
        [Display(Name = "Contact Notes")]
        public virtual System.String ContactNotes { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ContactNotes' instead.", true)]
        public virtual System.String _contnotes { get; set; }

        [Column("username")]
        [Display(Name = "User Name")]
        public virtual System.String UserName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserName' instead.", true)]
        public virtual System.String _username { get; set; }

        [Column("ext1")]
        [Display(Name = "Extension 1")]
        public virtual System.String Extension1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Extension1' instead.", true)]
        public virtual System.String _ext1 { get; set; }

        [Column("ext2")]
        [Display(Name = "Extension 2")]
        public virtual System.String Extension2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Extension2' instead.", true)]
        public virtual System.String _ext2 { get; set; }

        [Column("phone3")]
        [Display(Name = "Assistant Telephone")]
        public virtual System.String AssistantTelephone { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AssistantTelephone' instead.", true)]
        public virtual System.String _phone3 { get; set; }

        [Column("phone4")]
        [Display(Name = "Home Telephone")]
        public virtual System.String HomeTelephone { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HomeTelephone' instead.", true)]
        public virtual System.String _phone4 { get; set; }

        [Column("phone5")]
        [Display(Name = "Home Fax")]
        public virtual System.String HomeFax { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HomeFax' instead.", true)]
        public virtual System.String _phone5 { get; set; }

        [Column("phone6")]
        [Display(Name = "Other Telephone")]
        public virtual System.String OtherTelephone { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OtherTelephone' instead.", true)]
        public virtual System.String _phone6 { get; set; }

        [Column("phone7")]
        [Display(Name = "Other Fax")]
        public virtual System.String OtherFax { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OtherFax' instead.", true)]
        public virtual System.String _phone7 { get; set; }

        /// <summary>
        /// Boolean columns map to a non-nullable bool, so every new instance starts with these
        /// flags false unless SetDefaultValues or the caller changes them.
        /// </summary>
        [Column("lnomail")]
        [Display(Name = "No Mail Shots")]
        public virtual System.Boolean IsNoMailShots { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsNoMailShots' instead.", true)]
        public virtual System.Boolean _lnomail { get; set; }

        /// <summary>
        /// The twenty search flags have no meaning in this class beyond their stored value. Each is
        /// a separate column and a separate Fields member.
        /// </summary>
        [Column("lsearch1")]
        [Display(Name = "User Defined Search Field 1")]
        public virtual System.Boolean IsSearchField1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField1' instead.", true)]
        public virtual System.Boolean _lsearch1 { get; set; }

        [Column("lsearch2")]
        [Display(Name = "User Defined Search Field 2")]
        public virtual System.Boolean IsSearchField2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField2' instead.", true)]
        public virtual System.Boolean _lsearch2 { get; set; }

        [Column("lsearch3")]
        [Display(Name = "User Defined Search Field 3")]
        public virtual System.Boolean IsSearchField3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField3' instead.", true)]
        public virtual System.Boolean _lsearch3 { get; set; }

        [Column("lsearch4")]
        [Display(Name = "User Defined Search Field 4")]
        public virtual System.Boolean IsSearchField4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField4' instead.", true)]
        public virtual System.Boolean _lsearch4 { get; set; }

        [Column("lsearch5")]
        [Display(Name = "User Defined Search Field 5")]
        public virtual System.Boolean IsSearchField5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField5' instead.", true)]
        public virtual System.Boolean _lsearch5 { get; set; }

        [Column("lsearch6")]
        [Display(Name = "User Defined Search Field 6")]
        public virtual System.Boolean IsSearchField6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField6' instead.", true)]
        public virtual System.Boolean _lsearch6 { get; set; }

        [Column("lsearch7")]
        [Display(Name = "User Defined Search Field 7")]
        public virtual System.Boolean IsSearchField7 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField7' instead.", true)]
        public virtual System.Boolean _lsearch7 { get; set; }

        [Column("lsearch8")]
        [Display(Name = "User Defined Search Field 8")]
        public virtual System.Boolean IsSearchField8 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField8' instead.", true)]
        public virtual System.Boolean _lsearch8 { get; set; }

        [Column("lsearch9")]
        [Display(Name = "User Defined Search Field 9")]
        public virtual System.Boolean IsSearchField9 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField9' instead.", true)]
        public virtual System.Boolean _lsearch9 { get; set; }

        [Column("lsearch10")]
        [Display(Name = "User Defined Search Field 10")]
        public virtual System.Boolean IsSearchField10 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField10' instead.", true)]
        public virtual System.Boolean _lsearch10 { get; set; }

        [Column("lsearch11")]
        [Display(Name = "User Defined Search Field 11")]
        public virtual System.Boolean IsSearchField11 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField11' instead.", true)]
        public virtual System.Boolean _lsearch11 { get; set; }

        [Column("lsearch12")]
        [Display(Name = "User Defined Search Field 12")]
        public virtual System.Boolean IsSearchField12 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField12' instead.", true)]
        public virtual System.Boolean _lsearch12 { get; set; }

        [Column("lsearch13")]
        [Display(Name = "User Defined Search Field 13")]
        public virtual System.Boolean IsSearchField13 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField13' instead.", true)]
        public virtual System.Boolean _lsearch13 { get; set; }

        [Column("lsearch14")]
        [Display(Name = "User Defined Search Field 14")]
        public virtual System.Boolean IsSearchField14 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField14' instead.", true)]
        public virtual System.Boolean _lsearch14 { get; set; }

        [Column("lsearch15")]
        [Display(Name = "User Defined Search Field 15")]
        public virtual System.Boolean IsSearchField15 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField15' instead.", true)]
        public virtual System.Boolean _lsearch15 { get; set; }

        [Column("lsearch16")]
        [Display(Name = "User Defined Search Field 16")]
        public virtual System.Boolean IsSearchField16 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField16' instead.", true)]
        public virtual System.Boolean _lsearch16 { get; set; }

        [Column("lsearch17")]
        [Display(Name = "User Defined Search Field 17")]
        public virtual System.Boolean IsSearchField17 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField17' instead.", true)]
        public virtual System.Boolean _lsearch17 { get; set; }

        [Column("lsearch18")]
        [Display(Name = "User Defined Search Field 18")]
        public virtual System.Boolean IsSearchField18 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField18' instead.", true)]
        public virtual System.Boolean _lsearch18 { get; set; }

        [Column("lsearch19")]
        [Display(Name = "User Defined Search Field 19")]
        public virtual System.Boolean IsSearchField19 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField19' instead.", true)]
        public virtual System.Boolean _lsearch19 { get; set; }

        [Column("lsearch20")]
        [Display(Name = "User Defined Search Field 20")]
        public virtual System.Boolean IsSearchField20 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSearchField20' instead.", true)]
        public virtual System.Boolean _lsearch20 { get; set; }

        [Column("lnoemail")]
        [Display(Name = "No Bulk Email ")]
        public virtual System.Boolean IsNoBulkEmail { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsNoBulkEmail' instead.", true)]
        public virtual System.Boolean _lnoemail { get; set; }

        /// <summary>
        /// AddressID is not required and is not set by SetDefaultValues, so it starts at 0. Into
        /// copies it with the other fields.
        /// </summary>
        [Column("addrid")]
        [Display(Name = "Address ID")]
        public virtual System.Int32 AddressID { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AddressID' instead.", true)]
        public virtual System.Int32 _addrid { get; set; }

        [Column("lnocalls")]
        [Display(Name = "No Cold Calls ")]
        public virtual System.Boolean IsNoColdCalls { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsNoColdCalls' instead.", true)]
        public virtual System.Boolean _lnocalls { get; set; }

        /// <summary>
        /// Stored as a decimal with a declared range of 0 to 9. Values outside the range fail
        /// data-annotation validation with the shared message.
        /// </summary>
        [Column("compaccess")]
        [Display(Name = "Company Access Level")]
        [Range(typeof(System.Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal CompanyAccess { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CompanyAccess' instead.", true)]
        public virtual System.Decimal _compaccess { get; set; }

        /// <summary>
        /// Columns attribute1 to attribute6 map one for one to Attribute1 to Attribute6, each
        /// stored as text.
        /// </summary>
        [Column("attribute1")]
        [Display(Name = "Attribute 1")]
        public virtual System.String Attribute1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Attribute1' instead.", true)]
        public virtual System.String _attribute1 { get; set; }

        [Column("attribute2")]
        [Display(Name = "Attribute 2")]
        public virtual System.String Attribute2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Attribute2' instead.", true)]
        public virtual System.String _attribute2 { get; set; }

        [Column("attribute3")]
        [Display(Name = "Attribute 3")]
        public virtual System.String Attribute3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Attribute3' instead.", true)]
        public virtual System.String _attribute3 { get; set; }

        [Column("attribute4")]
        [Display(Name = "Attribute 4")]
        public virtual System.String Attribute4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Attribute4' instead.", true)]
        public virtual System.String _attribute4 { get; set; }

        [Column("attribute5")]
        [Display(Name = "Attribute 5")]
        public virtual System.String Attribute5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Attribute5' instead.", true)]
        public virtual System.String _attribute5 { get; set; }

        [Column("attribute6")]
        [Display(Name = "Attribute 6")]
        public virtual System.String Attribute6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Attribute6' instead.", true)]
        public virtual System.String _attribute6 { get; set; }

        [Column("lallphone1")]
        [Display(Name = "Allow Business Telephone?")]
        public virtual System.Boolean IsAllowBusinessTelephone { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsAllowBusinessTelephone' instead.", true)]
        public virtual System.Boolean _lallphone1 { get; set; }

        [Column("lallphone2")]
        [Display(Name = "Allow Direct Line?")]
        public virtual System.Boolean IsAllowDirectLine { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsAllowDirectLine' instead.", true)]
        public virtual System.Boolean _lallphone2 { get; set; }

        [Column("lallphone3")]
        [Display(Name = "Allow Assistant Telephone?")]
        public virtual System.Boolean IsAllowAssistantTelephone { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsAllowAssistantTelephone' instead.", true)]
        public virtual System.Boolean _lallphone3 { get; set; }

        [Column("lallphone4")]
        [Display(Name = "Allow Home Telephone?")]
        public virtual System.Boolean IsAllowHomeTelephone { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsAllowHomeTelephone' instead.", true)]
        public virtual System.Boolean _lallphone4 { get; set; }

        [Column("lallphone5")]
        [Display(Name = "Allow Home Fax?")]
        public virtual System.Boolean IsAllowHomeFax { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsAllowHomeFax' instead.", true)]
        public virtual System.Boolean _lallphone5 { get; set; }

        [Column("lallphone6")]
        [Display(Name = "Allow Other Telephone?")]
        public virtual System.Boolean IsAllowOtherTelephone { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsAllowOtherTelephone' instead.", true)]
        public virtual System.Boolean _lallphone6 { get; set; }

        [Column("lallphone7")]
        [Display(Name = "Allow Other Fax?")]
        public virtual System.Boolean IsAllowOtherFax { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsAllowOtherFax' instead.", true)]
        public virtual System.Boolean _lallphone7 { get; set; }

        [Column("lemployee")]
        [Display(Name = "Employee?")]
        public virtual System.Boolean IsEmployee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsEmployee' instead.", true)]
        public virtual System.Boolean _lemployee { get; set; }

        [Column("lsubc")]
        [Display(Name = "Sub-Contractor?")]
        public virtual System.Boolean IsSubContractor { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSubContractor' instead.", true)]
        public virtual System.Boolean _lsubc { get; set; }

        [Column("lprojl")]
        [Display(Name = "Project Leader?")]
        public virtual System.Boolean IsProjectLeader { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsProjectLeader' instead.", true)]
        public virtual System.Boolean _lprojl { get; set; }

        [Column("lallfax")]
        [Display(Name = "Allow Fax?")]
        public virtual System.Boolean IsAllowFax { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsAllowFax' instead.", true)]
        public virtual System.Boolean _lallfax { get; set; }

        [Column("lallmobile")]
        [Display(Name = "Allow Mobile?")]
        public virtual System.Boolean IsAllowMobile { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsAllowMobile' instead.", true)]
        public virtual System.Boolean _lallmobile { get; set; }

        /// <summary>
        /// Only 1, 2 and 3 have a meaning in ContactOptionEnum and ContactOptionDisplayText. Other
        /// values within 0 to 9 pass the range check but read as Unknown and as empty text.
        /// </summary>
        [Column("noptcont")]
        [Display(Name = "Contact Option")]
        [Range(typeof(System.Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal ContactOption { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ContactOption' instead.", true)]
        public virtual System.Decimal _noptcont { get; set; }

        [Column("lallemail")]
        [Display(Name = "Allow Email?")]
        public virtual System.Boolean IsAllowEmail { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsAllowEmail' instead.", true)]
        public virtual System.Boolean _lallemail { get; set; }

        /// <summary>
        /// The wide range allows negatives down to -999999999 and positives up to 9999999999.
        /// </summary>
        [Column("operaid")]
        [Display(Name = "Ledger Contact")]
        [Range(typeof(System.Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal LedgerContactID { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LedgerContactID' instead.", true)]
        public virtual System.Decimal _operaid { get; set; }

        [Column("title")]
        [Display(Name = "Title")]
        public virtual System.String Title { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Title' instead.", true)]
        public virtual System.String _title { get; set; }

        [Column("ctstoreid")]
        [Display(Name = "Outlook Store ID")]
        public virtual System.String OutlookStoreID { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OutlookStoreID' instead.", true)]
        public virtual System.String _ctstoreid { get; set; }

        [Column("ctentryid")]
        [Display(Name = "Outlook Entry ID")]
        public virtual System.String OutlookEntryID { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OutlookEntryID' instead.", true)]
        public virtual System.String _ctentryid { get; set; }

        [Column("histtext")]
        [Display(Name = "History Text")]
        public virtual System.String HistoryText { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HistoryText' instead.", true)]
        public virtual System.String _histtext { get; set; }

        [Column("dm_terrtry")]
        [Display(Name = "Territory")]
        public virtual System.String TerritoryCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TerritoryCode' instead.", true)]
        public virtual System.String _dm_terrtry { get; set; }

        [Column("email2")]
        [Display(Name = "Second Email Address")]
        public virtual System.String EmailAddressSecondary { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmailAddressSecondary' instead.", true)]
        public virtual System.String _email2 { get; set; }

        [Column("email3")]
        [Display(Name = "Third Email Address")]
        public virtual System.String EmailAddressTertiary { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmailAddressTertiary' instead.", true)]
        public virtual System.String _email3 { get; set; }

        /// <summary>
        /// The range allows -99999999999 to 999999999999. A value of 999999999999 passes, while
        /// 1000000000000 fails with the shared message.
        /// </summary>
        [Column("cost")]
        [Display(Name = "Hourly Cost")]
        [Range(typeof(System.Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal HourlyCost { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HourlyCost' instead.", true)]
        public virtual System.Decimal _cost { get; set; }

        /// <summary>
        /// HourlyCharge has the same bounds as HourlyCost, and neither value is derived from the
        /// other in this class.
        /// </summary>
        [Column("charge")]
        [Display(Name = "Hourly Charge")]
        [Range(typeof(System.Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal HourlyCharge { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HourlyCharge' instead.", true)]
        public virtual System.Decimal _charge { get; set; }

        [Column("installeng")]
        [Display(Name = "Installation Engineer")]
        public virtual System.Boolean IsInstallationEngineer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsInstallationEngineer' instead.", true)]
        public virtual System.Boolean _installeng { get; set; }

        [Column("mainteng")]
        [Display(Name = "Maintenance Engineer")]
        public virtual System.Boolean IsMaintenanceEngineer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsMaintenanceEngineer' instead.", true)]
        public virtual System.Boolean _mainteng { get; set; }

        /// <summary>
        /// IsInactive is a separate column from RecordStatus. Setting RecordStatusType to Deleted
        /// does not touch it, and neither value changes the other.
        /// </summary>
        [Column("linactive")]
        [Display(Name = "Inactive")]
        public virtual System.Boolean IsInactive { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsInactive' instead.", true)]
        public virtual System.Boolean _linactive { get; set; }

        [Column("comp_no")]
        [Display(Name = "Company Ref.")]
        public virtual System.String CompanyReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CompanyReference' instead.", true)]
        public virtual System.String _comp_no { get; set; }

        [Column("comp_name")]
        [Display(Name = "Company Name")]
        public virtual System.String CompanyName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CompanyName' instead.", true)]
        public virtual System.String _comp_name { get; set; }

        [Column("customer")]
        [Display(Name = "Account Ref. [SL]")]
        public virtual System.String SalesAccountReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SalesAccountReference' instead.", true)]
        public virtual System.String _customer { get; set; }

        [Column("supplier")]
        [Display(Name = "Account Ref, [PL]")]
        public virtual System.String PurchaseAccountReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PurchaseAccountReference' instead.", true)]
        public virtual System.String _supplier { get; set; }

        [Column("peopleprof")]
        [Display(Name = "People Profile")]
        public virtual System.String PeopleProfileCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PeopleProfileCode' instead.", true)]
        public virtual System.String _peopleprof { get; set; }

        [Column("site_name")]
        [Display(Name = "Site Name")]
        public virtual System.String SiteName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SiteName' instead.", true)]
        public virtual System.String _site_name { get; set; }

        [Column("skillmemo")]
        [Display(Name = "Skills")]
        public virtual System.String Skills { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Skills' instead.", true)]
        public virtual System.String _skillmemo { get; set; }

        [Column("gender")]
        [Display(Name = "Gender")]
        public virtual System.String Gender { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Gender' instead.", true)]
        public virtual System.String _gender { get; set; }

        [Column("outofhours")]
        [Display(Name = "Work Out Of Hours")]
        public virtual System.Boolean IsWorkOutOfHours { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsWorkOutOfHours' instead.", true)]
        public virtual System.Boolean _outofhours { get; set; }

        [Column("ovrdiary")]
        [Display(Name = "Override Diary")]
        public virtual System.Boolean IsOverrideDiary { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsOverrideDiary' instead.", true)]
        public virtual System.Boolean _ovrdiary { get; set; }

        [Column("callalloc")]
        [Display(Name = "Call Allocator")]
        public virtual System.Boolean IsCallAllocator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsCallAllocator' instead.", true)]
        public virtual System.Boolean _callalloc { get; set; }

        /// <summary>
        /// HrReference reads column wn_ref, and SetDefaultValues starts it as an empty string.
        /// </summary>
        [Column("wn_ref")]
        [Display(Name = "HR Reference")]
        public virtual System.String HrReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HrReference' instead.", true)]
        public virtual System.String _wn_ref { get; set; }

        [Column("issuewh")]
        [Display(Name = "Default Issue Warehouse")]
        public virtual System.String DefaultIssueWarehouse { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DefaultIssueWarehouse' instead.", true)]
        public virtual System.String _issuewh { get; set; }

        [Column("operanetid")]
        [Display(Name = "OperaNet User ID")]
        public virtual System.Int32 OperanetUserId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OperanetUserId' instead.", true)]
        public virtual System.Int32 _operanetid { get; set; }

        [Column("callowner")]
        [Display(Name = "Call Owner")]
        public virtual System.Boolean IsCallOwner { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsCallOwner' instead.", true)]
        public virtual System.Boolean _callowner { get; set; }

        /// <summary>
        /// NotificationGroupID is stored as text even though its name ends in ID, so it starts as
        /// an empty string rather than 0.
        /// </summary>
        [Column("notgrpid")]
        [Display(Name = "Notification Group")]
        public virtual System.String NotificationGroupID { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NotificationGroupID' instead.", true)]
        public virtual System.String _notgrpid { get; set; }

        [Column("notuser")]
        [Display(Name = "Notify User")]
        public virtual System.Boolean NotifyUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NotifyUser' instead.", true)]
        public virtual System.Boolean _notuser { get; set; }

        [Column("notownch")]
        [Display(Name = "Notify Own Changes")]
        public virtual System.Boolean NotifyOwnChanges { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NotifyOwnChanges' instead.", true)]
        public virtual System.Boolean _notownch { get; set; }

        /// <summary>
        /// Both record dates are required. SetDefaultValues fills them from Now(), so a record
        /// built without defaults must have them set before validation.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        /// <summary>
        /// PreSave does not change this date. It keeps the value set at creation until some caller
        /// assigns a new one.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        /// <summary>
        /// Stored as a short. RecordStatusType reads 1 as Active, 2 as Deleted and 3 as
        /// Transaction.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }

        /// <summary>
        /// Alias names follow the column names, so _state pairs with RecordStatus and not with the
        /// computed RecordStatusType.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual System.Int16 _state { get; set; }

        #endregion

        #region Foreign key relationships from child database tables

        /// <summary>
        /// Child collections are virtual so Entity Framework can load them on demand. They stay
        /// null until loaded or assigned, which is why PreSave checks for null.
        /// </summary>
        [Display(Name = "Collection of Sales Projects")]
        public virtual ICollection<CRMSalesProject> CRMSalesProjects { get; set; }
        /// <summary>
        /// PreSave does not visit this collection or any other collection apart from
        /// CRMContactWorkingPattern, so their rows get no ContactID update from this class.
        /// </summary>
        [Display(Name = "Collection of Contacts/Activities")]
        public virtual ICollection<CRMContactActivity> CRMContactActivities { get; set; }
        [Display(Name = "Collection of Notes")]
        public virtual ICollection<CRMNote> CRMNotes { get; set; }
        [Display(Name = "Collection of Contacts/Groups")]
        public virtual ICollection<CRMContactGroupLink> CRMContactGroupLinks { get; set; }
        [Display(Name = "Collection of Processing Purposes")]
        public virtual ICollection<CRMContactProcessingPurpose> CRMContactProcessingPurposes { get; set; }
        /// <summary>
        /// This is the one collection PreSave reads, both in the lambda for its loaded check and in
        /// its loop. A change to this property needs both uses updated together.
        /// </summary>
        [Display(Name = "Collection of CRM Working Pattern")]
        public virtual ICollection<CRMContactWorkingPattern> CRMContactWorkingPattern { get; set; }
        [Display(Name = "Collection of Headers")]
        public virtual ICollection<SOPHeader> SOPHeaders { get; set; }
        #endregion

        #region Foreign key relationships to parent database tables

        /// <summary>
        /// The parent navigation properties are not copied by Into and not set by SetDefaultValues,
        /// so they start null on a new instance.
        /// </summary>
        [Display(Name = "Company Detail")]
        public virtual CRMCompany CRMCompany { get; set; }

        [Display(Name = "Contact Addresse")]
        public virtual CRMContactAddress CRMContactAddress { get; set; }

        [Display(Name = "Department")]
        public virtual CRMDepartment CRMDepartment { get; set; }

        [Display(Name = "Job Title")]
        public virtual CRMJobTitle CRMJobTitle { get; set; }

        #endregion

        /// <summary>
        /// A computed view over RecordStatus. It is not mapped, so it cannot be used on its own in
        /// a query that runs on the database.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // The value is decoded on every read and nothing is cached, so a change to
            // RecordStatus shows through at once.
            get
            {
                // The codes are short locals, so each comparison is short against short. For
                // example, a stored 2 fails the Active test, matches DeletedValue and reads
                // Deleted.
                short ActiveValue = 1;
                short DeletedValue = 2;
                short TransactionValue = 3;
                // Any stored value other than 1, 2 or 3 reads as UnknownType, so an unexpected
                // state stays visible instead of being treated as Active.
                if (this.RecordStatus == ActiveValue) return RecordStatusTypes.Active;
                else if (this.RecordStatus == DeletedValue) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == TransactionValue) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Assigning Deleted writes 2 and changes nothing else. It does not set IsInactive,
            // remove the row or touch any child collection.
            set
            {
                // Only Active and Deleted write a value. Assigning Transaction or UnknownType
                // leaves RecordStatus as it was.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        ///  Choice field "ContactOption" as enum
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Contact Option")]
        public CRMContactContactOptionEnums ContactOptionEnum
        {
            get
            {
                // The stored column is decimal, so the codes are compared as decimals. A stored
                // 1.00 therefore matches 1.
                decimal ContactOption1Value = 1;
                decimal ContactOption2Value = 2;
                decimal ContactOption3Value = 3;
                // A value outside 1 to 3, such as 0, reads as Unknown.
                if (this.ContactOption == ContactOption1Value) return CRMContactContactOptionEnums.AccountsContact;
                else if (this.ContactOption == ContactOption2Value) return CRMContactContactOptionEnums.OrderContact;
                else if (this.ContactOption == ContactOption3Value) return CRMContactContactOptionEnums.OtherContact;
                else return CRMContactContactOptionEnums.Unknown;
            }
            // Writing an enum value stores the matching whole-number code. After ContactOptionEnum
            // = OrderContact, the stored value is 2 and ContactOptionDisplayText reads Order
            // Contact.
            set
            {
                CRMContactContactOptionEnums EnumValue = value;
                // Assigning Unknown matches no case and leaves ContactOption as it was.
                switch (EnumValue)
                {
                    // The cases run from 3 down to 1. Their order has no effect, because each
                    // matches exactly one enum value.
                    case CRMContactContactOptionEnums.OtherContact:
                        this.ContactOption = 3;
                        break;
                    case CRMContactContactOptionEnums.OrderContact:
                        this.ContactOption = 2;
                        break;
                    case CRMContactContactOptionEnums.AccountsContact:
                        this.ContactOption = 1;
                        break;
                }
            }
        }

        /// <summary>
        ///  Choice field "ContactOption" as display text
        /// </summary>
        [Computed]
        [Display(Name = "Contact Option")]
        public virtual string ContactOptionDisplayText
        {
            // The property has no setter, so its text changes only through ContactOption or
            // ContactOptionEnum. Being virtual, it can be overridden by a derived type.
            get
            {
                // Uses the same codes as ContactOptionEnum. Keep the two getters in step if a code
                // is added.
                decimal ContactOption1Value = 1;
                // A stored 2.0 matches this value and gives Order Contact. A stored 2.5 matches
                // none of the three values and gives an empty string.
                decimal ContactOption2Value = 2;
                decimal ContactOption3Value = 3;
                // An unrecognised code gives an empty string rather than null.
                if (this.ContactOption == ContactOption1Value) return "Accounts Contact";
                else if (this.ContactOption == ContactOption2Value) return "Order Contact";
                else if (this.ContactOption == ContactOption3Value) return "Other Contact";
                else return "";
            }
        }
    }
}
