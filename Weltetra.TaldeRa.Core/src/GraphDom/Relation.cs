/*
 * Defines a directed edge whose endpoints are set only by the owning graph: OnAddedToGraph stores
 * them, OnRemovedFromGraph clears them, and Graph follows the source node.
 */
using System;
using System.Security;
using System.Security.Policy;
using Weltetra.TaldeRa.Core.GraphDom;

namespace Weltetra.TaldeRa.Core.GraphDom
{
    public class Relation : GraphElement, IRelation
    {
        #region IRelation Members

        public override Graph Graph { get { return Source == null ? null : Source.Graph; } }

        /// <summary>
        /// Excluded from business property descriptors.
        /// </summary>
        [NonBusinessProperty]
        public INode Source { get; private set; }

        [NonBusinessProperty]
        public INode Target { get; private set; }

        public override string ToString()
        {
            return String.Format("{0}, ({1})->({2})", GetType().Name, Source.ToString(), Target.ToString());
        }

        /// <summary>
        /// Called by Graph.DoConnect after both nodes are notified; from then on Graph follows the
        /// source node.
        /// </summary>
        public void OnAddedToGraph(INode source, INode target)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            if (target == null)
                throw new ArgumentNullException("target");

            Source = source;
            Target = target;
        }

        public void OnRemovedFromGraph()
        {
            // Clearing Source makes Graph null again, which lets Graph.Connect accept this
            // relation once more.
            Source = null;
            Target = null;
        }

        #endregion
    }

    public class IsAuthorOfRelation : Relation
    {
        #region Relation Members

        public override string TypeName { get { return "Is Author Of"; } }

        #endregion
    }
}
