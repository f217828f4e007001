using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.Sessions;

namespace Pegasus.Opera3SE.Configuration
{
  internal static class DatabaseLocks
  {
    private static SimpleLocksCommon _locks;

		/// <summary>
		/// Only the first call creates the shared system lock store; later calls keep it.
		/// </summary>
		internal static void Init()
		{
			if (_locks == null)
			{
				_locks = new SimpleLocksCommon("OperaSystem");
			}
		}

		/// <summary>
		/// Lock Company
		/// </summary>
		/// <param name="keys">System/Company keys</param>
		/// <param name="userTypeAndName">userTypeAndName</param>
		/// <param name="waitMs">How long to retry lock</param>
		/// <param name="state">"Private" or "Shared"</param>
		/// <returns>Result</returns>
		static object _companyLocker = new object();
		/// <summary>
		/// Retries until the lock is taken or waitMs elapses; a system lock held by another user
		/// blocks the company lock.
		/// </summary>
		internal static IMS.Messages.SimpleMessage LockCompany(string keys, string userTypeAndName, int waitMs, string state = null)
		{
			string useState = state == null ? "Private" : state;
			// Builds the system key from the company key: "C06A" gives "S06", and a key under
			// three characters is padded with X, so "C" gives "SXX".
			string skeys = "S" + (keys + "XX").Substring(1, 2); // First character of system/company keys is used to access system lock
			IMS.Messages.SimpleMessage res = new IMS.Messages.SimpleMessage { Success = false, MessageText = "Company could not be locked in the required time."};
			Stopwatch sw = new Stopwatch();
			// The retry sleep is a tenth of the wait, clamped to between 10 and 200 ms: 1000 ms
			// waits 100 ms per try and 5000 ms waits 200 ms.
			int sleepTime = Utils.Clamp(waitMs / 10, 10, 200);
			sw.Start();
			// Repeat until the lock succeeds or time elapses
			do
			{
				// First, check the global System lock
				IMS.Messages.SimpleMessage sysRes = QuerySystemLock(skeys, userTypeAndName);
				// If lock not held by other user
				if (sysRes.Success)
				{
					// Serialises the read-check-write on the company row so two callers in this
					// process cannot both see it as Open and take it.
					lock(_companyLocker)
					{
						using (ServiceCoreContext cont = EFManager.GetServiceCoreContext())
						{
							DataRepository row = cont.DataRepositories.Where(r => r.Purpose == "OperaCompany" && r.Keys == keys).FirstOrDefault();
							if (row != null)
							{
								// A repeat lock by the holder succeeds without changing the state,
								// so a shared lock is not turned into a private one here.
								if (row.State != "Open" && row.StateLockedBy == userTypeAndName)
								{
									res.Success = true;
									res.MessageText = "Already locked by you.";
								}
								else if (row.State == "Open" && !SessionManager.IsKeyUsedByOtherUsers(userTypeAndName, string.Empty, keys))
								{
									row.State = useState; // Locked
									row.StateLockedBy = userTypeAndName;
									cont.SaveChanges();
									res.Success = true;
									res.MessageText = null;
								}
							}
							else
							{
								res.MessageText = "Company does not exist.";
								// An unknown company cannot become lockable by retrying, so the
								// wait is zeroed to end the loop after this pass.
								waitMs = 0;
							}
						}
					}
				}
				else
					res.MessageText = sysRes.MessageText;
				if (!res.Success)
				{
					Thread.Sleep(sleepTime);
				}
			}
			while (sw.ElapsedMilliseconds < waitMs && !res.Success);
			sw.Stop();
			return res;
		}

		/// <summary>
		/// Unlock Company
		/// </summary>
		/// <param name="keys">System/company keys</param>
		/// <param name="userTypeAndName">User</param>
		/// <returns>Result</returns>
		internal static IMS.Messages.SimpleMessage UnlockCompany(string keys, string userTypeAndName)
		{
			IMS.Messages.SimpleMessage res = new IMS.Messages.SimpleMessage { Success = false, MessageText = "You cannot unlock this company." };
			// The context is never disposed here, unlike the other methods.
			ServiceCoreContext cont = EFManager.GetServiceCoreContext();
			{
				DataRepository row = cont.DataRepositories.Where(r => r.Purpose == "OperaCompany" && r.Keys == keys).FirstOrDefault();
				if (row != null)
				{
					if (row.State == "Open")
					{
						res.Success = true;
						res.MessageText = "Company was not locked by anyone.";
					}
					// If locked and locked by user
					else if (row.State != "Open" && row.StateLockedBy == userTypeAndName)
					{
						row.State = "Open";
						row.StateDescription = null;
						row.StateLockedBy = null;
						cont.SaveChanges();
						res.Success = true;
						res.MessageText = null;
					}
				}
				else
				{
					res.MessageText = "Company does not exist.";
				}
			}
			return res;
		}

		/// <summary>
		/// Query Lock on Company
		/// </summary>
		/// <param name="keys">System or Company Keys</param>
		/// <param name="userTypeAndName">User</param>
		/// <returns>Result</returns>
		internal static IMS.Messages.SimpleMessage QueryCompanyLock(string keys, string userTypeAndName)
		{
			IMS.Messages.SimpleMessage res = new IMS.Messages.SimpleMessage { Success = true, MessageText = "Company is not locked." };
			// System lock
			if (keys.Length == 3)
			{
				if (CompanyIsLockedByOther(keys, userTypeAndName))
				{
					res.Success = false;
					res.MessageText = "One or more companies are locked by other users.";
				}
				else if (SessionManager.CountKeyUsedByOtherUsers(userTypeAndName, keys) > 0)
				{
					res.Success = false;
					res.MessageText = "Other users are in one or more companies in this system.";
				}
			}
			// Company lock
			else
			{
				using (ServiceCoreContext cont = EFManager.GetServiceCoreContext())
				{
					DataRepository row = cont.DataRepositories.Where(r => r.Purpose == "OperaCompany" && r.Keys == keys).FirstOrDefault();
					if (row != null)
					{
						if (row.State != "Open" && row.StateLockedBy == userTypeAndName)
						{
							res.MessageText = "Company is locked by you.";
						}
						else if (row.State != "Open")
						{
							res.Success = false;
							res.MessageText = "Company is locked by someone else.";
						}
					}
					else
					{
						res.Success = false;
						res.MessageText = "Company does not exist.";
					}
				}
			}
			return res;
		}

		/// <summary>
		/// Is a company locked by another user
		/// </summary>
		/// <param name="keys">System or Company</param>
		/// <param name="userTypeAndName">User</param>
		/// <returns>True if locked by another</returns>
		internal static bool CompanyIsLockedByOther(string keys, string userTypeAndName)
		{
			bool res = false;
			using (ServiceCoreContext cont = EFManager.GetServiceCoreContext())
			{
				// Prefix match on the keys, so a system key matches all its companies; rows with a
				// null locker count as locked by another.
				res = cont.DataRepositories.Any(r => r.Purpose == "OperaCompany" && r.State != "Open" && r.Keys.StartsWith(keys) && r.StateLockedBy != userTypeAndName);
			}
			return res;
		}

		// SYSTEM-WIDE LOCKS

		/// <summary>
		/// Lock System
		/// </summary>
		/// <param name="keys">System keys</param>
		/// <param name="userTypeAndName">User</param>
		/// <param name="waitMs">How long to retry lock</param>
		/// <returns>Result</returns>
		internal static IMS.Messages.SimpleMessage LockSystem(string keys, string userTypeAndName, int waitMs)
		{
			IMS.Messages.SimpleMessage res = new IMS.Messages.SimpleMessage { Success=false, MessageText = "Another user has a company lock in this system." };
			// Check no company locks in the system
			string companyKeys = "C" + (keys + "XX").Substring(1, 2);
			IMS.Messages.SimpleMessage queryRes = QueryCompanyLock(companyKeys, userTypeAndName);
			return queryRes.Success ? _locks.LockItem(keys, userTypeAndName, waitMs) : res;
		}

		/// <summary>
		/// Unlock System
		/// </summary>
		/// <param name="keys">System keys</param>
		/// <param name="userTypeAndName">User</param>
		/// <returns>Result</returns>
		internal static IMS.Messages.SimpleMessage UnlockSystem(string keys, string userTypeAndName)
		{
			// A null or empty key releases every system lock this user holds.
			return string.IsNullOrEmpty(keys) ? _locks.UnlockAllItems(userTypeAndName) : _locks.UnlockItem(keys, userTypeAndName);
		}

		/// <summary>
		/// Query System Lock
		/// </summary>
		/// <param name="keys">System or company keys</param>
		/// <param name="userTypeAndName">User</param>
		/// <returns>Result</returns>
		internal static IMS.Messages.SimpleMessage QuerySystemLock(string keys, string userTypeAndName)
		{
			// Keys shorter than three characters name no system; only the bare "S" is then
			// reported as unlocked.
			return keys.Length >= 3 ? _locks.QueryItemLock(keys, userTypeAndName) : new IMS.Messages.SimpleMessage { Success = keys == "S", MessageText = "Cannot determine lock and no system specified." };
		}

		/// <summary>
		/// List Locks on Companies
		/// </summary>
		/// <returns>List of locks in pseudo-CSV format, relevant only to Companies</returns>
		internal static string ListCompanyLocks()
		{
			string res;
			using (ServiceCoreContext cont = EFManager.GetServiceCoreContext())
			{
				// Every non-Open row is listed, whatever its purpose, one "Purpose|Keys|LockedBy"
				// line each.
				List<DataRepository> rows = cont.DataRepositories.Where(dr => dr.State != "Open").ToList();
				// pipe separated list with no heading row
				res = string.Join("\n", rows.Select(dr => dr.Purpose + "|" + dr.Keys + "|" + dr.StateLockedBy).ToArray());
			}
			return res;
		}

		/// <summary>
		/// List Locks on Systems
		/// </summary>
		/// <returns>List of locks in CSV format, relevant only to Systems</returns>
		internal static string ListSystemLocks()
		{
			return _locks.GetListOfLocks();
		}
	}
}
