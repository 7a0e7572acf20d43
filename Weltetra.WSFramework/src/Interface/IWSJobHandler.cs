/*
 * Runs a job when given a timer transaction envelope.
 */
using Weltetra.WSFramework.Transaction;

namespace Weltetra.WSFramework.Interface
{
    public interface IWSJobHandler
    {
        void ExecuteJob(TimerTransactionEnvelope envelope);
    }
}
