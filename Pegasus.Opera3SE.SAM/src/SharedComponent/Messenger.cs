using System;
using System.Collections.Generic;
using System.Linq;

namespace SharedComponent.SAM.Messaging
{
    /// <summary>
    /// Kinds of message sent through the Messenger.
    /// </summary>
    public enum MessageTypes
    {
        CancelProgressBar,
        ProgressBarProgressChanged,
        LOGUPDATED,
        LICENCE_CHANGED,
        DataConnectorLicenceChecked,
        OPERA2_IMPORT_PROGRESS
    }

    /// <summary>
    /// A message as handed to the registered callbacks: its kind and what was sent with it.
    /// </summary>
    public class Message
    {
        public Message(MessageTypes messageType, object payload)
        {
            MessageType = messageType;
            Payload = payload;
        }

        public MessageTypes MessageType { get; }

        public object Payload { get; }
    }

    /// <summary>
    /// Mediator between view models: callbacks register for a message kind and are called, in
    /// order of registration, when a colleague notifies that kind.
    /// </summary>
    public class Messenger
    {
        private readonly Dictionary<MessageTypes, List<Delegate>> _callbacks = new Dictionary<MessageTypes, List<Delegate>>();

        public void Register<T>(MessageTypes messageType, Action<T> callback) where T : Message
        {
            lock (_callbacks)
            {
                List<Delegate> list;
                if (!_callbacks.TryGetValue(messageType, out list))
                {
                    list = new List<Delegate>();
                    _callbacks.Add(messageType, list);
                }
                list.Add(callback);
            }
        }

        /// <summary>
        /// Removes every callback registered for the kind.
        /// </summary>
        public void DeRegister(MessageTypes messageType)
        {
            lock (_callbacks)
            {
                _callbacks.Remove(messageType);
            }
        }

        /// <summary>
        /// Removes one callback registered for the kind.
        /// </summary>
        public void DeRegister(MessageTypes messageType, Action<Message> callback)
        {
            lock (_callbacks)
            {
                List<Delegate> list;
                if (_callbacks.TryGetValue(messageType, out list))
                {
                    list.Remove(callback);
                }
            }
        }

        public void NotifyColleagues(MessageTypes messageType, object payload)
        {
            List<Delegate> list;
            lock (_callbacks)
            {
                if (!_callbacks.TryGetValue(messageType, out list))
                {
                    return;
                }
                list = list.ToList();
            }
            var message = new Message(messageType, payload);
            foreach (var callback in list)
            {
                callback.DynamicInvoke(message);
            }
        }
    }
}
