namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Web service operation is expousing only through POST http verb. REST verbs like GET, PUT or DELETE can be used as well.
    /// </summary>
    public enum HttpVerbs
    {
        /// <summary>
        /// Operation is exposed through GET http verb. Result is exposed as xhtml page.
        /// </summary>
        Get = 0,

        /// <summary>
        /// Operation is exposed through POST http verb. See IMethodPostAttribute which changes operation overload.
        /// </summary>
        Post = 1,

        /// <summary>
        /// Operation is exposed through PUTs http verb.
        /// </summary>
        Put = 2,

        /// <summary>
        /// Operation is exposed through DELETE http verb.
        /// </summary>
        Delete = 3
    }
}
