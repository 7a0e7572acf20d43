/*
 * Carries an Entity Framework connection to the tag transformers, which anonymize only when a
 * wrapper is passed. The connection can be replaced through its setter.
 */
using System.Data.EntityClient;

namespace Weltetra.TaldeRa.Core.Itm
{
    public class EntityConnectionWrapper
    {
        public EntityConnection EntityConnection { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="entityConnection"></param>
        public EntityConnectionWrapper(EntityConnection entityConnection)
        {
            this.EntityConnection = entityConnection;
        }
    }
}
