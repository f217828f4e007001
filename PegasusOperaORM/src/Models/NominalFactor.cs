/*
 * Maps rows of the nfact table to an entity holding a stock profile code, a description, the
 * factors Per01Factor to Per24Factor, two record dates and a numeric status. The constructors can
 * fill defaults and a new id, in that order, once the owning CompanyDatabase is attached.
 * CopyRecord starts a fluent request that narrows which fields are copied, then writes them into
 * an existing instance (Into) or a freshly made one (AsNominalFactor). RecordStatusType turns the
 * stored short status into a RecordStatusTypes value and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Collections.ObjectModel;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// The table name here is the same literal that GetTableName and GetDatabaseTableName return,
	/// so renaming the table means changing all three together.
	/// </summary>
	[Table("nfact")]
	[DebuggerDisplay("NominalFactor [StockProfileCode={StockProfileCode}, Description={Description}]")]

	public class NominalFactor : CoreModelClass
	{
		#region Required Methods

		/// <summary>
		/// Instance override that returns the same literal as the Table attribute above.
		/// </summary>
		public override string GetTableName()
		{
			return "nfact";
		}

		/// <summary>
		/// Static twin of GetTableName, so the table name can be had without building an instance.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "nfact";
		}

		/// <summary>
		/// Leaves every property at its CLR default: strings null, decimals 0, dates
		/// DateTime.MinValue and RecordStatus 0, which RecordStatusType reads as UnknownType.
		/// ParentContext stays unset, which is the case AsNominalFactor falls back to when the
		/// source has no context.
		/// </summary>
		public NominalFactor() : base() { }

		/// <summary>
		/// ParentContext is assigned before the optional steps, so SetDefaultValues and
		/// SetNewRecordId both run with the context already set. With both flags false the result
		/// differs from the parameterless constructor only by having a context.
		/// </summary>
		public NominalFactor(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;
			if (setDefaultValues) this.SetDefaultValues();
			if (setRecordNewId) this.SetNewRecordId();
		}

		/// <summary>
		/// Gives a new record usable values: empty strings rather than null, every period factor
		/// zero, both dates stamped, and status 1. It leaves RecordId and NominalBudgets alone, so
		/// calling it on a loaded record resets its data but keeps its identity.
		/// </summary>
		public void SetDefaultValues()
		{
			StockProfileCode = "";
			Description = "";
			Per01Factor = 0.00M;
			Per02Factor = 0.00M;
			Per03Factor = 0.00M;
			Per04Factor = 0.00M;
			Per05Factor = 0.00M;
			Per06Factor = 0.00M;
			Per07Factor = 0.00M;
			Per08Factor = 0.00M;
			Per09Factor = 0.00M;
			Per10Factor = 0.00M;
			Per11Factor = 0.00M;
			Per12Factor = 0.00M;
			Per13Factor = 0.00M;
			Per14Factor = 0.00M;
			Per15Factor = 0.00M;
			Per16Factor = 0.00M;
			Per17Factor = 0.00M;
			Per18Factor = 0.00M;
			Per19Factor = 0.00M;
			Per20Factor = 0.00M;
			Per21Factor = 0.00M;
			Per22Factor = 0.00M;
			Per23Factor = 0.00M;
			Per24Factor = 0.00M;

			// Creation and modification dates come from two separate Now() calls, both taken from
			// the base class.
			RecordCreationDate = this.Now();
			RecordLastModifiedDate = this.Now();
			// 1 is the value RecordStatusType reads back as Active.
			RecordStatus = 1;
		}

		/// <summary>
		/// Overwrites any RecordId already present, so calling it on a loaded record gives it a new
		/// identity.
		/// </summary>
		public void SetNewRecordId()
		{
			this.RecordId = NewId();
		}

		#endregion

		#region Copier functions

		/// <summary>
		/// Only binds this instance as the copy source. Nothing is copied until Into or
		/// AsNominalFactor is called on the returned request.
		/// </summary>
		public NominalFactorCopyRecordRequest CopyRecord()
		{
			return new NominalFactorCopyRecordRequest(this);
		}

		/// <summary>
		/// Builder holding the source entity and two field filters. A field is copied when it is
		/// not in ExcludedFields and IncludedFields is either empty or contains it, so an exclusion
		/// always beats an inclusion.
		/// </summary>
		public class NominalFactorCopyRecordRequest
		{
			private NominalFactor ParentEntity { get; set; }
			private NominalFactor TemplateSalesAccount { get; set; }
			/// <summary>
			/// An empty list means no restriction. It stays empty unless WithFields is called.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public NominalFactorCopyRecordRequest(NominalFactor entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// Replaces any earlier inclusion list instead of adding to it: WithFields(Description)
			/// followed by WithFields(Per01Factor) leaves only Per01Factor. The leading required
			/// parameter makes sure the list is never empty after this call. Order and duplicates
			/// do not matter, since Into only tests membership.
			/// </summary>
			public NominalFactorCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Same replace-not-append rule as WithFields. Example: WithFields(Per01Factor,
			/// Per02Factor).ExceptFields(Per02Factor) copies only Per01Factor.
			/// </summary>
			public NominalFactorCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Runs one include/exclude test per Fields member and assigns the source value onto
			/// the target when it passes. Properties that fail the test keep the target's current
			/// values. RecordId, both dates, ParentContext and NominalBudgets are never touched.
			/// The target must be non-null whenever at least one field passes, or the first
			/// assignment throws NullReferenceException.
			/// </summary>
			public void Into(NominalFactor template)
			{
				// With no filters set, every branch passes. That makes the target a full copy of
				// the source, StockProfileCode included.
				if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
					template.Description = ParentEntity.Description;
				if (!ExcludedFields.Contains(Fields.Per01Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per01Factor)))
					template.Per01Factor = ParentEntity.Per01Factor;
				if (!ExcludedFields.Contains(Fields.Per02Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per02Factor)))
					template.Per02Factor = ParentEntity.Per02Factor;
				if (!ExcludedFields.Contains(Fields.Per03Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per03Factor)))
					template.Per03Factor = ParentEntity.Per03Factor;
				if (!ExcludedFields.Contains(Fields.Per04Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per04Factor)))
					template.Per04Factor = ParentEntity.Per04Factor;
				if (!ExcludedFields.Contains(Fields.Per05Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per05Factor)))
					template.Per05Factor = ParentEntity.Per05Factor;
				if (!ExcludedFields.Contains(Fields.Per06Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per06Factor)))
					template.Per06Factor = ParentEntity.Per06Factor;
				if (!ExcludedFields.Contains(Fields.Per07Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per07Factor)))
					template.Per07Factor = ParentEntity.Per07Factor;
				if (!ExcludedFields.Contains(Fields.Per08Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per08Factor)))
					template.Per08Factor = ParentEntity.Per08Factor;
				if (!ExcludedFields.Contains(Fields.Per09Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per09Factor)))
					template.Per09Factor = ParentEntity.Per09Factor;
				if (!ExcludedFields.Contains(Fields.Per10Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per10Factor)))
					template.Per10Factor = ParentEntity.Per10Factor;
				if (!ExcludedFields.Contains(Fields.Per11Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per11Factor)))
					template.Per11Factor = ParentEntity.Per11Factor;
				if (!ExcludedFields.Contains(Fields.Per12Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per12Factor)))
					template.Per12Factor = ParentEntity.Per12Factor;
				if (!ExcludedFields.Contains(Fields.Per13Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per13Factor)))
					template.Per13Factor = ParentEntity.Per13Factor;
				if (!ExcludedFields.Contains(Fields.Per14Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per14Factor)))
					template.Per14Factor = ParentEntity.Per14Factor;
				if (!ExcludedFields.Contains(Fields.Per15Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per15Factor)))
					template.Per15Factor = ParentEntity.Per15Factor;
				if (!ExcludedFields.Contains(Fields.Per16Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per16Factor)))
					template.Per16Factor = ParentEntity.Per16Factor;
				if (!ExcludedFields.Contains(Fields.Per17Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per17Factor)))
					template.Per17Factor = ParentEntity.Per17Factor;
				if (!ExcludedFields.Contains(Fields.Per18Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per18Factor)))
					template.Per18Factor = ParentEntity.Per18Factor;
				if (!ExcludedFields.Contains(Fields.Per19Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per19Factor)))
					template.Per19Factor = ParentEntity.Per19Factor;
				if (!ExcludedFields.Contains(Fields.Per20Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per20Factor)))
					template.Per20Factor = ParentEntity.Per20Factor;
				if (!ExcludedFields.Contains(Fields.Per21Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per21Factor)))
					template.Per21Factor = ParentEntity.Per21Factor;
				if (!ExcludedFields.Contains(Fields.Per22Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per22Factor)))
					template.Per22Factor = ParentEntity.Per22Factor;
				if (!ExcludedFields.Contains(Fields.Per23Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per23Factor)))
					template.Per23Factor = ParentEntity.Per23Factor;
				if (!ExcludedFields.Contains(Fields.Per24Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per24Factor)))
					template.Per24Factor = ParentEntity.Per24Factor;
				// Copies the raw short, so a status outside 1 to 3 is copied as well, even though
				// RecordStatusType reports it as UnknownType.
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;
				// Checked last, but the order of these branches has no effect because each
				// property is assigned independently.
				if (!ExcludedFields.Contains(Fields.StockProfileCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockProfileCode)))
					template.StockProfileCode = ParentEntity.StockProfileCode;
			}

			/// <summary>
			/// Builds the target and then overlays the selected fields through Into. Fields that
			/// are filtered out keep whatever the new instance started with: the factory's values
			/// when a context exists, CLR defaults otherwise.
			/// </summary>
			public NominalFactor AsNominalFactor()
			{
				NominalFactor t;

				// The context is cast to CompanyDatabase, so a ParentContext of any other type
				// throws InvalidCastException here. With a context, the new instance comes from
				// GetNewNominalFactor(false, true).
				if (ParentEntity.ParentContext != null)
					t = ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalFactor(false, true);
				else
					t = new NominalFactor();

				Into(t);

				return t;
			}
		}

		/// <summary>
		/// Lists every property the copy request can transfer. RecordId, RecordCreationDate and
		/// RecordLastModifiedDate have no member, so they can never be copied. A new copyable
		/// property needs both a member here and a matching branch in Into.
		/// </summary>
		public enum Fields
		{
			Description,
			Per01Factor,
			Per02Factor,
			Per03Factor,
			Per04Factor,
			Per05Factor,
			Per06Factor,
			Per07Factor,
			Per08Factor,
			Per09Factor,
			Per10Factor,
			Per11Factor,
			Per12Factor,
			Per13Factor,
			Per14Factor,
			Per15Factor,
			Per16Factor,
			Per17Factor,
			Per18Factor,
			Per19Factor,
			Per20Factor,
			Per21Factor,
			Per22Factor,
			Per23Factor,
			Per24Factor,
			RecordStatus,
			StockProfileCode
		}

		#endregion

		#region Fields

		#region StockProfileCode

		/// <summary>
		/// The property name differs from its column nf_fact and from its display label "Factor".
		/// It is marked required with the text data type.
		/// </summary>
		[Column("nf_fact"), Display(Name = "Factor"), OperaRequiredAttribute(ErrorMessage = @"Factor must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string StockProfileCode { get; set; }

		/// <summary>
		/// Obsolete with error set to true, so any use of this old column-style name fails to
		/// compile. NotMapped keeps it out of the table mapping.
		/// </summary>
		[NotMapped, Obsolete("Use property 'StockProfileCode' instead.", true)]
		public virtual string _nf_fact { get; set; }

		#endregion

		#region Description

		/// <summary>
		/// Maps nf_desc and is required as text. SetDefaultValues sets it to an empty string rather
		/// than null.
		/// </summary>
		[Column("nf_desc"), Display(Name = "Description"), OperaRequiredAttribute(ErrorMessage = @"Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string Description { get; set; }

		[NotMapped, Obsolete("Use property 'Description' instead.", true)]
		public virtual string _nf_desc { get; set; }

		#endregion

		#region Per01Factor

		/// <summary>
		/// The Range bounds are not symmetric: -9999 to 99999. They are checked only when
		/// DataAnnotations validation runs, not by the setter, so 100000 can be assigned but fails
		/// validation. The other 23 factors carry the same attribute.
		/// </summary>
		[Column("nf_per01"), Display(Name = "Per 01 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per01Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per01Factor' instead.", true)]
		public virtual decimal _nf_per01 { get; set; }

		#endregion

		#region Per02Factor

		[Column("nf_per02"), Display(Name = "Per 02 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per02Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per02Factor' instead.", true)]
		public virtual decimal _nf_per02 { get; set; }

		#endregion

		#region Per03Factor

		[Column("nf_per03"), Display(Name = "Per 03 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per03Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per03Factor' instead.", true)]
		public virtual decimal _nf_per03 { get; set; }

		#endregion

		#region Per04Factor

		[Column("nf_per04"), Display(Name = "Per 04 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per04Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per04Factor' instead.", true)]
		public virtual decimal _nf_per04 { get; set; }

		#endregion

		#region Per05Factor

		[Column("nf_per05"), Display(Name = "Per 05 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per05Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per05Factor' instead.", true)]
		public virtual decimal _nf_per05 { get; set; }

		#endregion

		#region Per06Factor

		[Column("nf_per06"), Display(Name = "Per 06 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per06Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per06Factor' instead.", true)]
		public virtual decimal _nf_per06 { get; set; }

		#endregion

		#region Per07Factor

		[Column("nf_per07"), Display(Name = "Per 07 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per07Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per07Factor' instead.", true)]
		public virtual decimal _nf_per07 { get; set; }

		#endregion

		#region Per08Factor

		[Column("nf_per08"), Display(Name = "Per 08 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per08Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per08Factor' instead.", true)]
		public virtual decimal _nf_per08 { get; set; }

		#endregion

		#region Per09Factor

		[Column("nf_per09"), Display(Name = "Per 09 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per09Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per09Factor' instead.", true)]
		public virtual decimal _nf_per09 { get; set; }

		#endregion

		#region Per10Factor

		[Column("nf_per10"), Display(Name = "Per 10 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per10Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per10Factor' instead.", true)]
		public virtual decimal _nf_per10 { get; set; }

		#endregion

		#region Per11Factor

		[Column("nf_per11"), Display(Name = "Per 11 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per11Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per11Factor' instead.", true)]
		public virtual decimal _nf_per11 { get; set; }

		#endregion

		#region Per12Factor

		[Column("nf_per12"), Display(Name = "Per 12 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per12Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per12Factor' instead.", true)]
		public virtual decimal _nf_per12 { get; set; }

		#endregion

		#region Per13Factor

		[Column("nf_per13"), Display(Name = "Per 13 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per13Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per13Factor' instead.", true)]
		public virtual decimal _nf_per13 { get; set; }

		#endregion

		#region Per14Factor

		[Column("nf_per14"), Display(Name = "Per 14 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per14Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per14Factor' instead.", true)]
		public virtual decimal _nf_per14 { get; set; }

		#endregion

		#region Per15Factor

		[Column("nf_per15"), Display(Name = "Per 15 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per15Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per15Factor' instead.", true)]
		public virtual decimal _nf_per15 { get; set; }

		#endregion

		#region Per16Factor

		[Column("nf_per16"), Display(Name = "Per 16 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per16Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per16Factor' instead.", true)]
		public virtual decimal _nf_per16 { get; set; }

		#endregion

		#region Per17Factor

		[Column("nf_per17"), Display(Name = "Per 17 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per17Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per17Factor' instead.", true)]
		public virtual decimal _nf_per17 { get; set; }

		#endregion

		#region Per18Factor

		[Column("nf_per18"), Display(Name = "Per 18 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per18Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per18Factor' instead.", true)]
		public virtual decimal _nf_per18 { get; set; }

		#endregion

		#region Per19Factor

		[Column("nf_per19"), Display(Name = "Per 19 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per19Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per19Factor' instead.", true)]
		public virtual decimal _nf_per19 { get; set; }

		#endregion

		#region Per20Factor

		[Column("nf_per20"), Display(Name = "Per 20 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per20Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per20Factor' instead.", true)]
		public virtual decimal _nf_per20 { get; set; }

		#endregion

		#region Per21Factor

		[Column("nf_per21"), Display(Name = "Per 21 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per21Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per21Factor' instead.", true)]
		public virtual decimal _nf_per21 { get; set; }

		#endregion

		#region Per22Factor

		[Column("nf_per22"), Display(Name = "Per 22 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per22Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per22Factor' instead.", true)]
		public virtual decimal _nf_per22 { get; set; }

		#endregion

		#region Per23Factor

		[Column("nf_per23"), Display(Name = "Per 23 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per23Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per23Factor' instead.", true)]
		public virtual decimal _nf_per23 { get; set; }

		#endregion

		#region Per24Factor

		/// <summary>
		/// Last of the 24 period factors. Each one maps column nf_perNN to PerNNFactor and has a
		/// matching obsolete alias.
		/// </summary>
		[Column("nf_per24"), Display(Name = "Per 24 Factor"), Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]
		public virtual decimal Per24Factor { get; set; }

		[NotMapped, Obsolete("Use property 'Per24Factor' instead.", true)]
		public virtual decimal _nf_per24 { get; set; }

		#endregion

		#region RecordCreationDate

		/// <summary>
		/// No Fields member exists for this date, so a copy keeps the target's own creation date.
		/// </summary>
		[Column("datecreated"), Display(Name = "Date created"), OperaRequiredAttribute(ErrorMessage = @"Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		[NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		#endregion

		#region RecordLastModifiedDate

		/// <summary>
		/// Set by SetDefaultValues only. Nothing shown here refreshes it when other properties
		/// change.
		/// </summary>
		[Column("datemodified"), Display(Name = "Date modified"), OperaRequiredAttribute(ErrorMessage = @"Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		#endregion

		#region RecordStatus

		/// <summary>
		/// Stored as a short in column state. RecordStatusType below gives it typed access.
		/// </summary>
		[Column("state"), Display(Name = "State"), OperaRequiredAttribute(ErrorMessage = @"State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		[NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		/// <summary>
		/// Computed from RecordStatus and not mapped, so it adds no column and always reflects the
		/// current short value.
		/// </summary>
		[NotMapped, ComputedAttribute]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				// The numeric codes behind the enum: 1 is Active, 2 is Deleted and 3 is
				// Transaction.
				short active = 1;
				short deleted = 2;
				short transaction = 3;

				// Example: a record from the parameterless constructor has RecordStatus 0 and
				// reads as UnknownType, and 3 reads as Transaction. Any other number falls through
				// to UnknownType.
				if (RecordStatus == active) return RecordStatusTypes.Active;
				else if (RecordStatus == deleted) return RecordStatusTypes.Deleted;
				else if (RecordStatus == transaction) return RecordStatusTypes.Transaction;
				else return RecordStatusTypes.UnknownType;
			}
			// Only Active and Deleted write a code. Assigning Transaction or UnknownType leaves
			// RecordStatus as it was, so the getter can return a different value from the one just
			// assigned.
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
				}
			}
		}

		#endregion

		#endregion

		#region Relationships

		/// <summary>
		/// Navigation collection of related NominalBudget rows. This class never assigns it, so it
		/// is not initialised by either constructor or by SetDefaultValues, and the copy request
		/// never transfers it.
		/// </summary>
		[Display(Name = "Collection of Budgets")]
		public virtual ICollection<NominalBudget> NominalBudgets { get; set; }

		#endregion

	}
}
