/*
 * Sex options as ulong values, plus Unknown, which has no code.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmployeeSexEnums : ulong
	{
		Female = 10862056739647134135,
		Male = 413834864993536099,
		Unknown = 16785132881343879304
	}
}
