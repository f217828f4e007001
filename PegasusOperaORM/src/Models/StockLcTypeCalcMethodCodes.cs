using System;
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// The Stock LC Type Calculation Method Codes Class
	/// </summary>
	public static class StockLcTypeCalcMethodCodes
	{
		/// <summary>
		/// Stored calculation method codes are decimals: 1, 2 and 3.
		/// </summary>
		public const Decimal FixedVal = 1;  
		public const Decimal AggCostPcnt = 2;  
		public const Decimal PcntOfLineVal = 3;  
	}
}
