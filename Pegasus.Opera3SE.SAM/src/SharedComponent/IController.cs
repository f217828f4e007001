using SharedComponent.SAM.Messaging;

namespace SharedComponent.SAM.Interface
{
    /// <summary>
    /// Application controller: holds the messenger through which view models tell each other of
    /// events (progress, licence changes, cancel).
    /// </summary>
    public interface IController
    {
        Messenger Messenger { get; }
    }

    /// <summary>
    /// The application's controller, registered by the start.
    /// </summary>
    public class Controller : IController
    {
        public Messenger Messenger { get; } = new Messenger();
    }
}
