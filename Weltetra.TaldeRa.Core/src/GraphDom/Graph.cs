/*
 * Holds a graph of nodes and relations and keeps both sides consistent: public methods check
 * arguments and ownership, then hand off to protected virtual Do* methods that update the private
 * lists and notify the nodes and relations involved. A relation's membership follows from its
 * source node. Removing a node first disconnects its relations, and Join moves every node and
 * relation of another graph into this one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Weltetra.TaldeRa.Core.Tools;

namespace Weltetra.TaldeRa.Core.GraphDom
{
    [System.Diagnostics.DebuggerDisplay("NodeCount = {Nodes.Count}, RelationCount = {Relations.Count}")]
    public class Graph : TagableObject, IGraph
    {
        #region implementation of IGraph

        /// <summary>
        /// Read-only view over mNodesPrivate; callers see its changes but can alter membership only
        /// through the methods below.
        /// </summary>
        public ReadOnlyObservableCollection<INode> Nodes { get; private set; }

        public ReadOnlyObservableCollection<IRelation> Relations { get; private set; }

        #endregion
        #region non-interface implementation

        private ObservableCollection<INode> mNodesPrivate = new ObservableCollection<INode>();
        private ObservableCollection<IRelation> mRelationsPrivate = new ObservableCollection<IRelation>();

        public Graph()
        {
            Nodes = new ReadOnlyObservableCollection<INode>(mNodesPrivate);
            Relations = new ReadOnlyObservableCollection<IRelation>(mRelationsPrivate);
        }

        public void AddNode(INode node)
        {
            ExceptionHelper.CheckArgumentNotNull(node, "node");
            // A node that already reports any graph, including this one, is rejected, so this
            // method cannot list a node twice or in two graphs.
            if (node.Graph != null)
                throw new ArgumentException("The node already belongs to a graph.");

            DoAddNode(node);
        }

        public bool RemoveNode(INode node)
        {
            ExceptionHelper.CheckArgumentNotNull(node, "node");
            // Nodes of another graph or of none are ignored with false rather than an exception.
            if (node.Graph != this)
                return false;

            return DoRemoveNode(node);
        }

        /// <summary>
        /// No null or ownership check here; an index outside 0..Nodes.Count-1 throws from the
        /// collection indexer.
        /// </summary>
        public void RemoveNodeAt(int index)
        {
            DoRemoveNodeAt(index);
        }

        /// <summary>
        /// OfType is lazy, so the result reflects Nodes at enumeration time and skips nodes not
        /// assignable to TNode.
        /// </summary>
        public IEnumerable<TNode> GetNodes<TNode>() where TNode: INode
        {
            return Nodes.OfType<TNode>();
        }

        public void Connect(INode source, INode target, IRelation relation)
        {
            ExceptionHelper.CheckArgumentNotNull(source, "source");
            ExceptionHelper.CheckArgumentNotNull(target, "target");
            ExceptionHelper.CheckArgumentNotNull(relation, "relation");

            // A relation reports a graph through its source node, so a non-null Graph means it is
            // already connected.
            if (relation.Graph != null)
                throw new ArgumentException("The relation is already connected.");

            if (source.Graph != this || target.Graph != this)
                throw new ArgumentException("Both source and target nodes must belong to this graph.");

            DoConnect(source, target, relation);
        }

        public bool Disconnect(IRelation relation)
        {
            ExceptionHelper.CheckArgumentNotNull(relation, "relation");
            if (relation.Graph != this)
                return false;

            return DoDisconnect(relation);
        }

        public void Join(Graph srcGraph)
        {
            if (srcGraph == null)
                throw new ArgumentNullException("srcGraph");

            // Endpoints are captured before the nodes move, because removing a node disconnects
            // its relations and clears their Source and Target.
            List<RelationBackup> relationBackups = srcGraph.Relations.Select(r => new RelationBackup(r)).ToList();

            // copy nodes first
            for (int i = srcGraph.Nodes.Count - 1; i >= 0; i--)
            {
                // Walks backwards so RemoveNodeAt(i) does not shift indices still to visit; with 3
                // nodes, i goes 2, 1, 0.
                INode node = srcGraph.Nodes[i];
                srcGraph.RemoveNodeAt(i);
                AddNode(node);
            }

            foreach (RelationBackup rb in relationBackups)
            {
                // The saved endpoints now belong to this graph, so Connect's ownership check
                // passes.
                Connect(rb.Source, rb.Target, rb.Relation);
            }
        }
        
        #region protecteds

        protected virtual void DoAddNode(INode node)
        {
            mNodesPrivate.Add(node);
            node.OnAddedToGraph(this);
        }
        protected virtual bool DoRemoveNode(INode node)
        {
            int index = mNodesPrivate.IndexOf(node);
            if (index != -1)
            {
                DoRemoveNodeAt(index);
            }
            return true;
        }

        protected virtual void DoRemoveNodeAt(int nodeIndex)
        {
            INode node = mNodesPrivate[nodeIndex];
            // Goes from the last relation down, so indices stay valid if each Disconnect shrinks
            // node.Relations; this runs before the node leaves the list, while its relations still
            // report this graph and Disconnect accepts them.
            for (int i = node.Relations.Count - 1; i >= 0; i--)
                Disconnect(node.Relations[i]);

            mNodesPrivate.RemoveAt(nodeIndex);
            node.OnRemovedFromGraph();
        }

        protected virtual void DoConnect(INode source, INode target, IRelation relation)
        {
            source.OnConnected(relation);
            // A self-loop is reported to its node once, not twice.
            if(source!=target)
                target.OnConnected(relation);
            mRelationsPrivate.Add(relation);
            // Runs last: setting Source makes relation.Graph non-null only after both nodes and
            // the list are updated.
            relation.OnAddedToGraph(source, target);
        }
        protected virtual bool DoDisconnect(IRelation relation)
        {
            // Endpoints are read before OnRemovedFromGraph clears them.
            relation.Source.OnDisconnected(relation);
            if (relation.Source != relation.Target)
                relation.Target.OnDisconnected(relation);
            
            mRelationsPrivate.Remove(relation);
            relation.OnRemovedFromGraph();
            return true;
        }

        #endregion
        #endregion

        private class RelationBackup
        {
            public INode Source { get; private set; }
            public INode Target { get; private set; }
            public IRelation Relation { get; private set; }

            public RelationBackup(IRelation relation)
            {
                Relation = relation;
                Source = relation.Source;
                Target = relation.Target;
            }
        }
    }
}
