/*
 * Runs commands in the background. Enqueue puts a header and message on an unbounded blocking
 * queue, for guaranteed commands first saving a GuaranteedCommand row. StartProcessing starts a
 * fixed number of tasks, each taking items and executing them through CommandsManager with caller
 * "Background", then deleting the command's row by GuaranteeId. Cancel stops the loops by setting
 * the token and queuing one empty item per worker.
 */
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System;
using System.Linq;
using System.Threading;
using Pegasus.Opera3SE.Logging;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.Commands
{
    internal sealed class CommandQueue
    {
        private BlockingCollection<QueueItem> queue;
        private Task[] dequeueTask;
        private int maxConcurrency;
        private bool running;
        private CancellationTokenSource cancel = new CancellationTokenSource();

        public CommandQueue()
        {
            this.queue = new BlockingCollection<QueueItem>();
        }

        public void StartProcessing(int concurrencyLimit)
        {
            // Only the first call starts workers; later calls do nothing, whatever limit they
            // pass.
            if (!running)
            {
                maxConcurrency = concurrencyLimit;

                dequeueTask = new Task[maxConcurrency];
                for (int i = 0; i < maxConcurrency; i++)
                {
                    dequeueTask[i] = Task.Run(() => { this.Dequeue(i); });
                }
                running = true;
            }
        }

        private void Dequeue(int workerId)
        {
            while (!cancel.Token.IsCancellationRequested)
            {
                // Take blocks until an item arrives; the empty items that Cancel adds are what
                // wake idle workers.
                QueueItem request = this.queue.Take();
                // A default QueueItem has a null Header and is skipped; after cancellation, any
                // item still taken is dropped without running.
                if (!cancel.Token.IsCancellationRequested && request.Header != null)
                {
                    CommandsManager.Execute("Background", request.Header, request.Details);

                    if (!string.IsNullOrEmpty(request.Header.GuaranteeId))
                    {
                        using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
                        {
                            GuaranteedCommand gc = context.GuaranteedCommands.FirstOrDefault(gcx => gcx.GuaranteeId == request.Header.GuaranteeId);
                            if(gc != null)
                            {
                                context.GuaranteedCommands.Remove(gc);
                            }

                            // Saved even when the row was already gone, in which case nothing
                            // changes.
                            context.SaveChanges();
                        }
                    }
                }
            }

            LoggingManager.Log().WriteDebug("Command Dequeue closed");
        }

        public bool Enqueue(CommonRequestHeader header, MessageBase details, bool guaranteed)
        {
            // A header that already carries a GuaranteeId gets no second row, so its existing row
            // still tracks it.
            if (guaranteed && string.IsNullOrEmpty(header.GuaranteeId))
            {
                header.GuaranteeId = Utils.TaggedGuid("cmd");
                
                using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
                {
                    GuaranteedCommand newGC = new GuaranteedCommand();
                    newGC.CommandName = header.CommandName;
                    newGC.CorrelationId = header.CorrelationId;
                    newGC.GuaranteeId = header.GuaranteeId;
                    newGC.UserName = header.UserName;
                    newGC.UserType = header.UserType;
                    newGC.Details = SerializationTools.ToByteArray<MessageBase>(details);
                    newGC.Created = DateTime.UtcNow;
                    context.GuaranteedCommands.Add(newGC);

                    // The row is saved before the cancellation check below, so it exists even when
                    // Enqueue returns false.
                    context.SaveChanges();
                }
            }

            if (!cancel.Token.IsCancellationRequested)
            {
                LoggingManager.Log().WriteDebug("Command Enqueue (" + header.CommandName + ")");
                this.queue.Add(new QueueItem(header, details));
                return true;
            }
            return false;
        }

        public void Cancel()
        {
            cancel.Cancel();
            // The sentinels go behind any items already queued; each worker drops those items,
            // then takes a sentinel and leaves its loop. If processing never started,
            // maxConcurrency is 0 and no sentinels are added.
            for (int i = 0; i < maxConcurrency; i++)
            {
                this.queue.Add(default(QueueItem));
            }
        }

        private struct QueueItem
        {
            public CommonRequestHeader Header { get; private set; }
            public MessageBase Details { get; private set; }

            public QueueItem(CommonRequestHeader header, MessageBase details)
            {
                this.Header = header;
                this.Details = details;
            }
        }
    }
}
