using Weltetra.WSFramework.Transaction;

namespace Weltetra.WSFramework.Interface
{   
    /// <summary>
    /// IWSScheduledJobHanler - metóda, ktorá sa vykoná pri spustení IWSScheduledJob
    /// </summary>
    public interface IWSScheduledJobHanler
    {
        /// <summary>
        /// Method for executing scheduled method 
        /// </summary>
        void ExecuteJob(JobTransactionEnvelope envelope);
    }
}
