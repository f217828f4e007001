/*
 * Handles a server-helper request by reading the user, system, plan name and plan id from a
 * named-strings message, then writing one system notification and one detail row that announce the
 * deleted plan. Execute opens the system database and takes an exclusive write lock on both
 * notification tables. It then fills both records, adds them, saves them with a single SaveChanges
 * and unlocks. Any exception becomes a failed SimpleMessage carrying the exception text; the lock
 * is released if it was held, and the database is disposed in every case.
 */
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.ComponentModel.Composition;

namespace OperaServiceHelpers.Opera
{
    /// <summary>
    /// Send Notification for Delete Task
    /// </summary>
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Scheduler.DeleteTaskNotification", Description = "Send a notification for deleted task")]
    public class Opera_SchedulerDeleteTaskNotification : Pegasus.Opera3SE.Commands.IServerHelper
    {
        private ICoreObjects _coreObjects { get; set; }

        private CommonRequestHeader _header { get; set; }

        /// <summary>
        /// Returns a SimpleMessage whose Success is true only when the save and the unlock both
        /// complete; otherwise MessageText holds the exception message. If details is not a
        /// NamedStringsMessage, requestMessage is null and the first GetItem call throws, which
        /// ends up in the catch as a failure.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage msgResult = new SimpleMessage() { Success = false };
            SystemDatabase database = null;
            // Tracks whether the lock is held, so the catch block unlocks only tables this call
            // actually locked; an exception from OpenDatabase or LockTables leaves it false.
            bool tablesLocked = false;

            try
            {

                _coreObjects = coreObjects;
                _header = header;
                var loggingService = _coreObjects.Logging;

                var requestMessage = (details as NamedStringsMessage);
                string username = requestMessage.GetItem("Username");
                string systemId = requestMessage.GetItem("SystemId");
                string companyId = requestMessage.GetItem("CompanyId");
                string taskName = requestMessage.GetItem("PlanName");
                string taskId = requestMessage.GetItem("PlanId");

                if (string.IsNullOrEmpty(companyId))
                {
                    companyId = string.Empty;
                }

                string messageSubject = $"Scheduled plan {taskName} deleted";
                string messageText = $"System administrator has deleted {taskName} ({taskId})";

                database = new SystemDatabase(coreObjects);
                database.OpenDatabase();

                // Both tables are locked so the notification and its detail row are written
                // together; if an exception comes before the unlock below, the catch releases them.
                database.LockTables(TableLockingMode.WriteExclusive, SystemTables.SystemNotifications, SystemTables.SystemNotificationDetails);
                tablesLocked = true;

                SystemNotification notification = database.GetNewSystemNotification(true, true);

                // The same id is stored as the notification's UniqueId and as the detail's
                // MessageId, which ties the detail row to its notification.
                string msgId = $"_{FoxSys.GetUniqueString(9)}";
                // The start is backdated five minutes and split into a date and an HH:mm string.
                // Run at 10:03, it gives today's date and 09:58; run at 00:02, it gives the
                // previous day's date and 23:57.
                DateTime startDt = DateTime.Now.AddMinutes(-5);

                notification.StartDate = startDt.Date;
                notification.StartTime = startDt.ToString("HH:mm");
                notification.Active = true;
                notification.CompanyIds = string.Empty;
                notification.LastUpdateDate = DateTime.Now;
                notification.LastUpdateTime = DateTime.Now.ToString("HH:mm:ss");
                notification.LockoutDurationUnits = string.Empty;
                notification.LockOutTime = 0m;
                notification.MesageText = messageText;
                notification.ProcessCreated = username;
                notification.RecordCreationDate = DateTime.Now;
                notification.RecordLastModifiedDate = DateTime.Now;
                notification.RecurDays = "0";
                notification.RecurPeriod = 0m;
                notification.RepeatType = 1;
                notification.ShowForDuration = 999;
                notification.ShowForUnits = "D";
                notification.ShutdownMessage = false;
                notification.SystemId = systemId;
                notification.TerminateOpera = false;
                notification.Title = messageSubject;
                notification.UniqueId = msgId;
                notification.Origin = "S";

                SystemNotificationDetail notificationDetail = database.GetNewSystemNotificationDetail(true, true);
                notificationDetail.MessageId = msgId;
                // The detail row targets the username passed in the request.
                notificationDetail.UserGroupCode = username;
                notificationDetail.RecordType = "U";

                database.SystemNotifications.Add(notification);
                database.SystemNotificationDetails.Add(notificationDetail);
                // Both rows are added before one SaveChanges call, so they are persisted together
                // while the lock is held.
                database.SaveChanges();

                // Cleared before unlocking so that, if UnlockTables itself throws, the catch does
                // not try to unlock a second time.
                tablesLocked = false;
                database.UnlockTables(SystemTables.SystemNotifications, SystemTables.SystemNotificationDetails);

                msgResult.Success = true;
            }
            catch (Exception ex)
            {
                if (tablesLocked)
                {
                    tablesLocked = false;
                    database.UnlockTables(SystemTables.SystemNotifications, SystemTables.SystemNotificationDetails);
                }
                msgResult.Success = false;
                msgResult.MessageText = ex.Message;
            }
            finally
            {
                // Null-conditional because an exception before the SystemDatabase is constructed
                // leaves database null.
                database?.Dispose();
            }

            return msgResult;
        }
    }
}
