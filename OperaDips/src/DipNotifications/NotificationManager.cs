/*
 * Writes an on-screen Opera system notification for a DIP process into the system database. A
 * caller asks GetDipNotificationTypes for a process's channels, then passes a NotificationModel
 * and that list to SendNotifications, which hands the model to SendOperaNotification. That method
 * needs SystemContext, CoreObjects and TargetCompanyId set beforehand. It locks two system tables,
 * adds a notification row and a detail row that share one generated message id, saves, and
 * unlocks. Failures after the opening checks are logged rather than thrown.
 */
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;

namespace Pegasus.Opera3SE.OperaDips.DipNotifications
{
    public class NotificationManager
    {
        /// <summary>
        /// The caller sets these four properties before sending: the first three feed the saved
        /// rows, and CoreObjects supplies logging.
        /// </summary>
        public SystemDatabase SystemContext { get; set; }
        public string TargetCompanyId { get; set; }
        public int TargetSystemId { get; set; }
        public ICoreObjects CoreObjects { get; set; }

        /// <summary>
        /// Every case, default included, returns a one-item list holding Opera, so any name, null
        /// too, gives the same result.
        /// </summary>
        public List<NotificationType> GetDipNotificationTypes(string dipProcessName)
        {
            List<NotificationType> notificationTypes = new List<NotificationType>();

            switch (dipProcessName)
            {
                case "Nominal Consolidation":
                    notificationTypes.Add(NotificationType.Opera);
                    break;

                case "Nominal Ledger Cashbook Transfer":
                    notificationTypes.Add(NotificationType.Opera);
                    break;

                case "Nominal Ledger Period End":
                    notificationTypes.Add(NotificationType.Opera);
                    break;

                case "Nominal Ledger Purchase Transfer":
                    notificationTypes.Add(NotificationType.Opera);
                    break;

                case "Nominal Ledger Sales Transfer":
                    notificationTypes.Add(NotificationType.Opera);
                    break;

                case "Nominal Ledger Stock Transfer":
                    notificationTypes.Add(NotificationType.Opera);
                    break;

                case "Nominal Rebuild History":
                    notificationTypes.Add(NotificationType.Opera);
                    break;

                case "Nominal Rebuild Periods":
                    notificationTypes.Add(NotificationType.Opera);
                    break;

                case "Nominal Year End":
                    notificationTypes.Add(NotificationType.Opera);
                    break;

                case "Purchase Ledger Period End":
                    notificationTypes.Add(NotificationType.Opera);
                    break;

                case "Sales Ledger Period End":
                    notificationTypes.Add(NotificationType.Opera);
                    break;

                case "Tidy VAT":
                    notificationTypes.Add(NotificationType.Opera);
                    break;

                default:
                    notificationTypes.Add(NotificationType.Opera);
                    break;
            }

            return notificationTypes;
        }

        public MessageBase SendNotifications(NotificationModel model, List<NotificationType> notificationTypes)
        {
            // The loop returns on its first pass, so the first entry's value is not looked at and
            // later entries are never reached. An empty list sends nothing and returns a new
            // SimpleMessage.
            foreach (NotificationType notificationType in notificationTypes)
            {
                return SendOperaNotification(model);
            }

            return new SimpleMessage();
        }

        /// <summary>
        /// The four checks below throw to the caller before any lock is taken. Inside the try block
        /// any exception is logged and swallowed, and the same new SimpleMessage is returned
        /// whether or not the save succeeded.
        /// </summary>
        private MessageBase SendOperaNotification(NotificationModel model)
        {
            CoreObjects.Logging.WriteTrace(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " Starting SendOperaNotification().");

            if (SystemContext == null)
            {
                throw new Exception("SystemContext must not be null.");
            }
            if (model == null)
            {
                throw new Exception("NotificationModel must not be null.");
            }
            if (CoreObjects == null)
            {
                throw new Exception("CoreObjects must not be null.");
            }
            if (string.IsNullOrEmpty(TargetCompanyId))
            {
                throw new Exception("TargetCompanyId must not be null.");
            }

            SimpleMessage simpleMessageReturn = new SimpleMessage();

            string targetSystemId = TargetSystemId.ToString();

            // Single-digit ids get the DipUtil.GetSpaces(1) prefix: 7 becomes that prefix plus
            // "7", while 12 or -5, at two characters each, stay as they are.
            if (targetSystemId.Length == 1)
            {
                targetSystemId = DipUtil.GetSpaces(1) + targetSystemId;
            }

            bool tablesLocked = false;

            try
            {
                // The unlock runs after a successful save. If anything throws first, the
                // catch releases these locks.
                SystemContext.LockTables(TableLockingMode.Lock_MERGE_OR_SERIALIZABLE_Tables_With_NoLock_NORMAL_Tables,
                    new SystemTables[]
                    {
                        SystemTables.SysCredentials,
                        SystemTables.SysNotificationDetail
                    }
                );
                // Set only after LockTables returns, so a failure while locking leaves the flag
                // false and the catch makes no unlock call.
                tablesLocked = true;

                SystemNotification newSysNotification = SystemContext.GetNewSystemNotification(true, true);
                // The same id goes into the notification's UniqueId and the detail's MessageId,
                // which ties the detail row to its notification.
                string messageId = string.Format("_{0}", DipUtil.GetUniqueString(9));

                DateTime now = DateTime.Now;
                // The start is five minutes before now: at 10:03 it is today at 09:58, and at
                // 00:02 StartDate becomes the previous day with StartTime 23:57.
                DateTime sendDate = now.AddMinutes(-5);

                newSysNotification.StartDate = sendDate.Date;
                newSysNotification.StartTime = sendDate.ToString("HH:mm");
                newSysNotification.Active = true;
                newSysNotification.CompanyIds = TargetCompanyId;
                newSysNotification.LastUpdateDate = DateTime.Now;
                newSysNotification.LastUpdateTime = DateTime.Now.ToString("HH:mm:ss");
                newSysNotification.LockoutDurationUnits = string.Empty;
                newSysNotification.LockOutTime = 0;
                newSysNotification.MesageText = model.Message;
                newSysNotification.ProcessCreated = model.To;
                newSysNotification.RecordCreationDate = DateTime.Now;
                newSysNotification.RecordLastModifiedDate = DateTime.Now;
                newSysNotification.RecurDays = "0";
                newSysNotification.RecurPeriod = 0;
                newSysNotification.RepeatType = 1;
                newSysNotification.ShowForDuration = 999;
                newSysNotification.ShowForUnits = "D";
                newSysNotification.ShutdownMessage = false;
                newSysNotification.SystemId = targetSystemId;
                newSysNotification.TerminateOpera = false;
                newSysNotification.Title = model.Subject;
                newSysNotification.UniqueId = messageId;
                newSysNotification.Origin = "S";

                // The detail row addresses model.To, the same value stored as ProcessCreated on
                // the notification.
                SystemNotificationDetail newSysNotificationDetail = SystemContext.GetNewSystemNotificationDetail(true, true);
                newSysNotificationDetail.MessageId = messageId;
                newSysNotificationDetail.UserGroupCode = model.To;
                newSysNotificationDetail.RecordType = "U";

                SystemContext.SystemNotifications.Add(newSysNotification);
                SystemContext.SystemNotificationDetails.Add(newSysNotificationDetail);

                // Both rows are added before this one save call, which covers them both.
                DipUtil.SaveChanges(SystemContext);

                SystemContext.UnlockTables(new SystemTables[]
                    {
                        SystemTables.SysCredentials,
                        SystemTables.SysNotificationDetail
                    }
                );
                // Cleared only after a successful unlock; if UnlockTables itself throws, the flag
                // is still true and the catch tries the unlock once more.
                tablesLocked = false;
            }
            catch (Exception ex)
            {
                CoreObjects.Logging.WriteError("Exception occured. " + ex.Message);

                if (tablesLocked)
                {
                    try
                    {
                        SystemContext.UnlockTables(new SystemTables[]
                            {
                                SystemTables.SysCredentials,
                                SystemTables.SysNotificationDetail
                            }
                        );
                    }
                    catch (Exception unlockEx)
                    {
                        // A failure in that second unlock is only logged, so the method still
                        // reaches its finish trace and returns normally.
                        CoreObjects.Logging.WriteError("Exception occured. " + unlockEx.Message);
                    }
                }
            }

            CoreObjects.Logging.WriteTrace(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " Finished SendOperaNotification().");

            return simpleMessageReturn;
        }
    }
}
