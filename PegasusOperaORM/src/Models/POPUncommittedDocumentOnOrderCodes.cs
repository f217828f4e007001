using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Decimal constants for the on-order status of purchase documents not yet committed, valued 0
	/// through 4.
	/// </summary>
	public static class POPUncommittedDocumentOnOrderCodes
	{
		/// <summary>
		/// [Code value: 0]
		/// </summary>
		public const decimal NotOrdered = 0;
		/// <summary>
		/// [Code value: 1]
		/// </summary>
		public const decimal Progress = 1;
		/// <summary>
		/// [Code value: 2]
		/// </summary>
		public const decimal Ordered = 2;
		/// <summary>
		/// [Code value: 3]
		/// </summary>
		public const decimal PProgressed = 3;
		/// <summary>
		/// [Code value: 4]
		/// </summary>
		public const decimal PurchaseOrdered = 4;
	}
} // end of namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
