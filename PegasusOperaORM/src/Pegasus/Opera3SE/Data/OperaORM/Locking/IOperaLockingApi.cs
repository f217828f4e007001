/*
 * Declares the table and record locking operations done over a SQL Server connection. Every call
 * that sets or clears a lock returns an OperaLockingResultModel, and each table-level call has one
 * overload for a single name and one for an array.
 */
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.Data.OperaORM.Locking
{
	internal interface IOperaLockingApi
	{
		OperaLockingResultModel SetTableSharedLock( SqlConnection connection, string[] tableNames );
		OperaLockingResultModel SetTableSharedLock( SqlConnection connection, string tableName );
		OperaLockingResultModel SetTableExclusiveLock( SqlConnection connection, string[] tableNames );
		OperaLockingResultModel SetTableExclusiveLock( SqlConnection connection, string tableName );
		OperaLockingResultModel SetTableUnlock( SqlConnection connection, string[] tableNames );
		OperaLockingResultModel SetTableUnlock( SqlConnection connection, string tableName );
		OperaLockingResultModel SetTableRecordLock( SqlConnection connection, string tableName, int recordId );
		OperaLockingResultModel SetTableRecordUnlock( SqlConnection connection, string tableName, int recordId );
		/// <summary>
		/// These two queries take no connection, unlike the calls that set locks.
		/// </summary>
		bool IsTableLocked( string tableName );
		bool IsTableRecordLocked( string tableName, int recordId );
		/// <summary>
		/// These return nothing, so no result model reports what was released.
		/// </summary>
		void UnlockAllTables( SqlConnection connection );
		void UnlockAllTableRecords( SqlConnection connection );
	}
}
