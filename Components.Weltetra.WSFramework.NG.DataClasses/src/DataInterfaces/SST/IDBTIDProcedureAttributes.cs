using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of DBTIDProcedureAttributesSST.
    /// </summary>
    public interface IDBTIDProcedureAttributes
        : IDBTIDProcedureAttributesPropertyInterface.ISvTicketRandomPart
        , IDBTIDProcedureAttributesPropertyInterface.IUvTidOperName
        , IDBTIDProcedureAttributesPropertyInterface.INlTidPrincipalId
        , IDBTIDProcedureAttributesPropertyInterface.IUuModuleId
        , IDBTIDProcedureAttributesPropertyInterface.IUvExternalPrincipal
        , IDBTIDProcedureAttributesPropertyInterface.ISvTicket
        , IDBTIDProcedureAttributesPropertyInterface.INlCount
        , IMetaInterface
    {
    }
}
