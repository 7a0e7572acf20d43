using System.Collections.Generic;

namespace Weltetra.WSFramework.Interface
{
    //common base for  Transaction Service, isolates all common transaction service interfaces

    public interface IWSTransactionService
    {
        /// <summary>
        /// The envelopes are passed as object, so their types are not checked here.
        /// </summary>
        void Init(object transEnvIn);

        void Done(object transEnvOut);

        void InitServiceContext();

        void UseNewTicket();

        void Commit();

        void Rollback();

        /// <summary>
        /// Requests count new tickets for the given operation.
        /// </summary>
        IList<IWSTicket> GetNewTickets(int count, string operationId);
    }
}
