/*
 * Kinds of database context failure; numeric order differs from declaration order.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Core
{
	public enum DatabaseContextExceptionTypes
	{
		CannotFindDatabase = 10,
		CannotOpenDatabase = 30,
		CannotLockTable = 20,
		Other = 50,
		None = 40
	}
}
