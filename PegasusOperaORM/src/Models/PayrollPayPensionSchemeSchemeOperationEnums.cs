/*
 * Scheme operation type: Unspec, Persnl, Occup or Unknown, as fixed ulong values.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollPayPensionSchemeSchemeOperationEnums : ulong
	{
		Unspec = 4170087973832543851,
		Persnl = 3734230132134278757,
		Occup = 5346037888850325457,
		Unknown = 16785132881343879304
	}
}
