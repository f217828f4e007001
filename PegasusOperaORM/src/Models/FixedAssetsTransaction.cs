using DelegateDecompiler;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// Fixed Assets Transaction
	/// </summary>
	[Table("ftran")]
	public class FixedAssetsTransaction : CoreModelClass
	{
		#region Table Name

		public override string GetTableName() => "ftran";
		public static string GetDatabaseTableName() => "ftran";

		#endregion

		#region Generic Constructors

		/// <summary>
		/// Create a new instance of this model class
		/// </summary>
		public FixedAssetsTransaction() { }

		/// <summary>
		/// Create a new instance of this model class
		/// </summary>
		/// <param name="parentContext">The parent context</param>
		/// <param name="setDefaultValues">Set all fields to their default values from the table</param>
		/// <param name="setRecordNewId">Set this model class to a new record</param>
		public FixedAssetsTransaction(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is set first because SetDefaultValues and SetNewRecordId may depend on
            // it.
            this.ParentContext = parentContext;

            if(setDefaultValues)
            {
                SetDefaultValues();
            }

            if(setRecordNewId)
            {
                SetNewRecordId();
            }
        }
		#endregion

		#region Default Values

		/// <summary>
		/// Set all fields to their default values from the database
		/// </summary>
		public void SetDefaultValues()
        {
            // Text columns start as empty strings rather than null. The lazy account getters call
            // Substring on the code columns.
            this.AssetCode = "";
            this.SubAssetCode = "";
            this.TypeCode = "";
            this.Comments = "";
            this.ExtComments = "";
            this.InputBy = "";
            this.OldLocation = "";
            this.OldCostCentreCode = "";
            this.Location = "";
            this.CostCentreCode = "";
            this.OldNominalAccountCode = "";
            this.NewNominalAccountCode = "";
            this.OrgDeprThisPeriodAccountCode = "";
            this.NewAssetCode = "";
            this.NewSubCode = "";

            // The creation and modified dates are set from two separate Now() calls, so they may
            // differ slightly.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // A status of 1 reads as Active through RecordStatusType.
            this.RecordStatus = 1;
		}

		/// <summary>
		/// Runs before saving so the three linked nominal accounts are folded back into their text
		/// columns. Only the linked objects are written back; the cost centre and nominal code are
		/// not kept apart on this class.
		/// </summary>
		internal override void PreSave(CoreContext context)
		{
            // This only runs when the linked account was fetched or assigned and is not null. If
            // it was never read or set, the stored code is saved unchanged. Assigning null through
            // the setter also leaves the stored code as it was.
            if(__FetchedOrgDespThisPeriodAccount && __OrgDespThisPeriodAccount is object)
            {
                // Writes the linked account back into the stored code: the nominal account goes
                // into positions 0 to 7 and the cost centre into positions 8 to 11. Both calls
                // work on the same string, so the second sees the result of the first. Example:
                // nominal "12345678" and cost centre "AB01" give "12345678AB01".
                this.OrgDeprThisPeriodAccountCode = ___InsertText(__OrgDespThisPeriodAccount.NominalAccountCode, this.OrgDeprThisPeriodAccountCode, 0, 8);
                this.OrgDeprThisPeriodAccountCode = ___InsertText(__OrgDespThisPeriodAccount.CostCentreCode, this.OrgDeprThisPeriodAccountCode, 8, 4);
            }
            if(__FetchedOldNominalAccount && __OldNominalAccount is object)
            {
                this.OldNominalAccountCode = ___InsertText(__OldNominalAccount.NominalAccountCode, this.OldNominalAccountCode, 0, 8);
                this.OldNominalAccountCode = ___InsertText(__OldNominalAccount.CostCentreCode, this.OldNominalAccountCode, 8, 4);
            }
            if(__FetchedNewNominalAccount && __NewNominalAccount is object)
            {
                this.NewNominalAccountCode = ___InsertText(__NewNominalAccount.NominalAccountCode, this.NewNominalAccountCode, 0, 8);
                this.NewNominalAccountCode = ___InsertText(__NewNominalAccount.CostCentreCode, this.NewNominalAccountCode, 8, 4);
            }
        }
		#endregion

		#region Set New Record Id

		/// <summary>
		/// Set this record with a new record id
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}
		#endregion

        #region Copy Record

        /// <summary>
        /// Copy the values of this record to a template record
        /// </summary>
        public FixedAssetsTransactionCopyRecordRequest CopyRecord()
        {
            return new FixedAssetsTransactionCopyRecordRequest(this);
        }

        /// <summary>
        /// Used to build and execute a copy record operation
        /// </summary>
        public class FixedAssetsTransactionCopyRecordRequest
        {
            private FixedAssetsTransaction ParentEntity { get; set; }
            private FixedAssetsTransaction TemplateSalesAccount { get; set; }

			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public FixedAssetsTransactionCopyRecordRequest(FixedAssetsTransaction entity)
            {
                ParentEntity = entity;
            }

			/// <summary>
			/// Copy only these fields
			/// <para>If WithFields or ExceptFields are not set ALL fields will be copied</para>
			/// </summary>
			public FixedAssetsTransactionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// Each call replaces the earlier inclusion list instead of adding to it. The first
				// argument is added last.
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Copy all fields except those specified
			/// <para>If WithFields or ExceptFields are not set ALL fields will be copied</para>
			/// </summary>
			public FixedAssetsTransactionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// Each call replaces the earlier exclusion list. Duplicate entries are harmless
				// because only Contains is used.
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}


			/// <summary>
			/// Copy all fields into the template
			/// </summary>
			public void Into(FixedAssetsTransaction template)
            {
                                // A field is copied only when it is not excluded and either no
                                // inclusion list was given or the field is listed. Exclusion wins
                                // when a field is in both lists. RecordId, the creation date and
                                // the modified date have no Fields entry and are never copied.
                                if(!ExcludedFields.Contains(Fields.AssetCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssetCode)))
                    template.AssetCode = ParentEntity.AssetCode;
                if(!ExcludedFields.Contains(Fields.Comments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments)))
                    template.Comments = ParentEntity.Comments;
                if(!ExcludedFields.Contains(Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode)))
                    template.CostCentreCode = ParentEntity.CostCentreCode;
                if(!ExcludedFields.Contains(Fields.CurrentCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrentCost)))
                    template.CurrentCost = ParentEntity.CurrentCost;
                if(!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date)))
                    template.Date = ParentEntity.Date;
                if(!ExcludedFields.Contains(Fields.DepreciationRun) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DepreciationRun)))
                    template.DepreciationRun = ParentEntity.DepreciationRun;
                if(!ExcludedFields.Contains(Fields.DepreciationThisYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DepreciationThisYear)))
                    template.DepreciationThisYear = ParentEntity.DepreciationThisYear;
                if(!ExcludedFields.Contains(Fields.DepreciationToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DepreciationToDate)))
                    template.DepreciationToDate = ParentEntity.DepreciationToDate;
                if(!ExcludedFields.Contains(Fields.DepreciationValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DepreciationValue)))
                    template.DepreciationValue = ParentEntity.DepreciationValue;
                if(!ExcludedFields.Contains(Fields.DispNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DispNumber)))
                    template.DispNumber = ParentEntity.DispNumber;
                if(!ExcludedFields.Contains(Fields.ExtComments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtComments)))
                    template.ExtComments = ParentEntity.ExtComments;
                if(!ExcludedFields.Contains(Fields.InputBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InputBy)))
                    template.InputBy = ParentEntity.InputBy;
                if(!ExcludedFields.Contains(Fields.LifeUsed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LifeUsed)))
                    template.LifeUsed = ParentEntity.LifeUsed;
                if(!ExcludedFields.Contains(Fields.Location) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Location)))
                    template.Location = ParentEntity.Location;
                if(!ExcludedFields.Contains(Fields.NewAssetCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewAssetCode)))
                    template.NewAssetCode = ParentEntity.NewAssetCode;
                if(!ExcludedFields.Contains(Fields.NewNominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewNominalAccountCode)))
                    template.NewNominalAccountCode = ParentEntity.NewNominalAccountCode;
                if(!ExcludedFields.Contains(Fields.NewSubCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewSubCode)))
                    template.NewSubCode = ParentEntity.NewSubCode;
                if(!ExcludedFields.Contains(Fields.OldCostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldCostCentreCode)))
                    template.OldCostCentreCode = ParentEntity.OldCostCentreCode;
                if(!ExcludedFields.Contains(Fields.OldLocation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldLocation)))
                    template.OldLocation = ParentEntity.OldLocation;
                if(!ExcludedFields.Contains(Fields.OldNominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldNominalAccountCode)))
                    template.OldNominalAccountCode = ParentEntity.OldNominalAccountCode;
                if(!ExcludedFields.Contains(Fields.OrgDeprThisPeriodAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgDeprThisPeriodAccountCode)))
                    template.OrgDeprThisPeriodAccountCode = ParentEntity.OrgDeprThisPeriodAccountCode;
                if(!ExcludedFields.Contains(Fields.PeriodNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodNumber)))
                    template.PeriodNumber = ParentEntity.PeriodNumber;
                if(!ExcludedFields.Contains(Fields.Quantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Quantity)))
                    template.Quantity = ParentEntity.Quantity;
                if(!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
				if(!ExcludedFields.Contains(Fields.SeqNoDeprec) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SeqNoDeprec)))
                    template.SeqNoDeprec = ParentEntity.SeqNoDeprec;
                if(!ExcludedFields.Contains(Fields.SubAssetCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubAssetCode)))
                    template.SubAssetCode = ParentEntity.SubAssetCode;
                if(!ExcludedFields.Contains(Fields.TransferredToNominalLedger) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransferredToNominalLedger)))
                    template.TransferredToNominalLedger = ParentEntity.TransferredToNominalLedger;
                if(!ExcludedFields.Contains(Fields.TypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TypeCode)))
                    template.TypeCode = ParentEntity.TypeCode;
                if(!ExcludedFields.Contains(Fields.WrittenDown) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WrittenDown)))
                    template.WrittenDown = ParentEntity.WrittenDown;
                if(!ExcludedFields.Contains(Fields.Year) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Year)))
                    template.Year = ParentEntity.Year;
            }

            /// <summary>
            /// Create a new 'FixedAssetsTransaction' record from this request
            /// </summary>
            public FixedAssetsTransaction AsFixedAssetsTransaction()
		    {
				FixedAssetsTransaction template;
				// With a context, the new record comes from the context with a fresh record id and
				// without defaults. Without a context, the plain constructor leaves the id and the
				// uncopied fields unset.
				if(ParentEntity.ParentContext is object)
				{
					template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewFixedAssetsTransaction(initialiseValues: false, initialiseRecordId: true);
				}
				else
				{
					template = new FixedAssetsTransaction();
				}
                // Copying happens after the id is assigned. Because RecordId is not copyable, the
                // new record keeps its own id.
                Into(template);
                return template;
            }
		}

        /// <summary>
        /// Specify copy options
        /// </summary>
        public enum Fields
        {
			AssetCode,
			Comments,
			CostCentreCode,
			CurrentCost,
			Date,
			DepreciationRun,
			DepreciationThisYear,
			DepreciationToDate,
			DepreciationValue,
			DispNumber,
			ExtComments,
			InputBy,
			LifeUsed,
			Location,
			NewAssetCode,
			NewNominalAccountCode,
			NewSubCode,
			OldCostCentreCode,
			OldLocation,
			OldNominalAccountCode,
			OrgDeprThisPeriodAccountCode,
			PeriodNumber,
			Quantity,
			RecordStatus,
			SeqNoDeprec,
			SubAssetCode,
			TransferredToNominalLedger,
			TypeCode,
			WrittenDown,
			Year
        }
        #endregion

        #region Properties

        /// <summary>
        /// Asset
        /// <para>Unique database table column name: ft_asset</para>
        /// </summary>
        [Column("ft_asset")]
        [Display(Name = "Asset")]
        public virtual string AssetCode { get; set; }

		/// <summary>
		/// 'Asset' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_asset</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'AssetCode' instead.", true)]
        public virtual string _ft_asset { get; set; }

        /// <summary>
        /// Sub Asset
        /// <para>Unique database table column name: ft_sub</para>
        /// </summary>
        [Column("ft_sub")]
        [Display(Name = "Sub Asset")]
        public virtual string SubAssetCode { get; set; }

		/// <summary>
		/// 'Sub Asset' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_sub</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'SubAssetCode' instead.", true)]
        public virtual string _ft_sub { get; set; }

        /// <summary>
        /// Type
        /// <para>Unique database table column name: ft_type</para>
        /// </summary>
        [Column("ft_type")]
        [Display(Name = "Type")]
        public virtual string TypeCode { get; set; }

		/// <summary>
		/// 'Type' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_type</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'TypeCode' instead.", true)]
        public virtual string _ft_type { get; set; }

        /// <summary>
        /// Date
        /// <para>Unique database table column name: ft_date</para>
        /// </summary>
        [Column("ft_date")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }

		/// <summary>
		/// 'Date' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_date</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Date' instead.", true)]
        public virtual DateTime? _ft_date { get; set; }

        /// <summary>
        /// Period
        /// <para>Unique database table column name: ft_period</para>
        /// </summary>
        [Column("ft_period")]
        [Display(Name = "Period")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PeriodNumber { get; set; }

		/// <summary>
		/// 'Period' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_period</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'PeriodNumber' instead.", true)]
        public virtual decimal _ft_period { get; set; }

        /// <summary>
        /// Year
        /// <para>Unique database table column name: ft_year</para>
        /// </summary>
        [Column("ft_year")]
        [Display(Name = "Year")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Year { get; set; }

		/// <summary>
		/// 'Year' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_year</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Year' instead.", true)]
        public virtual decimal _ft_year { get; set; }

        /// <summary>
        /// Comments
        /// <para>Unique database table column name: ft_ref1</para>
        /// </summary>
        [Column("ft_ref1")]
        [Display(Name = "Comments")]
        public virtual string Comments { get; set; }

		/// <summary>
		/// 'Comments' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_ref1</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _ft_ref1 { get; set; }

        /// <summary>
        /// Ext. Comments
        /// <para>Unique database table column name: ft_comment</para>
        /// </summary>
        [Column("ft_comment")]
        [Display(Name = "Ext. Comments")]
        public virtual string ExtComments { get; set; }

		/// <summary>
		/// 'Ext. Comments' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_comment</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ExtComments' instead.", true)]
        public virtual string _ft_comment { get; set; }

        /// <summary>
        /// Input By
        /// <para>Unique database table column name: ft_inputby</para>
        /// </summary>
        [Column("ft_inputby")]
        [Display(Name = "Input By")]
        public virtual string InputBy { get; set; }

		/// <summary>
		/// 'Input By' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_inputby</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'InputBy' instead.", true)]
        public virtual string _ft_inputby { get; set; }

        /// <summary>
        /// Depreciation TY
        /// <para>Unique database table column name: ft_deprty</para>
        /// </summary>
        [Column("ft_deprty")]
        [Display(Name = "Depreciation TY")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DepreciationThisYear { get; set; }

		/// <summary>
		/// 'Depreciation TY' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_deprty</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DepreciationThisYear' instead.", true)]
        public virtual decimal _ft_deprty { get; set; }

        /// <summary>
        /// Quantity
        /// <para>Unique database table column name: ft_qty</para>
        /// </summary>
        [Column("ft_qty")]
        [Display(Name = "Quantity")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Quantity { get; set; }

		/// <summary>
		/// 'Quantity' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_qty</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Quantity' instead.", true)]
        public virtual decimal _ft_qty { get; set; }

        /// <summary>
        /// Depreciation Value
        /// <para>Unique database table column name: ft_deprtp</para>
        /// </summary>
        [Column("ft_deprtp")]
        [Display(Name = "Depreciation Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DepreciationValue { get; set; }

		/// <summary>
		/// 'Depreciation Value' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_deprtp</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DepreciationValue' instead.", true)]
        public virtual decimal _ft_deprtp { get; set; }

        /// <summary>
        /// Old Location
        /// <para>Unique database table column name: ft_oldloc</para>
        /// </summary>
        [Column("ft_oldloc")]
        [Display(Name = "Old Location")]
        public virtual string OldLocation { get; set; }

		/// <summary>
		/// 'Old Location' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_oldloc</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'OldLocation' instead.", true)]
        public virtual string _ft_oldloc { get; set; }

        /// <summary>
        /// Old Cost Centre
        /// <para>Unique database table column name: ft_oldcntr</para>
        /// </summary>
        [Column("ft_oldcntr")]
        [Display(Name = "Old Cost Centre")]
        public virtual string OldCostCentreCode { get; set; }

		/// <summary>
		/// 'Old Cost Centre' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_oldcntr</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'OldCostCentreCode' instead.", true)]
        public virtual string _ft_oldcntr { get; set; }

        /// <summary>
        /// Depreciation TD
        /// <para>Unique database table column name: ft_deprtd</para>
        /// </summary>
        [Column("ft_deprtd")]
        [Display(Name = "Depreciation TD")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DepreciationToDate { get; set; }

		/// <summary>
		/// 'Depreciation TD' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_deprtd</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DepreciationToDate' instead.", true)]
        public virtual decimal _ft_deprtd { get; set; }

        /// <summary>
        /// Disp Number
        /// <para>Unique database table column name: ft_dispno</para>
        /// </summary>
        [Column("ft_dispno")]
        [Display(Name = "Disp Number")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DispNumber { get; set; }

		/// <summary>
		/// 'Disp Number' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_dispno</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DispNumber' instead.", true)]
        public virtual decimal _ft_dispno { get; set; }

        /// <summary>
        /// Location
        /// <para>Unique database table column name: ft_loc</para>
        /// </summary>
        [Column("ft_loc")]
        [Display(Name = "Location")]
        public virtual string Location { get; set; }

		/// <summary>
		/// 'Location' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_loc</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Location' instead.", true)]
        public virtual string _ft_loc { get; set; }

        /// <summary>
        /// Cost Centre
        /// <para>Unique database table column name: ft_cntr</para>
        /// </summary>
        [Column("ft_cntr")]
        [Display(Name = "Cost Centre")]
        public virtual string CostCentreCode { get; set; }

		/// <summary>
		/// 'Cost Centre' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_cntr</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _ft_cntr { get; set; }

        /// <summary>
        /// Old Nominal Account
        /// <para>Unique database table column name: ft_oldnldp</para>
        /// </summary>
        [Column("ft_oldnldp")]
        [Display(Name = "Old Nominal Account")]
        public virtual string OldNominalAccountCode { get; set; }

		/// <summary>
		/// 'Old Nominal Account' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_oldnldp</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'OldNominalAccountCode' instead.", true)]
        public virtual string _ft_oldnldp { get; set; }

        /// <summary>
        /// New Nominal Account
        /// <para>Unique database table column name: ft_newnldp</para>
        /// </summary>
        [Column("ft_newnldp")]
        [Display(Name = "New Nominal Account")]
        public virtual string NewNominalAccountCode { get; set; }

		/// <summary>
		/// 'New Nominal Account' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_newnldp</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'NewNominalAccountCode' instead.", true)]
        public virtual string _ft_newnldp { get; set; }

        /// <summary>
        /// Org Depr TP A/C
        /// <para>Unique database table column name: ft_nldp</para>
        /// </summary>
        [Column("ft_nldp")]
        [Display(Name = "Org Depr TP A/C")]
        public virtual string OrgDeprThisPeriodAccountCode { get; set; }

		/// <summary>
		/// 'Org Depr TP A/C' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_nldp</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'OrgDeprThisPeriodAccountCode' instead.", true)]
        public virtual string _ft_nldp { get; set; }

        /// <summary>
        /// New Asset Code
        /// <para>Unique database table column name: ft_nasset</para>
        /// </summary>
        [Column("ft_nasset")]
        [Display(Name = "New Asset Code")]
        public virtual string NewAssetCode { get; set; }

		/// <summary>
		/// 'New Asset Code' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_nasset</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'NewAssetCode' instead.", true)]
        public virtual string _ft_nasset { get; set; }

        /// <summary>
        /// New Sub Code
        /// <para>Unique database table column name: ft_nsub</para>
        /// </summary>
        [Column("ft_nsub")]
        [Display(Name = "New Sub Code")]
        public virtual string NewSubCode { get; set; }

		/// <summary>
		/// 'New Sub Code' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_nsub</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'NewSubCode' instead.", true)]
        public virtual string _ft_nsub { get; set; }

        /// <summary>
        /// Seq No (Deprec)
        /// <para>Unique database table column name: ft_seq</para>
        /// </summary>
        [Column("ft_seq")]
        [Display(Name = "Seq No (Deprec)")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SeqNoDeprec { get; set; }

		/// <summary>
		/// 'Seq No (Deprec)' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_seq</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'SeqNoDeprec' instead.", true)]
        public virtual decimal _ft_seq { get; set; }

        /// <summary>
        /// Life Used
        /// <para>Unique database table column name: ft_lifeuse</para>
        /// </summary>
        [Column("ft_lifeuse")]
        [Display(Name = "Life Used")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LifeUsed { get; set; }

		/// <summary>
		/// 'Life Used' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_lifeuse</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'LifeUsed' instead.", true)]
        public virtual decimal _ft_lifeuse { get; set; }

        /// <summary>
        /// Written Down
        /// <para>Unique database table column name: ft_writdwn</para>
        /// </summary>
        [Column("ft_writdwn")]
        [Display(Name = "Written Down")]
        public virtual bool WrittenDown { get; set; }

		/// <summary>
		/// 'Written Down' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_writdwn</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'WrittenDown' instead.", true)]
        public virtual bool _ft_writdwn { get; set; }

        /// <summary>
        /// Depreciation Run
        /// <para>Unique database table column name: ft_deprun</para>
        /// </summary>
        [Column("ft_deprun")]
        [Display(Name = "Depreciation Run")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DepreciationRun { get; set; }

		/// <summary>
		/// 'Depreciation Run' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_deprun</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DepreciationRun' instead.", true)]
        public virtual decimal _ft_deprun { get; set; }

        /// <summary>
        /// Transferred To NL
        /// <para>Unique database table column name: ft_trnsfr</para>
        /// </summary>
        [Column("ft_trnsfr")]
        [Display(Name = "Transferred To NL")]
        public virtual bool TransferredToNominalLedger { get; set; }

		/// <summary>
		/// 'Transferred To NL' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_trnsfr</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'TransferredToNominalLedger' instead.", true)]
        public virtual bool _ft_trnsfr { get; set; }

        /// <summary>
        /// Current Cost
        /// <para>Unique database table column name: ft_curcost</para>
        /// </summary>
        [Column("ft_curcost")]
        [Display(Name = "Current Cost")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CurrentCost { get; set; }

		/// <summary>
		/// 'Current Cost' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: ft_curcost</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CurrentCost' instead.", true)]
        public virtual decimal _ft_curcost { get; set; }

        /// <summary>
        /// Date created
        /// <para>Unique database table column name: datecreated</para>
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

		/// <summary>
		/// 'Date created' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: datecreated</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Date modified
        /// <para>Unique database table column name: datemodified</para>
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

		/// <summary>
		/// 'Date modified' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: datemodified</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// State
        /// <para>Unique database table column name: state</para>
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

		/// <summary>
		/// 'State' - DO NOT USE - Obsolete property
		/// <para>Unique database table column name: state</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "Desp This Period Account")]
        public virtual NominalAccount OrgDespThisPeriodAccount
        {
            get
            {
                // The lookup runs at most once. It is skipped when there is no parent context,
                // when no fixed-assets-to-nominal company is set, or when a value is already
                // cached. In those cases the cached value, which may be null, is returned.
                if(!this.__FetchedOrgDespThisPeriodAccount && this.ParentContext is object && ((CompanyDatabase)this.ParentContext).FixedAssetsToNominalCompany is object && this.__OrgDespThisPeriodAccount is null)
                {
                    var localParentContext = (CompanyDatabase)this.ParentContext;
                    if(localParentContext is null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }

                    // The stored code is read as 8 characters of nominal account followed by 4 of
                    // cost centre. Substring runs inside the query expression, so a code shorter
                    // than 12 characters or a null code does not fail here in C#; how it behaves
                    // depends on how the provider translates it. The result is cached, including a
                    // null result, so a missing account is not looked up again on each read.
                    this.__OrgDespThisPeriodAccount = localParentContext.FixedAssetsToNominalCompany
                                                                        .NominalAccounts
                                                                        .FirstOrDefault(p => p.NominalAccountCode == this.OrgDeprThisPeriodAccountCode.Substring(0, 8) && p.CostCentreCode == this.OrgDeprThisPeriodAccountCode.Substring(8, 4));
                    this.__FetchedOrgDespThisPeriodAccount = true;
                }
                return this.__OrgDespThisPeriodAccount;
            }
            // Setting the account changes no mapped column, so an unchanged entity is marked
            // Modified by hand. Without this, the write-back in PreSave might not be saved if
            // nothing else on the record changed. Entities in other states keep their state.
            set
            {
                if(this.ParentContext != null && this.ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    this.ParentContext.Entry(this).State = EntityState.Modified;
                }
                // The fetched flag is set before the value so the getter never overwrites an
                // assigned account, including an assigned null, with a lookup.
                __FetchedOrgDespThisPeriodAccount = true;
                __OrgDespThisPeriodAccount = value;
            }
        }

        private NominalAccount __OrgDespThisPeriodAccount = null;
        private bool __FetchedOrgDespThisPeriodAccount = false;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "Old Nominal Account")]
        public virtual NominalAccount OldNominalAccount
        {
            get
            {
                // Same lazy pattern as OrgDespThisPeriodAccount: once at most, and only with a
                // parent context and a fixed-assets-to-nominal company.
                if(!this.__FetchedOldNominalAccount && this.ParentContext is object && ((CompanyDatabase)this.ParentContext).FixedAssetsToNominalCompany is object && this.__OldNominalAccount is null)
                {
                    var localParentContext = (CompanyDatabase)this.ParentContext;
                    if(localParentContext is null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }

                    // The code is split into 8 characters of nominal account plus 4 of cost
                    // centre. The result, even null, is cached by the flag set below.
                    this.__OldNominalAccount = localParentContext.FixedAssetsToNominalCompany
                                                                        .NominalAccounts
                                                                        .FirstOrDefault(p => p.NominalAccountCode == this.OldNominalAccountCode.Substring(0, 8) && p.CostCentreCode == this.OldNominalAccountCode.Substring(8, 4));
                    this.__FetchedOldNominalAccount = true;
                }
                return this.__OldNominalAccount;
            }
            set
            {
                // The entity is marked Modified so PreSave's write-back of the old account code
                // reaches the database.
                if(this.ParentContext != null && this.ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    this.ParentContext.Entry(this).State = EntityState.Modified;
                }
                __FetchedOldNominalAccount = true;
                __OldNominalAccount = value;
            }
        }

        private NominalAccount __OldNominalAccount = null;
        private bool __FetchedOldNominalAccount = false;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "New Nominal Account")]
        public virtual NominalAccount NewNominalAccount
        {
            get
            {
                // Same lazy pattern as the other account links: the lookup runs at most once, and
                // only when both contexts are present.
                if(!this.__FetchedNewNominalAccount && this.ParentContext is object && ((CompanyDatabase)this.ParentContext).FixedAssetsToNominalCompany is object && this.__NewNominalAccount is null)
                {
                    var localParentContext = (CompanyDatabase)this.ParentContext;
                    if(localParentContext is null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }

                    // The code is split into an 8-character account plus a 4-character cost
                    // centre, the same layout PreSave writes back.
                    this.__NewNominalAccount = localParentContext.FixedAssetsToNominalCompany
                                                                        .NominalAccounts
                                                                        .FirstOrDefault(p => p.NominalAccountCode == this.NewNominalAccountCode.Substring(0, 8) && p.CostCentreCode == this.NewNominalAccountCode.Substring(8, 4));
                    this.__FetchedNewNominalAccount = true;
                }
                return this.__NewNominalAccount;
            }
            set
            {
                // Assigning the link alone changes no mapped column, so the state is forced to
                // Modified.
                if(this.ParentContext != null && this.ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    this.ParentContext.Entry(this).State = EntityState.Modified;
                }
                __FetchedNewNominalAccount = true;
                __NewNominalAccount = value;
            }
        }

        private NominalAccount __NewNominalAccount = null;
        private bool __FetchedNewNominalAccount = false;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short statusActive = 1;
                short statusDeleted = 2;
                short statusTransaction = 3;

                // Statuses 1, 2 and 3 map to Active, Deleted and Transaction. Any other stored
                // value reads as UnknownType.
                if(RecordStatus == statusActive) return RecordStatusTypes.Active;
                if(RecordStatus == statusDeleted) return RecordStatusTypes.Deleted;
                if(RecordStatus == statusTransaction) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            // Only Active (1) and Deleted (2) can be set. Assigning Transaction or UnknownType
            // leaves RecordStatus unchanged, so a read after such a set returns the old status.
            set
            {
                switch(value)
                {
                    case RecordStatusTypes.Active: this.RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted: this.RecordStatus = 2; break;
                }
            }
        }

        [Computed]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "Type")]
        public FixedAssetsTransactionTypeEnums TypeEnum
        {
            get
            {
                // The comparison is exact and case-sensitive. A lower-case or padded code, or an
                // empty string, reads as Unknown.
                if(this.TypeCode == "A") return FixedAssetsTransactionTypeEnums.Addition;
                if(this.TypeCode == "D") return FixedAssetsTransactionTypeEnums.DepreciationAllocation;
                if(this.TypeCode == "E") return FixedAssetsTransactionTypeEnums.DepAlloconDisposed;
                if(this.TypeCode == "M") return FixedAssetsTransactionTypeEnums.Renumber;
                if(this.TypeCode == "O") return FixedAssetsTransactionTypeEnums.Override;
                if(this.TypeCode == "P") return FixedAssetsTransactionTypeEnums.PeriodDepreciation;
                if(this.TypeCode == "R") return FixedAssetsTransactionTypeEnums.Revalue;
                if(this.TypeCode == "S") return FixedAssetsTransactionTypeEnums.Disposal;
                if(this.TypeCode == "T") return FixedAssetsTransactionTypeEnums.Transfer;
                if(this.TypeCode == "Y") return FixedAssetsTransactionTypeEnums.PreviousYearsAdjustment;
                return FixedAssetsTransactionTypeEnums.Unknown;
            }
            // Unknown is not handled, so assigning it leaves TypeCode unchanged. Each code here
            // must match the getter so that a set followed by a get round-trips.
            set
            {
                switch(value)
                {
                    case FixedAssetsTransactionTypeEnums.PreviousYearsAdjustment:
                        this.TypeCode = "Y";
                        break;
                    case FixedAssetsTransactionTypeEnums.Addition:
                        this.TypeCode = "A";
                        break;
                    case FixedAssetsTransactionTypeEnums.DepreciationAllocation:
                        this.TypeCode = "D";
                        break;
                    case FixedAssetsTransactionTypeEnums.DepAlloconDisposed:
                        this.TypeCode = "E";
                        break;
                    case FixedAssetsTransactionTypeEnums.Renumber:
                        this.TypeCode = "M";
                        break;
                    case FixedAssetsTransactionTypeEnums.Override:
                        this.TypeCode = "O";
                        break;
                    case FixedAssetsTransactionTypeEnums.PeriodDepreciation:
                        this.TypeCode = "P";
                        break;
                    case FixedAssetsTransactionTypeEnums.Revalue:
                        this.TypeCode = "R";
                        break;
                    case FixedAssetsTransactionTypeEnums.Disposal:
                        this.TypeCode = "S";
                        break;
                    case FixedAssetsTransactionTypeEnums.Transfer:
                        this.TypeCode = "T";
                        break;
                }
            }
        }

        /// <summary>
        /// This is not marked NotMapped; it has only a getter and is computed from TypeCode.
        /// </summary>
        [Computed]
        [Display(Name = "Type")]
        public virtual string TypeDisplayText
        {
            get
            {
                // Uses the same code letters as TypeEnum. An unrecognised or empty code gives an
                // empty string rather than a label.
                if(this.TypeCode == "A") return "Addition";
                if(this.TypeCode == "D") return "Depreciation Allocation";
                if(this.TypeCode == "E") return "Depreciation Allocation on Disposed Item";
                if(this.TypeCode == "M") return "Renumber";
                if(this.TypeCode == "O") return "Override";
                if(this.TypeCode == "P") return "Period Depreciation";
                if(this.TypeCode == "R") return "Revalue";
                if(this.TypeCode == "S") return "Disposal";
                if(this.TypeCode == "T") return "Transfer";
                if(this.TypeCode == "Y") return "Previous Years Adjustment";
                return "";
            }
        }
        #endregion

        #region Relationships

        #endregion
    }
}
