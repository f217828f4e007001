using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// Entity mapped to the "wview" table; each column property has an obsolete, unmapped twin
	/// named after the raw field so that old names fail at compile time.
	/// </summary>
	[Table("wview")]
	[DebuggerDisplay("PayrollView [ViewCode={ViewCode}, ViewName={ViewName}]")]
	public class PayrollView : CoreModelClass
	{
		/// <summary>
		/// Must return the same name as the Table attribute and GetDatabaseTableName, or instance
		/// and static lookups will disagree.
		/// </summary>
		public override string GetTableName()
		{
			return "wview";
		}

		public static string GetDatabaseTableName()
		{
            return "wview";
		}

		public PayrollView()
		{
		}

		/// <summary>
		/// Defaults are applied before the id, so SetDefaultValues never has to preserve a
		/// RecordId; either flag may be false to get a bare entity bound to the context.
		/// </summary>
		public PayrollView(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			this.ParentContext = parentContext;

			if (setDefaultValues)
				this.SetDefaultValues();

			if (setRecordNewId)
				this.SetNewRecordId();
		}

		/// <summary>
		/// Required text columns start as empty strings rather than null so a new view passes the
		/// OperaRequired checks without caller input. SystemView and DefaultView keep the bool
		/// default of false.
		/// </summary>
		public void SetDefaultValues()
		{
            this.ViewCode = "";
            this.ViewName = "";
            this.Level1View = "";
            this.Level2View = "";
            this.Level3View = "";
            this.Level4View = "";
            this.Level5View = "";
            this.Level6View = "";
            // Now is called twice, so creation and modification dates can differ by a few ticks on
            // a fresh record.
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            // 1 maps to RecordStatusTypes.Active in RecordStatusType below.
            this.RecordStatus = 1;
		}

		public void SetNewRecordId()
		{
			this.RecordId = this.NewId();
		}

		/// <summary>
		/// Starts a fluent copy: CopyRecord().WithFields(...) or .ExceptFields(...), then
		/// Into(existing) or AsPayrollView().
		/// </summary>
		public PayrollViewCopyRecordRequest CopyRecord()
		{
			return new PayrollViewCopyRecordRequest(this);
		}

		/// <summary>
		/// Holds the source entity and the field filters for one copy operation. A field is copied
		/// when it is not excluded and the include list is either empty or names it.
		/// </summary>
		public class PayrollViewCopyRecordRequest
		{
			private PayrollView ParentEntity { get; set; }
			private PayrollView TemplateSalesAccount { get; set; }

			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public PayrollViewCopyRecordRequest(PayrollView entity)
			{
				this.ParentEntity = entity;
			}

			/// <summary>
			/// Replaces any earlier include list rather than adding to it; the first parameter
			/// forces at least one field. Example: WithFields(ViewCode, ViewName) copies only those
			/// two fields.
			/// </summary>
			public PayrollViewCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				this.IncludedFields = fields.ToList();
				this.IncludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Replaces any earlier exclude list. Exclusion wins over inclusion, so a field named
			/// in both lists is not copied.
			/// </summary>
			public PayrollViewCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				this.ExcludedFields = fields.ToList();
				this.ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Overwrites the chosen fields on the target in place. RecordId, RecordCreationDate
			/// and RecordLastModifiedDate are not in Fields and are never copied, so the target
			/// keeps its own identity and timestamps.
			/// </summary>
			public void Into(PayrollView template)
			{
				if (!this.ExcludedFields.Contains(Fields.DefaultView) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DefaultView)))
				    template.DefaultView = ParentEntity.DefaultView;

				if (!this.ExcludedFields.Contains(Fields.Level1View) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Level1View)))
				    template.Level1View = ParentEntity.Level1View;

				if (!this.ExcludedFields.Contains(Fields.Level2View) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Level2View)))
				    template.Level2View = ParentEntity.Level2View;

				if (!this.ExcludedFields.Contains(Fields.Level3View) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Level3View)))
				    template.Level3View = ParentEntity.Level3View;

				if (!this.ExcludedFields.Contains(Fields.Level4View) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Level4View)))
				    template.Level4View = ParentEntity.Level4View;

				if (!this.ExcludedFields.Contains(Fields.Level5View) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Level5View)))
				    template.Level5View = ParentEntity.Level5View;

				if (!this.ExcludedFields.Contains(Fields.Level6View) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Level6View)))
				    template.Level6View = ParentEntity.Level6View;

				if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
				    template.RecordStatus = ParentEntity.RecordStatus;

				if (!this.ExcludedFields.Contains(Fields.SystemView) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SystemView)))
				    template.SystemView = ParentEntity.SystemView;

				if (!this.ExcludedFields.Contains(Fields.ViewCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ViewCode)))
				    template.ViewCode = ParentEntity.ViewCode;

				if (!this.ExcludedFields.Contains(Fields.ViewName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ViewName)))
				    template.ViewName = ParentEntity.ViewName;
			}

			/// <summary>
			/// When the source belongs to a context, the copy comes from that context with a new id
			/// and no defaults; otherwise it is a plain instance whose unselected fields stay at
			/// type defaults, with no id or dates.
			/// </summary>
			public PayrollView AsPayrollView()
			{
				var newPayrollView = this.ParentEntity.ParentContext != null ? ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPayrollView(false, true) : new PayrollView();
				this.Into(newPayrollView);

				return newPayrollView;
			}
		}

		/// <summary>
		/// Lists the properties Into can copy; adding a property here without a matching branch in
		/// Into means it is silently never copied.
		/// </summary>
		public enum Fields
		{
            DefaultView,
            Level1View,
            Level2View,
            Level3View,
            Level4View,
            Level5View,
            Level6View,
            RecordStatus,
            SystemView,
            ViewCode,
            ViewName,
		}

        /// <summary>
        /// Represents the value stored within the field '_wv_code'.<br />
        /// <br />
        /// Length: 20<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [Column("wv_code"), Display(Name = "View Code"), OperaRequired(ErrorMessage = "View Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual System.String ViewCode { get; set; }

        /// <summary>
        /// Obsolete entity property called _wv_code: Use property 'ViewCode' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_wv_code'.<br />
        /// <br />
        /// Length: 20<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'ViewCode' instead.", true)]
        public virtual System.String _wv_code { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_wv_name'.<br />
        /// <br />
        /// Length: 30<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [Column("wv_name"), Display(Name = "View Name"), OperaRequired(ErrorMessage = "View Name must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual System.String ViewName { get; set; }

        /// <summary>
        /// Obsolete entity property called _wv_name: Use property 'ViewName' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_wv_name'.<br />
        /// <br />
        /// Length: 30<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'ViewName' instead.", true)]
        public virtual System.String _wv_name { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_wv_sysview'.<br />
        /// <br />
        /// Type: bit<br />
        /// Nullable: False
        /// </summary>
        [Column("wv_sysview"), Display(Name = "System View")]
        public virtual System.Boolean SystemView { get; set; }

        /// <summary>
        /// Obsolete entity property called _wv_sysview: Use property 'SystemView' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_wv_sysview'.<br />
        /// <br />
        /// Type: bit<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'SystemView' instead.", true)]
        public virtual System.Boolean _wv_sysview { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_wv_lvl1'.<br />
        /// <br />
        /// Length: 50<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [Column("wv_lvl1"), Display(Name = "Level 1 View")]
        public virtual System.String Level1View { get; set; }

        /// <summary>
        /// Obsolete entity property called _wv_lvl1: Use property 'Level1View' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_wv_lvl1'.<br />
        /// <br />
        /// Length: 50<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'Level1View' instead.", true)]
        public virtual System.String _wv_lvl1 { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_wv_lvl2'.<br />
        /// <br />
        /// Length: 50<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [Column("wv_lvl2"), Display(Name = "Level 2 View")]
        public virtual System.String Level2View { get; set; }

        /// <summary>
        /// Obsolete entity property called _wv_lvl2: Use property 'Level2View' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_wv_lvl2'.<br />
        /// <br />
        /// Length: 50<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'Level2View' instead.", true)]
        public virtual System.String _wv_lvl2 { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_wv_lvl3'.<br />
        /// <br />
        /// Length: 50<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [Column("wv_lvl3"), Display(Name = "Level 3 View")]
        public virtual System.String Level3View { get; set; }

        /// <summary>
        /// Obsolete entity property called _wv_lvl3: Use property 'Level3View' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_wv_lvl3'.<br />
        /// <br />
        /// Length: 50<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'Level3View' instead.", true)]
        public virtual System.String _wv_lvl3 { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_wv_lvl4'.<br />
        /// <br />
        /// Length: 50<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [Column("wv_lvl4"), Display(Name = "Level 4 View")]
        public virtual System.String Level4View { get; set; }

        /// <summary>
        /// Obsolete entity property called _wv_lvl4: Use property 'Level4View' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_wv_lvl4'.<br />
        /// <br />
        /// Length: 50<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'Level4View' instead.", true)]
        public virtual System.String _wv_lvl4 { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_wv_lvl5'.<br />
        /// <br />
        /// Length: 50<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [Column("wv_lvl5"), Display(Name = "Level 5 View")]
        public virtual System.String Level5View { get; set; }

        /// <summary>
        /// Obsolete entity property called _wv_lvl5: Use property 'Level5View' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_wv_lvl5'.<br />
        /// <br />
        /// Length: 50<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'Level5View' instead.", true)]
        public virtual System.String _wv_lvl5 { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_wv_lvl6'.<br />
        /// <br />
        /// Length: 50<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [Column("wv_lvl6"), Display(Name = "Level 6 View")]
        public virtual System.String Level6View { get; set; }

        /// <summary>
        /// Obsolete entity property called _wv_lvl6: Use property 'Level6View' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_wv_lvl6'.<br />
        /// <br />
        /// Length: 50<br />
        /// Type: char<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'Level6View' instead.", true)]
        public virtual System.String _wv_lvl6 { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_wv_default'.<br />
        /// <br />
        /// Type: bit<br />
        /// Nullable: False
        /// </summary>
        [Column("wv_default"), Display(Name = "Default View")]
        public virtual System.Boolean DefaultView { get; set; }

        /// <summary>
        /// Obsolete entity property called _wv_default: Use property 'DefaultView' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_wv_default'.<br />
        /// <br />
        /// Type: bit<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'DefaultView' instead.", true)]
        public virtual System.Boolean _wv_default { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_datecreated'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: False
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Obsolete entity property called _datecreated: Use property 'RecordCreationDate' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_datecreated'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_datemodified'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: False
        /// </summary>
        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Obsolete entity property called _datemodified: Use property 'RecordLastModifiedDate' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_datemodified'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_state'.<br />
        /// <br />
        /// Type: smallint<br />
        /// Nullable: False
        /// </summary>
        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }

        /// <summary>
        /// Obsolete entity property called _state: Use property 'RecordStatus' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_state'.<br />
        /// <br />
        /// Type: smallint<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual System.Int16 _state { get; set; }
        #region User-Defined Variables

        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Any stored value other than 1, 2 or 3 reads back as UnknownType.
            get
            {
                var tempRecordStatus = (short)1; // Active
                var tempRecordStatusLive = (short)2; // Deleted
                var tempRecordStatusTransaction = (short)3; // Transaction

                if (this.RecordStatus == tempRecordStatus)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == tempRecordStatusLive)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == tempRecordStatusTransaction)
                    return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written; assigning Transaction or UnknownType leaves
            // RecordStatus unchanged.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = (short)1;
                        break;

                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = (short)2;
                        break;
                }
            }
        }
        #endregion
    }
}
