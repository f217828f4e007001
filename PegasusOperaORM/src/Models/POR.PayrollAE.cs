/*
 * Decimal code constants for three payroll AE history fields: status this period, category this
 * period and postpone type. Each constant is typed decimal, so it can be compared with or assigned
 * to a decimal field without a cast. The classes only hold constants and have no behaviour.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Values for 'AE Status'
	/// </summary>
	public static class PayrollHistoryAeStatusThisPeriodCodes
	{
		/// <summary>
		/// Lowercase none holds 0 and capitalised None holds 1, so they are different values that
		/// differ only in spelling; choose by value.
		/// </summary>
		public const decimal none = (decimal)0.0;
		public const decimal None = (decimal)1.0;
		public const decimal AutoEnrolled = (decimal)2.0;
		public const decimal Postponed = (decimal)3.0;
		public const decimal OptedIn = (decimal)4.0;
		public const decimal OptedOut = (decimal)5.0;
		public const decimal Joined = (decimal)6.0;
		public const decimal Ceased = (decimal)7.0;
		public const decimal AlreadyInQs = (decimal)8.0;
		public const decimal DbHybrid = (decimal)9.0;
		public const decimal NA = (decimal)10.0;
		public const decimal ImmedAssess = (decimal)11.0;
		public const decimal CyclAssess = (decimal)12.0;
		public const decimal ReEnrolled = (decimal)13.0;
	}

	/// <summary>
	/// Values for 'AE Category'
	/// </summary>
	public static class PayrollHistoryAeCategoryThisPeriodCodes
	{
		/// <summary>
		/// Numbering here starts at 1 and no member holds 0, so a field holding zero matches none
		/// of these constants.
		/// </summary>
		public const decimal None = (decimal)1.0;
		public const decimal EJ = (decimal)2.0;
		public const decimal NEJ = (decimal)3.0;
		public const decimal EW = (decimal)4.0;
		public const decimal NA = (decimal)5.0;
	}

	/// <summary>
	/// Values for 'Postpone Type'
	/// </summary>
	public static class PayrollHistoryAePostponeTypeCodes
	{
		/// <summary>
		/// As with the category codes, values start at 1 with no zero member.
		/// </summary>
		public const decimal NA = (decimal)1.0;
		public const decimal Staging = (decimal)2.0;
		public const decimal Starter = (decimal)3.0;
		public const decimal EJ = (decimal)4.0;
	}
}
