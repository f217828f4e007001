/*
 * Maps one row of the dmserv table to a class whose properties carry Entity Framework column
 * names, display names, range limits and required flags, and adds helpers for creating and copying
 * such rows. A new record is usually built through the context constructor, which stores the
 * context and then, if asked, runs SetDefaultValues and then SetNewRecordId. RecordStatusType
 * converts between the stored small-integer state and the RecordStatusTypes enum. Copying goes
 * CopyRecord, then optional WithFields or ExceptFields calls, then Into or
 * AsZaltatoServiceContract; the request keeps the source and two lists of Fields members, and Into
 * checks both lists for every property.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;

    /// <summary>
    /// ParentContext, RecordId, NewId, JxNewId and Now are used below but are not declared in this
    /// class, so their behaviour comes from the base class CoreModelClass or its helpers and is not
    /// defined here.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("dmserv")]
    public class ZaltatoServiceContract : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        /// <summary>
        /// Must match the name in the Table attribute and in GetDatabaseTableName. All three are
        /// written out separately, so renaming the table means changing all three.
        /// </summary>
        public override string GetTableName()
        {
            // The same literal appears in the Table attribute and in GetDatabaseTableName;
            // changing only this one would make an instance report a table name that differs from
            // the one the mapping uses.
            return "dmserv";
        }

        /// <summary>
        /// This is the static form, for use when no instance is available. It must return the same
        /// name as GetTableName.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Being static, it can be called on the type, as
            // ZaltatoServiceContract.GetDatabaseTableName(), where no record or context exists
            // yet, whereas GetTableName needs an instance.
            return "dmserv";
        }

        /// <summary>
        /// Sets no defaults. String properties stay null and the record dates stay at DateTime's
        /// default until something assigns them.
        /// </summary>
        public ZaltatoServiceContract()
        {
        }

        /// <summary>
        /// ParentContext is set before either setup step runs, so it is already in place for both.
        /// Defaults are applied before the new record id is assigned. Pass false for both flags to
        /// get an empty record attached to a context, for example one that will be filled by a
        /// copy.
        /// </summary>
        public ZaltatoServiceContract(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // A null parentContext is stored as given, with no check. It matters later, because
            // AsZaltatoServiceContract looks at ParentContext to decide whether to use the context
            // factory or the parameterless constructor.
            ParentContext = parentContext;

            // With setDefaultValues false, every text column stays null, dmservItem and
            // RecordStatus stay 0, and both record dates stay at DateTime's default. RecordStatus
            // 0 is not one of the codes RecordStatusType knows, so such a record reads as
            // UnknownType until a status is assigned.
            if (setDefaultValues) this.SetDefaultValues();

            // With both flags true, the record gets two identifiers from two separate calls:
            // dmservItem from JxNewId inside SetDefaultValues, then RecordId from NewId here. With
            // setRecordNewId false, RecordId keeps whatever the base class gives it.
            if (setRecordNewId) this.SetNewRecordId();
        }

        /// <summary>
        /// Prepares a new contract. The item number is taken from JxNewId, and every text column is
        /// set to an empty string instead of null. Numeric, flag and nullable-date columns are not
        /// set here, so they keep their language defaults: zero, false and null. RecordStatus 1 is
        /// the code that RecordStatusType reads as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            // This runs on every call, so calling SetDefaultValues on an existing record replaces
            // its item number as well as clearing its text fields.
            this.dmservItem = JxNewId();
            // The string assignments run from here down to ContractType. After them, a defaulted
            // record and one built with the parameterless constructor differ in every text
            // property, empty string here and null there, so code that tests for a blank field has
            // to allow for both.
            this.ContactNumber = "";
            this.dmservContractDescription = "";
            this.ScheduleText = "";
            this.dmservStockReference = "";
            this.dmservSerialNumber = "";
            // SiteAddress1 to SiteAddress4 and SitePostCode are cleared together, so a new record
            // holds a blank site address in every part rather than a mix of empty and null lines.
            this.SiteAddress1 = "";
            this.SiteAddress2 = "";
            this.SiteAddress3 = "";
            this.SiteAddress4 = "";
            this.SitePostCode = "";
            // SiteContTel and AccessTimes are stored in the columns contrsite1 and contrsite2.
            this.SiteContTel = "";
            this.AccessTimes = "";
            this.ImageUrl = "";
            // dmservHistoryText starts empty, and nothing in this class appends to it.
            this.dmservHistoryText = "";
            // Only the eight text user fields are reset here. The twenty boolean search fields,
            // dmservUserDefinedSearchField1 to 20, are not mentioned and so start as false.
            this.dmservUserDefinedField1 = "";
            this.dmservUserDefinedField2 = "";
            this.dmservUserDefinedField3 = "";
            this.dmservUserDefinedField4 = "";
            this.dmservUserDefinedField5 = "";
            this.dmservUserDefinedField6 = "";
            this.dmservUserDefinedField7 = "";
            this.dmservUserDefinedField8 = "";
            // dmservSlaProfile and dmservServiceArea are plain strings; nothing here checks them
            // against any list of profiles or areas.
            this.dmservSlaProfile = "";
            this.dmservServiceArea = "";
            this.SpecialInstructions = "";
            this.dmservCustomerReference = "";
            // The four costing strings are cleared, but the matching number dmservCostingLineId is
            // a decimal that this method does not touch, so it starts at 0.
            this.dmservCostingJob = "";
            this.dmservCostingPhase = "";
            this.dmservCostingCostCode = "";
            this.dmservCostingLine = "";
            this.dmservBillingPriority = "";
            // dmservRegion, dmservTerritory, dmservDespatchMethod and dmservRoute map to the
            // columns dm_region, dm_terrtry, dm_desp and dm_route.
            this.dmservRegion = "";
            this.dmservTerritory = "";
            this.dmservDespatchMethod = "";
            this.dmservRoute = "";
            // dmservNominalProject, dmservNominalDepartment and dmservCostCentre map to
            // dm_project, dm_job and dm_analsys, so the department property is the one stored in
            // dm_job.
            this.dmservNominalProject = "";
            this.dmservNominalDepartment = "";
            this.dmservCostCentre = "";
            // As with costing, the four revenue strings are cleared while dmservRevenueLineId, a
            // decimal, is left at 0.
            this.dmservRevenueJob = "";
            this.dmservRevenuePhase = "";
            this.dmservRevenueCostCode = "";
            this.dmservRevenueLine = "";
            // dmservBillTo, BillingBasis and ContractType are free text; an empty string is what a
            // new record holds until a caller assigns a code.
            this.dmservBillTo = "";
            this.BillingBasis = "";
            // ContractType is the last string set. Multiplier is among the decimals left at 0,
            // which lies inside its validation range of -9999 to 99999, so a new record passes
            // that check without the value being set.
            this.ContractType = "";
            // Now is called once for each date, so the two timestamps come from separate calls and
            // are not guaranteed to be identical.
            this.RecordCreationDate = this.Now();
            // Only RecordCreationDate and RecordLastModifiedDate are set here. The separate
            // nullable columns dmservCreatedOn and dmservChangedOn stay null on a new record, and
            // no code in this class later updates RecordLastModifiedDate.
            this.RecordLastModifiedDate = this.Now();
            // Must be a code that RecordStatusType recognises. 1 gives Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Assigns RecordId from NewId. It is separate from SetDefaultValues so that the
        /// constructor flags can control each step independently.
        /// </summary>
        public void SetNewRecordId()
        {
            // Each call overwrites RecordId with the next value from NewId. There is no check for
            // a record that already has an id, so calling it on a loaded record gives that record
            // a new one.
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a copy request with this record as the source. Nothing is copied until Into or
        /// AsZaltatoServiceContract is called on the request.
        /// </summary>
        public ZaltatoServiceContractCopyRecordRequest CopyRecord()
        {
            // Every call creates a fresh request with empty include and exclude lists, so field
            // choices made on one request do not carry over to the next.
            return new ZaltatoServiceContractCopyRecordRequest(this);
        }

        // Item
        [System.ComponentModel.DataAnnotations.Schema.Column("servid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Item")]
        public virtual System.Int32 dmservItem { get; set; }
        /// <summary>
        /// Each underscore-prefixed twin carries the raw column name. Obsolete with error set to
        /// true makes any use of it fail at compile time and points to the mapped property instead.
        /// NotMapped keeps Entity Framework from treating it as a second column.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservItem' instead.", true)]
        public virtual System.Int32 _servid { get; set; }

        // Contact Number
        [System.ComponentModel.DataAnnotations.Schema.Column("contractno")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Contact Number")]
        public virtual System.String ContactNumber { get; set; }
        /// <summary>
        /// ContactNumber is stored in contractno. It is one of the strings SetDefaultValues
        /// empties, and Into copies it under Fields.ContactNumber.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'ContactNumber' instead.", true)]
        public virtual System.String _contractno { get; set; }

        // Contact ID
        [System.ComponentModel.DataAnnotations.Schema.Column("contid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "contid")]
        public virtual System.Int32 dmservContactId { get; set; }
        /// <summary>
        /// dmservContactId is an Int32 in column contid. No code here assigns it, so it is 0 on a
        /// new record until a caller sets it; Into copies it under Fields.dmservContactId.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservContactId' instead.", true)]
        public virtual System.Int32 _contid { get; set; }

        // Discount
        [System.ComponentModel.DataAnnotations.Schema.Column("discper")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Contract Discount")]
        [System.ComponentModel.DataAnnotations.Range(typeof(System.Decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal ContractDiscountPercentage { get; set; }
        /// <summary>
        /// The Range limits are parsed as decimals and checked only by DataAnnotations validation,
        /// not when the property is assigned. Here -99999 passes validation and -100000 does not.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'ContractDiscountPercentage' instead.", true)]
        public virtual System.Decimal _discper { get; set; }

        // Contract Description
        [System.ComponentModel.DataAnnotations.Schema.Column("contrdesc")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Contact Description")]
        public virtual System.String dmservContractDescription { get; set; }
        /// <summary>
        /// dmservContractDescription is held in contrdesc and emptied by SetDefaultValues; Into
        /// copies it under Fields.dmservContractDescription.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservContractDescription' instead.", true)]
        public virtual System.String _contrdesc { get; set; }

        // Start Date
        [System.ComponentModel.DataAnnotations.Schema.Column("startdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Start Date")]
        public virtual System.Nullable<System.DateTime> dmservStartDate { get; set; }
        /// <summary>
        /// dmservStartDate is nullable, so null means no start date. Into copies the value as it
        /// is, which means copying from a source whose start date is null clears the target's start
        /// date.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservStartDate' instead.", true)]
        public virtual System.Nullable<System.DateTime> _startdate { get; set; }

        // Renewal Date
        [System.ComponentModel.DataAnnotations.Schema.Column("renewdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Renewal Date")]
        public virtual System.Nullable<System.DateTime> RenewalDate { get; set; }
        /// <summary>
        /// RenewalDate is also nullable and independent of dmservStartDate: nothing in this class
        /// checks that one comes after the other or derives one from the other.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'RenewalDate' instead.", true)]
        public virtual System.Nullable<System.DateTime> _renewdate { get; set; }

        // Schedule
        [System.ComponentModel.DataAnnotations.Schema.Column("schedule")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Schedule Text")]
        public virtual System.String ScheduleText { get; set; }
        /// <summary>
        /// ScheduleText lives in column schedule as one plain string, and nothing in this class
        /// parses what it contains.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'ScheduleText' instead.", true)]
        public virtual System.String _schedule { get; set; }

        // Part Code
        [System.ComponentModel.DataAnnotations.Schema.Column("pstk")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Part Code")]
        public virtual System.String dmservStockReference { get; set; }
        /// <summary>
        /// dmservStockReference uses column pstk and is shown as Part Code; SetDefaultValues
        /// empties it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservStockReference' instead.", true)]
        public virtual System.String _pstk { get; set; }

        // Serial Number
        [System.ComponentModel.DataAnnotations.Schema.Column("serialno")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Serial Number")]
        public virtual System.String dmservSerialNumber { get; set; }
        /// <summary>
        /// dmservSerialNumber is stored in serialno as text, so a value with leading zeros such as
        /// 00123 keeps them.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservSerialNumber' instead.", true)]
        public virtual System.String _serialno { get; set; }

        // Invoice Number
        [System.ComponentModel.DataAnnotations.Schema.Column("invno")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Invoice Number")]
        [System.ComponentModel.DataAnnotations.Range(typeof(System.Decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal InvoiceNumber { get; set; }
        /// <summary>
        /// Validation accepts -999999 to 9999999. The same limits apply to DeliveryNote.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'InvoiceNumber' instead.", true)]
        public virtual System.Decimal _invno { get; set; }

        // Delivery Note
        [System.ComponentModel.DataAnnotations.Schema.Column("delnote")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Delivery Note")]
        [System.ComponentModel.DataAnnotations.Range(typeof(System.Decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal DeliveryNote { get; set; }
        /// <summary>
        /// Under these limits a DeliveryNote of 9999999 passes validation and 10000000 fails. Being
        /// a decimal, a value such as 12.5 also passes the range check.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeliveryNote' instead.", true)]
        public virtual System.Decimal _delnote { get; set; }

        // Value
        [System.ComponentModel.DataAnnotations.Schema.Column("value")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Contract Value")]
        [System.ComponentModel.DataAnnotations.Range(typeof(System.Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal ContractValue { get; set; }
        /// <summary>
        /// Validation accepts -99999999999 to 999999999999. ContractCost, dmservManHours and
        /// dmservStaffRequired use the same limits.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'ContractValue' instead.", true)]
        public virtual System.Decimal _value { get; set; }

        // Contract Owner
        [System.ComponentModel.DataAnnotations.Schema.Column("ownerid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ownerid")]
        public virtual System.Int32 dmservOwnerId { get; set; }
        /// <summary>
        /// dmservOwnerId is an Int32 in ownerid and starts at 0 on a new record; Into copies it, so
        /// a copied contract keeps the source's owner unless Fields.dmservOwnerId is excluded.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservOwnerId' instead.", true)]
        public virtual System.Int32 _ownerid { get; set; }

        // Contract Creator
        [System.ComponentModel.DataAnnotations.Schema.Column("createdid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "createdid")]
        public virtual System.Int32 dmservCreatedId { get; set; }
        /// <summary>
        /// dmservCreatedId, column createdid, is copied in the same way as the owner id, so a
        /// copied record reports the source's creator unless Fields.dmservCreatedId is excluded.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservCreatedId' instead.", true)]
        public virtual System.Int32 _createdid { get; set; }

        // Signatory ID
        [System.ComponentModel.DataAnnotations.Schema.Column("sigid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "sigid")]
        public virtual System.Int32 SignatoryId { get; set; }
        /// <summary>
        /// SignatoryId is stored in sigid, starts at 0, and is not set by SetDefaultValues.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'SignatoryId' instead.", true)]
        public virtual System.Int32 _sigid { get; set; }

        // Contract Group
        [System.ComponentModel.DataAnnotations.Schema.Column("sgroupid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "sgroupid")]
        public virtual System.Int32 ContractGroupId { get; set; }
        /// <summary>
        /// ContractGroupId is stored in sgroupid as a plain Int32; this class has no navigation
        /// property for it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'ContractGroupId' instead.", true)]
        public virtual System.Int32 _sgroupid { get; set; }

        // Site Address 1
        [System.ComponentModel.DataAnnotations.Schema.Column("contradd1")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Site Address 1")]
        public virtual System.String SiteAddress1 { get; set; }
        /// <summary>
        /// SiteAddress1 uses column contradd1, and the four address lines follow the numbering of
        /// their columns, contradd1 to contradd4.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'SiteAddress1' instead.", true)]
        public virtual System.String _contradd1 { get; set; }

        // Site Address 2
        [System.ComponentModel.DataAnnotations.Schema.Column("contradd2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Site Address 2")]
        public virtual System.String SiteAddress2 { get; set; }
        /// <summary>
        /// SiteAddress2, column contradd2, is emptied by SetDefaultValues and copied under
        /// Fields.SiteAddress2.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'SiteAddress2' instead.", true)]
        public virtual System.String _contradd2 { get; set; }

        // Site Address 3
        [System.ComponentModel.DataAnnotations.Schema.Column("contradd3")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Site Address 3")]
        public virtual System.String SiteAddress3 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'SiteAddress3' instead.", true)]
        public virtual System.String _contradd3 { get; set; }

        // Site Address 4
        [System.ComponentModel.DataAnnotations.Schema.Column("contradd4")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Site Address 4")]
        public virtual System.String SiteAddress4 { get; set; }
        /// <summary>
        /// SiteAddress4 is the last address line, in contradd4; the post code is kept separately in
        /// SitePostCode.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'SiteAddress4' instead.", true)]
        public virtual System.String _contradd4 { get; set; }

        // Site PostCode
        [System.ComponentModel.DataAnnotations.Schema.Column("contrpcode")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Site Post Code")]
        public virtual System.String SitePostCode { get; set; }
        /// <summary>
        /// SitePostCode is stored in contrpcode as free text, and no format is checked in this
        /// class.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'SitePostCode' instead.", true)]
        public virtual System.String _contrpcode { get; set; }

        // Site Cont/Tel
        [System.ComponentModel.DataAnnotations.Schema.Column("contrsite1")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Site Cont / Tel.")]
        public virtual System.String SiteContTel { get; set; }
        /// <summary>
        /// SiteContTel is held in column contrsite1, the first of two site columns; AccessTimes
        /// uses the second.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'SiteContTel' instead.", true)]
        public virtual System.String _contrsite1 { get; set; }

        // Access Times
        [System.ComponentModel.DataAnnotations.Schema.Column("contrsite2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Access Times")]
        public virtual System.String AccessTimes { get; set; }
        /// <summary>
        /// AccessTimes is free text in contrsite2. It is the first member of Fields and so the
        /// first field Into tests.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'AccessTimes' instead.", true)]
        public virtual System.String _contrsite2 { get; set; }

        // InDevelopment
        [System.ComponentModel.DataAnnotations.Schema.Column("isdevelop")]
        [System.ComponentModel.DataAnnotations.Display(Name = "In Development?")]
        public virtual System.Boolean InactiveContract { get; set; }
        /// <summary>
        /// InactiveContract is stored in column isdevelop and shown as In Development?. It starts
        /// as false and is copied by Into under Fields.InactiveContract.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'InactiveContract' instead.", true)]
        public virtual System.Boolean _isdevelop { get; set; }

        // Image
        [System.ComponentModel.DataAnnotations.Schema.Column("image")]
        [System.ComponentModel.DataAnnotations.Display(Name = "image")]
        public virtual System.String ImageUrl { get; set; }
        /// <summary>
        /// ImageUrl, column image, holds only a string; nothing in this class loads or checks what
        /// it refers to.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'ImageUrl' instead.", true)]
        public virtual System.String _image { get; set; }

        // History Text
        [System.ComponentModel.DataAnnotations.Schema.Column("histtext")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Contract Change History")]
        public virtual System.String dmservHistoryText { get; set; }
        /// <summary>
        /// dmservHistoryText is copied whole by Into, so a full copy replaces the target's history
        /// text with the source's instead of adding to it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservHistoryText' instead.", true)]
        public virtual System.String _histtext { get; set; }

        // UserDefinedField 1
        [System.ComponentModel.DataAnnotations.Schema.Column("cudf1")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Field 1")]
        public virtual System.String dmservUserDefinedField1 { get; set; }
        /// <summary>
        /// The eight user fields, dmservUserDefinedField1 to 8, map to cudf1 to cudf8, and
        /// SetDefaultValues empties all of them.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedField1' instead.", true)]
        public virtual System.String _cudf1 { get; set; }

        // UserDefinedField 2
        [System.ComponentModel.DataAnnotations.Schema.Column("cudf2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Field 2")]
        public virtual System.String dmservUserDefinedField2 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedField2' instead.", true)]
        public virtual System.String _cudf2 { get; set; }

        // UserDefinedField 3
        [System.ComponentModel.DataAnnotations.Schema.Column("cudf3")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Field 3")]
        public virtual System.String dmservUserDefinedField3 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedField3' instead.", true)]
        public virtual System.String _cudf3 { get; set; }

        // UserDefinedField 4
        [System.ComponentModel.DataAnnotations.Schema.Column("cudf4")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Field 4")]
        public virtual System.String dmservUserDefinedField4 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedField4' instead.", true)]
        public virtual System.String _cudf4 { get; set; }

        // UserDefinedField 5
        [System.ComponentModel.DataAnnotations.Schema.Column("cudf5")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Field 5")]
        public virtual System.String dmservUserDefinedField5 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedField5' instead.", true)]
        public virtual System.String _cudf5 { get; set; }

        // UserDefinedField 6
        [System.ComponentModel.DataAnnotations.Schema.Column("cudf6")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Field 6")]
        public virtual System.String dmservUserDefinedField6 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedField6' instead.", true)]
        public virtual System.String _cudf6 { get; set; }

        // UserDefinedField 7
        [System.ComponentModel.DataAnnotations.Schema.Column("cudf7")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Field 7")]
        public virtual System.String dmservUserDefinedField7 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedField7' instead.", true)]
        public virtual System.String _cudf7 { get; set; }

        // UserDefinedField 8
        [System.ComponentModel.DataAnnotations.Schema.Column("cudf8")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Field 8")]
        public virtual System.String dmservUserDefinedField8 { get; set; }
        /// <summary>
        /// dmservUserDefinedField8 is the last text user field; the boolean search fields that
        /// follow form a separate set with their own columns.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedField8' instead.", true)]
        public virtual System.String _cudf8 { get; set; }

        // UserDefinedSearchField 1
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch1")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField1 { get; set; }
        /// <summary>
        /// The search fields are booleans in columns lsearch1 to lsearch20. SetDefaultValues leaves
        /// them all false, and Into copies each one under its own Fields member.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField1' instead.", true)]
        public virtual System.Boolean _lsearch1 { get; set; }

        // UserDefinedSearchField 2
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField2 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField2' instead.", true)]
        public virtual System.Boolean _lsearch2 { get; set; }

        // UserDefinedSearchField 3
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch3")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField3 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField3' instead.", true)]
        public virtual System.Boolean _lsearch3 { get; set; }

        // UserDefinedSearchField 4
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch4")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField4 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField4' instead.", true)]
        public virtual System.Boolean _lsearch4 { get; set; }

        // UserDefinedSearchField 5
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch5")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField5 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField5' instead.", true)]
        public virtual System.Boolean _lsearch5 { get; set; }

        // UserDefinedSearchField 6
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch6")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField6 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField6' instead.", true)]
        public virtual System.Boolean _lsearch6 { get; set; }

        // UserDefinedSearchField 7
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch7")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField7 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField7' instead.", true)]
        public virtual System.Boolean _lsearch7 { get; set; }

        // UserDefinedSearchField 8
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch8")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField8 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField8' instead.", true)]
        public virtual System.Boolean _lsearch8 { get; set; }

        // UserDefinedSearchField 9
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch9")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField9 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField9' instead.", true)]
        public virtual System.Boolean _lsearch9 { get; set; }

        // UserDefinedSearchField 10
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch10")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField10 { get; set; }
        /// <summary>
        /// Because Fields is sorted by name, the member for this tenth flag comes straight after
        /// dmservUserDefinedSearchField1, so in Into the tenth flag is tested second.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField10' instead.", true)]
        public virtual System.Boolean _lsearch10 { get; set; }

        // UserDefinedSearchField 11
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch11")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField11 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField11' instead.", true)]
        public virtual System.Boolean _lsearch11 { get; set; }

        // UserDefinedSearchField 12
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch12")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField12 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField12' instead.", true)]
        public virtual System.Boolean _lsearch12 { get; set; }

        // UserDefinedSearchField 13
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch13")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField13 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField13' instead.", true)]
        public virtual System.Boolean _lsearch13 { get; set; }

        // UserDefinedSearchField 14
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch14")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField14 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField14' instead.", true)]
        public virtual System.Boolean _lsearch14 { get; set; }

        // UserDefinedSearchField 15
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch15")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField15 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField15' instead.", true)]
        public virtual System.Boolean _lsearch15 { get; set; }

        // UserDefinedSearchField 16
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch16")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField16 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField16' instead.", true)]
        public virtual System.Boolean _lsearch16 { get; set; }

        // UserDefinedSearchField 17
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch17")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField17 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField17' instead.", true)]
        public virtual System.Boolean _lsearch17 { get; set; }

        // UserDefinedSearchField 18
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch18")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField18 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField18' instead.", true)]
        public virtual System.Boolean _lsearch18 { get; set; }

        // UserDefinedSearchField 19
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch19")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField19 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField19' instead.", true)]
        public virtual System.Boolean _lsearch19 { get; set; }

        // UserDefinedSearchField 20
        [System.ComponentModel.DataAnnotations.Schema.Column("lsearch20")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Defined Search Field")]
        public virtual System.Boolean dmservUserDefinedSearchField20 { get; set; }
        /// <summary>
        /// dmservUserDefinedSearchField20 is the last flag; in the Fields enum it sits between
        /// search fields 2 and 3.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservUserDefinedSearchField20' instead.", true)]
        public virtual System.Boolean _lsearch20 { get; set; }

        // SLA Profile
        [System.ComponentModel.DataAnnotations.Schema.Column("slaprofile")]
        [System.ComponentModel.DataAnnotations.Display(Name = "SLA Profile")]
        public virtual System.String dmservSlaProfile { get; set; }
        /// <summary>
        /// dmservSlaProfile is stored in slaprofile as a string, and SetDefaultValues empties it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservSlaProfile' instead.", true)]
        public virtual System.String _slaprofile { get; set; }

        // Service Area
        [System.ComponentModel.DataAnnotations.Schema.Column("servarea")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Service Area")]
        public virtual System.String dmservServiceArea { get; set; }
        /// <summary>
        /// dmservServiceArea uses column servarea.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservServiceArea' instead.", true)]
        public virtual System.String _servarea { get; set; }

        // Cost
        [System.ComponentModel.DataAnnotations.Schema.Column("cost")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Contract Cost")]
        [System.ComponentModel.DataAnnotations.Range(typeof(System.Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal ContractCost { get; set; }
        /// <summary>
        /// ContractCost shares ContractValue's limits: 1234567.89 passes, and 1000000000000 fails
        /// because it is above 999999999999. Nothing in this class compares cost with value.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'ContractCost' instead.", true)]
        public virtual System.Decimal _cost { get; set; }

        // Changed On
        [System.ComponentModel.DataAnnotations.Schema.Column("changedon")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Changed On")]
        public virtual System.Nullable<System.DateTime> dmservChangedOn { get; set; }
        /// <summary>
        /// dmservChangedOn is a nullable date, separate from the required RecordLastModifiedDate; a
        /// new record has it as null.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservChangedOn' instead.", true)]
        public virtual System.Nullable<System.DateTime> _changedon { get; set; }

        // Created On
        [System.ComponentModel.DataAnnotations.Schema.Column("createdon")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Created On")]
        public virtual System.Nullable<System.DateTime> dmservCreatedOn { get; set; }
        /// <summary>
        /// dmservCreatedOn is likewise nullable and separate from RecordCreationDate, and only
        /// RecordCreationDate is set by SetDefaultValues.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservCreatedOn' instead.", true)]
        public virtual System.Nullable<System.DateTime> _createdon { get; set; }

        // ManHours
        [System.ComponentModel.DataAnnotations.Schema.Column("manhours")]
        [System.ComponentModel.DataAnnotations.Display(Name = "manhours")]
        [System.ComponentModel.DataAnnotations.Range(typeof(System.Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal dmservManHours { get; set; }
        /// <summary>
        /// dmservManHours is a decimal, so fractional hours such as 7.5 are stored exactly and pass
        /// validation.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservManHours' instead.", true)]
        public virtual System.Decimal _manhours { get; set; }

        // Staff Required
        [System.ComponentModel.DataAnnotations.Schema.Column("manreq")]
        [System.ComponentModel.DataAnnotations.Display(Name = "manreq")]
        [System.ComponentModel.DataAnnotations.Range(typeof(System.Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal dmservStaffRequired { get; set; }
        /// <summary>
        /// dmservStaffRequired is also a decimal, in column manreq, so validation accepts fractions
        /// such as 1.5 as long as they lie within its range.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservStaffRequired' instead.", true)]
        public virtual System.Decimal _manreq { get; set; }

        // SpecialInstructions
        [System.ComponentModel.DataAnnotations.Schema.Column("specreq")]
        [System.ComponentModel.DataAnnotations.Display(Name = "specreq")]
        public virtual System.String SpecialInstructions { get; set; }
        /// <summary>
        /// SpecialInstructions is stored in specreq, and its Display name is the column name
        /// itself.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'SpecialInstructions' instead.", true)]
        public virtual System.String _specreq { get; set; }

        // Order Reference
        [System.ComponentModel.DataAnnotations.Schema.Column("porder")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Purchase Order Reference")]
        public virtual System.String dmservCustomerReference { get; set; }
        /// <summary>
        /// dmservCustomerReference is stored in porder. RequirePoOnHelpdeskCall is a separate flag,
        /// and no code in this class checks this reference against it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservCustomerReference' instead.", true)]
        public virtual System.String _porder { get; set; }

        // Costing Job
        [System.ComponentModel.DataAnnotations.Schema.Column("jjob")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Costing Job")]
        public virtual System.String dmservCostingJob { get; set; }
        /// <summary>
        /// The costing group is four strings, dmservCostingJob, Phase, CostCode and Line, in
        /// columns jjob, jphase, jccode and jline, plus the decimal dmservCostingLineId in jid.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservCostingJob' instead.", true)]
        public virtual System.String _jjob { get; set; }

        // Costing Phase
        [System.ComponentModel.DataAnnotations.Schema.Column("jphase")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Costing Phase")]
        public virtual System.String dmservCostingPhase { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservCostingPhase' instead.", true)]
        public virtual System.String _jphase { get; set; }

        // Costing Cost Code
        [System.ComponentModel.DataAnnotations.Schema.Column("jccode")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Costing Cost Code")]
        public virtual System.String dmservCostingCostCode { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservCostingCostCode' instead.", true)]
        public virtual System.String _jccode { get; set; }

        // Costing Line
        [System.ComponentModel.DataAnnotations.Schema.Column("jline")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Costing Line")]
        public virtual System.String dmservCostingLine { get; set; }
        /// <summary>
        /// dmservCostingLine is a string while dmservCostingLineId is a number. Into treats them as
        /// separate fields, so copying one does not bring the other.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservCostingLine' instead.", true)]
        public virtual System.String _jline { get; set; }

        // Costing Line Id
        [System.ComponentModel.DataAnnotations.Schema.Column("jid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Costing Line Id")]
        [System.ComponentModel.DataAnnotations.Range(typeof(System.Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal dmservCostingLineId { get; set; }
        /// <summary>
        /// Although it is an id, it is stored as a decimal. Validation accepts -999999999 to
        /// 9999999999, which is the same range as dmservRevenueLineId.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservCostingLineId' instead.", true)]
        public virtual System.Decimal _jid { get; set; }

        // Contract Multiplier
        [System.ComponentModel.DataAnnotations.Schema.Column("multiplier")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Contract Multiplier")]
        [System.ComponentModel.DataAnnotations.Range(typeof(System.Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal Multiplier { get; set; }
        /// <summary>
        /// Validation accepts -9999 to 99999.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'Multiplier' instead.", true)]
        public virtual System.Decimal _multiplier { get; set; }

        // Billing Priority
        [System.ComponentModel.DataAnnotations.Schema.Column("priorty")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Billing Priority")]
        public virtual System.String dmservBillingPriority { get; set; }
        /// <summary>
        /// dmservBillingPriority is a string in column priorty, not a number, so any comparison of
        /// two priorities is a text comparison, in which "10" sorts before "9".
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservBillingPriority' instead.", true)]
        public virtual System.String _priorty { get; set; }

        // PO Required
        [System.ComponentModel.DataAnnotations.Schema.Column("poreq")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Helpdesk PO Required")]
        public virtual System.Boolean RequirePoOnHelpdeskCall { get; set; }
        /// <summary>
        /// RequirePoOnHelpdeskCall is stored in poreq and starts false on a new record.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'RequirePoOnHelpdeskCall' instead.", true)]
        public virtual System.Boolean _poreq { get; set; }

        // Dim1
        [System.ComponentModel.DataAnnotations.Schema.Column("dm_region")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Region")]
        public virtual System.String dmservRegion { get; set; }
        /// <summary>
        /// The four dimension columns start with dm_: dmservRegion here, then territory, despatch
        /// method and route.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservRegion' instead.", true)]
        public virtual System.String _dm_region { get; set; }

        // Dim2
        [System.ComponentModel.DataAnnotations.Schema.Column("dm_terrtry")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Territory")]
        public virtual System.String dmservTerritory { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservTerritory' instead.", true)]
        public virtual System.String _dm_terrtry { get; set; }

        // Dim3
        [System.ComponentModel.DataAnnotations.Schema.Column("dm_desp")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Despatch Method")]
        public virtual System.String dmservDespatchMethod { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservDespatchMethod' instead.", true)]
        public virtual System.String _dm_desp { get; set; }

        // Dim4
        [System.ComponentModel.DataAnnotations.Schema.Column("dm_route")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Route")]
        public virtual System.String dmservRoute { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservRoute' instead.", true)]
        public virtual System.String _dm_route { get; set; }

        // Project
        [System.ComponentModel.DataAnnotations.Schema.Column("dm_project")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Nominal Project")]
        public virtual System.String dmservNominalProject { get; set; }
        /// <summary>
        /// dmservNominalProject uses dm_project and is emptied by SetDefaultValues.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservNominalProject' instead.", true)]
        public virtual System.String _dm_project { get; set; }

        // Department
        [System.ComponentModel.DataAnnotations.Schema.Column("dm_job")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Nominal Department")]
        public virtual System.String dmservNominalDepartment { get; set; }
        /// <summary>
        /// dmservNominalDepartment is stored in column dm_job.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservNominalDepartment' instead.", true)]
        public virtual System.String _dm_job { get; set; }

        // CostCentre
        [System.ComponentModel.DataAnnotations.Schema.Column("dm_analsys")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Cost Centre")]
        public virtual System.String dmservCostCentre { get; set; }
        /// <summary>
        /// dmservCostCentre is stored in column dm_analsys.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservCostCentre' instead.", true)]
        public virtual System.String _dm_analsys { get; set; }

        // Revenue Job
        [System.ComponentModel.DataAnnotations.Schema.Column("rjob")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Revenue Job")]
        public virtual System.String dmservRevenueJob { get; set; }
        /// <summary>
        /// The revenue group mirrors the costing group, with four strings in rjob, rphase, rccode
        /// and rline and the decimal dmservRevenueLineId in rid.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservRevenueJob' instead.", true)]
        public virtual System.String _rjob { get; set; }

        // Revenue Phase
        [System.ComponentModel.DataAnnotations.Schema.Column("rphase")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Revenue Phase")]
        public virtual System.String dmservRevenuePhase { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservRevenuePhase' instead.", true)]
        public virtual System.String _rphase { get; set; }

        // Revenue Cost Code
        [System.ComponentModel.DataAnnotations.Schema.Column("rccode")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Revenue Cost Code")]
        public virtual System.String dmservRevenueCostCode { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservRevenueCostCode' instead.", true)]
        public virtual System.String _rccode { get; set; }

        // Revenue Line
        [System.ComponentModel.DataAnnotations.Schema.Column("rline")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Revenue Line")]
        public virtual System.String dmservRevenueLine { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservRevenueLine' instead.", true)]
        public virtual System.String _rline { get; set; }

        // Revenue Line Id
        [System.ComponentModel.DataAnnotations.Schema.Column("rid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Revenue Line Id")]
        [System.ComponentModel.DataAnnotations.Range(typeof(System.Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal dmservRevenueLineId { get; set; }
        /// <summary>
        /// For dmservRevenueLineId, 9999999999 passes validation and 10000000000 fails; at the
        /// other end -999999999 passes and -1000000000 fails.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservRevenueLineId' instead.", true)]
        public virtual System.Decimal _rid { get; set; }

        // Reseller
        [System.ComponentModel.DataAnnotations.Schema.Column("resellerid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Reseller ID")]
        public virtual System.Int32 dmservResellerId { get; set; }
        /// <summary>
        /// dmservResellerId is an Int32 in resellerid and starts at 0.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservResellerId' instead.", true)]
        public virtual System.Int32 _resellerid { get; set; }

        // Bill To
        [System.ComponentModel.DataAnnotations.Schema.Column("billto")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Bill Contract To")]
        public virtual System.String dmservBillTo { get; set; }
        /// <summary>
        /// dmservBillTo is stored in billto and shown as Bill Contract To; it is a string, not an
        /// id.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'dmservBillTo' instead.", true)]
        public virtual System.String _billto { get; set; }

        // Billing Basis
        [System.ComponentModel.DataAnnotations.Schema.Column("billbasis")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Billing Basis")]
        public virtual System.String BillingBasis { get; set; }
        /// <summary>
        /// BillingBasis is a string in billbasis, emptied by SetDefaultValues.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'BillingBasis' instead.", true)]
        public virtual System.String _billbasis { get; set; }

        // Perpetuity
        [System.ComponentModel.DataAnnotations.Schema.Column("perpetuity")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Perpetuity Flag")]
        public virtual System.Boolean Perpetuity { get; set; }
        /// <summary>
        /// Perpetuity is a flag in column perpetuity, and nothing in this class ties it to
        /// RenewalDate.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'Perpetuity' instead.", true)]
        public virtual System.Boolean _perpetuity { get; set; }

        // ContractType
        [System.ComponentModel.DataAnnotations.Schema.Column("servtype")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Contract Type")]
        public virtual System.String ContractType { get; set; }
        /// <summary>
        /// ContractType is stored in servtype and emptied by SetDefaultValues.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'ContractType' instead.", true)]
        public virtual System.String _servtype { get; set; }

        // DateCreated
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date created must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// OperaRequired marks this date as mandatory. SetDefaultValues fills it in, but the
        /// parameterless constructor does not.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        // DateModified
        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date modified must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// RecordLastModifiedDate is required too. SetDefaultValues fills it, but Into never copies
        /// it because Fields has no member for it, so a record filled only by Into keeps its own
        /// value.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        // State
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "State must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }
        /// <summary>
        /// Required. Stored as a small integer and read through RecordStatusType.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual System.Int16 _state { get; set; }

        /// <summary>
        /// RecordStatusType is not a column: NotMapped keeps it out of the table, and every read
        /// and write goes through RecordStatus. The Computed attribute marks it as a value
        /// calculated from other members.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [DelegateDecompiler.Computed]
        public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            // For example, RecordStatus 3 gives Transaction, and a record built without defaults,
            // whose RecordStatus is 0, gives UnknownType.
            get
            {
                // Stored state codes: 1 is saved (active), 2 is deleted, 3 is transaction-locked.
                // Any other value, including 0, reads as UnknownType.
                System.Int16 recordState_Saved = 1;
                System.Int16 recordState_Deleted = 2;
                System.Int16 recordState_TransactionLocked = 3;

                // The locals are Int16 like RecordStatus, so each test compares two Int16 values.
                // The first match returns and the remaining tests are skipped.
                if (this.RecordStatus == recordState_Saved)
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
                else if (this.RecordStatus == recordState_Deleted)
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
                else if (this.RecordStatus == recordState_TransactionLocked)
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
                else
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
            }
            // For example, assigning Transaction to a record whose RecordStatus is 1 leaves it at
            // 1, so reading RecordStatusType afterwards still gives Active.
            set
            {
                // Only Active and Deleted write a code, 1 and 2. Setting any other enum value
                // leaves RecordStatus unchanged, so assigning Transaction here does not produce
                // code 3.
                switch (value)
                {
                    // Active writes 1, the same code SetDefaultValues sets, so the getter reads it
                    // back as Active.
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    // Deleted writes 2. The record is only marked; nothing in this setter removes
                    // it.
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }

        #region Copy Record Fields and Methods
        /// <summary>
        /// A fluent copy request, holding the source record it was created from. Call WithFields
        /// and/or ExceptFields to choose the fields, then finish with Into (to copy onto an
        /// existing record) or AsZaltatoServiceContract (to get a new record). The request stores only
        /// the field lists and the source reference. It reads the source's values when Into runs,
        /// not when the request is created, so changes made to the source in between are included.
        /// </summary>
        public class ZaltatoServiceContractCopyRecordRequest
        {
            /// <summary>
            /// ParentEntity is the source for every read in Into, and the request never writes to
            /// it.
            /// </summary>
            private ZaltatoServiceContract ParentEntity { get; set; }

            private ZaltatoServiceContract TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means every field in Fields is copied. Only WithFields changes this.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// An empty list excludes nothing. The list starts empty, so a request with no
            /// ExceptFields call leaves no field out.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// A null entity is accepted here without a check. The failure comes later: Into throws
            /// NullReferenceException when it first reads from the source, and
            /// AsZaltatoServiceContract throws on its read of ParentContext.
            /// </summary>
            public ZaltatoServiceContractCopyRecordRequest(ZaltatoServiceContract entity)
            {
                // The source is held by reference, not snapshotted.
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the included list rather than adding to it, so a second call discards the
            /// fields from the first call. The required first argument is appended after the params
            /// array, so the list is never empty once this has been called. That means calling this
            /// method always narrows the copy to the named fields. Duplicates are harmless, because
            /// the list is only checked with Contains.
            /// </summary>
            public ZaltatoServiceContractCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // fields.ToList() builds a new list from the params array. With no extra arguments
                // the list is empty, and the Add below makes it one member long. Passing null
                // explicitly as the array makes ToList throw ArgumentNullException.
                this.IncludedFields = fields.ToList();
                // Because the required field goes last, WithFields(A, B, C) stores B, C, A. The
                // order makes no difference, since Into only asks Contains.
                this.IncludedFields.Add(field);

                // Returning the same request lets calls chain, for example
                // CopyRecord().WithFields(Fields.SiteAddress1).ExceptFields(Fields.SitePostCode).Into(other).
                return this;
            }

            /// <summary>
            /// Replaces the excluded list in the same way as WithFields: a second call drops the
            /// earlier exclusions, and the required first argument is added last. Exclusions apply
            /// even to fields that WithFields named.
            /// </summary>
            public ZaltatoServiceContractCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // As in WithFields, a null params array makes ToList throw, and an empty one gives
                // a list holding just the required field.
                this.ExcludedFields = fields.ToList();
                // After this line the excluded list is never empty, so any later Into leaves out
                // at least one field.
                this.ExcludedFields.Add(field);

                // The request comes back so that Into or AsZaltatoServiceContract can follow in
                // the same expression.
                return this;
            }

            /// <summary>
            /// Copies the chosen fields from the source record onto the given record, in place.
            /// Nothing is returned, and fields that are not selected keep their current values on
            /// the target. The target must not be null, because the first assignment dereferences
            /// it.
            /// </summary>
            public void Into(ZaltatoServiceContract template)
            {
                // Every line below follows the same rule. A field is copied only if it is not in
                // the excluded list, and either the included list is empty or the field is in it.
                // Exclusion always wins. For example, WithFields(SiteAddress1,
                // SitePostCode).ExceptFields(SitePostCode) copies only SiteAddress1. Values are
                // assigned directly from the source: strings are shared references, and nullable
                // dates and numbers are copied as values. Any field not listed in Fields is never
                // copied, including RecordId, RecordCreationDate, RecordLastModifiedDate and
                // ParentContext.
                if ((!this.ExcludedFields.Contains(Fields.AccessTimes)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccessTimes))) template.AccessTimes = this.ParentEntity.AccessTimes;
                // BillingBasis and the other strings are copied even when the source value is
                // null, so a source built without defaults writes null over the target's empty
                // string.
                if ((!this.ExcludedFields.Contains(Fields.BillingBasis)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BillingBasis))) template.BillingBasis = this.ParentEntity.BillingBasis;
                // ContactNumber is copied as text; the target gets the source's value or null,
                // whichever the source holds.
                if ((!this.ExcludedFields.Contains(Fields.ContactNumber)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContactNumber))) template.ContactNumber = this.ParentEntity.ContactNumber;
                // ContractCost is a decimal, so the exact value moves across; for example 1250.75
                // stays 1250.75 on the target.
                if ((!this.ExcludedFields.Contains(Fields.ContractCost)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractCost))) template.ContractCost = this.ParentEntity.ContractCost;
                if ((!this.ExcludedFields.Contains(Fields.ContractDiscountPercentage)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractDiscountPercentage))) template.ContractDiscountPercentage = this.ParentEntity.ContractDiscountPercentage;
                // Ids such as ContractGroupId are copied as numbers only, and no check is made
                // that they refer to anything.
                if ((!this.ExcludedFields.Contains(Fields.ContractGroupId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractGroupId))) template.ContractGroupId = this.ParentEntity.ContractGroupId;
                if ((!this.ExcludedFields.Contains(Fields.ContractType)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractType))) template.ContractType = this.ParentEntity.ContractType;
                if ((!this.ExcludedFields.Contains(Fields.ContractValue)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractValue))) template.ContractValue = this.ParentEntity.ContractValue;
                // DeliveryNote and InvoiceNumber are copied too, so a full copy repeats the
                // source's document numbers on the target.
                if ((!this.ExcludedFields.Contains(Fields.DeliveryNote)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryNote))) template.DeliveryNote = this.ParentEntity.DeliveryNote;
                if ((!this.ExcludedFields.Contains(Fields.dmservBillingPriority)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservBillingPriority))) template.dmservBillingPriority = this.ParentEntity.dmservBillingPriority;
                if ((!this.ExcludedFields.Contains(Fields.dmservBillTo)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservBillTo))) template.dmservBillTo = this.ParentEntity.dmservBillTo;
                // Changed-on and created-on dates are copied from the source rather than reset.
                // Exclude them if the target should keep its own.
                if ((!this.ExcludedFields.Contains(Fields.dmservChangedOn)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservChangedOn))) template.dmservChangedOn = this.ParentEntity.dmservChangedOn;
                // dmservContactId is copied like the other ids; excluding it leaves the target's
                // own contact id in place.
                if ((!this.ExcludedFields.Contains(Fields.dmservContactId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservContactId))) template.dmservContactId = this.ParentEntity.dmservContactId;
                if ((!this.ExcludedFields.Contains(Fields.dmservContractDescription)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservContractDescription))) template.dmservContractDescription = this.ParentEntity.dmservContractDescription;
                if ((!this.ExcludedFields.Contains(Fields.dmservCostCentre)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservCostCentre))) template.dmservCostCentre = this.ParentEntity.dmservCostCentre;
                if ((!this.ExcludedFields.Contains(Fields.dmservCostingCostCode)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservCostingCostCode))) template.dmservCostingCostCode = this.ParentEntity.dmservCostingCostCode;
                if ((!this.ExcludedFields.Contains(Fields.dmservCostingJob)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservCostingJob))) template.dmservCostingJob = this.ParentEntity.dmservCostingJob;
                if ((!this.ExcludedFields.Contains(Fields.dmservCostingLine)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservCostingLine))) template.dmservCostingLine = this.ParentEntity.dmservCostingLine;
                // dmservCostingLineId is its own Fields member, so
                // WithFields(Fields.dmservCostingLine) alone copies the string and not this id.
                if ((!this.ExcludedFields.Contains(Fields.dmservCostingLineId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservCostingLineId))) template.dmservCostingLineId = this.ParentEntity.dmservCostingLineId;
                if ((!this.ExcludedFields.Contains(Fields.dmservCostingPhase)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservCostingPhase))) template.dmservCostingPhase = this.ParentEntity.dmservCostingPhase;
                // dmservCreatedId is copied by default; exclude it if the copy should record a
                // different creator.
                if ((!this.ExcludedFields.Contains(Fields.dmservCreatedId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservCreatedId))) template.dmservCreatedId = this.ParentEntity.dmservCreatedId;
                // dmservCreatedOn comes from the source as well, including a null value.
                if ((!this.ExcludedFields.Contains(Fields.dmservCreatedOn)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservCreatedOn))) template.dmservCreatedOn = this.ParentEntity.dmservCreatedOn;
                if ((!this.ExcludedFields.Contains(Fields.dmservCustomerReference)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservCustomerReference))) template.dmservCustomerReference = this.ParentEntity.dmservCustomerReference;
                if ((!this.ExcludedFields.Contains(Fields.dmservDespatchMethod)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservDespatchMethod))) template.dmservDespatchMethod = this.ParentEntity.dmservDespatchMethod;
                // dmservHistoryText is copied whole; excluding it keeps the target's own history
                // text.
                if ((!this.ExcludedFields.Contains(Fields.dmservHistoryText)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservHistoryText))) template.dmservHistoryText = this.ParentEntity.dmservHistoryText;
                // The item number is copied like any other field, so a copied record shares the
                // source's item number unless dmservItem is excluded.
                if ((!this.ExcludedFields.Contains(Fields.dmservItem)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservItem))) template.dmservItem = this.ParentEntity.dmservItem;
                if ((!this.ExcludedFields.Contains(Fields.dmservManHours)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservManHours))) template.dmservManHours = this.ParentEntity.dmservManHours;
                if ((!this.ExcludedFields.Contains(Fields.dmservNominalDepartment)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservNominalDepartment))) template.dmservNominalDepartment = this.ParentEntity.dmservNominalDepartment;
                if ((!this.ExcludedFields.Contains(Fields.dmservNominalProject)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservNominalProject))) template.dmservNominalProject = this.ParentEntity.dmservNominalProject;
                // dmservOwnerId is copied by default, in the same way as dmservCreatedId.
                if ((!this.ExcludedFields.Contains(Fields.dmservOwnerId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservOwnerId))) template.dmservOwnerId = this.ParentEntity.dmservOwnerId;
                if ((!this.ExcludedFields.Contains(Fields.dmservRegion)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservRegion))) template.dmservRegion = this.ParentEntity.dmservRegion;
                // dmservResellerId is copied as a number.
                if ((!this.ExcludedFields.Contains(Fields.dmservResellerId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservResellerId))) template.dmservResellerId = this.ParentEntity.dmservResellerId;
                if ((!this.ExcludedFields.Contains(Fields.dmservRevenueCostCode)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservRevenueCostCode))) template.dmservRevenueCostCode = this.ParentEntity.dmservRevenueCostCode;
                if ((!this.ExcludedFields.Contains(Fields.dmservRevenueJob)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservRevenueJob))) template.dmservRevenueJob = this.ParentEntity.dmservRevenueJob;
                if ((!this.ExcludedFields.Contains(Fields.dmservRevenueLine)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservRevenueLine))) template.dmservRevenueLine = this.ParentEntity.dmservRevenueLine;
                // dmservRevenueLineId, like dmservCostingLineId, is separate from its string
                // partner dmservRevenueLine.
                if ((!this.ExcludedFields.Contains(Fields.dmservRevenueLineId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservRevenueLineId))) template.dmservRevenueLineId = this.ParentEntity.dmservRevenueLineId;
                if ((!this.ExcludedFields.Contains(Fields.dmservRevenuePhase)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservRevenuePhase))) template.dmservRevenuePhase = this.ParentEntity.dmservRevenuePhase;
                if ((!this.ExcludedFields.Contains(Fields.dmservRoute)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservRoute))) template.dmservRoute = this.ParentEntity.dmservRoute;
                // dmservSerialNumber is copied by default, so a copied contract shares the
                // source's serial number unless Fields.dmservSerialNumber is excluded.
                if ((!this.ExcludedFields.Contains(Fields.dmservSerialNumber)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservSerialNumber))) template.dmservSerialNumber = this.ParentEntity.dmservSerialNumber;
                if ((!this.ExcludedFields.Contains(Fields.dmservServiceArea)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservServiceArea))) template.dmservServiceArea = this.ParentEntity.dmservServiceArea;
                if ((!this.ExcludedFields.Contains(Fields.dmservSlaProfile)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservSlaProfile))) template.dmservSlaProfile = this.ParentEntity.dmservSlaProfile;
                if ((!this.ExcludedFields.Contains(Fields.dmservStaffRequired)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservStaffRequired))) template.dmservStaffRequired = this.ParentEntity.dmservStaffRequired;
                // dmservStartDate is copied as a nullable value, so a null on the source becomes a
                // null on the target.
                if ((!this.ExcludedFields.Contains(Fields.dmservStartDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservStartDate))) template.dmservStartDate = this.ParentEntity.dmservStartDate;
                if ((!this.ExcludedFields.Contains(Fields.dmservStockReference)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservStockReference))) template.dmservStockReference = this.ParentEntity.dmservStockReference;
                if ((!this.ExcludedFields.Contains(Fields.dmservTerritory)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservTerritory))) template.dmservTerritory = this.ParentEntity.dmservTerritory;
                // The eight text user fields are copied one by one, so naming just one of them in
                // WithFields copies that one alone.
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedField1)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedField1))) template.dmservUserDefinedField1 = this.ParentEntity.dmservUserDefinedField1;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedField2)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedField2))) template.dmservUserDefinedField2 = this.ParentEntity.dmservUserDefinedField2;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedField3)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedField3))) template.dmservUserDefinedField3 = this.ParentEntity.dmservUserDefinedField3;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedField4)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedField4))) template.dmservUserDefinedField4 = this.ParentEntity.dmservUserDefinedField4;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedField5)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedField5))) template.dmservUserDefinedField5 = this.ParentEntity.dmservUserDefinedField5;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedField6)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedField6))) template.dmservUserDefinedField6 = this.ParentEntity.dmservUserDefinedField6;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedField7)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedField7))) template.dmservUserDefinedField7 = this.ParentEntity.dmservUserDefinedField7;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedField8)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedField8))) template.dmservUserDefinedField8 = this.ParentEntity.dmservUserDefinedField8;
                // The boolean flags follow enum order: search field 1, then 10 to 19, then 2, 20
                // and 3 to 9. The order has no effect on the result.
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField1)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField1))) template.dmservUserDefinedSearchField1 = this.ParentEntity.dmservUserDefinedSearchField1;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField10)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField10))) template.dmservUserDefinedSearchField10 = this.ParentEntity.dmservUserDefinedSearchField10;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField11)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField11))) template.dmservUserDefinedSearchField11 = this.ParentEntity.dmservUserDefinedSearchField11;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField12)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField12))) template.dmservUserDefinedSearchField12 = this.ParentEntity.dmservUserDefinedSearchField12;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField13)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField13))) template.dmservUserDefinedSearchField13 = this.ParentEntity.dmservUserDefinedSearchField13;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField14)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField14))) template.dmservUserDefinedSearchField14 = this.ParentEntity.dmservUserDefinedSearchField14;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField15)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField15))) template.dmservUserDefinedSearchField15 = this.ParentEntity.dmservUserDefinedSearchField15;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField16)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField16))) template.dmservUserDefinedSearchField16 = this.ParentEntity.dmservUserDefinedSearchField16;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField17)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField17))) template.dmservUserDefinedSearchField17 = this.ParentEntity.dmservUserDefinedSearchField17;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField18)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField18))) template.dmservUserDefinedSearchField18 = this.ParentEntity.dmservUserDefinedSearchField18;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField19)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField19))) template.dmservUserDefinedSearchField19 = this.ParentEntity.dmservUserDefinedSearchField19;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField2)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField2))) template.dmservUserDefinedSearchField2 = this.ParentEntity.dmservUserDefinedSearchField2;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField20)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField20))) template.dmservUserDefinedSearchField20 = this.ParentEntity.dmservUserDefinedSearchField20;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField3)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField3))) template.dmservUserDefinedSearchField3 = this.ParentEntity.dmservUserDefinedSearchField3;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField4)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField4))) template.dmservUserDefinedSearchField4 = this.ParentEntity.dmservUserDefinedSearchField4;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField5)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField5))) template.dmservUserDefinedSearchField5 = this.ParentEntity.dmservUserDefinedSearchField5;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField6)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField6))) template.dmservUserDefinedSearchField6 = this.ParentEntity.dmservUserDefinedSearchField6;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField7)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField7))) template.dmservUserDefinedSearchField7 = this.ParentEntity.dmservUserDefinedSearchField7;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField8)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField8))) template.dmservUserDefinedSearchField8 = this.ParentEntity.dmservUserDefinedSearchField8;
                if ((!this.ExcludedFields.Contains(Fields.dmservUserDefinedSearchField9)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservUserDefinedSearchField9))) template.dmservUserDefinedSearchField9 = this.ParentEntity.dmservUserDefinedSearchField9;
                // ImageUrl is copied as a string; only the text moves, not anything it refers to.
                if ((!this.ExcludedFields.Contains(Fields.ImageUrl)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ImageUrl))) template.ImageUrl = this.ParentEntity.ImageUrl;
                // InactiveContract carries the isdevelop flag from the source to the target.
                if ((!this.ExcludedFields.Contains(Fields.InactiveContract)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InactiveContract))) template.InactiveContract = this.ParentEntity.InactiveContract;
                // InvoiceNumber, a decimal, is copied by value.
                if ((!this.ExcludedFields.Contains(Fields.InvoiceNumber)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InvoiceNumber))) template.InvoiceNumber = this.ParentEntity.InvoiceNumber;
                // Multiplier is copied without a range check, so a source value of 150000 would be
                // copied even though validation allows at most 99999.
                if ((!this.ExcludedFields.Contains(Fields.Multiplier)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Multiplier))) template.Multiplier = this.ParentEntity.Multiplier;
                // Perpetuity is copied as a plain flag.
                if ((!this.ExcludedFields.Contains(Fields.Perpetuity)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Perpetuity))) template.Perpetuity = this.ParentEntity.Perpetuity;
                // The source's state code is copied too. Copying from a deleted record (code 2)
                // gives a record that reads as Deleted unless RecordStatus is excluded.
                if ((!this.ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
                // RenewalDate is copied independently of dmservStartDate; choosing only one of
                // them leaves the other as it was on the target.
                if ((!this.ExcludedFields.Contains(Fields.RenewalDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RenewalDate))) template.RenewalDate = this.ParentEntity.RenewalDate;
                // RequirePoOnHelpdeskCall is copied as a flag.
                if ((!this.ExcludedFields.Contains(Fields.RequirePoOnHelpdeskCall)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RequirePoOnHelpdeskCall))) template.RequirePoOnHelpdeskCall = this.ParentEntity.RequirePoOnHelpdeskCall;
                if ((!this.ExcludedFields.Contains(Fields.ScheduleText)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ScheduleText))) template.ScheduleText = this.ParentEntity.ScheduleText;
                // SignatoryId is copied as a number.
                if ((!this.ExcludedFields.Contains(Fields.SignatoryId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SignatoryId))) template.SignatoryId = this.ParentEntity.SignatoryId;
                if ((!this.ExcludedFields.Contains(Fields.SiteAddress1)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SiteAddress1))) template.SiteAddress1 = this.ParentEntity.SiteAddress1;
                if ((!this.ExcludedFields.Contains(Fields.SiteAddress2)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SiteAddress2))) template.SiteAddress2 = this.ParentEntity.SiteAddress2;
                if ((!this.ExcludedFields.Contains(Fields.SiteAddress3)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SiteAddress3))) template.SiteAddress3 = this.ParentEntity.SiteAddress3;
                if ((!this.ExcludedFields.Contains(Fields.SiteAddress4)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SiteAddress4))) template.SiteAddress4 = this.ParentEntity.SiteAddress4;
                if ((!this.ExcludedFields.Contains(Fields.SiteContTel)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SiteContTel))) template.SiteContTel = this.ParentEntity.SiteContTel;
                if ((!this.ExcludedFields.Contains(Fields.SitePostCode)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SitePostCode))) template.SitePostCode = this.ParentEntity.SitePostCode;
                // SpecialInstructions is the last member of Fields and the last field copied; Into
                // ends here without saving or validating the target.
                if ((!this.ExcludedFields.Contains(Fields.SpecialInstructions)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecialInstructions))) template.SpecialInstructions = this.ParentEntity.SpecialInstructions;
            }

            /// <summary>
            /// If ParentContext is set but is not a CompanyDatabase, the cast below throws
            /// InvalidCastException before any copying happens.
            /// </summary>
            public ZaltatoServiceContract AsZaltatoServiceContract()
            {
                // Builds a new record and copies the selected fields into it. The target type
                // depends on whether this record has a context. With a context, the new record
                // comes from the context's factory, called with defaults off and a new record id
                // on. Without a context, the parameterless constructor is used, which sets no
                // defaults and no record id. In that case, any field the copy skips keeps its
                // language default: null for strings, zero for numbers, false for flags, null for
                // nullable dates. RecordCreationDate and RecordLastModifiedDate have no member in
                // Fields, so on this path they stay at DateTime's default value even though they
                // are marked as required.
                var result = this.ParentEntity.ParentContext != null
                           ? ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)this.ParentEntity.ParentContext).GetNewZaltatoServiceContract(false, true)
                           : new ZaltatoServiceContract();

                // The copy runs after the target is created, so copied values overwrite whatever
                // the factory set. That includes dmservItem, which is copied unless it is
                // excluded. Exclude dmservItem if the new record should keep its own item number.
                this.Into(result);

                // The caller receives the new record; this method makes no save call of its own.
                return result;
            }
        }

        /// <summary>
        /// Lists the copyable properties, in alphabetical order, which is why 10 to 19 sort before
        /// 2. Each member's numeric value is its position, so adding a member in the middle
        /// renumbers every member after it. A new mapped property is only copied if it gets a
        /// member here and a matching line in Into.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// AccessTimes is the first member, value 0, and values count up by one in the order
            /// listed.
            /// </summary>
            AccessTimes,
            BillingBasis,
            ContactNumber,
            ContractCost,
            ContractDiscountPercentage,
            ContractGroupId,
            ContractType,
            ContractValue,
            DeliveryNote,
            /// <summary>
            /// dmservBillingPriority has value 9 and dmservBillTo has value 10.
            /// </summary>
            dmservBillingPriority,
            dmservBillTo,
            /// <summary>
            /// dmservChangedOn has value 11.
            /// </summary>
            dmservChangedOn,
            dmservContactId,
            dmservContractDescription,
            dmservCostCentre,
            dmservCostingCostCode,
            dmservCostingJob,
            dmservCostingLine,
            /// <summary>
            /// dmservCostingLineId has value 18.
            /// </summary>
            dmservCostingLineId,
            dmservCostingPhase,
            dmservCreatedId,
            dmservCreatedOn,
            dmservCustomerReference,
            dmservDespatchMethod,
            dmservHistoryText,
            /// <summary>
            /// dmservItem has value 25. Name it in ExceptFields to keep the item number that the
            /// factory or SetDefaultValues gave the target.
            /// </summary>
            dmservItem,
            dmservManHours,
            dmservNominalDepartment,
            dmservNominalProject,
            dmservOwnerId,
            dmservRegion,
            dmservResellerId,
            dmservRevenueCostCode,
            dmservRevenueJob,
            dmservRevenueLine,
            /// <summary>
            /// dmservRevenueLineId has value 35.
            /// </summary>
            dmservRevenueLineId,
            dmservRevenuePhase,
            dmservRoute,
            dmservSerialNumber,
            dmservServiceArea,
            dmservSlaProfile,
            dmservStaffRequired,
            dmservStartDate,
            dmservStockReference,
            dmservTerritory,
            /// <summary>
            /// dmservUserDefinedField1 has value 45.
            /// </summary>
            dmservUserDefinedField1,
            dmservUserDefinedField2,
            dmservUserDefinedField3,
            dmservUserDefinedField4,
            dmservUserDefinedField5,
            dmservUserDefinedField6,
            dmservUserDefinedField7,
            dmservUserDefinedField8,
            /// <summary>
            /// dmservUserDefinedSearchField1 is 53, and dmservUserDefinedSearchField10 follows it
            /// at 54.
            /// </summary>
            dmservUserDefinedSearchField1,
            dmservUserDefinedSearchField10,
            dmservUserDefinedSearchField11,
            dmservUserDefinedSearchField12,
            dmservUserDefinedSearchField13,
            dmservUserDefinedSearchField14,
            dmservUserDefinedSearchField15,
            dmservUserDefinedSearchField16,
            dmservUserDefinedSearchField17,
            dmservUserDefinedSearchField18,
            dmservUserDefinedSearchField19,
            /// <summary>
            /// dmservUserDefinedSearchField2 is 64, after the members for 10 to 19.
            /// </summary>
            dmservUserDefinedSearchField2,
            dmservUserDefinedSearchField20,
            dmservUserDefinedSearchField3,
            dmservUserDefinedSearchField4,
            dmservUserDefinedSearchField5,
            dmservUserDefinedSearchField6,
            dmservUserDefinedSearchField7,
            dmservUserDefinedSearchField8,
            dmservUserDefinedSearchField9,
            /// <summary>
            /// ImageUrl has value 73.
            /// </summary>
            ImageUrl,
            InactiveContract,
            InvoiceNumber,
            Multiplier,
            Perpetuity,
            /// <summary>
            /// RecordStatus has value 78. It is the only status-related member; the two record
            /// dates have none.
            /// </summary>
            RecordStatus,
            RenewalDate,
            RequirePoOnHelpdeskCall,
            ScheduleText,
            SignatoryId,
            /// <summary>
            /// SiteAddress1 has value 83.
            /// </summary>
            SiteAddress1,
            SiteAddress2,
            SiteAddress3,
            SiteAddress4,
            SiteContTel,
            SitePostCode,
            /// <summary>
            /// SpecialInstructions is last, value 89, so the enum has 90 members, one for each copy
            /// line in Into.
            /// </summary>
            SpecialInstructions,
        }
        #endregion
    }
}
