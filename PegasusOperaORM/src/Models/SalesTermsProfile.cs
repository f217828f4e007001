/*
 * Maps the sterms table to an entity for sales terms profiles, with one mapped property per column
 * plus an unmapped alias under each raw column name that stops compilation if used. Building it
 * with a context stores that context, sets default values and gives it a new record id. Before
 * saving, PreSave takes the account code from a fetched related account and writes
 * TermsProfileCode onto each loaded related SalesAccount. A nested copy request copies chosen
 * fields from this record into another one or into a fresh instance. Computed properties turn the
 * numeric state and due date type columns into enums and display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;
using System.Diagnostics;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/*
	 Table type = [sterms]
	 
CREATE TABLE [dbo].[sterms]
(
    [sr_code] [char](8) NOT NULL DEFAULT '',
    [sr_account] [char](8) NOT NULL DEFAULT '',
    [sr_name] [char](40) NOT NULL DEFAULT '',
    [sr_discgrp] [char](2) NOT NULL DEFAULT '',
    [sr_prclist] [char](2) NOT NULL DEFAULT '',
    [sr_ovdisc] [numeric](5, 2) NOT NULL DEFAULT 0,
    [sr_set1day] [numeric](3, 0) NOT NULL DEFAULT 0,
    [sr_set1pct] [numeric](5, 2) NOT NULL DEFAULT 0,
    [sr_set2day] [numeric](3, 0) NOT NULL DEFAULT 0,
    [sr_set2pct] [numeric](5, 2) NOT NULL DEFAULT 0,
    [sr_debtltr] [bit] NOT NULL DEFAULT 0,
    [sr_debtmin] [numeric](4, 0) NOT NULL DEFAULT 0,
    [sr_termtyp] [numeric](1, 0) NOT NULL DEFAULT 0,
    [sr_termday] [numeric](4, 0) NOT NULL DEFAULT 0,
    [sr_sdscdel] [bit] NOT NULL DEFAULT 0,
    [sr_vatincl] [bit] NOT NULL DEFAULT 0,
    [sr_lastupd] [binary](4) NULL,
    [datecreated] [datetime] NOT NULL DEFAULT CONVERT (datetime, '1980-01-01', 102),
    [datemodified] [datetime] NOT NULL DEFAULT CONVERT (datetime, '1980-01-01', 102),
    [state] [smallint] NOT NULL DEFAULT 0,
	CONSTRAINT [PK_13930579715__10] PRIMARY KEY CLUSTERED ([sr_code] ASC )
) ON [PRIMARY]
GO

CREATE UNIQUE NONCLUSTERED INDEX [00] ON [dbo].[sterms]([sr_code] ASC) ON [PRIMARY]
GO
CREATE NONCLUSTERED INDEX [02] ON [dbo].[sterms]([sr_account] ASC) ON [PRIMARY]
GO

	*/

	[Table("sterms")]
	[DebuggerDisplay("SalesTermsProfile [SalesAccountCode={SalesAccountCode}, TermsProfileCode={TermsProfileCode}, TermsProfileName={TermsProfileName}]")]
	public class SalesTermsProfile : CoreModelClass
    {
		/// <summary>
		/// Hides the base static with new, so callers holding the type rather than an instance get
		/// the table name; it must match GetTableName and the Table attribute.
		/// </summary>
		public new static string GetDatabaseTableName() { return "sterms"; }

		/// <summary>
		/// Instance form of the table name, reached through a base class reference.
		/// </summary>
		public override string GetTableName() { return "sterms"; }


        /// <summary>
        /// For creating an open Sales
        /// </summary>
        public SalesTermsProfile()
        {
        }

        /// <summary>
        /// For creating an open Sales
        /// </summary>
        /// <param name="parentContext"></param>
        /// <param name="setDefaultValues"></param>
        public SalesTermsProfile(CompanyDatabase parentContext,
                              bool setDefaultValues = true, bool setRecordNewId = true)
        {
            // Stored first so the lazy TermsCustomerAccount lookup and AsSalesTermsProfile can
            // reach the company database later.
            ParentContext = parentContext;
            // Passing false leaves the string properties null, while every matching column is NOT
            // NULL with an empty string default.
            if (setDefaultValues)
                SetDefaultValues();
            // Passing false leaves RecordId as the base class left it.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets only the strings, the two audit dates and the status; numeric and bool properties
        /// keep their CLR defaults of 0 and false, which match the table defaults.
        /// </summary>
        public void SetDefaultValues()
        {
            TermsProfileCode = "";
            SalesAccountCode = "";
            TermsProfileName = "";
            DiscountGroup = "";
            PriceList = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // The value 1 reads back as RecordStatusTypes.Active through RecordStatusType.
            RecordStatus = 1;//leave this alone !
		}

        /// <summary>
        /// Runs with the saving context, before this record is written, so related keys are settled
        /// in memory first.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            //Save associated records first 
            //TermsCustomerAccount
            if (__FetchedTermsCustomerAccount && __TermsCustomerAccount != null)
			{
                // TermsProfileCode is cleared before the loop below, so that loop then writes the
                // same empty code into each loaded account; for example a profile "T1" with a
                // fetched account ends up with "" on itself and on every loaded child.
                SalesAccountCode = __TermsCustomerAccount.SalesAccountCode;
                TermsProfileCode = "";
            }
            // Checks load state on the context rather than reading the property, so children that
            // were never loaded are not changed.
            if (context.Entry(this).Collection(p => p.TermsCustomerAccounts).IsLoaded)
            {
                if (TermsCustomerAccounts != null)
                {
                    foreach (var TermsCustomerAccount in TermsCustomerAccounts)
                    {
                        // Keeps each loaded child's link column equal to this record's sr_code as
                        // it stands after the step above.
                        TermsCustomerAccount.TermsProfileCode = TermsProfileCode;
                    }
                }
            }

        }

        /// <summary>
        /// RecordId and NewId come from CoreModelClass; call it again only to give a copy its own
        /// id.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a fluent copy, e.g.
        /// CopyRecord().ExceptFields(Fields.TermsProfileCode).Into(other) copies every listed field
        /// but the code.
        /// </summary>
        public SalesTermsProfileCopyRecordRequest CopyRecord()
        {
            return new SalesTermsProfileCopyRecordRequest(this);
        }

		/// <summary>
		/// One member per field that Into can copy; RecordCreationDate, RecordLastModifiedDate and
		/// RecordId have no member, so a copy never carries them.
		/// </summary>
		public enum Fields {

			DateLastChanged,
			DebtorsLetterPrint,
			DiscountGroup,
			DueDateDay,
			DueDateType,
			InclusiveOfVatIndicator,
			MinimumValueLetter,
			OverallDiscount,
			PriceList,
			RecordStatus,
			SalesAccountCode,
			SDiscountOnDCharges,
			Settlement1Days,
			Settlement1Percentage,
			Settlement2Days,
			Settlement2Percentage,
			TermsProfileCode,
			TermsProfileName
		}

		/// <summary>
		/// Holds the source record and the include and exclude filters until Into or
		/// AsSalesTermsProfile applies them.
		/// </summary>
		public class SalesTermsProfileCopyRecordRequest
        {
            private SalesTermsProfile ParentEntity { get; set; }
            private SalesTermsProfile TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field is included; only a non-empty list narrows
            /// the copy.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>(); 
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SalesTermsProfileCopyRecordRequest(SalesTermsProfile entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list rather than adding to it, so WithFields(A)
            /// followed by WithFields(B) keeps only B; the first parameter ensures at least one
            /// field, and duplicates do no harm because only Contains is used.
            /// </summary>
            public SalesTermsProfileCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces rather than adds; exclusions win over inclusions in Into.
            /// </summary>
            public SalesTermsProfileCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each field is copied when it is not excluded and the include list is either empty or
            /// names it; fields not copied keep their values in the target. Example: include
            /// PriceList and DiscountGroup, exclude PriceList, and only DiscountGroup is copied. A
            /// null target fails at the first field that passes.
            /// </summary>
            public void Into(SalesTermsProfile template)
            {
                if(!ExcludedFields.Contains(Fields.DateLastChanged) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastChanged)))
                    template.DateLastChanged = ParentEntity.DateLastChanged;
                if(!ExcludedFields.Contains(Fields.DebtorsLetterPrint) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DebtorsLetterPrint)))
                    template.DebtorsLetterPrint = ParentEntity.DebtorsLetterPrint;
                if(!ExcludedFields.Contains(Fields.DiscountGroup) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscountGroup)))
                    template.DiscountGroup = ParentEntity.DiscountGroup;
                if(!ExcludedFields.Contains(Fields.DueDateDay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DueDateDay)))
                    template.DueDateDay = ParentEntity.DueDateDay;
                if(!ExcludedFields.Contains(Fields.DueDateType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DueDateType)))
                    template.DueDateType = ParentEntity.DueDateType;
                if(!ExcludedFields.Contains(Fields.InclusiveOfVatIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InclusiveOfVatIndicator)))
                    template.InclusiveOfVatIndicator = ParentEntity.InclusiveOfVatIndicator;
                if(!ExcludedFields.Contains(Fields.MinimumValueLetter) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MinimumValueLetter)))
                    template.MinimumValueLetter = ParentEntity.MinimumValueLetter;
                if(!ExcludedFields.Contains(Fields.OverallDiscount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverallDiscount)))
                    template.OverallDiscount = ParentEntity.OverallDiscount;
                if(!ExcludedFields.Contains(Fields.PriceList) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PriceList)))
                    template.PriceList = ParentEntity.PriceList;
                if(!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if(!ExcludedFields.Contains(Fields.SalesAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAccountCode)))
                    template.SalesAccountCode = ParentEntity.SalesAccountCode;
                if(!ExcludedFields.Contains(Fields.SDiscountOnDCharges) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SDiscountOnDCharges)))
                    template.SDiscountOnDCharges = ParentEntity.SDiscountOnDCharges;
                if(!ExcludedFields.Contains(Fields.Settlement1Days) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Settlement1Days)))
                    template.Settlement1Days = ParentEntity.Settlement1Days;
                if(!ExcludedFields.Contains(Fields.Settlement1Percentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Settlement1Percentage)))
                    template.Settlement1Percentage = ParentEntity.Settlement1Percentage;
                if(!ExcludedFields.Contains(Fields.Settlement2Days) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Settlement2Days)))
                    template.Settlement2Days = ParentEntity.Settlement2Days;
                if(!ExcludedFields.Contains(Fields.Settlement2Percentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Settlement2Percentage)))
                    template.Settlement2Percentage = ParentEntity.Settlement2Percentage;
                // sr_code is the clustered primary key, so a copy meant to be saved as a new row
                // needs this field excluded and then set to another code.
                if(!ExcludedFields.Contains(Fields.TermsProfileCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TermsProfileCode)))
                    template.TermsProfileCode = ParentEntity.TermsProfileCode;
                if(!ExcludedFields.Contains(Fields.TermsProfileName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TermsProfileName)))
                    template.TermsProfileName = ParentEntity.TermsProfileName;
            }

            /// <summary>
            /// With a context, the instance comes from the company database factory; without one,
            /// the parameterless constructor gives an instance with no defaults, no new id and no
            /// context, so its lazy account lookup throws.
            /// </summary>
            public SalesTermsProfile AsSalesTermsProfile()
            {
                SalesTermsProfile salesAccount = null;
                if (ParentEntity.ParentContext != null)
                    salesAccount = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesTermsProfile(false, true);
                else
                    salesAccount = new SalesTermsProfile();
                // Filters apply here as in Into, so fields left out stay as the factory or
                // constructor set them.
                Into(salesAccount);
                return salesAccount;
            }
        }


        /// <summary>
        /// ,Code ,Account ,Name ,DiscGrp ,PrcList ,OvDisc ,Set1Day ,Set1% ,Set2Day 
        /// ,Set2% ,DebtLtr ,DebtMin ,TermTyp ,TermDay ,SDscDel ,VatIncl ,LastUpd, datecreated ,datemodified ,state
        /// </summary>
        [Column("sr_code")]
        [Display(Name = "Terms Profile Code")]
		public virtual string TermsProfileCode { get; set; }

        /// <summary>
        /// Each NotMapped alias whose Obsolete attribute has error set to true turns any use into a
        /// compile error naming the mapped property; the alias is never read from or written to the
        /// table.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TermsProfileCode' instead.", true)]
        public virtual string _sr_code { set; get; }

        [Column("sr_account")]
        [Display(Name = "Account Number")]
        public virtual string SalesAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SalesAccountCode' instead.", true)]
        public virtual string _sr_account { set; get; }

        [Column("sr_name")]
        [Display(Name = "Terms Profile Name")]
		public virtual string TermsProfileName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TermsProfileName' instead.", true)]
        public virtual string _sr_name { set; get; }

        [Column("sr_discgrp")]
        [Display(Name = "Discount Group")]
		public virtual string DiscountGroup { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DiscountGroup' instead.", true)]
        public virtual string _sr_discgrp { set; get; }

        [Column("sr_prclist")]
        [Display(Name = "Price List")]
		public virtual string PriceList { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PriceList' instead.", true)]
        public virtual string _sr_prclist { set; get; }

        /// <summary>
        /// Range is checked only by data annotation validation; the column itself is numeric(5,2),
        /// so a value that passes Range can still be out of the column's range.
        /// </summary>
        [Column("sr_ovdisc")]
        [Display(Name = "Overall Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal OverallDiscount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OverallDiscount' instead.", true)]
        public virtual decimal _sr_ovdisc { set; get; }

        /// <summary>
        /// The Range limits are -9 to 99, while the column is numeric(3,0).
        /// </summary>
        [Column("sr_set1day")]
        [Display(Name = "Sett.1 Days")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Settlement1Days { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Settlement1Days' instead.", true)]
        public virtual decimal _sr_set1day { set; get; }

        [Column("sr_set1pct")]
        [Display(Name = "Sett.1 %age")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Settlement1Percentage { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Settlement1Percentage' instead.", true)]
        public virtual decimal _sr_set1pct { set; get; }

        [Column("sr_set2day")]
        [Display(Name = "Sett.2 Days")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Settlement2Days { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Settlement2Days' instead.", true)]
        public virtual decimal _sr_set2day { set; get; }

        [Column("sr_set2pct")]
        [Display(Name = "Sett.2 %age")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Settlement2Percentage { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Settlement2Percentage' instead.", true)]
        public virtual decimal _sr_set2pct { set; get; }

        [Column("sr_debtltr")]
        [Display(Name = "Debtors Letter Print")]
		public virtual bool DebtorsLetterPrint { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DebtorsLetterPrint' instead.", true)]
        public virtual bool _sr_debtltr { set; get; }

        /// <summary>
        /// The Range limits are -999 to 9999, while the column is numeric(4,0).
        /// </summary>
        [Column("sr_debtmin")]
        [Display(Name = "Minimum Value Letter")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal MinimumValueLetter { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MinimumValueLetter' instead.", true)]
        public virtual decimal _sr_debtmin { set; get; }

        /// <summary>
        /// A single-digit code; DueDateTypeEnum and DueDateTypeDisplayText read codes 1 to 3 from
        /// it, and the table default 0 reads as Unknown.
        /// </summary>
        [Column("sr_termtyp")]
        [Display(Name = "Due Date Type")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal DueDateType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DueDateType' instead.", true)]
        public virtual decimal _sr_termtyp { set; get; }

        [Column("sr_termday")]
        [Display(Name = "Due Date Day")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal DueDateDay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DueDateDay' instead.", true)]
        public virtual decimal _sr_termday { set; get; }

        [Column("sr_sdscdel")]
        [Display(Name = "S.Disc. On D/Charges")]
		public virtual bool SDiscountOnDCharges { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SDiscountOnDCharges' instead.", true)]
        public virtual bool _sr_sdscdel { set; get; }

        [Column("sr_vatincl")]
        [Display(Name = "Inclusive of VAT Ind")]
		public virtual bool InclusiveOfVatIndicator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'InclusiveOfVatIndicator' instead.", true)]
        public virtual bool _sr_vatincl { set; get; }

        /// <summary>
        /// Nullable because sr_lastupd is the only column in the table that allows NULL.
        /// </summary>
        [Column("sr_lastupd")]
        [Display(Name = "Date Last Changed")]
		public virtual DateTime? DateLastChanged { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateLastChanged' instead.", true)]
        public virtual DateTime? _sr_lastupd { set; get; }

        /// <summary>
        /// SetDefaultValues fills this, so records built with defaults pass the required check.
        /// </summary>
        [Column("datecreated")]
		[Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { set; get; }

        [Column("datemodified")]
		[Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { set; get; }

        /// <summary>
        /// The state column is smallint, hence short; 1, 2 and 3 map to the values of
        /// RecordStatusType.
        /// </summary>
        [Column("state")]
		[Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { set; get; }



        /*Complex Types / Associations - (Created based on Field Naming Convention)*/
        /*
            Field naming convention to create --Complex Types / Associations -- automatically. Bassed on EF Code First Convention
            PropertyName = [NavigationPropertyName] + [_] + [ReferencedTablePrimaryKey] --> for Reference Query
            PropertyName = [NavigationPropertyName] + [_] + [ReferencedTableName] --> for Collection Query
        */


        [Display(Name = "Collection of Accounts (SL)s")]
        public virtual ICollection<SalesAccount> TermsCustomerAccounts { get; set; }


        //This class is our Foreign Key navigation property -- See below
        //-----------------------------
        [Column("_fk_company_sterms_sname_termscustomeraccount_sn_account")]
        [Display(Name = "Foreign key field for sname to sterms - SalesAccountsSl to SalesTermsProfilesSls")]
        public virtual string _VirtualForeignKeyForfkcompanystermssnametermscustomeraccountsnaccount { get; set; }

		
		/// <summary>
		/// Same compile-time guard as the column aliases, for the foreign key property above.
		/// </summary>
		[NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanystermssnametermscustomeraccountsnaccount' instead.", true)]
        public virtual string __fk_company_sterms_sname_termscustomeraccount_sn_account { set; get; }
        /// <summary>
        /// Marks that the related account has been looked up or set, so a lookup that returned null
        /// is not run again.
        /// </summary>
        bool __FetchedTermsCustomerAccount = false;
        SalesAccount __TermsCustomerAccount = null;//null is a valid value for this field so can't use it as a 'flag'
        [Display(Name = "Accounts (SL)")]
		public virtual SalesAccount TermsCustomerAccount
        {
            // Queries only when nothing has been fetched or set, the virtual foreign key property
            // is null and the cache is empty; otherwise it returns the cache, which stays null if
            // the foreign key property is set and nothing was assigned.
            get {
                if (!__FetchedTermsCustomerAccount && _VirtualForeignKeyForfkcompanystermssnametermscustomeraccountsnaccount == null && __TermsCustomerAccount == null)
                {
                    var parentDb = (CompanyDatabase)ParentContext;
                    // A null context ends up here; a context of another type fails at the cast
                    // above.
                    if (parentDb == null)
                        throw new Exception("Unable to obtain parent context");
                    // The "" == TermsProfileCode test uses this record's own code, so with a
                    // non-empty code such as "T1" no row matches, the result is null and, once
                    // flagged, it is never queried again.
                    __TermsCustomerAccount = parentDb.SalesAccounts.FirstOrDefault(p => p.SalesAccountCode == SalesAccountCode && "" == TermsProfileCode);
                    __FetchedTermsCustomerAccount = true;
                }
                return __TermsCustomerAccount;
            }
            // Setting any value, null included, marks the account as fetched, so the getter never
            // queries afterwards and PreSave uses what was set.
            set
            {
                __FetchedTermsCustomerAccount = true;
                __TermsCustomerAccount = value;
            }
        }

        /// <summary>
        /// Not stored; derived only from RecordStatus.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Codes 1, 2 and 3 map to Active, Deleted and Transaction; 0 or any other value
                // gives UnknownType.
                if (RecordStatus == 1) { return RecordStatusTypes.Active; }
                else if (RecordStatus == 2) { return RecordStatusTypes.Deleted; }
                else if (RecordStatus == 3) { return RecordStatusTypes.Transaction; }
                else return RecordStatusTypes.UnknownType;

            }
            set
            {
                // Only Active and Deleted are written; Transaction or UnknownType leave
                // RecordStatus unchanged, so setting Transaction on a record with status 1 still
                // reads back Active.
                switch (value)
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
        /// Not stored; it reads and writes DueDateType.
        /// </summary>
        [Computed]
		[NotMapped]
		[Display(Name = "Due Date Type")]
		public SalesTermsProfilesSlDueDateTypeEnums DueDateTypeEnum
		{
			get
			{
				// Compares with decimal literals because the column is numeric; a new record with
				// DueDateType 0 reads as Unknown.
				if (DueDateType == 1m)
					return SalesTermsProfilesSlDueDateTypeEnums.NumberOfDaysAfterInvoiceDate;
				if (DueDateType == 2m)
					return SalesTermsProfilesSlDueDateTypeEnums.SpecificDayOfMonthAfterInvoiceMonth;
				if (DueDateType == 3m)
					return SalesTermsProfilesSlDueDateTypeEnums.SpecificDayOfMonthAnd1AfterInvoiceMonth;
				return SalesTermsProfilesSlDueDateTypeEnums.Unknown;
			}
			set
			{
				var v = value;
				// Unknown matches no case, so setting it leaves the current DueDateType as it was.
				switch (v)
				{
					case SalesTermsProfilesSlDueDateTypeEnums.SpecificDayOfMonthAnd1AfterInvoiceMonth:
						DueDateType = 3m;
						break;
					case SalesTermsProfilesSlDueDateTypeEnums.SpecificDayOfMonthAfterInvoiceMonth:
						DueDateType = 2m;
						break;
					case SalesTermsProfilesSlDueDateTypeEnums.NumberOfDaysAfterInvoiceDate:
						DueDateType = 1m;
						break;
				}
			}
		}


		/// <summary>
		/// Uses the same codes as DueDateTypeEnum but returns fixed English text, and an empty
		/// string for 0 or any code it does not map.
		/// </summary>
		[Computed]
		[Display(Name = "Due Date Type")]
		public virtual string DueDateTypeDisplayText
		{
			get
			{
				if (DueDateType == 1m)
					return "Number of days after invoice date";
				if (DueDateType == 2m)
					return "Specific day of month after invoice month";
				if (DueDateType == 3m)
					return "Specific day of month And 1 after invoice month";
				return "";
			}
		}
	}

	/// <summary>
	/// Decimal codes naming the kinds of VAT adjustment on a sales transaction; as decimal
	/// constants they compare with decimal properties without conversion.
	/// </summary>
	public static class SalesTransactionSettlementDiscountVatAdjustmentCodes
	{
		public const decimal NoAdjustment = 0m;
		public const decimal SettDiscVATAdjustment = 1m;
		public const decimal GeneralVATAdjustment = 2m;
	}
}
