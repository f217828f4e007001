namespace Pegasus.Opera3SE.Data.OperaORM.Core
{
	/// <summary>
	/// Exclusive is 10 and Shared is 20, so the numbers do not follow declaration order.
	/// </summary>
	public enum TableLockingMode
	{
		Shared = 20,
		Exclusive = 10,

		// Other names the server helpers (025) lock under.
		ExclusiveMultisession = Exclusive,
		FailWithException = Exclusive,
		LockForUpdate = Exclusive,
		LockForUpdateAndDelete = Exclusive,
		Pessimistic_Write = Exclusive,
		Table = Exclusive,
		WaitForLock = Exclusive,
		WriteExclusive = Exclusive,
		PessimisticReadNolockWait = Shared,
		SHARED = Shared,
		// Names the OperaDips processes use (part 023): Implicit locks shared, the others exclusively.
		Implicit = Shared,
		W = Exclusive,
		Lock = Exclusive,
		LockIgnore = Exclusive,
		Pessimistic = Exclusive,
		Lock_MERGE_OR_SERIALIZABLE_Tables_With_NoLock_NORMAL_Tables = Exclusive,
		// The name the Renletix commands (part 004) lock for an update under.
		Update = Exclusive,
	}
}
