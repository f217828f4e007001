/*
 * Opt-out method as ulong values: apply the scheme setting, opted out with the employer, directly
 * with the provider, or Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmpAutoEnrolOptOutMethodEnums : ulong
	{
		ApplySettingFromScheme = 10209836235386683443,
		OptedOutWithTheEmployer = 1133090527753251725,
		OptedOutDirectlyWithPenProvider = 6496515081397414571,
		Unknown = 16785132881343879304
	}
}
