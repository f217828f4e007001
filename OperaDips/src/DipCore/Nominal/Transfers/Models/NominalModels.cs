/*
 * Plain data holders for nominal transfer work, with no logic of their own. They hold a posting
 * key made of account, cost centre, year and period, and a transfer detail line with home and
 * foreign values and currency conversion settings. A per-account summary carries its detail lines
 * and their totals. Two period snapshots follow, the second adding a transfer date, a blocked flag
 * and a description.
 */
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Models
{
	public class AccountCostCentrePostingModel
	{
		public string AccountCode { get; set; }
		public string CostCentre { get; set; }
		public decimal Year { get; set; }
		public decimal Period { get; set; }
		public string PostingId { get; set; }

	}

	public class NominalDetailModel
	{
		public string AccountCode { get; set; }
		public string CostCentreCode { get; set; }
		public decimal TransferValue { get; set; }
		public decimal TransferForeignValue { get; set; }
		public string Comment { get; set; }
		public string ItemDesc { get; set; }
		public string TransactionReference { get; set; }
		public string PostType { get; set; }
		public string CurrencyCode { get; set; }
		public decimal ExchangeRate { get; set; }
		public decimal ForeignValue { get; set; }
		public decimal FcDecimalPlaces { get; set; }
		public bool FcMultiply { get; set; }
	}

	public class NominalSummaryAccountModel
	{
		public string AccountCode { get; set; }
		public string CostCentreCode { get; set; }
		public decimal TotalValue { get; set; }
		public decimal TotalForeignValue { get; set; }
		public bool IsPostedToNominal { get; set; }
		public bool IsRedistributed { get; set; }
		/// <summary>
		/// No initializer creates this list, so it stays null until a caller assigns one.
		/// </summary>
		public List<NominalDetailModel> NominalDetailModels { get; set; }

	}

	public class NominalCurrentPeriodModel
	{
		/// <summary>
		/// Nullable, so a period with no dates set reads as null rather than DateTime.MinValue.
		/// </summary>
		public DateTime? PeriodStartDate { get; set; }
		public DateTime? PeriodEndDate { get; set; }
		public decimal CurrentPeriod { get; set; }
		public decimal CurrentYear { get; set; }
	}

	public class OpaEnabledNclnddModel
	{
	    public DateTime? PeriodStartDate { get; set; }
	    public DateTime? PeriodEndDate { get; set; }
	    public DateTime? NlpTransferDate { get; set; }
	    public decimal CurrentPeriod { get; set; }
	    public decimal CurrentYear { get; set; }
	    public bool IsPeriodBlocked { get; set; }
        public string PeriodDescription { get; set; }
	}
}
