using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Common;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Maps to the sview table; the same name is returned by GetTableName and GetDatabaseTableName,
	/// so a rename must change all three places together.
	/// </summary>
	[Table("sview")]
	[DebuggerDisplay("SalesView [ViewCode={ViewCode}, ViewName={ViewName}]")]
	public class SalesView : CoreModelClass
	{
		public override string GetTableName()
		{
			return "sview";
		}

		public static string GetDatabaseTableName()
		{
			return "sview";
		}

		/// <summary>
		/// Constructor to initialise just the class
		/// </summary>
		public SalesView()
		{
		}

		/// <summary>
		/// Constructor to initialise the class with all the necessary context
		/// </summary>
		public SalesView(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			// The context is stored before defaults are set, so SetDefaultValues and
			// SetNewRecordId run with the owning database already attached.
			ParentContext = parentContext;

			if(setDefaultValues) SetDefaultValues();
			if(setRecordNewId) SetNewRecordId();
		}

		/// <summary>
		/// Method to set default values for the entity
		/// </summary>
		public void SetDefaultValues()
		{
			// Text columns start as empty strings rather than null; ViewCode and ViewName are
			// still required, so an empty value here is only a placeholder until the caller fills
			// them in.
			ViewCode = "";
			ViewName = "";
			Level1View = "";
			Level2View = "";
			Level3View = "";
			Level4View = "";
			Level5View = "";
			Level6View = "";
			// Now() is called twice, so creation and modification times can differ by the gap
			// between the two calls.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// Status 1 reads back as Active through RecordStatusType.
			RecordStatus = (short)1;
		}

		/// <summary>
		/// Method to set the new record identifier for this instance of the entity
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}

		/// <summary>
		/// Method to facilitate copying a new entity specific instance
		/// </summary>
		public SalesView.SalesViewCopyRecordRequest CopyRecord()
		{
			return new SalesView.SalesViewCopyRecordRequest(this);
		}


		#region SalesView propertes

		/// <summary>
		/// 30 char string
		/// </summary>
		[Column("sv_code")]
		[Display(Name = "View Code")]
		[OperaRequired(ErrorMessage = "View Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string ViewCode {get; set;}

		/// <summary>
		/// These obsolete aliases are marked as errors, so any use of a raw column name fails to
		/// compile; NotMapped keeps them out of the table mapping.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ViewCode' instead.", true)]
		public virtual string _sv_code {get; set;}

		/// <summary>
		/// 30 char string
		/// </summary>
		[Column("sv_name")]
		[Display(Name = "View Name")]
		[OperaRequired(ErrorMessage = "View Name must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string ViewName {get; set;}

		[NotMapped]
		[Obsolete("Use property 'ViewName' instead.", true)]
		public virtual string _sv_name {get; set;}

		/// <summary>
		/// TRUE/FALSE value (cannot be NULL)
		/// </summary>
		[Column("sv_sysview")]
		[Display(Name = "System View")]
		public virtual bool SystemView {get; set;}

		[NotMapped]
		[Obsolete("Use property 'SystemView' instead.", true)]
		public virtual bool _sv_sysview {get; set;}

		/// <summary>
		/// 30 char string
		/// </summary>
		[Column("sv_lvl1")]
		[Display(Name = "Level 1 View")]
		public virtual string Level1View {get; set;}

		[NotMapped]
		[Obsolete("Use property 'Level1View' instead.", true)]
		public virtual string _sv_lvl1 {get; set;}

		/// <summary>
		/// 30 char string
		/// </summary>
		[Column("sv_lvl2")]
		[Display(Name = "Level 2 View")]
		public virtual string Level2View {get; set;}

		[NotMapped]
		[Obsolete("Use property 'Level2View' instead.", true)]
		public virtual string _sv_lvl2 {get; set;}

		/// <summary>
		/// 30 char string
		/// </summary>
		[Column("sv_lvl3")]
		[Display(Name = "Level 3 View")]
		public virtual string Level3View {get; set;}

		[NotMapped]
		[Obsolete("Use property 'Level3View' instead.", true)]
		public virtual string _sv_lvl3 {get; set;}

		/// <summary>
		/// 30 char string
		/// </summary>
		[Column("sv_lvl4")]
		[Display(Name = "Level 4 View")]
		public virtual string Level4View {get; set;}

		[NotMapped]
		[Obsolete("Use property 'Level4View' instead.", true)]
		public virtual string _sv_lvl4 {get; set;}

		/// <summary>
		/// 30 char string
		/// </summary>
		[Column("sv_lvl5")]
		[Display(Name = "Level 5 View")]
		public virtual string Level5View {get; set;}

		[NotMapped]
		[Obsolete("Use property 'Level5View' instead.", true)]
		public virtual string _sv_lvl5 {get; set;}

		/// <summary>
		/// 30 char string
		/// </summary>
		[Column("sv_lvl6")]
		[Display(Name = "Level 6 View")]
		public virtual string Level6View {get; set;}

		[NotMapped]
		[Obsolete("Use property 'Level6View' instead.", true)]
		public virtual string _sv_lvl6 {get; set;}

		/// <summary>
		/// TRUE/FALSE value (cannot be NULL)
		/// </summary>
		[Column("sv_default")]
		[Display(Name = "Default View")]
		public virtual bool DefaultView {get; set;}

		[NotMapped]
		[Obsolete("Use property 'DefaultView' instead.", true)]
		public virtual bool _sv_default {get; set;}

		/// <summary>
		/// Date
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate {get; set;}

		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated {get; set;}

		/// <summary>
		/// Date
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate {get; set;}

		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified {get; set;}

		/// <summary>
		/// Integer
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus {get; set;}

		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state {get; set;}

		/// <summary>
		/// Computed view over RecordStatus, not stored. Values 1, 2 and 3 map to Active, Deleted
		/// and Transaction; any other value, such as 0, reads as UnknownType.
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType 
		{ 
			get
			{
				const short activeStatus = 1;
				const short deletedStatus = 2;
				const short transactionStatus = 3;

				switch (RecordStatus)
				{
					case activeStatus:
						return RecordStatusTypes.Active;
						
					case deletedStatus:
						return RecordStatusTypes.Deleted;
						
					case transactionStatus:
						return RecordStatusTypes.Transaction;
						
					default:
						return RecordStatusTypes.UnknownType;
				}
			} 
			// Only Active and Deleted can be written. Assigning Transaction or UnknownType leaves
			// RecordStatus unchanged, so setting Transaction and reading it back does not
			// round-trip.
			set
			{
				switch (value)
				{
					case RecordStatusTypes.Active:
						RecordStatus = 1;
						break;
						
					case RecordStatusTypes.Deleted:
						RecordStatus = 2;
						break;
						
					default:
						break;
				}
			}
		}

		#endregion SalesView propertes


		#region SalesViewCopyRecordRequestResponse

		/// <summary>
		/// Public class to define instance and requirements of a CopyRecord request.
		/// </summary>
		public class SalesViewCopyRecordRequest
		{
			SalesView ParentEntity { get; set; }
			SalesView TemplateSalesAccount { get; set; }
			/// <summary>
			/// Both lists start empty; an empty include list means every field is copied.
			/// </summary>
			List<Fields> IncludedFields { get; set; } = new List<Fields>();
			List<Fields> ExcludedFields { get; set; } = new List<Fields>();


			/// <summary>
			/// Constructor to initialise the copy record request with starting settings
			/// </summary>
			public SalesViewCopyRecordRequest(SalesView entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// Copy entity to template but only include the field(s) specified here
			/// </summary>
			public SalesViewCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// Replaces any earlier include list rather than adding to it, so only the last
				// WithFields call takes effect. The first argument is required, so the list is
				// never left empty by this call.
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Copy entity to template but exclude the field(s) specified here
			/// </summary>
			public SalesViewCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// Replaces any earlier exclude list in the same way as WithFields.
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Copy entity to template but apply field list rules specified earlier in this request
			///   by using either WithFields(fields...) or ExceptFields(fields...) to filter fields that will be copied to
			///   the templateentity
			/// </summary>
			public void Into(SalesView template)
			{
				// Each field is copied only if it is not excluded and either no include list was
				// given or the field is in it, so exclusion wins over inclusion. For example,
				// WithFields(ViewCode, ViewName) with ExceptFields(ViewName) copies only ViewCode.
				if(!ExcludedFields.Contains(Fields.DefaultView) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultView)))
					template.DefaultView = ParentEntity.DefaultView;
				if(!ExcludedFields.Contains(Fields.Level1View) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level1View)))
					template.Level1View = ParentEntity.Level1View;
				if(!ExcludedFields.Contains(Fields.Level2View) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level2View)))
					template.Level2View = ParentEntity.Level2View;
				if(!ExcludedFields.Contains(Fields.Level3View) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level3View)))
					template.Level3View = ParentEntity.Level3View;
				if(!ExcludedFields.Contains(Fields.Level4View) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level4View)))
					template.Level4View = ParentEntity.Level4View;
				if(!ExcludedFields.Contains(Fields.Level5View) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level5View)))
					template.Level5View = ParentEntity.Level5View;
				if(!ExcludedFields.Contains(Fields.Level6View) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level6View)))
					template.Level6View = ParentEntity.Level6View;
				// The record id and the creation and modification dates are not in Fields, so they
				// are never copied and the target keeps its own values.
				if(!ExcludedFields.Contains(Fields.RecordStatus) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;
				if(!ExcludedFields.Contains(Fields.SystemView) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SystemView)))
					template.SystemView = ParentEntity.SystemView;
				if(!ExcludedFields.Contains(Fields.ViewCode) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ViewCode)))
					template.ViewCode = ParentEntity.ViewCode;
				if(!ExcludedFields.Contains(Fields.ViewName) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ViewName)))
					template.ViewName = ParentEntity.ViewName;
			}

			/// <summary>
			/// Copy entity to template but apply field list rules specified earlier in this request
			///   by using either WithFields(fields...) or ExceptFields(fields...) to filter fields that will be copied to
			///   the templateentity
			/// </summary>
			public SalesView AsSalesView()
			{
				SalesView template;
				
				// With a context, the new record comes from the database with a new id but no
				// defaults. Without one, a bare instance is made with neither, so every field that
				// is not copied keeps its CLR default, such as null strings.
				if(ParentEntity.ParentContext != null)
					template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesView(false, true);
				else
					template = new SalesView();
					
				Into(template);
				
				return template;
			}
		}

		/// <summary>
		/// Public enumeration of SalesView fields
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
			ViewName
		}

		#endregion SalesViewCopyRecordRequestResponse
	}
}
