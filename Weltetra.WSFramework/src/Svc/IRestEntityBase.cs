/*
 * Base properties of a REST entity: a nullable integer id marked as the database primary key,
 * select options for a state id, and a list of links.
 */
using System.Collections.Generic;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;
namespace Weltetra.WSFramework.Svc
{
    public interface IRestEntityBase : IMetaInterface
    {
        #region - link parameters properties -

        [DbPrimaryKey]
        int? Id { get; set; }

        List<RestSelectOptions> NlStateIdOptions { get; set; }

        List<RestLink> LinkList { get; set; }

        #endregion;
    }
}
