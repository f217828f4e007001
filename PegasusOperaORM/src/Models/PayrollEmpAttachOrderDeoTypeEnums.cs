/*
 * DEO type options as ulong values: nonDEO, DEO1993, DEO2003, DEO2012, and Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmpAttachOrderDeoTypeEnums : ulong
	{
		nonDEO = 1145318627496082958,
		DEO1993 = 11194546601547881287,
		DEO2003 = 18193304176882835200,
		DEO2012 = 831568997249386627,
		Unknown = 16785132881343879304
	}
}
