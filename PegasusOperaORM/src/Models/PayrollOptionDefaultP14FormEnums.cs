/*
 * Default P14 form choice as ulong values: two P60 members, None, or Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollOptionDefaultP14FormEnums : ulong
	{
		QuasalixP60 = 9869776681557929712,
		None = 6009155655004839786,
		PegasusP60 = 16267754196302112833,
		Unknown = 16785132881343879304
	}
}
