/*
 * Buffers outgoing messages for one client callback, grouped by correlation ID, and sends them
 * from a background task that BeginProcessingQueue starts. With a non-zero limiter, progress
 * updates are coalesced: a new progress message replaces older queued ones for its ID. A final
 * (non-ongoing) progress message sends that ID's backlog and itself at once. The worker flushes
 * everything, then sleeps with a doubling back-off while nothing is queued. Any send failure
 * cancels the queue for good, and later Enqueue calls do nothing.
 */
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Logging;
using Pegasus.Opera3SE.Sessions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BError = Pegasus.Opera3SE.IMS.Messages.ProgressMessage;

namespace Pegasus.Opera3SE.InternalMessaging
{
    internal sealed class TxQueue
    {
        private struct QueueItem
        {
            public CommonRequestHeader Header { get; private set; }
            public MessageBase Details { get; private set; }

            public QueueItem(CommonRequestHeader header, MessageBase details)
                : this()
            {
                this.Header = header;
                this.Details = details;
            }
        }
        /// <summary>
        /// Keyed by correlation ID; each list keeps enqueue order. Order across different IDs
        /// follows dictionary enumeration. Guarded by _callbackLock.
        /// </summary>
        private Dictionary<string, List<QueueItem>> _allQueues;
        private Task _workerTask;
        private CancellationTokenSource _cancel = new CancellationTokenSource();
        private int _floodLimitMilliseconds;
        private bool _sendAllItems;
        private IToClientCall _callback;
        /// <summary>
        /// Both flushing and Enqueue hold this lock, so client calls from this queue never overlap
        /// and never interleave with queue changes.
        /// </summary>
        private object _callbackLock = new object();

        public TxQueue(IToClientCall callBack)
        {
            LoggingManager.Log().WriteDebug("TxQueue: Making queue and linking to client.");
            _callback = callBack;
            _allQueues = new Dictionary<string, List<QueueItem>>();

            var limiter = 500;
            // Setting Progress/Limiter defaults to 500. A non-numeric value makes TryParse leave
            // 0, which switches to sending every item.
            int.TryParse(ConfigurationManager.GetSetting("Progress", "Limiter", $"{limiter}"), out limiter);
            AdjustLimiter(limiter);
        }

        public void BeginProcessingQueue()
        {
            _workerTask = Task.Run(() => Dequeue());
        }

        /// <summary>
        /// Runs until cancelled. Each pass sends everything queued under the lock, then clears the
        /// queue.
        /// </summary>
        private void Dequeue()
        {
            Thread.Sleep(100);
            while (NotCancelled())
            {
                lock (_callbackLock)
                {
                    try
                    {
                        foreach (var list in _allQueues.Select(q => q.Value))
                        {
                            foreach (var item in list)
                            {
                                if (_callback != null)
                                {
                                    _callback.DoClientCommand(item.Header, item.Details);
                                    MarkSplitGroupSaved(item.Header, item.Details);
                                }
                            }
                        }
                        _allQueues.Clear();
                    }
                    catch (Exception ex)
                    {
                        if (_callback != null)
                        {
                            LoggingManager.Log().WriteError("Unable to DoClientCommand.", ex);
                            Cancel();
                        }
                    }
                }
                // The back-off starts at the limiter and is kept between 50 and 2000 ms. With
                // limiter 500, an idle queue sleeps 500, 1000, 2000, 2000... A message can wait up
                // to the current sleep before being flushed, which is what lets rapid progress
                // updates collapse.
                var sleeper = Utils.Clamp(_floodLimitMilliseconds, 50, 2000);
                while (_allQueues.Count == 0 && NotCancelled())
                {
                    Thread.Sleep(sleeper);
                    if (sleeper < 2000)
                    {
                        sleeper = Utils.Clamp(sleeper * 2, 50, 2000);
                    }
                }
            }
            LoggingManager.Log().WriteDebug("TxQueue: Queue processor exiting.");
        }

        /// <summary>
        /// Always returns true, including when the queue is cancelled and the item is dropped.
        /// </summary>
        public bool Enqueue(CommonRequestHeader header, MessageBase details)
        {
            if (NotCancelled())
            {
                var correlationId = header.CorrelationId;

                var isProgressMessage = details.ShortType == "ProgressMessage";

                LoggingManager.Log().WriteTrace($"TxQueue: Item is being queued ({details.ShortType} to [{header.UserType}.{header.UserName}])");

                lock (_callbackLock)
                {
                    if (!_allQueues.ContainsKey(correlationId))
                    {
                        _allQueues.Add(correlationId, new List<QueueItem>());
                    }

                    // Example: the queue for X holds [Data, Progress 10%] and Progress 20%
                    // arrives. The 10% entry is dropped and 20% is appended, giving [Data,
                    // Progress 20%].
                    if (!_sendAllItems && isProgressMessage && _allQueues[correlationId].Count > 0)
                    {
                        _allQueues[correlationId].RemoveAll(i => i.Details.ShortType == "ProgressMessage");
                    }

                    // A finished progress message is not held back: queued items for its ID go
                    // first, then the message itself, and the ID's list is removed.
                    if (!_sendAllItems && isProgressMessage && !(details as ProgressMessage).Ongoing)
                    {
                        SendImmediatelyWithBacklog(header, details);
                        _allQueues.Remove(correlationId);
                    }
                    else
                    {
                        _allQueues[correlationId].Add(new QueueItem(header, details));
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs while Enqueue holds _callbackLock, so the worker cannot flush the same list at the
        /// same time.
        /// </summary>
        private void SendImmediatelyWithBacklog(CommonRequestHeader header, MessageBase details)
        {
            try
            {
                if (_callback != null)
                {
                    foreach (var item in _allQueues[header.CorrelationId])
                    {
                        _callback.DoClientCommand(item.Header, item.Details);
                        MarkSplitGroupSaved(item.Header, item.Details);
                    }
                    _callback.DoClientCommand(header, details);
                }
            }
            catch (Exception ex)
            {
                if (_callback != null)
                {
                    LoggingManager.Log().WriteError("Unable to DoClientCommand.", ex);
                    Cancel();
                }
            }        
        }

        /// <summary>
        /// The client answers C.SplitEnd once it has saved the group's files. Mono runs the calls of
        /// one session one at a time, so the client's UserSession.AckSplitFilesSaved can't run while
        /// the command waiting for it (WaitUntilSplitGroupSaved) still does: this answer ends the wait.
        /// </summary>
        private static void MarkSplitGroupSaved(CommonRequestHeader header, MessageBase details)
        {
            if (header.CommandName == "C.SplitEnd")
            {
                SessionManager.UserSessions.FirstOrDefault(se => se.SessionId == header.UserSessionId)?.OutgoingSplitFileGroups.Remove((details as NamedStringsMessage).GetItem("GroupId"));
            }
        }

        /// <summary>
        /// The worker leaves its loop at its next check. Clearing the callback makes any send still
        /// in progress skip its remaining items.
        /// </summary>
        public void Cancel()
        {
            LoggingManager.Log().WriteDebug("TxQueue: Queue is being cancelled.");
            _cancel.Cancel();
            _callback = null;
        }

        private bool NotCancelled()
        {
            return !_cancel.Token.IsCancellationRequested;
        }

        /// <summary>
        /// Values are kept between 0 and 1000: 5000 becomes 1000 and -3 becomes 0. Zero turns
        /// coalescing off. The worker picks up the new value as its next back-off base.
        /// </summary>
        internal void AdjustLimiter(int limiter)
        {
            _floodLimitMilliseconds = Utils.Clamp(limiter, 0, 1000);
            _sendAllItems = _floodLimitMilliseconds == 0;
        }
    }
}
