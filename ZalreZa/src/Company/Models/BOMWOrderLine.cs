/*
 * Maps rows of the "cline" table to entities keyed by RecordId, with most stored columns exposed
 * as plain settable properties. Quantity columns are held raw in the *_INNER properties. Read-only
 * Projectable properties pass each raw value, with settings from the linked StockItemMinimal's
 * StockProfileMinimal, to OperaServiceHelper.PgfnFormatQty; Price uses PgfnFormatVal instead.
 * Because of the Projectable attribute, EntityFrameworkCore.Projectables can expand these
 * properties inside queries, and the Rewrite option turns the null-conditional chains into
 * explicit null checks, so a missing stock item or profile falls back to the literal defaults.
 * ConversionSource and ConversionTarget pair StockReference with the StockItemMinimal navigation,
 * and further navigations link the line to its works order and to stock items.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.SqlTypes;
using System.Web;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using System.Diagnostics.CodeAnalysis;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using System.Runtime.CompilerServices;
using EntityFrameworkCore.Projectables;
using static Microsoft.EntityFrameworkCore.DbLoggerCategory.Database;
using Microsoft.EntityFrameworkCore.Storage;
using ZalreZa.Helpers;
using System.Runtime.ConstrainedExecution;
using ZalreZa.OData.Company.Context;

namespace ZalreZa.OData.Company.Models
{
	#region GenerateObjectORM
	#region ClassComment

	#endregion ClassComment

	#region ClassUsageExample

	#endregion ClassUsageExample

	#region ClassHeader
	/// <summary>
	/// The key is named twice, by the PrimaryKey attribute here and by [Key] on RecordId. Both
	/// point at the same property, so a change to the key must update both.
	/// </summary>
	[Table("cline")]
	[PrimaryKey("RecordId")]
	public class BOMWOrderLine : IUserStockItemMinimal
	{

	#endregion ClassHeader

		#region ClassBody

		/// <summary>
		/// RecordId is the sole key, so lines for the same works order are told apart by this id,
		/// not by WorksOrderReference plus WorksOrderLineNumber.
		/// </summary>
		[Column("id")]
		[Display(Name = "RecordId")]
		[Key]
		public virtual int RecordId {get; set;}
		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
		public virtual System.DateTime RecordCreationDate {get; set;}
		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
		public virtual System.DateTime RecordLastModifiedDate {get; set;}
		[Column("state")]
		[Display(Name = "RecordStatus")]
		public virtual short RecordStatus {get; set;}
		[Column("cy_cxref")]
		[Display(Name = "WorksOrderReference")]
		public virtual string WorksOrderReference {get; set;}
		[Column("cy_cvrecno")]
		[Display(Name = "AssemblyStructureReferenceNumber")]
		public virtual decimal? AssemblyStructureReferenceNumber {get; set;}
		[Column("cy_assembl")]
		[Display(Name = "AssemblyReference")]
		public virtual string AssemblyReference {get; set;}
		[Column("cy_lineno")]
		[Display(Name = "WorksOrderLineNumber")]
		public virtual decimal? WorksOrderLineNumber {get; set;}
		[Column("cy_cnref")]
		[Display(Name = "StockReference")]
		public virtual string StockReference {get; set;}
		[Column("cy_desc")]
		[Display(Name = "Description")]
		public virtual string Description {get; set;}
		[Column("cy_extend")]
		[Display(Name = "ExtendedDescription")]
		public virtual string ExtendedDescription {get; set;}
		[Column("cy_cwcode")]
		[Display(Name = "IntendedWarehouseReference")]
		public virtual string IntendedWarehouseReference {get; set;}
		/// <summary>
		/// This raw number is what is stored and written back. Precision(12, 0) gives the column
		/// type 12 digits and no decimal places. To change the quantity, set this property, because
		/// QuantityRequired below has no setter.
		/// </summary>
		[Column("cy_reqqty")]
		[Display(Name = "QuantityRequired")]
		[Precision(12, 0)]
		public virtual decimal QuantityRequired_INNER {get; set;}

		/// <summary>
		/// The three fallbacks apply when StockItemMinimal or its StockProfileMinimal is null. In
		/// that case the call becomes PgfnFormatQty(QuantityRequired_INNER, "D", 1, 2). If a
		/// profile is present, its own ForeignDecimalOrFactor, Factor and QDecimalPlaces are passed
		/// instead. Each later quantity property repeats this pattern on its own raw column.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
		public virtual string QuantityRequired => OperaServiceHelper.PgfnFormatQty(QuantityRequired_INNER
						, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D"
						, StockItemMinimal?.StockProfileMinimal?.Factor ?? 1
						, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
						);

		/// <summary>
		/// Raw completed quantity. Read it formatted through QuantityCompleted and write it here.
		/// </summary>
		[Column("cy_cmplqty")]
		[Display(Name = "QuantityCompleted")]
		[Precision(12, 0)]
		public virtual decimal QuantityCompleted_INNER {get; set;}

		/// <summary>
		/// Same formatting and fallbacks as QuantityRequired, applied to the completed quantity.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
		public virtual string QuantityCompleted => OperaServiceHelper.PgfnFormatQty(QuantityCompleted_INNER
						, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D"
						, StockItemMinimal?.StockProfileMinimal?.Factor ?? 1
						, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
						);

		[Column("cy_reqdate")]
		[Display(Name = "DateRequired")]
		public virtual System.DateTime? DateRequired {get; set;}
		[Column("cy_issdate")]
		[Display(Name = "DateIssued")]
		public virtual System.DateTime? DateIssued {get; set;}
		/// <summary>
		/// Raw price column, with the same 12-digit, zero-scale type as the quantity columns.
		/// </summary>
		[Column("cy_price")]
		[Display(Name = "Price")]
		[Precision(12, 0)]
		public virtual decimal Price_INNER {get; set;}

		/// <summary>
		/// This call differs from the quantity pattern in four ways. It passes the profile's
		/// StockProfileCode, defaulting to an empty string, and PDecimalPlaces, defaulting to 1.
		/// Its last argument is always 2. It returns a decimal, not a string.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
		public virtual decimal Price => OperaServiceHelper.PgfnFormatVal(Price_INNER
						, StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? ""
						, StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1
						, 2
								);

		[Column("cy_value")]
		[Display(Name = "Value")]
		public virtual decimal? Value {get; set;}
		[Column("cy_isassm")]
		[Display(Name = "NotUsed")]
		public virtual bool? NotUsed {get; set;}
		[Column("cy_cxref2")]
		[Display(Name = "Reference")]
		public virtual string Reference {get; set;}
		[Column("cy_cvcoref")]
		[Display(Name = "ComponentReference")]
		public virtual string ComponentReference {get; set;}
		[Column("cy_path")]
		[Display(Name = "ComponentLevel")]
		public virtual string ComponentLevel {get; set;}
		[Column("cy_subassm")]
		[Display(Name = "SubAssemblyFlag")]
		public virtual string SubAssemblyFlag {get; set;}
		/// <summary>
		/// Mapped to a column with this generated name, so the text comes from whatever the query
		/// source provides for that column. Nothing in this class derives it from SubAssemblyFlag.
		/// </summary>
		[Column("_Calculation_enumdisplay_cline_SubAssemblyFlagDisplayText")]
		[Display(Name = "SubAssemblyFlagDisplayText")]
		public virtual string SubAssemblyFlagDisplayText {get; set;}
		[Column("cy_phassm")]
		[Display(Name = "PhantomFlag")]
		public virtual bool? PhantomFlag {get; set;}
		[Column("cy_tomake")]
		[Display(Name = "QuantityToMake")]
		[Precision(12, 0)]
		public virtual decimal QuantityToMake_INNER {get; set;}

		/// <summary>
		/// Formatted with the quantity rules shown for QuantityRequired.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
		public virtual string QuantityToMake => OperaServiceHelper.PgfnFormatQty(QuantityToMake_INNER
						, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D"
						, StockItemMinimal?.StockProfileMinimal?.Factor ?? 1
						, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
						);

		[Column("cy_fromst")]
		[Display(Name = "QuantityFromStock")]
		[Precision(12, 0)]
		public virtual decimal QuantityFromStock_INNER {get; set;}

		/// <summary>
		/// Formatted with the quantity rules shown for QuantityRequired.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
		public virtual string QuantityFromStock => OperaServiceHelper.PgfnFormatQty(QuantityFromStock_INNER
						, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D"
						, StockItemMinimal?.StockProfileMinimal?.Factor ?? 1
						, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
						);

		[Column("sq_amuser")]
		[Display(Name = "UserLastAmended")]
		public virtual string UserLastAmended {get; set;}
		[Column("sq_memo")]
		[Display(Name = "Comments")]
		public virtual string Comments {get; set;}
		/// <summary>
		/// This audit group keeps the date and the time in separate columns, with the time as a
		/// string. It is separate from RecordCreationDate and RecordLastModifiedDate, so neither
		/// group is derived from the other here.
		/// </summary>
		[Column("sq_crdate")]
		[Display(Name = "DateCreated")]
		public virtual System.DateTime? DateCreated {get; set;}
		[Column("sq_crtime")]
		[Display(Name = "TimeCreated")]
		public virtual string TimeCreated {get; set;}
		[Column("sq_cruser")]
		[Display(Name = "UserCreated")]
		public virtual string UserCreated {get; set;}
		[Column("sq_amdate")]
		[Display(Name = "DateLastAmendment")]
		public virtual System.DateTime? DateLastAmendment {get; set;}
		[Column("sq_amtime")]
		[Display(Name = "TimeLastAmendment")]
		public virtual string TimeLastAmendment {get; set;}
		[Column("cy_alloqty")]
		[Display(Name = "QuantityAllocated")]
		[Precision(12, 0)]
		public virtual decimal QuantityAllocated_INNER {get; set;}

		/// <summary>
		/// Formatted with the quantity rules shown for QuantityRequired.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
		public virtual string QuantityAllocated => OperaServiceHelper.PgfnFormatQty(QuantityAllocated_INNER
						, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D"
						, StockItemMinimal?.StockProfileMinimal?.Factor ?? 1
						, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
						);

		[Column("cy_wipqty")]
		[Display(Name = "QuantityWip")]
		[Precision(12, 0)]
		public virtual decimal QuantityWip_INNER {get; set;}

		/// <summary>
		/// Formatted with the quantity rules shown for QuantityRequired.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
		public virtual string QuantityWip => OperaServiceHelper.PgfnFormatQty(QuantityWip_INNER
						, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D"
						, StockItemMinimal?.StockProfileMinimal?.Factor ?? 1
						, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
						);

		[Column("cy_coquant")]
		[Display(Name = "ComponentQuantity")]
		[Precision(12, 0)]
		public virtual decimal ComponentQuantity_INNER {get; set;}

		/// <summary>
		/// Formatted with the quantity rules shown for QuantityRequired.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
		public virtual string ComponentQuantity => OperaServiceHelper.PgfnFormatQty(ComponentQuantity_INNER
						, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D"
						, StockItemMinimal?.StockProfileMinimal?.Factor ?? 1
						, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
						);

		[Column("cy_toproce")]
		[Display(Name = "QuantityToProcess")]
		[Precision(12, 0)]
		public virtual decimal QuantityToProcess_INNER {get; set;}

		/// <summary>
		/// Formatted with the quantity rules shown for QuantityRequired.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
		public virtual string QuantityToProcess => OperaServiceHelper.PgfnFormatQty(QuantityToProcess_INNER
						, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D"
						, StockItemMinimal?.StockProfileMinimal?.Factor ?? 1
						, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
						);

		[Column("cy_assmmin")]
		[Display(Name = "AssemblyMinimum")]
		[Precision(12, 0)]
		public virtual decimal AssemblyMinimum_INNER {get; set;}

		/// <summary>
		/// Formatted with the quantity rules shown for QuantityRequired.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
		public virtual string AssemblyMinimum => OperaServiceHelper.PgfnFormatQty(AssemblyMinimum_INNER
						, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D"
						, StockItemMinimal?.StockProfileMinimal?.Factor ?? 1
						, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
						);

		[Column("cy_show")]
		[Display(Name = "DisplayLine")]
		public virtual bool? DisplayLine {get; set;}
		[Column("cy_labour")]
		[Display(Name = "LabourItem")]
		public virtual bool? LabourItem {get; set;}
		[Column("cy_stock")]
		[Display(Name = "StockItem")]
		public virtual bool? StockItem {get; set;}
		[Column("cy_cxassm")]
		[Display(Name = "WorksOrderAssembly")]
		public virtual string WorksOrderAssembly {get; set;}
		[Column("cy_wipval")]
		[Display(Name = "ComponentWipValue")]
		public virtual decimal? ComponentWipValue {get; set;}

		//Add FK Relations
		

		public virtual BOMWorkOrder WorksOrder {get; set;} //BOMWOrderLine.WorksOrderReference
		/// <summary>
		/// Both this and the next navigation point at StockItem. The trailing comments name the
		/// column each one follows: AssemblyReference for the assembly and StockReference for the
		/// component.
		/// </summary>
		public virtual StockItem StockItemAssembly {get; set;} //BOMWOrderLine.AssemblyReference
		public virtual StockItem StockItemComp {get; set;} //BOMWOrderLine.StockReference  
		#region GenerateObjectORMPreserveFunction

		/// <summary>
		/// Not mapped; source key for the interface link, taken from StockReference and not
		/// AssemblyReference.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		public string ConversionSource => this.StockReference;

		/// <summary>
		/// Both accessors forward to StockItemMinimal, so setting ConversionTarget replaces that
		/// navigation. NotMapped keeps it from being treated as a second relationship.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		public StockItemMinimal ConversionTarget { get => this.StockItemMinimal; set => this.StockItemMinimal = value; }
		/// <summary>
		/// Every formatted quantity and Price reads its profile settings through this navigation.
		/// When it is null, they use the literal defaults rather than failing.
		/// </summary>
		public virtual ZalreZa.OData.Company.Models.StockItemMinimal StockItemMinimal {get ; set;}

         #endregion GenerateObjectORMPreserveFunction
		#endregion ClassBody
		#region GenerateObjectORMPreserveFunction
   
        #endregion GenerateObjectORMPreserveFunction
	}
	#endregion GenerateObjectORM
}
