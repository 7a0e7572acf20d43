using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Transaction;

namespace Web
{
    /// <summary>Path of a greeting request.</summary>
    public class HelloRequest : IRestData, IMetaClass, IMetaInterface
    {
        [PathParam]
        public string Name { get; set; }
    }

    /// <summary>A greeting, with the ticket and transaction the database gave the call.</summary>
    public class HelloResponse : IRestData, IMetaClass, IMetaInterface
    {
        public string Greeting { get; set; }
        public string Ticket { get; set; }
        public long? TransactionId { get; set; }
    }

    /// <summary>
    /// Example REST service, registered in Web.config by the key
    /// ComponentRegistry.Component.ExampleService.0; answers under example/. Its behavior runs each
    /// operation in a transaction envelope with a new ticket and checks the operations' claims.
    /// </summary>
    [RestService("example")]
    [WsCommonServiceBehavior]
    public class ExampleService : IRestService, IMetaClass, IMetaInterface
    {
        /// <summary>GET example/hello/{name}</summary>
        [RestOperation("GET", "hello/{name}")]
        public HelloResponse Hello(HelloRequest request)
        {
            IWSTransactionContext tx = WSTransactionContext.GetTransactionContext();
            return new HelloResponse { Greeting = "Hello " + request.Name, Ticket = tx.TransactionTicket, TransactionId = tx.TransactionId };
        }

        /// <summary>GET example/missing/{name}: nothing is there; answers 404.</summary>
        [RestOperation("GET", "missing/{name}")]
        public HelloResponse Missing(HelloRequest request)
        {
            throw new RestTEMPException(404, "Nothing is called " + request.Name);
        }

        /// <summary>GET example/secret/{name}: only for callers with the claim example.admin.</summary>
        [WSSecuredObject("example.admin")]
        [RestOperation("GET", "secret/{name}")]
        public HelloResponse Secret(HelloRequest request)
        {
            return new HelloResponse { Greeting = "Hello " + request.Name + ", admin" };
        }
    }
}
