/*
 * Runs queued format conversions in the background, one message content per run.
 * EnableTransformations reads the busy and idle intervals and arms a one-shot timer. Each tick
 * disarms the timer and starts a BackgroundWorker. The worker takes the first content with status
 * "T" whose item is not "X", converts it with Transformer, stores the result and status, and
 * recalculates the item and batch. It then re-arms the timer: the short busy interval after
 * finding work, the idle interval when none was found or an error occurred, so runs are chained
 * one after another rather than periodic.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Threading;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.ExternalMessaging;
using Pegasus.Opera3SE.Utilities;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.Logging;

namespace Pegasus.Opera3SE.Transformation
{
    static class BackgroundTransformer
    {
        private static Timer _workerTimer;
        private static BackgroundWorker _worker;
        private static string _imagesWorkPath;

        private static TimeSpan _intervalFirst = TimeSpan.FromSeconds(7);
        private static TimeSpan _intervalBusy = TimeSpan.FromMilliseconds(20);
        private static TimeSpan _intervalIdle = TimeSpan.FromSeconds(10);
        /// <summary>
        /// -1 ms is the value Timer.Change treats as infinite, disabling a fire or period.
        /// </summary>
        private static TimeSpan _intervalNever = TimeSpan.FromMilliseconds(-1);
        /// <summary>
        /// Last error text written to the log, used to suppress repeats of the same error.
        /// </summary>
        private static string _lastLoggedError = string.Empty;
        /// <summary>
        /// Volatile because it is written on the caller's thread and read on the timer thread.
        /// </summary>
        private static volatile bool _enabled;

        /// <summary>
        /// Must run before DisableTransformations, which uses the timer created here. A non-numeric
        /// interval setting makes Double.Parse throw before anything is armed.
        /// </summary>
        internal static void EnableTransformations(string workPath)
        {
            SetIntBusy(ConfigurationManager.GetSetting("Transformer", "IntBusy"));
            SetIntIdle(ConfigurationManager.GetSetting("Transformer", "IntIdle"));
            _imagesWorkPath = workPath;
            _workerTimer = new Timer(Run);
            _worker = new BackgroundWorker();
            _worker.DoWork += DoRunAsync;
            _enabled = true;
            // First run comes after 7 seconds with no period, and every later run is scheduled
            // explicitly.
            _workerTimer.Change(_intervalFirst, _intervalNever);
        }

        internal static void DisableTransformations()
        {
            _enabled = false;
            // A tick already queued still sees _enabled as false in Run and starts no work.
            _workerTimer.Change(_intervalNever, _intervalNever);
        }

        private static void SetIntIdle(string customIntIdle)
        {
            if (!string.IsNullOrEmpty(customIntIdle))
            {
                LoggingManager.Log().WriteDebug("BackgroundTransformer. Using custom Idle Interval (" + customIntIdle + " s)");
                // The idle setting is in seconds.
                _intervalIdle = TimeSpan.FromSeconds(Double.Parse(customIntIdle));
            }
            else
            {
                _intervalIdle = TimeSpan.FromSeconds(10);
            }
        }

        private static void SetIntBusy(string customIntBusy)
        {
            if (!string.IsNullOrEmpty(customIntBusy))
            {
                LoggingManager.Log().WriteDebug("BackgroundTransformer. Using custom Busy Interval (" + customIntBusy + " ms)");
                // The busy setting is in milliseconds and can only shorten the 20 ms default: "50"
                // still gives 20 ms, while "5" gives 5 ms.
                _intervalBusy = TimeSpan.FromMilliseconds(Math.Min(Double.Parse(customIntBusy), 20));
            }
            else
            {
                _intervalBusy = TimeSpan.FromMilliseconds(20);
            }
        }

        private static void Run(object state)
        {
            // Disarmed first so the timer cannot fire again until DoRunAsync re-arms it.
            _workerTimer.Change(_intervalNever, _intervalNever);
            if (!_enabled)
            {
                return;
            }
            _worker.RunWorkerAsync();
        }

        static void DoRunAsync(object sender, DoWorkEventArgs eventArgs)
        {
            try
            {
                var efContext = EFManager.GetServiceCoreContext();
                // Existence check first, so First below is only reached when a match exists.
                var chapter = efContext.MessageContents.Include(nameof(MessageContent.MessageItem))
                                                       .Any(x => x.Status == "T"
                                                              && x.MessageItem.Status != "X");
                if (chapter)
                {
                    // The item and its batch are loaded eagerly because both are used after the
                    // transform.
                    var messageContent = efContext.MessageContents.Include(nameof(MessageContent.MessageItem))
                                                              .Include(nameof(MessageContent.MessageItem) + "." + nameof(MessageItem.MessageBatch))
                                                              .First(x => x.Status == "T"
                                                              && x.MessageItem.Status != "X");
                    var transformer = new Transformer(_imagesWorkPath);
                    string resultStatus;
                    string resultStatusText;
                    byte[] resultTarget;
                    bool resultValue = transformer.Transform(messageContent.CurrentFormat, messageContent.DesiredFormat, messageContent.Content, out resultTarget, out resultStatus, out resultStatusText);
                    // Status and text are stored whether or not the conversion succeeded.
                    messageContent.Status = resultStatus;
                    messageContent.StatusText = resultStatusText;
                    if (resultValue)
                    {
                        // Content and format are replaced only on success. Otherwise the content
                        // keeps its current format along with the failure status.
                        messageContent.Content = resultTarget;
                        messageContent.CurrentFormat = messageContent.DesiredFormat;
                        // When a SaveAs path is set, the converted bytes are also written to disk
                        // after creating the folder.
                        if (messageContent.SaveAs != null)
                        {
                            Utils.SafeCreateDirectory(Path.GetDirectoryName(messageContent.SaveAs), false);
                            File.WriteAllBytes(messageContent.SaveAs, messageContent.Content);
                        }
                    }
                    // The item is recalculated before SaveChanges so it is saved with the content.
                    // The batch is recalculated after the save, by batch id.
                    BackgroundMessenger.RecalcMessageItem(messageContent.MessageItem);
                    efContext.SaveChanges();
                    ExternalMessagingManager.RecalcMessageBatch(messageContent.MessageItem.MessageBatch.MessageBatchId);
                    _workerTimer.Change(_intervalBusy, _intervalNever);
                }
                else
                {
                    _workerTimer.Change(_intervalIdle, _intervalNever);
                }
            }
            catch (Exception exception)
            {
                var errorText = Utils.FormatException(exception, "Transform exception");
                // Identical consecutive errors are logged once, and a different error resets the
                // check.
                if (errorText != _lastLoggedError)
                {
                    _lastLoggedError = errorText;
                    LoggingManager.Log().WriteError(errorText);
                }
                _workerTimer.Change(_intervalIdle, _intervalNever);
            }
        }
    }
}
