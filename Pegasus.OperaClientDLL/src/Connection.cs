/*
 * Wraps a shared messaging layer (MessageTx, RxQueue, MessagingManager) as a COM connection
 * object. JoinServer turns on message raising and the COM-client flag, and LeaveServer or Dispose
 * turns them off. Each server call stores its outcome in _lastSuccess and _lastMessageText, which
 * Success and MessageText read back afterwards. Progress from the receive queue is passed on as
 * the OnProgress event, and commands are kept in a lock-guarded list through TrackCommand and
 * ReleaseCommand.
 */
using Pegasus.OperaClientDLL.InternalMessaging;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.IMS;

namespace Pegasus.OperaClientDLL
{
    /// <summary>
    /// Exposes IMS connection methods on the server.
    /// </summary>
    [ComVisible(true), GuidAttribute("A2DF4EB9-BB9A-44E2-A5F6-B9DEFCA9EECC")]
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(IConnectionEvents))]
    public class Connection : IConnectionMethods, IDisposable
    {
        /// <summary>
        /// Guards _activeCommands, which commands add to and remove from.
        /// </summary>
        private object             _lockAC = new object();
        /// <summary>
        /// Holds commands added by TrackCommand; LeaveServer replaces it with a new empty list
        /// rather than clearing it.
        /// </summary>
        private List<Command>      _activeCommands;
        /// <summary>
        /// Outcome of the last PingServer, GetDataDict, JoinServer or LeaveServer call;
        /// GetInformation and SetInformation leave it unchanged.
        /// </summary>
        private bool               _lastSuccess;
        private string             _lastMessageText;
        /// <summary>
        /// Makes Dispose(bool) act once; later calls do nothing.
        /// </summary>
        private bool               _disposedValue;

        /// <summary>
        /// The delegate type is hidden from COM; COM clients get the event through
        /// IConnectionEvents, whose OnProgress member has the same name and parameters.
        /// </summary>
        [ComVisible(false)]
        public delegate void OnProgressDelegate(string  correlationId,
                                                bool    ongoing,
                                                bool    success,
                                                bool    failed,
                                                string  messageText1,
                                                string  messageText2,
                                                int     bar1Max,
                                                int     bar1Current,
                                                int     bar2Max,
                                                int     bar2Current);
        /// <summary>
        /// Has no subscribers until a client connects a sink, in which case UpdateProgess invokes
        /// nothing.
        /// </summary>
        public event OnProgressDelegate OnProgress;

        /// <summary>
        /// Created once in the constructor; the private setter keeps the same instance for the
        /// connection's lifetime.
        /// </summary>
        internal SPTBuffer SptBuffer { get; private set; }

        public Connection()
        {
            _activeCommands  = new List<Command>();
            _lastSuccess     = false;
            _lastMessageText = string.Empty;
            SptBuffer        = new SPTBuffer();
            // Clears earlier handlers on the shared receive queue so only this connection gets
            // progress events.
            RxQueue.ResetEventHandlers();
            // Because each constructor resets the handlers first, creating a second Connection
            // leaves only the newest one receiving progress.
            RxQueue.ProgressUpdated += UpdateProgess;
        }

        [ComVisible(true), DispId(1)]
        public bool JoinServer(string userType, string userName, string password, bool replaceExisting)
        {
            // Messages are raised before the join so progress from it reaches OnProgress; on
            // failure raising is switched off again.
            RxQueue.RaiseMessages = true;
            MessageBase response = MessageTx.JoinServer(userType, userName, password, replaceExisting);
            // A null response or one that is not a SimpleMessage counts as failure, with empty
            // message text.
            bool        success  = (response as SimpleMessage)?.Success ?? false;
            _lastSuccess  = success;
            _lastMessageText       = (response as SimpleMessage)?.MessageText ?? string.Empty;
            if (!success)
            {
                // A failure is also reported as a failed progress event so event-driven callers
                // see it.
                UpdateProgess(new RxQueue.ProgressArgs { Failed       = true,
                                                         MessageText1 = _lastMessageText});
                RxQueue.RaiseMessages = false;
            }
            else
            {
                // Set only after a successful join; LeaveServer clears it again.
                MessagingManager.ClientIsCom = true;
            }

            return success;
        }

        [ComVisible(true), DispId(2)]
        public bool LeaveServer()
        {
            try
            {
                // Switched off before the leave request, so no progress events are raised while
                // leaving.
                RxQueue.RaiseMessages        = false;
                MessagingManager.ClientIsCom = false;
                MessageBase response         = MessageTx.LeaveServer();
                bool        success          = (response as SimpleMessage)?.Success ?? false;
                _lastSuccess                 = success;
                _lastMessageText             = (response as SimpleMessage)?.MessageText ?? string.Empty;
                // Leaving the server forgets all tracked commands.
                _activeCommands              = new List<Command>();
                return success;
            }
            catch
            {
                // If MessageTx.LeaveServer throws, _lastSuccess and _lastMessageText keep their
                // previous values and the command list is not replaced.
                return false;
            }
        }

        [ComVisible(true), DispId(3)]
        public Command NewCommand()
        {
            // The command only receives a reference to this connection; it is not added to
            // _activeCommands here.
            return new Command(this);
        }

        [ComVisible(true), DispId(4)]
        public bool Success()
        {
            return _lastSuccess;
        }

        [ComVisible(true), DispId(5)]
        public string MessageText()
        {
            // The guard matters because GetInformation and SetInformation store whatever string
            // the server call returns.
            return _lastMessageText ?? string.Empty;
        }

        [ComVisible(true), DispId(6)]
        public bool PingServer()
        {
            MessageBase message = MessageTx.PingServer();
            bool        success = (message as SimpleMessage)?.Success ?? false;
            _lastSuccess        = success;
            _lastMessageText    = (message as SimpleMessage)?.MessageText ?? string.Empty;
            return _lastSuccess;
        }

        [ComVisible(true), DispId(7)]
        public string GetInformation(string infoType)
        {
            // The reply is both returned and kept as the last message text, so MessageText repeats
            // it until the next call.
            string response = MessageTx.GetInformation(infoType);
            _lastMessageText = response;
            return response;
        }

        [ComVisible(true), DispId(8)]
        public string SetInformation(string infoType, string infoValue)
        {
            string response = MessageTx.SetInformation(infoType, infoValue);
            _lastMessageText = response;
            return response;
        }

        [ComVisible(true), DispId(9)]
        public bool GetDataDict(string folderName)
        {
            MessageBase message = MessageTx.GetDataDict(folderName);
            bool        success = (message as SimpleMessage)?.Success ?? false;
            _lastSuccess        = success;
            _lastMessageText    = (message as SimpleMessage)?.MessageText ?? string.Empty;
            return _lastSuccess;
        }

        /// <summary>
        /// Handles RxQueue.ProgressUpdated and is also called directly by JoinServer to report a
        /// failed join.
        /// </summary>
        internal void UpdateProgess(RxQueue.ProgressArgs e)
        {
            // Null strings become empty because COM event sinks receive them as strings.
            OnProgress?.Invoke(e.CorrelationId ?? string.Empty,
                               e.Ongoing,
                               e.Success,
                               e.Failed,
                               e.MessageText1 ?? string.Empty,
                               e.MessageText2 ?? string.Empty,
                               e.Bar1Max,
                               e.Bar1Current,
                               e.Bar2Max,
                               e.Bar2Current);
        }

        internal void TrackCommand(Command command)
        {
            // Locking here, and in ReleaseCommand, keeps concurrent adds and removes from
            // corrupting the list.
            lock (_lockAC)
            {
                _activeCommands.Add(command);
            }
        }

        internal void ReleaseCommand(Command command)
        {
            lock (_lockAC)
            {
                // Removing a command that is not in the list does nothing.
                _activeCommands.Remove(command);
            }
        }

        #region IDisposable Support
        /// <summary>
        /// With disposing false, only the flag is set and the server is not left.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Disposing always leaves the server; errors there yield false rather than an
                    // exception.
                    LeaveServer();
                }

                _disposedValue = true;
            }
        }

        /// <summary>
        /// Shares DispId 100001 with the interface declaration so that COM callers reach this
        /// method.
        /// </summary>
        [DispId(100001)]
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }
        #endregion
    }
}
