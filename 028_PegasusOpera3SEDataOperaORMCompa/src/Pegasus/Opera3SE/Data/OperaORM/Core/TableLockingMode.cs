namespace Pegasus.Opera3SE.Data.OperaORM.Core
{
	/// <summary>
	/// Exclusive is 10 and Shared is 20, so the numbers do not follow declaration order.
	/// </summary>
	public enum TableLockingMode
	{
		Shared = 20,
		Exclusive = 10
	}
}
