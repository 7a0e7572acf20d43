/*
 * Creates mail messages and either sends them at once or queues them for SendQueue.
 */
namespace Weltetra.WSFramework.Interface
{
    public interface IWSMailService
    {
        IWSMailMessage CreateMail();
        void Send(IWSMailMessage message);

        void Enqueue(IWSMailMessage message);

        void SendQueue();
    }
}
