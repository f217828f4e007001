/*
 * Maps rows of the dmereg table to an entity with one property per column, and lets a record be
 * initialised and copied. A record is usually built through the context-taking constructor. That
 * constructor stores the context and then, if asked, fills defaults and a new RecordId. CopyRecord
 * returns a builder that keeps this record as the source. WithFields and ExceptFields set the
 * builder's two lists, and Into reads them to decide which properties to assign onto a target;
 * AsZaltatoEquipmentRegister creates that target first, through the context when there is one.
 * RecordStatus holds the stored state code, and RecordStatusType reads and writes it as an enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;
using static System.Math;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// This name must match the strings returned by GetTableName and GetDatabaseTableName; changing
    /// one without the others makes the mapped table and the reported name disagree.
    /// </summary>
    [Table("dmereg")]
    public class ZaltatoEquipmentRegister : CoreModelClass
    {
        /// <summary>
        /// Instance form of the table name for code holding a CoreModelClass; it returns the same
        /// value as the static method below.
        /// </summary>
        public override string GetTableName() 
        {
            return "dmereg";
        }
        /// <summary>
        /// Static, so a caller needs no instance to get the name. It returns the same literal as
        /// the instance method, so both must change together.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "dmereg";
        }
        /// <summary>
        /// Assigns nothing itself. Apart from whatever the base class sets, every property keeps
        /// its CLR default: strings are null, numbers 0, flags false, nullable dates null, and the
        /// two required dates DateTime.MinValue. RecordStatus stays 0, which RecordStatusType reads
        /// as UnknownType. AsZaltatoEquipmentRegister takes this path when the source record has no
        /// context.
        /// </summary>
        public ZaltatoEquipmentRegister()
        {
        }
        /// <summary>
        /// ParentContext is assigned first so it is in place before the default and id steps run.
        /// Either step can be skipped: with both false the record only holds the context.
        /// </summary>
        public ZaltatoEquipmentRegister(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored even when it is null. AsZaltatoEquipmentRegister later tests
            // this same property on the source record to choose between the context's factory and
            // the parameterless constructor, so a record built here with a null context copies
            // through the constructor path.
            ParentContext = parentContext;
            // Defaults run before the id step. The two steps set different properties, dmeregItem
            // from JxNewId and RecordId from NewId, so neither overwrites the other; swapping the
            // two lines would give the same result.
            if (setDefaultValues) SetDefaultValues();
            // RecordId has no Fields member, so a later Into never overwrites the id set here. A
            // record built with true here and then filled by a copy keeps its own RecordId and
            // gets the source's copied columns.
            if (setRecordNewId) SetNewRecordId();
        }
        /// <summary>
        /// Sets every string column to an empty string, not null, and stamps both dates and the
        /// state. Columns not named here keep their CLR defaults: 0 for numbers, false for flags
        /// and null for the nullable dates.
        /// </summary>
        public void SetDefaultValues()
        {

            // After this block none of the string properties assigned here is null. A record that
            // was built with the parameterless constructor and never defaulted still holds null in
            // all of them, and only the fields a copy assigns change that.
            dmeregInvoiceReference = "";
            // The item number is assigned here and is not an empty string like the other text
            // fields; copying a record can later overwrite it.
            dmeregItem = JxNewId();
            dmeregStockReference = "";
            dmeregSerialNumber = "";
            EquipmentDescription = "";
            dmeregNotes = "";
            IssueNumber = "";
            Manufacturer = "";
            dmeregHistoryText = "";
            dmeregUserDefinedField1 = "";
            dmeregUserDefinedField2 = "";
            dmeregUserDefinedField3 = "";
            dmeregUserDefinedField4 = "";
            dmeregUserDefinedField5 = "";
            dmeregUserDefinedField6 = "";
            dmeregUserDefinedField7 = "";
            dmeregUserDefinedField8 = "";
            OnLoanReason = "";
            InactiveReason = "";
            EquipmentLocation = "";
            EquipmentCode = "";
            RadioFrequencyTagNumber = "";
            MtbfRating = "";
            MttrRating = "";
            SoftwareRevisionLevel = "";
            dmeregSkills = "";
            DisposalRequirements = "";
            Image = "";
            SkillGroup = "";
            dmeregProductType = "";
            ServiceSchedule = "";
            ThirdPartyMaintenanceReference = "";
            ThirdPartyMaintenanceDesc = "";
            ThirdPartyMaintenanceInvNo = "";
            OriginatingDocumentReference = "";
            ModelCode = "";
            ImportedSopDocumentReference = "";
            EquipmentType = "";
            LocationGroup = "";
            ServiceLevelKitSequence = "";
            LastServiceLevelKit = "";
            // This is the last string assignment. A new string column that should start empty
            // needs its own line in this block; otherwise it stays null on defaulted records,
            // unlike its neighbours.
            ServiceIntervalUnit = "";
            // Both dates call Now() separately, so the modified date can be a few ticks later than
            // the created date rather than exactly equal.
            RecordCreationDate = Now();
            // Both stamps come from Now(), a base member, so the clock used is whatever that
            // method returns rather than a value chosen in this class.
            RecordLastModifiedDate = Now();
            // 1 is the value RecordStatusType reads as Active, so a defaulted record starts
            // active.
            RecordStatus = 1;
        }
        /// <summary>
        /// Replaces any existing RecordId, so calling this on a loaded record gives it a new
        /// identity.
        /// </summary>
        public void SetNewRecordId()
        {
            // RecordId is the only property this class assigns that is not a column listed among
            // the properties below and not a Fields member. This line is the only place in the
            // class that sets it, so WithFields and ExceptFields have no effect on it.
            RecordId = NewId();
        }
        /// <summary>
        /// Starts a copy with this record as the source; nothing changes until Into or
        /// AsZaltatoEquipmentRegister is called.
        /// </summary>
        public ZaltatoEquipmentRegisterCopyRecordRequest CopyRecord()
        {
            // Each call builds a new request with empty inclusion and exclusion lists, so settings
            // from an earlier CopyRecord call do not carry over. The request holds a reference to
            // this record, not a snapshot, so Into copies whatever values the record has at the
            // moment Into runs, including edits made after CopyRecord was called.
            return new ZaltatoEquipmentRegisterCopyRecordRequest(this);
        }
        /// <summary>
        /// One member per copyable property, used only to select fields in the copy builder. The
        /// names match the property names, not the column names.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Members get implicit values from 0 upward. Within this code they are only compared
            /// through List.Contains, so inserting a member in the middle renumbers the rest
            /// without changing any copy result. Their order is the string order of the property
            /// names, which Into follows line by line.
            /// </summary>
            BuiltDate,
            DisposalRequirements,
            dmeregContactId,
            dmeregContractId,
            dmeregCreatedId,
            dmeregCreatedOn,
            dmeregHistoryText,
            dmeregInactive,
            dmeregInvoiceReference,
            /// <summary>
            /// Excluding this member is how a copy keeps the target's own item number instead of
            /// taking the source's. Without the exclusion, a copy and its source end up with the
            /// same dmeregItem.
            /// </summary>
            dmeregItem,
            dmeregManHours,
            dmeregNotes,
            dmeregOwnerId,
            dmeregProductType,
            dmeregSerialNumber,
            dmeregSkills,
            dmeregStaffRequired,
            dmeregStockReference,
            dmeregUserDefinedField1,
            dmeregUserDefinedField2,
            dmeregUserDefinedField3,
            dmeregUserDefinedField4,
            dmeregUserDefinedField5,
            dmeregUserDefinedField6,
            dmeregUserDefinedField7,
            dmeregUserDefinedField8,
            /// <summary>
            /// The search members run 1, 10 to 19, 2, 20, then 3 to 9, a string sort rather than a
            /// numeric one. Into uses the same order, so searching for a number means looking past
            /// its neighbours in numeric order.
            /// </summary>
            dmeregUserDefinedSearchField1,
            dmeregUserDefinedSearchField10,
            dmeregUserDefinedSearchField11,
            dmeregUserDefinedSearchField12,
            dmeregUserDefinedSearchField13,
            dmeregUserDefinedSearchField14,
            dmeregUserDefinedSearchField15,
            dmeregUserDefinedSearchField16,
            dmeregUserDefinedSearchField17,
            dmeregUserDefinedSearchField18,
            dmeregUserDefinedSearchField19,
            dmeregUserDefinedSearchField2,
            dmeregUserDefinedSearchField20,
            dmeregUserDefinedSearchField3,
            dmeregUserDefinedSearchField4,
            dmeregUserDefinedSearchField5,
            dmeregUserDefinedSearchField6,
            dmeregUserDefinedSearchField7,
            dmeregUserDefinedSearchField8,
            dmeregUserDefinedSearchField9,
            dmeregWarrantyExpiryDate,
            ElectricianRequired,
            EquipmentChargeOldValue,
            EquipmentCode,
            EquipmentCostOldValue,
            EquipmentDescription,
            EquipmentLocation,
            EquipmentPriceChangeBy,
            EquipmentPriceChangeDate,
            EquipmentType,
            Image,
            ImportedSopDocumentReference,
            InactiveReason,
            IssueNumber,
            LastAutoRaisedPmId,
            LastServiceDate,
            LastServiceDueDate,
            LastServiceLevelKit,
            LocationGroup,
            MaintenanceCharge,
            MaintenanceCost,
            Manufacturer,
            ModelCode,
            ModelId,
            /// <summary>
            /// ModelRecord and ModelId are separate members, so WithFields(Fields.ModelId) alone
            /// copies the id without the flag, and the reverse is also possible.
            /// </summary>
            ModelRecord,
            MtbfRating,
            MttrRating,
            NextServiceDueDate,
            OnLoan,
            OnLoanReason,
            OriginatingDocumentReference,
            PlanOnDueDate,
            QuantityOfItems,
            RadioFrequencyTagNumber,
            /// <summary>
            /// This is the only status member. RecordStatusType has no member because it is derived
            /// from RecordStatus, and RecordId, RecordCreationDate and RecordLastModifiedDate are
            /// absent, so no copy ever touches them.
            /// </summary>
            RecordStatus,
            ServiceIntervalMonths,
            ServiceIntervalUnit,
            ServiceLevelKitSequence,
            ServiceSchedule,
            SkillGroup,
            SoftwareRevisionLevel,
            ThirdPartyMaintenanceDesc,
            ThirdPartyMaintenanceEnd,
            ThirdPartyMaintenanceInvNo,
            ThirdPartyMaintenanceReference,
            ThirdPartyMaintenanceStart,
            ThirdPartyMaintenanceValue,
            ThirdPartySupplierId
        }
        #region Copy Record Helper Class

        /// <summary>
        /// Builder for copying chosen fields from ParentEntity into another record, used as
        /// CopyRecord().WithFields(...).Into(target) or
        /// .ExceptFields(...).AsZaltatoEquipmentRegister().
        /// </summary>
        public class ZaltatoEquipmentRegisterCopyRecordRequest
        {
            /// <summary>
            /// This is the source of every value Into reads. It is set once in the constructor and
            /// nowhere else, so one request always copies from the same record however many times
            /// Into or AsZaltatoEquipmentRegister is called.
            /// </summary>
            private ZaltatoEquipmentRegister ParentEntity { get; set; }
            private ZaltatoEquipmentRegister TemplateSalesAccount { get; set; }
            /// <summary>
            /// Initialised at declaration, so Into can call Count and Contains without a null check
            /// when WithFields is never called. The empty list is what Into reads as "copy every
            /// field".
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Same initialisation as IncludedFields. An empty list excludes nothing, so a request
            /// with neither list set copies every Fields member.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// A null entity is stored as given. AsZaltatoEquipmentRegister reads
            /// ParentEntity.ParentContext first and would throw NullReferenceException. Into would
            /// throw only when it reaches a field it copies.
            /// </summary>
            public ZaltatoEquipmentRegisterCopyRecordRequest(ZaltatoEquipmentRegister entity)
            {
                ParentEntity = entity;
            }
            /// <summary>
            /// Returns the same request rather than a new one, so calls chain and every chained
            /// call changes one shared state. Holding the request in a variable and calling Into
            /// several times reuses the lists set so far.
            /// </summary>
            public ZaltatoEquipmentRegisterCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // This replaces any earlier inclusion list rather than adding to it, so calling
                // WithFields twice keeps only the second call's fields. The required first
                // argument means the list is never empty once this is called, which is what
                // switches Into from "copy everything" to "copy only these".
                IncludedFields = fields.ToList();
                // The required argument is appended after the params array, so the list order
                // differs from the call order; only Contains is used, so order does not matter.
                // Passing an explicit null for the params array makes ToList throw
                // ArgumentNullException before anything is stored.
                IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Also returns this, so ExceptFields and WithFields can be chained in either order.
            /// Each call replaces only its own list and leaves the other one alone.
            /// </summary>
            public ZaltatoEquipmentRegisterCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // This also replaces any earlier exclusion list. Exclusions take precedence in
                // Into: a field named both here and in WithFields is not copied.
                ExcludedFields = fields.ToList();
                // Example: ExceptFields(Fields.dmeregItem, Fields.RecordStatus) builds the list
                // RecordStatus, dmeregItem. With no WithFields, Count is 0, so Into copies every
                // field except those two.
                ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Each line copies one field when it is not excluded and either no inclusion list was
            /// given (Count == 0 copies every field) or the field is in it. For example,
            /// WithFields(Fields.Manufacturer) alone copies only Manufacturer, and
            /// ExceptFields(Fields.dmeregItem) alone copies every field but dmeregItem. Listing a
            /// field twice has no extra effect because only Contains is checked.
            /// </summary>
            public void Into(ZaltatoEquipmentRegister template)
            {
                // A new property needs both a Fields member and a line here; without the line it
                // is silently left out of every copy.
                if (!ExcludedFields.Contains(Fields.BuiltDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BuiltDate))) template.BuiltDate = ParentEntity.BuiltDate;
                // Each line tests the exclusion list first, so the && stops there for an excluded
                // field and the inclusion list is not read. For an included field, Count == 0
                // short-circuits the || and skips the Contains call.
                if (!ExcludedFields.Contains(Fields.DisposalRequirements) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisposalRequirements))) template.DisposalRequirements = ParentEntity.DisposalRequirements;
                if (!ExcludedFields.Contains(Fields.dmeregContactId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregContactId))) template.dmeregContactId = ParentEntity.dmeregContactId;
                if (!ExcludedFields.Contains(Fields.dmeregContractId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregContractId))) template.dmeregContractId = ParentEntity.dmeregContractId;
                if (!ExcludedFields.Contains(Fields.dmeregCreatedId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregCreatedId))) template.dmeregCreatedId = ParentEntity.dmeregCreatedId;
                // The nullable created-on column is copied like any other field.
                // RecordCreationDate has no Fields member, so it is never copied, and the two
                // creation values on a copy can differ.
                if (!ExcludedFields.Contains(Fields.dmeregCreatedOn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregCreatedOn))) template.dmeregCreatedOn = ParentEntity.dmeregCreatedOn;
                if (!ExcludedFields.Contains(Fields.dmeregHistoryText) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregHistoryText))) template.dmeregHistoryText = ParentEntity.dmeregHistoryText;
                // The flag and InactiveReason are copied by separate lines. Naming only one of
                // them in WithFields or ExceptFields can leave the target with a flag from one
                // record and a reason from another.
                if (!ExcludedFields.Contains(Fields.dmeregInactive) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregInactive))) template.dmeregInactive = ParentEntity.dmeregInactive;
                if (!ExcludedFields.Contains(Fields.dmeregInvoiceReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregInvoiceReference))) template.dmeregInvoiceReference = ParentEntity.dmeregInvoiceReference;
                // Unless excluded, this gives the target the source's item number, overwriting any
                // value SetDefaultValues assigned.
                if (!ExcludedFields.Contains(Fields.dmeregItem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregItem))) template.dmeregItem = ParentEntity.dmeregItem;
                if (!ExcludedFields.Contains(Fields.dmeregManHours) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregManHours))) template.dmeregManHours = ParentEntity.dmeregManHours;
                if (!ExcludedFields.Contains(Fields.dmeregNotes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregNotes))) template.dmeregNotes = ParentEntity.dmeregNotes;
                // Owner, creator, contract and contact ids are plain ints copied as they are.
                // Nothing here checks that the ids refer to anything, and a source value of 0
                // overwrites a non-zero id on the target.
                if (!ExcludedFields.Contains(Fields.dmeregOwnerId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregOwnerId))) template.dmeregOwnerId = ParentEntity.dmeregOwnerId;
                if (!ExcludedFields.Contains(Fields.dmeregProductType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregProductType))) template.dmeregProductType = ParentEntity.dmeregProductType;
                if (!ExcludedFields.Contains(Fields.dmeregSerialNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregSerialNumber))) template.dmeregSerialNumber = ParentEntity.dmeregSerialNumber;
                if (!ExcludedFields.Contains(Fields.dmeregSkills) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregSkills))) template.dmeregSkills = ParentEntity.dmeregSkills;
                if (!ExcludedFields.Contains(Fields.dmeregStaffRequired) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregStaffRequired))) template.dmeregStaffRequired = ParentEntity.dmeregStaffRequired;
                if (!ExcludedFields.Contains(Fields.dmeregStockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregStockReference))) template.dmeregStockReference = ParentEntity.dmeregStockReference;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedField1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedField1))) template.dmeregUserDefinedField1 = ParentEntity.dmeregUserDefinedField1;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedField2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedField2))) template.dmeregUserDefinedField2 = ParentEntity.dmeregUserDefinedField2;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedField3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedField3))) template.dmeregUserDefinedField3 = ParentEntity.dmeregUserDefinedField3;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedField4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedField4))) template.dmeregUserDefinedField4 = ParentEntity.dmeregUserDefinedField4;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedField5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedField5))) template.dmeregUserDefinedField5 = ParentEntity.dmeregUserDefinedField5;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedField6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedField6))) template.dmeregUserDefinedField6 = ParentEntity.dmeregUserDefinedField6;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedField7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedField7))) template.dmeregUserDefinedField7 = ParentEntity.dmeregUserDefinedField7;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedField8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedField8))) template.dmeregUserDefinedField8 = ParentEntity.dmeregUserDefinedField8;
                // The search flags are copied one by one in the enum's string order. Each line is
                // independent, so the order has no effect on the result.
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField1))) template.dmeregUserDefinedSearchField1 = ParentEntity.dmeregUserDefinedSearchField1;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField10) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField10))) template.dmeregUserDefinedSearchField10 = ParentEntity.dmeregUserDefinedSearchField10;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField11) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField11))) template.dmeregUserDefinedSearchField11 = ParentEntity.dmeregUserDefinedSearchField11;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField12) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField12))) template.dmeregUserDefinedSearchField12 = ParentEntity.dmeregUserDefinedSearchField12;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField13) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField13))) template.dmeregUserDefinedSearchField13 = ParentEntity.dmeregUserDefinedSearchField13;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField14) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField14))) template.dmeregUserDefinedSearchField14 = ParentEntity.dmeregUserDefinedSearchField14;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField15) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField15))) template.dmeregUserDefinedSearchField15 = ParentEntity.dmeregUserDefinedSearchField15;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField16) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField16))) template.dmeregUserDefinedSearchField16 = ParentEntity.dmeregUserDefinedSearchField16;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField17) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField17))) template.dmeregUserDefinedSearchField17 = ParentEntity.dmeregUserDefinedSearchField17;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField18) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField18))) template.dmeregUserDefinedSearchField18 = ParentEntity.dmeregUserDefinedSearchField18;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField19) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField19))) template.dmeregUserDefinedSearchField19 = ParentEntity.dmeregUserDefinedSearchField19;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField2))) template.dmeregUserDefinedSearchField2 = ParentEntity.dmeregUserDefinedSearchField2;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField20) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField20))) template.dmeregUserDefinedSearchField20 = ParentEntity.dmeregUserDefinedSearchField20;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField3))) template.dmeregUserDefinedSearchField3 = ParentEntity.dmeregUserDefinedSearchField3;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField4))) template.dmeregUserDefinedSearchField4 = ParentEntity.dmeregUserDefinedSearchField4;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField5))) template.dmeregUserDefinedSearchField5 = ParentEntity.dmeregUserDefinedSearchField5;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField6))) template.dmeregUserDefinedSearchField6 = ParentEntity.dmeregUserDefinedSearchField6;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField7))) template.dmeregUserDefinedSearchField7 = ParentEntity.dmeregUserDefinedSearchField7;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField8))) template.dmeregUserDefinedSearchField8 = ParentEntity.dmeregUserDefinedSearchField8;
                if (!ExcludedFields.Contains(Fields.dmeregUserDefinedSearchField9) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregUserDefinedSearchField9))) template.dmeregUserDefinedSearchField9 = ParentEntity.dmeregUserDefinedSearchField9;
                // Nullable dates are copied as they are, so a null in the source clears a date
                // already set on the target. The same holds for every DateTime? line in this
                // method.
                if (!ExcludedFields.Contains(Fields.dmeregWarrantyExpiryDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmeregWarrantyExpiryDate))) template.dmeregWarrantyExpiryDate = ParentEntity.dmeregWarrantyExpiryDate;
                if (!ExcludedFields.Contains(Fields.ElectricianRequired) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ElectricianRequired))) template.ElectricianRequired = ParentEntity.ElectricianRequired;
                if (!ExcludedFields.Contains(Fields.EquipmentChargeOldValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EquipmentChargeOldValue))) template.EquipmentChargeOldValue = ParentEntity.EquipmentChargeOldValue;
                // Strings are assigned by reference. .NET strings are immutable, so a later change
                // to the source's property replaces its reference and cannot alter the target.
                if (!ExcludedFields.Contains(Fields.EquipmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EquipmentCode))) template.EquipmentCode = ParentEntity.EquipmentCode;
                if (!ExcludedFields.Contains(Fields.EquipmentCostOldValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EquipmentCostOldValue))) template.EquipmentCostOldValue = ParentEntity.EquipmentCostOldValue;
                if (!ExcludedFields.Contains(Fields.EquipmentDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EquipmentDescription))) template.EquipmentDescription = ParentEntity.EquipmentDescription;
                if (!ExcludedFields.Contains(Fields.EquipmentLocation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EquipmentLocation))) template.EquipmentLocation = ParentEntity.EquipmentLocation;
                if (!ExcludedFields.Contains(Fields.EquipmentPriceChangeBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EquipmentPriceChangeBy))) template.EquipmentPriceChangeBy = ParentEntity.EquipmentPriceChangeBy;
                // The price-change date and EquipmentPriceChangeBy are separate lines. Copying one
                // without the other can pair a date from the source with the target's own id.
                if (!ExcludedFields.Contains(Fields.EquipmentPriceChangeDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EquipmentPriceChangeDate))) template.EquipmentPriceChangeDate = ParentEntity.EquipmentPriceChangeDate;
                if (!ExcludedFields.Contains(Fields.EquipmentType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EquipmentType))) template.EquipmentType = ParentEntity.EquipmentType;
                if (!ExcludedFields.Contains(Fields.Image) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Image))) template.Image = ParentEntity.Image;
                if (!ExcludedFields.Contains(Fields.ImportedSopDocumentReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ImportedSopDocumentReference))) template.ImportedSopDocumentReference = ParentEntity.ImportedSopDocumentReference;
                if (!ExcludedFields.Contains(Fields.InactiveReason) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InactiveReason))) template.InactiveReason = ParentEntity.InactiveReason;
                if (!ExcludedFields.Contains(Fields.IssueNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IssueNumber))) template.IssueNumber = ParentEntity.IssueNumber;
                if (!ExcludedFields.Contains(Fields.LastAutoRaisedPmId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastAutoRaisedPmId))) template.LastAutoRaisedPmId = ParentEntity.LastAutoRaisedPmId;
                if (!ExcludedFields.Contains(Fields.LastServiceDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastServiceDate))) template.LastServiceDate = ParentEntity.LastServiceDate;
                if (!ExcludedFields.Contains(Fields.LastServiceDueDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastServiceDueDate))) template.LastServiceDueDate = ParentEntity.LastServiceDueDate;
                if (!ExcludedFields.Contains(Fields.LastServiceLevelKit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastServiceLevelKit))) template.LastServiceLevelKit = ParentEntity.LastServiceLevelKit;
                if (!ExcludedFields.Contains(Fields.LocationGroup) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LocationGroup))) template.LocationGroup = ParentEntity.LocationGroup;
                if (!ExcludedFields.Contains(Fields.MaintenanceCharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaintenanceCharge))) template.MaintenanceCharge = ParentEntity.MaintenanceCharge;
                if (!ExcludedFields.Contains(Fields.MaintenanceCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaintenanceCost))) template.MaintenanceCost = ParentEntity.MaintenanceCost;
                // Trace for WithFields(Fields.Manufacturer).ExceptFields(Fields.Manufacturer): the
                // exclusion test is true, so the && short-circuits and Manufacturer is not copied
                // even though it is the only included field. The result is that Into copies
                // nothing at all.
                if (!ExcludedFields.Contains(Fields.Manufacturer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Manufacturer))) template.Manufacturer = ParentEntity.Manufacturer;
                if (!ExcludedFields.Contains(Fields.ModelCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModelCode))) template.ModelCode = ParentEntity.ModelCode;
                if (!ExcludedFields.Contains(Fields.ModelId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModelId))) template.ModelId = ParentEntity.ModelId;
                // Copied like any other bool, so a copy of a record with ModelRecord true is also
                // flagged true unless excluded.
                if (!ExcludedFields.Contains(Fields.ModelRecord) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModelRecord))) template.ModelRecord = ParentEntity.ModelRecord;
                if (!ExcludedFields.Contains(Fields.MtbfRating) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MtbfRating))) template.MtbfRating = ParentEntity.MtbfRating;
                if (!ExcludedFields.Contains(Fields.MttrRating) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MttrRating))) template.MttrRating = ParentEntity.MttrRating;
                if (!ExcludedFields.Contains(Fields.NextServiceDueDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextServiceDueDate))) template.NextServiceDueDate = ParentEntity.NextServiceDueDate;
                // OnLoan and OnLoanReason, like the inactive pair, are independent lines that can
                // be split by the field lists.
                if (!ExcludedFields.Contains(Fields.OnLoan) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OnLoan))) template.OnLoan = ParentEntity.OnLoan;
                if (!ExcludedFields.Contains(Fields.OnLoanReason) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OnLoanReason))) template.OnLoanReason = ParentEntity.OnLoanReason;
                if (!ExcludedFields.Contains(Fields.OriginatingDocumentReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginatingDocumentReference))) template.OriginatingDocumentReference = ParentEntity.OriginatingDocumentReference;
                if (!ExcludedFields.Contains(Fields.PlanOnDueDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PlanOnDueDate))) template.PlanOnDueDate = ParentEntity.PlanOnDueDate;
                // Values are copied without validation. A source value outside the Range
                // attribute's -99 to 999, such as 1500, still reaches the target and only fails
                // when DataAnnotations validation runs on it.
                if (!ExcludedFields.Contains(Fields.QuantityOfItems) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityOfItems))) template.QuantityOfItems = ParentEntity.QuantityOfItems;
                if (!ExcludedFields.Contains(Fields.RadioFrequencyTagNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RadioFrequencyTagNumber))) template.RadioFrequencyTagNumber = ParentEntity.RadioFrequencyTagNumber;
                // This copies the raw state, including values other than 1 or 2 that the
                // RecordStatusType setter cannot assign.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                // Same as QuantityOfItems. A source interval of 120 is copied even though it is
                // outside -9 to 99.
                if (!ExcludedFields.Contains(Fields.ServiceIntervalMonths) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ServiceIntervalMonths))) template.ServiceIntervalMonths = ParentEntity.ServiceIntervalMonths;
                if (!ExcludedFields.Contains(Fields.ServiceIntervalUnit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ServiceIntervalUnit))) template.ServiceIntervalUnit = ParentEntity.ServiceIntervalUnit;
                if (!ExcludedFields.Contains(Fields.ServiceLevelKitSequence) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ServiceLevelKitSequence))) template.ServiceLevelKitSequence = ParentEntity.ServiceLevelKitSequence;
                if (!ExcludedFields.Contains(Fields.ServiceSchedule) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ServiceSchedule))) template.ServiceSchedule = ParentEntity.ServiceSchedule;
                if (!ExcludedFields.Contains(Fields.SkillGroup) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SkillGroup))) template.SkillGroup = ParentEntity.SkillGroup;
                if (!ExcludedFields.Contains(Fields.SoftwareRevisionLevel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SoftwareRevisionLevel))) template.SoftwareRevisionLevel = ParentEntity.SoftwareRevisionLevel;
                if (!ExcludedFields.Contains(Fields.ThirdPartyMaintenanceDesc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThirdPartyMaintenanceDesc))) template.ThirdPartyMaintenanceDesc = ParentEntity.ThirdPartyMaintenanceDesc;
                if (!ExcludedFields.Contains(Fields.ThirdPartyMaintenanceEnd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThirdPartyMaintenanceEnd))) template.ThirdPartyMaintenanceEnd = ParentEntity.ThirdPartyMaintenanceEnd;
                if (!ExcludedFields.Contains(Fields.ThirdPartyMaintenanceInvNo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThirdPartyMaintenanceInvNo))) template.ThirdPartyMaintenanceInvNo = ParentEntity.ThirdPartyMaintenanceInvNo;
                if (!ExcludedFields.Contains(Fields.ThirdPartyMaintenanceReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThirdPartyMaintenanceReference))) template.ThirdPartyMaintenanceReference = ParentEntity.ThirdPartyMaintenanceReference;
                if (!ExcludedFields.Contains(Fields.ThirdPartyMaintenanceStart) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThirdPartyMaintenanceStart))) template.ThirdPartyMaintenanceStart = ParentEntity.ThirdPartyMaintenanceStart;
                // The money values carry their full decimal precision into the target, since the
                // assignment does no rounding or range check.
                if (!ExcludedFields.Contains(Fields.ThirdPartyMaintenanceValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThirdPartyMaintenanceValue))) template.ThirdPartyMaintenanceValue = ParentEntity.ThirdPartyMaintenanceValue;
                // After this line Into is done. ParentContext is not copied either, so the target
                // keeps the context it was built with, or none.
                if (!ExcludedFields.Contains(Fields.ThirdPartySupplierId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThirdPartySupplierId))) template.ThirdPartySupplierId = ParentEntity.ThirdPartySupplierId;
            }
            /// <summary>
            /// Each call creates and returns another record. Two calls on the same request give two
            /// separate records with the same copied fields and, through the factory path, whatever
            /// differs between the two new records, such as their RecordId.
            /// </summary>
            public ZaltatoEquipmentRegister AsZaltatoEquipmentRegister()
            {
                // With a context, the new record comes from the context's factory, called with
                // false and true. Without one, the parameterless constructor is used, so no
                // defaults and no RecordId are set: string fields stay null unless Into copies
                // them, and RecordId is whatever the base class gives.
                var entity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoEquipmentRegister(false, true) : new ZaltatoEquipmentRegister();
                  // Into runs after the record is created, so copied fields overwrite whatever the
                  // factory assigned.
                  Into(entity);
                  return entity;
              }
          }

          #endregion  
        #region Virtual Columns

        #endregion
        #region Properties

        /// <summary>
        /// Each mapped property is paired with an _column-named twin marked Obsolete with error set
        /// to true and NotMapped. Any use of the twin fails to compile, pointing callers to the
        /// named property, and it is never read from or written to the table.
        /// </summary>
        [Column("invcode")]
        [Display(Name = "N / A")]
        public virtual string dmeregInvoiceReference { get; set; }

        [Obsolete("Use property 'dmeregInvoiceReference' instead.", true)]
        [NotMapped]
        public virtual string _invcode { get; set; }

        /// <summary>
        /// This int column is filled by SetDefaultValues from JxNewId. A record built with the
        /// parameterless constructor holds 0 here until something assigns it.
        /// </summary>
        [Column("eregid")]
        [Display(Name = "Item")]
        public virtual int dmeregItem { get; set; }

        [Obsolete("Use property 'dmeregItem' instead.", true)]
        [NotMapped]
        public virtual int _eregid { get; set; }

        /// <summary>
        /// The Display name differs from the property name here. A label or message built from
        /// DisplayAttribute shows "Part Code", not the property name.
        /// </summary>
        [Column("pstk")]
        [Display(Name = "Part Code")]
        public virtual string dmeregStockReference { get; set; }

        [Obsolete("Use property 'dmeregStockReference' instead.", true)]
        [NotMapped]
        public virtual string _pstk { get; set; }

        /// <summary>
        /// Allowed range is -99,999,999,999 to 999,999,999,999; the negative bound has one digit
        /// fewer. For example, -100,000,000,000 and 1,000,000,000,000 both fail validation, while
        /// 999,999,999,999 passes.
        /// </summary>
        [Column("lvalue")]
        [Display(Name = "Equip Charge Old Val")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EquipmentChargeOldValue { get; set; }

        [Obsolete("Use property 'EquipmentChargeOldValue' instead.", true)]
        [NotMapped]
        public virtual decimal _lvalue { get; set; }

        /// <summary>
        /// Same asymmetric range as EquipmentChargeOldValue: eleven nines below zero, twelve above.
        /// </summary>
        [Column("lcost")]
        [Display(Name = "Equip Cost Old Val")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EquipmentCostOldValue { get; set; }

        [Obsolete("Use property 'EquipmentCostOldValue' instead.", true)]
        [NotMapped]
        public virtual decimal _lcost { get; set; }

        /// <summary>
        /// The Display names of this column and of ownerid, createdid and servid repeat the raw
        /// column name. A label built from Display shows that raw text.
        /// </summary>
        [Column("contid")]
        [Display(Name = "contid")]
        public virtual int dmeregContactId { get; set; }

        [Obsolete("Use property 'dmeregContactId' instead.", true)]
        [NotMapped]
        public virtual int _contid { get; set; }

        /// <summary>
        /// Nullable, so a record without a price change keeps null here; SetDefaultValues does not
        /// set it.
        /// </summary>
        [Column("ldate")]
        [Display(Name = "Equip price change date")]
        public virtual DateTime? EquipmentPriceChangeDate { get; set; }

        [Obsolete("Use property 'EquipmentPriceChangeDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _ldate { get; set; }

        /// <summary>
        /// An int left at 0 by SetDefaultValues, while EquipmentPriceChangeDate stays null. A
        /// defaulted record therefore has no price-change date and a change-by id of 0.
        /// </summary>
        [Column("lpriceid")]
        [Display(Name = "Equip price change by")]
        public virtual int EquipmentPriceChangeBy { get; set; }

        [Obsolete("Use property 'EquipmentPriceChangeBy' instead.", true)]
        [NotMapped]
        public virtual int _lpriceid { get; set; }

        /// <summary>
        /// Serial number, part code, invoice reference and similar text columns carry no length or
        /// format attribute, so this class does not limit what they hold.
        /// </summary>
        [Column("serial_no")]
        [Display(Name = "Serial Number")]
        public virtual string dmeregSerialNumber { get; set; }

        [Obsolete("Use property 'dmeregSerialNumber' instead.", true)]
        [NotMapped]
        public virtual string _serial_no { get; set; }

        [Column("eqdesc")]
        [Display(Name = "Equipment Desc.")]
        public virtual string EquipmentDescription { get; set; }

        [Obsolete("Use property 'EquipmentDescription' instead.", true)]
        [NotMapped]
        public virtual string _eqdesc { get; set; }

        /// <summary>
        /// Nullable and not set by SetDefaultValues, unlike RecordCreationDate, which is always
        /// stamped there.
        /// </summary>
        [Column("created")]
        [Display(Name = "Created On")]
        public virtual DateTime? dmeregCreatedOn { get; set; }

        [Obsolete("Use property 'dmeregCreatedOn' instead.", true)]
        [NotMapped]
        public virtual DateTime? _created { get; set; }

        [Column("notes")]
        [Display(Name = "Notes")]
        public virtual string dmeregNotes { get; set; }

        [Obsolete("Use property 'dmeregNotes' instead.", true)]
        [NotMapped]
        public virtual string _notes { get; set; }

        /// <summary>
        /// Plain text, set to empty by SetDefaultValues and copied unless excluded.
        /// </summary>
        [Column("issue")]
        [Display(Name = "Issue Number")]
        public virtual string IssueNumber { get; set; }

        [Obsolete("Use property 'IssueNumber' instead.", true)]
        [NotMapped]
        public virtual string _issue { get; set; }

        /// <summary>
        /// Owner id is an int with no Range attribute, so validation never rejects any value here.
        /// </summary>
        [Column("ownerid")]
        [Display(Name = "ownerid")]
        public virtual int dmeregOwnerId { get; set; }

        [Obsolete("Use property 'dmeregOwnerId' instead.", true)]
        [NotMapped]
        public virtual int _ownerid { get; set; }

        [Column("createdid")]
        [Display(Name = "createdid")]
        public virtual int dmeregCreatedId { get; set; }

        [Obsolete("Use property 'dmeregCreatedId' instead.", true)]
        [NotMapped]
        public virtual int _createdid { get; set; }

        [Column("servid")]
        [Display(Name = "servid")]
        public virtual int dmeregContractId { get; set; }

        [Obsolete("Use property 'dmeregContractId' instead.", true)]
        [NotMapped]
        public virtual int _servid { get; set; }

        /// <summary>
        /// One of the few columns whose Display name matches its property name exactly.
        /// </summary>
        [Column("madeby")]
        [Display(Name = "Manufacturer")]
        public virtual string Manufacturer { get; set; }

        [Obsolete("Use property 'Manufacturer' instead.", true)]
        [NotMapped]
        public virtual string _madeby { get; set; }

        /// <summary>
        /// Nullable, so a record without a warranty date keeps null. SetDefaultValues does not
        /// stamp it, unlike the two record dates.
        /// </summary>
        [Column("warrdate")]
        [Display(Name = "Warranty Expiry Date")]
        public virtual DateTime? dmeregWarrantyExpiryDate { get; set; }

        [Obsolete("Use property 'dmeregWarrantyExpiryDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _warrdate { get; set; }

        /// <summary>
        /// Nullable build date, left null by SetDefaultValues and copied as is, null included.
        /// </summary>
        [Column("builton")]
        [Display(Name = "Built Date")]
        public virtual DateTime? BuiltDate { get; set; }

        [Obsolete("Use property 'BuiltDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _builton { get; set; }

        /// <summary>
        /// A string labelled with its raw column name, like the id columns above. SetDefaultValues
        /// sets it to empty.
        /// </summary>
        [Column("histtext")]
        [Display(Name = "histtext")]
        public virtual string dmeregHistoryText { get; set; }

        [Obsolete("Use property 'dmeregHistoryText' instead.", true)]
        [NotMapped]
        public virtual string _histtext { get; set; }

        /// <summary>
        /// The eight user text fields map in order to cudf1 through cudf8. They are strings set to
        /// empty by SetDefaultValues, unlike the twenty lsearch flags, which are bools left false.
        /// </summary>
        [Column("cudf1")]
        [Display(Name = "User Field 1")]
        public virtual string dmeregUserDefinedField1 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedField1' instead.", true)]
        [NotMapped]
        public virtual string _cudf1 { get; set; }

        [Column("cudf2")]
        [Display(Name = "User Field 2")]
        public virtual string dmeregUserDefinedField2 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedField2' instead.", true)]
        [NotMapped]
        public virtual string _cudf2 { get; set; }

        [Column("cudf3")]
        [Display(Name = "User Field 3")]
        public virtual string dmeregUserDefinedField3 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedField3' instead.", true)]
        [NotMapped]
        public virtual string _cudf3 { get; set; }

        [Column("cudf4")]
        [Display(Name = "User Field 4")]
        public virtual string dmeregUserDefinedField4 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedField4' instead.", true)]
        [NotMapped]
        public virtual string _cudf4 { get; set; }

        [Column("cudf5")]
        [Display(Name = "User Field 5")]
        public virtual string dmeregUserDefinedField5 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedField5' instead.", true)]
        [NotMapped]
        public virtual string _cudf5 { get; set; }

        [Column("cudf6")]
        [Display(Name = "User Field 6")]
        public virtual string dmeregUserDefinedField6 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedField6' instead.", true)]
        [NotMapped]
        public virtual string _cudf6 { get; set; }

        [Column("cudf7")]
        [Display(Name = "User Field 7")]
        public virtual string dmeregUserDefinedField7 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedField7' instead.", true)]
        [NotMapped]
        public virtual string _cudf7 { get; set; }

        [Column("cudf8")]
        [Display(Name = "User Field 8")]
        public virtual string dmeregUserDefinedField8 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedField8' instead.", true)]
        [NotMapped]
        public virtual string _cudf8 { get; set; }

        /// <summary>
        /// A plain bool with no link to OnLoanReason. A record can hold a reason while OnLoan is
        /// false, or be on loan with an empty reason.
        /// </summary>
        [Column("onloan")]
        [Display(Name = "On Loan?")]
        public virtual bool OnLoan { get; set; }

        [Obsolete("Use property 'OnLoan' instead.", true)]
        [NotMapped]
        public virtual bool _onloan { get; set; }

        [Column("olreason")]
        [Display(Name = "On Loan Reason")]
        public virtual string OnLoanReason { get; set; }

        [Obsolete("Use property 'OnLoanReason' instead.", true)]
        [NotMapped]
        public virtual string _olreason { get; set; }

        /// <summary>
        /// This flag is independent of RecordStatus. Setting dmeregInactive changes neither
        /// RecordStatus nor RecordStatusType, and setting RecordStatusType to Deleted does not set
        /// this flag.
        /// </summary>
        [Column("inactive")]
        [Display(Name = "Inactive?")]
        public virtual bool dmeregInactive { get; set; }

        [Obsolete("Use property 'dmeregInactive' instead.", true)]
        [NotMapped]
        public virtual bool _inactive { get; set; }

        [Column("iareason")]
        [Display(Name = "Inactive Reason")]
        public virtual string InactiveReason { get; set; }

        [Obsolete("Use property 'InactiveReason' instead.", true)]
        [NotMapped]
        public virtual string _iareason { get; set; }

        [Column("location")]
        [Display(Name = "Equipment Location")]
        public virtual string EquipmentLocation { get; set; }

        [Obsolete("Use property 'EquipmentLocation' instead.", true)]
        [NotMapped]
        public virtual string _location { get; set; }

        [Column("equipcode")]
        [Display(Name = "Equipment Code")]
        public virtual string EquipmentCode { get; set; }

        [Obsolete("Use property 'EquipmentCode' instead.", true)]
        [NotMapped]
        public virtual string _equipcode { get; set; }

        [Column("rfid")]
        [Display(Name = "Radio Frequency Tag No.")]
        public virtual string RadioFrequencyTagNumber { get; set; }

        [Obsolete("Use property 'RadioFrequencyTagNumber' instead.", true)]
        [NotMapped]
        public virtual string _rfid { get; set; }

        /// <summary>
        /// The MTBF and MTTR ratings are strings, not numbers, so no Range check applies.
        /// SetDefaultValues sets both to empty.
        /// </summary>
        [Column("mtbf")]
        [Display(Name = "MTBF Rating")]
        public virtual string MtbfRating { get; set; }

        [Obsolete("Use property 'MtbfRating' instead.", true)]
        [NotMapped]
        public virtual string _mtbf { get; set; }

        [Column("mttr")]
        [Display(Name = "MTTR Rating")]
        public virtual string MttrRating { get; set; }

        [Obsolete("Use property 'MttrRating' instead.", true)]
        [NotMapped]
        public virtual string _mttr { get; set; }

        /// <summary>
        /// Bool with no Display quirks; defaults to false and is copied unless excluded.
        /// </summary>
        [Column("electrreq")]
        [Display(Name = "Electrician Required")]
        public virtual bool ElectricianRequired { get; set; }

        [Obsolete("Use property 'ElectricianRequired' instead.", true)]
        [NotMapped]
        public virtual bool _electrreq { get; set; }

        [Column("softrev")]
        [Display(Name = "Software Revision Level")]
        public virtual string SoftwareRevisionLevel { get; set; }

        [Obsolete("Use property 'SoftwareRevisionLevel' instead.", true)]
        [NotMapped]
        public virtual string _softrev { get; set; }

        [Column("skills")]
        [Display(Name = "Skills")]
        public virtual string dmeregSkills { get; set; }

        [Obsolete("Use property 'dmeregSkills' instead.", true)]
        [NotMapped]
        public virtual string _skills { get; set; }

        [Column("disposal")]
        [Display(Name = "Disposal Requirements")]
        public virtual string DisposalRequirements { get; set; }

        [Obsolete("Use property 'DisposalRequirements' instead.", true)]
        [NotMapped]
        public virtual string _disposal { get; set; }

        /// <summary>
        /// This maps to a string column, not to image bytes. SetDefaultValues sets it to empty.
        /// </summary>
        [Column("image")]
        [Display(Name = "Image")]
        public virtual string Image { get; set; }

        [Obsolete("Use property 'Image' instead.", true)]
        [NotMapped]
        public virtual string _image { get; set; }

        [Column("skillgrp")]
        [Display(Name = "Skill Group")]
        public virtual string SkillGroup { get; set; }

        [Obsolete("Use property 'SkillGroup' instead.", true)]
        [NotMapped]
        public virtual string _skillgrp { get; set; }

        /// <summary>
        /// Range check applies when DataAnnotations validation runs; assigning the property
        /// directly does not enforce it.
        /// </summary>
        [Column("value")]
        [Display(Name = "Maintenance Charge")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaintenanceCharge { get; set; }

        [Obsolete("Use property 'MaintenanceCharge' instead.", true)]
        [NotMapped]
        public virtual decimal _value { get; set; }

        /// <summary>
        /// Shares the -99,999,999,999 to 999,999,999,999 range of the other money columns, and 0 is
        /// its default.
        /// </summary>
        [Column("cost")]
        [Display(Name = "Maintenance Cost")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaintenanceCost { get; set; }

        [Obsolete("Use property 'MaintenanceCost' instead.", true)]
        [NotMapped]
        public virtual decimal _cost { get; set; }

        [Column("prodtype")]
        [Display(Name = "Product Type")]
        public virtual string dmeregProductType { get; set; }

        [Obsolete("Use property 'dmeregProductType' instead.", true)]
        [NotMapped]
        public virtual string _prodtype { get; set; }

        /// <summary>
        /// The twenty search fields all share one display name, so only the property or column name
        /// tells them apart.
        /// </summary>
        [Column("lsearch1")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField1 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField1' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch1 { get; set; }

        /// <summary>
        /// Every search flag from 2 onward repeats the pattern of flag 1: a bool column lsearchN,
        /// default false, copied unless excluded.
        /// </summary>
        [Column("lsearch2")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField2 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField2' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch2 { get; set; }

        [Column("lsearch3")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField3 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField3' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch3 { get; set; }

        [Column("lsearch4")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField4 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField4' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch4 { get; set; }

        [Column("lsearch5")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField5 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField5' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch5 { get; set; }

        [Column("lsearch6")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField6 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField6' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch6 { get; set; }

        [Column("lsearch7")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField7 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField7' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch7 { get; set; }

        [Column("lsearch8")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField8 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField8' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch8 { get; set; }

        [Column("lsearch9")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField9 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField9' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch9 { get; set; }

        [Column("lsearch10")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField10 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField10' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch10 { get; set; }

        [Column("lsearch11")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField11 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField11' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch11 { get; set; }

        [Column("lsearch12")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField12 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField12' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch12 { get; set; }

        [Column("lsearch13")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField13 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField13' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch13 { get; set; }

        [Column("lsearch14")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField14 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField14' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch14 { get; set; }

        [Column("lsearch15")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField15 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField15' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch15 { get; set; }

        [Column("lsearch16")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField16 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField16' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch16 { get; set; }

        [Column("lsearch17")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField17 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField17' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch17 { get; set; }

        [Column("lsearch18")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField18 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField18' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch18 { get; set; }

        [Column("lsearch19")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField19 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField19' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch19 { get; set; }

        [Column("lsearch20")]
        [Display(Name = "User Defined Search Field")]
        public virtual bool dmeregUserDefinedSearchField20 { get; set; }

        [Obsolete("Use property 'dmeregUserDefinedSearchField20' instead.", true)]
        [NotMapped]
        public virtual bool _lsearch20 { get; set; }

        /// <summary>
        /// Hours are a decimal with the same wide range as the money fields, so fractional values
        /// such as 1.5 pass.
        /// </summary>
        [Column("manhours")]
        [Display(Name = "manhours")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal dmeregManHours { get; set; }

        [Obsolete("Use property 'dmeregManHours' instead.", true)]
        [NotMapped]
        public virtual decimal _manhours { get; set; }

        /// <summary>
        /// Stored as a decimal, so fractional values pass the range check as well.
        /// </summary>
        [Column("manreq")]
        [Display(Name = "manreq")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal dmeregStaffRequired { get; set; }

        [Obsolete("Use property 'dmeregStaffRequired' instead.", true)]
        [NotMapped]
        public virtual decimal _manreq { get; set; }

        /// <summary>
        /// Free text set to empty by SetDefaultValues. Nothing in this class relates it to the
        /// service interval or the due dates.
        /// </summary>
        [Column("servsched")]
        [Display(Name = "Service Schedule")]
        public virtual string ServiceSchedule { get; set; }

        [Obsolete("Use property 'ServiceSchedule' instead.", true)]
        [NotMapped]
        public virtual string _servsched { get; set; }

        /// <summary>
        /// The start and end dates are separate nullable columns. This class does not compare them,
        /// so an end before a start is accepted here.
        /// </summary>
        [Column("tpmsdate")]
        [Display(Name = "Third Party Maintenance Start")]
        public virtual DateTime? ThirdPartyMaintenanceStart { get; set; }

        [Obsolete("Use property 'ThirdPartyMaintenanceStart' instead.", true)]
        [NotMapped]
        public virtual DateTime? _tpmsdate { get; set; }

        [Column("tpmedate")]
        [Display(Name = "Third Party Maintenance End")]
        public virtual DateTime? ThirdPartyMaintenanceEnd { get; set; }

        [Obsolete("Use property 'ThirdPartyMaintenanceEnd' instead.", true)]
        [NotMapped]
        public virtual DateTime? _tpmedate { get; set; }

        [Column("tpmref")]
        [Display(Name = "Third Party Maintenance Ref.")]
        public virtual string ThirdPartyMaintenanceReference { get; set; }

        [Obsolete("Use property 'ThirdPartyMaintenanceReference' instead.", true)]
        [NotMapped]
        public virtual string _tpmref { get; set; }

        /// <summary>
        /// Supplier id int, 0 by default, copied together with the other third-party fields only if
        /// each is included.
        /// </summary>
        [Column("tpmsid")]
        [Display(Name = "Third Party Supplier ID")]
        public virtual int ThirdPartySupplierId { get; set; }

        [Obsolete("Use property 'ThirdPartySupplierId' instead.", true)]
        [NotMapped]
        public virtual int _tpmsid { get; set; }

        [Column("tpmdesc")]
        [Display(Name = "Third Party Maintenance Desc")]
        public virtual string ThirdPartyMaintenanceDesc { get; set; }

        [Obsolete("Use property 'ThirdPartyMaintenanceDesc' instead.", true)]
        [NotMapped]
        public virtual string _tpmdesc { get; set; }

        [Column("tpminv")]
        [Display(Name = "Third Party Maintenance Inv No")]
        public virtual string ThirdPartyMaintenanceInvNo { get; set; }

        [Obsolete("Use property 'ThirdPartyMaintenanceInvNo' instead.", true)]
        [NotMapped]
        public virtual string _tpminv { get; set; }

        /// <summary>
        /// Same decimal range as the money columns. Like them, the check applies only when
        /// validation runs.
        /// </summary>
        [Column("tpmval")]
        [Display(Name = "Third Party Maintenance Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThirdPartyMaintenanceValue { get; set; }

        [Obsolete("Use property 'ThirdPartyMaintenanceValue' instead.", true)]
        [NotMapped]
        public virtual decimal _tpmval { get; set; }

        [Column("document")]
        [Display(Name = "Originating Document Reference")]
        public virtual string OriginatingDocumentReference { get; set; }

        [Obsolete("Use property 'OriginatingDocumentReference' instead.", true)]
        [NotMapped]
        public virtual string _document { get; set; }

        /// <summary>
        /// Bool that defaults to false. ModelId and ModelCode are separate columns that this class
        /// never ties to this flag.
        /// </summary>
        [Column("ismodel")]
        [Display(Name = "Model Record")]
        public virtual bool ModelRecord { get; set; }

        [Obsolete("Use property 'ModelRecord' instead.", true)]
        [NotMapped]
        public virtual bool _ismodel { get; set; }

        [Column("modelid")]
        [Display(Name = "Model ID")]
        public virtual int ModelId { get; set; }

        [Obsolete("Use property 'ModelId' instead.", true)]
        [NotMapped]
        public virtual int _modelid { get; set; }

        /// <summary>
        /// Text column set to empty by SetDefaultValues, while the int ModelId beside it stays 0.
        /// </summary>
        [Column("modelcode")]
        [Display(Name = "Model Code")]
        public virtual string ModelCode { get; set; }

        [Obsolete("Use property 'ModelCode' instead.", true)]
        [NotMapped]
        public virtual string _modelcode { get; set; }

        [Column("impdoc")]
        [Display(Name = "Imported SOP Document Ref.")]
        public virtual string ImportedSopDocumentReference { get; set; }

        [Obsolete("Use property 'ImportedSopDocumentReference' instead.", true)]
        [NotMapped]
        public virtual string _impdoc { get; set; }

        /// <summary>
        /// No code here derives NextServiceDueDate from LastServiceDate and ServiceIntervalMonths.
        /// Each date is set and copied on its own and starts as null.
        /// </summary>
        [Column("lastserv")]
        [Display(Name = "Last Service Date")]
        public virtual DateTime? LastServiceDate { get; set; }

        [Obsolete("Use property 'LastServiceDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _lastserv { get; set; }

        /// <summary>
        /// Nullable, not defaulted, and copied as is, so a copied record inherits the source's next
        /// due date unless the field is excluded.
        /// </summary>
        [Column("nextserv")]
        [Display(Name = "Next Service Due Date")]
        public virtual DateTime? NextServiceDueDate { get; set; }

        [Obsolete("Use property 'NextServiceDueDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _nextserv { get; set; }

        [Column("eqtype")]
        [Display(Name = "Equipment Type")]
        public virtual string EquipmentType { get; set; }

        [Obsolete("Use property 'EquipmentType' instead.", true)]
        [NotMapped]
        public virtual string _eqtype { get; set; }

        /// <summary>
        /// Location group text, set to empty by SetDefaultValues, distinct from the
        /// EquipmentLocation column.
        /// </summary>
        [Column("locgroup")]
        [Display(Name = "Location Group")]
        public virtual string LocationGroup { get; set; }

        [Obsolete("Use property 'LocationGroup' instead.", true)]
        [NotMapped]
        public virtual string _locgroup { get; set; }

        /// <summary>
        /// Allowed range is -9 to 99; for example 100 or -10 fails validation, and 12 passes. Zero
        /// is within range and is the value a record gets when SetDefaultValues leaves this field
        /// alone.
        /// </summary>
        [Column("servint")]
        [Display(Name = "Service Interval (Months)")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ServiceIntervalMonths { get; set; }

        [Obsolete("Use property 'ServiceIntervalMonths' instead.", true)]
        [NotMapped]
        public virtual decimal _servint { get; set; }

        [Column("servkitseq")]
        [Display(Name = "Service Level Kit Sequence")]
        public virtual string ServiceLevelKitSequence { get; set; }

        [Obsolete("Use property 'ServiceLevelKitSequence' instead.", true)]
        [NotMapped]
        public virtual string _servkitseq { get; set; }

        [Column("lastkit")]
        [Display(Name = "Last Service Level Kit")]
        public virtual string LastServiceLevelKit { get; set; }

        [Obsolete("Use property 'LastServiceLevelKit' instead.", true)]
        [NotMapped]
        public virtual string _lastkit { get; set; }

        /// <summary>
        /// Bool column that defaults to false. Nothing in this class reads it when setting dates.
        /// </summary>
        [Column("planondue")]
        [Display(Name = "Plan On Due Date")]
        public virtual bool PlanOnDueDate { get; set; }

        [Obsolete("Use property 'PlanOnDueDate' instead.", true)]
        [NotMapped]
        public virtual bool _planondue { get; set; }

        /// <summary>
        /// Nullable like the other service dates, left null by SetDefaultValues.
        /// </summary>
        [Column("lastdue")]
        [Display(Name = "Last Service Due Date")]
        public virtual DateTime? LastServiceDueDate { get; set; }

        [Obsolete("Use property 'LastServiceDueDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _lastdue { get; set; }

        /// <summary>
        /// Allowed range is -99 to 999; for example 1000 fails and 0, the value a defaulted record
        /// keeps, passes.
        /// </summary>
        [Column("quantity")]
        [Display(Name = "Quantity Of Items")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityOfItems { get; set; }

        [Obsolete("Use property 'QuantityOfItems' instead.", true)]
        [NotMapped]
        public virtual decimal _quantity { get; set; }

        /// <summary>
        /// Copied by default, so a copied record starts with the same last auto-raised id as its
        /// source unless excluded.
        /// </summary>
        [Column("lastpmid")]
        [Display(Name = "Last Auto Raised PM Id")]
        public virtual int LastAutoRaisedPmId { get; set; }

        [Obsolete("Use property 'LastAutoRaisedPmId' instead.", true)]
        [NotMapped]
        public virtual int _lastpmid { get; set; }

        /// <summary>
        /// Free text set to empty by default. The numeric interval sits in ServiceIntervalMonths
        /// with its own -9 to 99 range, and this class does not relate the two.
        /// </summary>
        [Column("servunit")]
        [Display(Name = "Service Interval Unit")]
        public virtual string ServiceIntervalUnit { get; set; }

        [Obsolete("Use property 'ServiceIntervalUnit' instead.", true)]
        [NotMapped]
        public virtual string _servunit { get; set; }

        /// <summary>
        /// Required as a date; SetDefaultValues fills it, but a record built with the parameterless
        /// constructor keeps DateTime's default value until set.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Same rule as RecordCreationDate; Into never copies it, so a copy keeps the target's own
        /// value.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Required small integer whose meaning is given by RecordStatusType below; 0 is not one of
        /// the known states.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [Obsolete("Use property 'RecordStatus' instead.", true)]
        [NotMapped]
        public virtual short _state { get; set; }
        /// <summary>
        /// Derived view of RecordStatus; it is not a column and is never stored itself.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Reads RecordStatus on every call, so the result always follows the stored code;
            // nothing is cached.
            get
            {
                // The three codes are held in locals rather than written as literals in the tests.
                // With RecordStatus 3, the first two tests fail and the third returns Transaction.
                short activeValue = 1;
                short deletedValue = 2;
                short transactionValue = 3;
                // Mapping read from the stored state: 1 is Active, 2 is Deleted and 3 is
                // Transaction. Any other value, including 0 on a record built without
                // SetDefaultValues, reads as UnknownType.
                if (RecordStatus == activeValue) return RecordStatusTypes.Active;
                else if (RecordStatus == deletedValue) return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionValue) return RecordStatusTypes.Transaction;
                // Reached for 0 and for any code other than 1 to 3. An example is a value of 7
                // copied raw from another record through Into.
                return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written; assigning Transaction or UnknownType leaves
                // RecordStatus as it was. So a record with state 3 stays Transaction until set to
                // Active or Deleted.
                switch (value)
                {
                    // Setting Active after Deleted turns RecordStatus from 2 back to 1. Nothing
                    // else changes with it: dmeregInactive and RecordLastModifiedDate are not
                    // touched.
                    case RecordStatusTypes.Active: RecordStatus = 1; break;
                    // Deleted only changes the stored code to 2, and the getter then reports
                    // Deleted. Nothing in this setter removes the record.
                    case RecordStatusTypes.Deleted: RecordStatus = 2; break;
                }
            }
        }

        #endregion
    }
}
