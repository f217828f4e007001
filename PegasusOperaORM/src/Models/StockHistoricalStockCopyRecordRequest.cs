/*
 * Copies chosen column values from one StockHistoricalStock into another, either an existing
 * record through Into or a new one through AsStockHistoricalStock. A request holds the source
 * entity and two lists of Fields values, filled by the chainable WithFields and ExceptFields
 * calls, which must come before the copy. A field is copied unless it is excluded, and once the
 * include list is non-empty only the listed fields are copied. RecordId, the created and modified
 * dates and the related entities are never copied by Into.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public partial class StockHistoricalStock : CoreModelClass
	{
		public partial class StockHistoricalStockCopyRecordRequest
		{
			private StockHistoricalStock ParentEntity { get; set; }
			private StockHistoricalStock TemplateSalesAccount { get; set; }
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
			public StockHistoricalStockCopyRecordRequest(StockHistoricalStock entity)
			{
				ParentEntity = entity;
			}
			/// <summary>
			/// Replaces the include list rather than adding to it, so a second call drops the first
			/// call's fields. The separate first parameter forces at least one field; its place in
			/// the list does not matter because Into only checks Contains.
			/// </summary>
			public StockHistoricalStockCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}
			/// <summary>
			/// Replaces the exclude list in the same way as WithFields; an empty list means nothing
			/// is excluded.
			/// </summary>
			public StockHistoricalStockCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}
			/// <summary>
			/// Exclusion wins over inclusion: after WithFields(Quantity,
			/// CostValue).ExceptFields(CostValue), only Quantity is copied. Fields that are not
			/// copied keep the template's current values. StockReference and WarehouseReference are
			/// copied as plain strings, but the template's PreSave replaces them from its
			/// StockPerWarehouse if that link was fetched or set.
			/// </summary>
			public void Into(StockHistoricalStock template)
			{
				if (!ExcludedFields.Contains(Fields.BinNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BinNumber)))
					template.BinNumber = ParentEntity.BinNumber;
				if (!ExcludedFields.Contains(Fields.CompWipQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompWipQuantity)))
					template.CompWipQuantity = ParentEntity.CompWipQuantity;
				if (!ExcludedFields.Contains(Fields.CompWipValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompWipValue)))
					template.CompWipValue = ParentEntity.CompWipValue;
				if (!ExcludedFields.Contains(Fields.CostPrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostPrice)))
					template.CostPrice = ParentEntity.CostPrice;
				if (!ExcludedFields.Contains(Fields.CostValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostValue)))
					template.CostValue = ParentEntity.CostValue;
				if (!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date)))
					template.Date = ParentEntity.Date;
				if (!ExcludedFields.Contains(Fields.LandedCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LandedCost)))
					template.LandedCost = ParentEntity.LandedCost;
				if (!ExcludedFields.Contains(Fields.Quantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Quantity)))
					template.Quantity = ParentEntity.Quantity;
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.SellingPrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SellingPrice)))
					template.SellingPrice = ParentEntity.SellingPrice;
				if (!ExcludedFields.Contains(Fields.SellingValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SellingValue)))
					template.SellingValue = ParentEntity.SellingValue;
				if (!ExcludedFields.Contains(Fields.StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference)))
					template.StockReference = ParentEntity.StockReference;
				if (!ExcludedFields.Contains(Fields.WarehouseReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarehouseReference)))
					template.WarehouseReference = ParentEntity.WarehouseReference;
			}
			/// <summary>
			/// With a source context, the new record comes from that CompanyDatabase's factory.
			/// Without one, the parameterless constructor builds it and no defaults or id are set
			/// before the copy.
			/// </summary>
			public StockHistoricalStock AsStockHistoricalStock()
			{
				StockHistoricalStock response;
				if (ParentEntity.ParentContext != null)
					response = ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockHistoricalStock(false, true);
				else
					response = new StockHistoricalStock();
				Into(response);
				return response;
			}
		}
		/// <summary>
		/// Holds one value for each column that Into can copy; a new copyable column needs a value
		/// here and a matching check in Into.
		/// </summary>
		public enum Fields
		{
			BinNumber,
			CompWipQuantity,
			CompWipValue,
			CostPrice,
			CostValue,
			Date,
			LandedCost,
			Quantity,
			RecordStatus,
			SellingPrice,
			SellingValue,
			StockReference,
			WarehouseReference,
		}
	}
}
