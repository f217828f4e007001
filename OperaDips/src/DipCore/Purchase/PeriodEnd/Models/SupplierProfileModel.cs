/*
 * Defines two data holders: a supplier profile with retention amounts, an open-item flag and a
 * currency code, and a lookup model that carries only an integer ID. Neither class has logic, so
 * unset strings read as null.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd.Models
{
    public class SupplierProfileModel
    {
		#region Supplier;
		public string Supplier { get; set; }
		#endregion

		#region SuppCode
		public string SuppCode { get; set; }
		#endregion

		#region RetainTransaction
		public decimal RetainTransaction { get; set; }
        #endregion

        #region RetainImage
        public decimal RetainImage { get; set; }
        #endregion

        #region OpenItem
        public bool OpenItem { get; set; }
        #endregion

        #region ForeignCurrencyCode
        public string ForeignCurrencyCode { get; set; }
        #endregion
    }

	public class PurchaseLookupModel
	{
		#region ID
		public int ID { get; set; }
		#endregion
	}
}
