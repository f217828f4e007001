/*
 * Defines Fields, the list of header property names that a copy request uses to choose which
 * values its Into method copies, with one member for each property that can be copied.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	[Table("zwximsdh")]
	public partial class PegasusWebXchangePwxOrderHeader : CoreModelClass
	{



		#region Table Specific Code

		/// <summary>
		/// Adding a member has no effect on its own: Into copies a field only where it has an
		/// explicit check for that member.
		/// </summary>
		public enum Fields
		{
			AccountCode, 
			Comment, 
			CreationDate, 
			CustomerName, 
			CustomerReference, 
			DocDate, 
			DocImportBatchId, 
			DocumentNumber, 
			ImportStatus, 
			LineDiscountOvr, 
			LinePriceOvr, 
			OverallDiscountOvr, 
			PwxSalesGroupCode, 
			PwxSalesGroupDescription, 
			RaisedBy, 
			RecordStatus, 
			Sett1DaysOvr, 
			Sett1DiscountOvr, 
			Sett2DaysOvr, 
			Sett2DiscountOvr, 
			TotalExcVat, 
		}

		#endregion
	}
}
