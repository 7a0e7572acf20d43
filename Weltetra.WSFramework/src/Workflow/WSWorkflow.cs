/*
 * Wraps a workflow type's cached metadata and an optional current state. It answers which states,
 * transitions and read permissions exist, and which of them the caller may use. Structure comes
 * from WorkflowStateAttribute, WorkflowTransitionAttribute, TargetStateAttribute and
 * WorkflowReadAttribute entries read through ITypeMetaInfo. Permission checks pass the claim in
 * each object's WSSecuredObjectAttribute to the current WSTransactionContext. State starts null
 * and is set with SetState; while it is null, transitions come from the workflow itself, and
 * GetReadPermissionsGroupsByState and CheckStatePermission refuse to run. An instance holds one
 * state at a time, so queries made after switching state are answered for the new state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Transactions;

using Weltetra.Component.Interfaces;

using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Transaction;



namespace Weltetra.WSFramework.Workflow
{
    public class WSWorkflow
    {
        public ITypeMetaInfo Workflow { get; protected set; }
        /// <summary>
        /// Null until SetState succeeds; transition and read-permission queries depend on it.
        /// </summary>
        public ITypeMetaInfo State { get; protected set; }

        private IWSMetaInfoCacheService _metaCache;

        public WSWorkflow(Type workflowType)
        {
            // Resolved from the global component registry; every metadata lookup in this class
            // goes through this cache.
            _metaCache = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
            Workflow = _metaCache.GetMetaInfo(workflowType);
        }

        public string GetName()
        {
            return Workflow.Name;
        }

        /// <summary>
        /// Set current state of workflow instance by CLR type
        /// </summary>
        /// <param name="stateType"></param>
        public void SetState(Type stateType)
        {
            // If stateType is not one of the workflow's declared states, State keeps its previous
            // value and no error is raised.
            var states = Workflow.GetAttributes<WorkflowStateAttribute>();
            foreach (var state in states)
            {
                if (state.State == stateType)
                {
                    State = _metaCache.GetMetaInfo(state.State);
                    break;
                }
            }
        }

        /// <summary>
        /// Set current state of workflow instance by state id
        /// </summary>
        /// <param name="stateId"></param>
        public void SetState(int stateId)
        {
            // Throws NotImplementedException for an id that the workflow does not declare.
            State = GetStateById(stateId);
        }

        /// <summary>
        /// Return meta info for state by state id
        /// </summary>
        /// <param name="stateId"></param>
        /// <returns></returns>
        protected ITypeMetaInfo GetStateById(int stateId)
        {
            var states = Workflow.GetAttributes<WorkflowStateAttribute>();
            foreach (var state in states)
            {
                if (state.StateId == stateId)
                {
                    return _metaCache.GetMetaInfo(state.State);
                }
            }
            throw new NotImplementedException("Unknown inconstistency in workflow metadata. State id does not exist in workflow");
        }

        /// <summary>
        /// Return stateId of current state
        /// </summary>
        public int StateId
        {
            get
            {
                // Works the reverse way from GetStateById: it finds the declared state whose type
                // equals the current state's DeclaringType. It throws NotImplementedException when
                // no declared state matches.
                var states = Workflow.GetAttributes<WorkflowStateAttribute>();
                foreach (var state in states)
                {
                    if (state.State == State.DeclaringType)
                    {
                        return state.StateId;
                    }
                }
                throw new NotImplementedException("Unknown incostistency in workflow metadata");
            }
        }

        /// <summary>
        /// If state is protected, than access is granted or not
        /// </summary>
        public void CheckStatePermission()
        {
            if (State == null)
            {
                throw new ArgumentNullException("call SetState prior to CheckStatePermission");
            }
            // The claim check itself is delegated to the transaction context, which decides what
            // happens when the claim is missing.
            var transCtx = WSTransactionContext.GetTransactionContext();
            var securedObject = State.GetAttribute<WSSecuredObjectAttribute>();
            transCtx.CheckClaim(securedObject.Claim);
        }

        /// <summary>
        /// Create workflow info for each available transition
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> GetWorkflowInfo<T>()
            where T : IWSWorkflowInfo, new()
        {
            // Creates one T per transition the caller may take, in the same order. A transition
            // lacking either the WorkflowMethod or the Label attribute aborts the whole call with
            // an Exception.
            var res = new List<T>();
            foreach (var item in GetAvailableTransitions())
            {
                var t = new T();
                res.Add(t);
                var methodAttribute = item.GetAttribute<WorkflowMethodAttribute>(null);
                if (methodAttribute == null)
                {
                    throw new Exception(string.Format("Transition '{0}' must define WorkflowMethod attribute", item.DeclaringType.FullName));
                }
                t.SvMethod = methodAttribute.Method;
                t.SvGroup = null;
                if (methodAttribute.Group != null)
                {
                    // A group name G becomes TransEnv#G; without a group, SvGroup stays null.
                    t.SvGroup = "TransEnv#" + methodAttribute.Group;
                }
                var labelAttribute = item.GetAttribute<LabelAttribute>(null);
                if (labelAttribute == null)
                {
                    throw new Exception(string.Format("Transition '{0}' must define Label attribute", item.DeclaringType.FullName));
                }
                t.UvLabel = labelAttribute.Label;
            }
            return res;

        }

        protected IList<WorkflowTransitionAttribute> GetTransitionsFromState()
        {
            // With no current state, the transitions declared on the workflow itself are used;
            // these act as the transitions out of the initial state.
            var transitions = State == null
                ? Workflow.GetAttributes<WorkflowTransitionAttribute>()
                : State.GetAttributes<WorkflowTransitionAttribute>();
            return transitions;
        }

        public int GetTransitionTargetState(ITypeMetaInfo transition)
        {
            // States are matched by full type name. The method throws when the target is not a
            // declared state of this workflow.
            var targetState = transition.GetAttribute<TargetStateAttribute>();
            var states = Workflow.GetAttributes<WorkflowStateAttribute>();
            foreach (var state in states)
            {
                if (state.State.FullName == targetState.State.FullName)
                {
                    return state.StateId;
                }
            }
            throw new Exception(string.Format("Target StateId not found for Transition '{0}'", transition.Name));
        }

        /// <summary>
        /// Return all transition available from current state
        /// </summary>
        /// <returns></returns>
        public IList<ITypeMetaInfo> GetAvailableTransitions()
        {
            var transitions = GetTransitionsFromState();
            var res = new List<ITypeMetaInfo>();
            var transCtx = WSTransactionContext.GetTransactionContext();
            // Transitions whose claim the caller lacks are left out without error, so the result
            // may be empty.
            foreach (var item in transitions)
            {
                var transition = _metaCache.GetMetaInfo(item.Transition);
                var securedObject = transition.GetAttribute<WSSecuredObjectAttribute>();
                if (transCtx.HasClaim(securedObject.Claim))
                {
                    res.Add(transition);
                }
            }
            return res;
        }

        /// <summary>
        /// Return all transition available from current state by targetState
        /// </summary>
        /// <returns></returns>
        public IList<ITypeMetaInfo> GetAvailableTransitionsByTargetState(int? targetState)
        {
            var transitions = GetTransitionsFromState();
            // A null target means starting from the initial side. A non-null id that the workflow
            // does not know throws from GetStateById.
            var rightTargetState = targetState == null ? null : GetStateById(targetState.Value);
            var res = new List<ITypeMetaInfo>();
            var transCtx = WSTransactionContext.GetTransactionContext();
            var transFound = 0;
            foreach (var item in transitions)
            {
                var transition = _metaCache.GetMetaInfo(item.Transition);
                var transTargetState = transition.GetAttribute<TargetStateAttribute>();
                // Target states are compared here by their Name, not by full name.
                if (rightTargetState == null || transTargetState.State.Name == rightTargetState.Name)
                {
                    var securedObject = transition.GetAttribute<WSSecuredObjectAttribute>();
                    // Matching transitions are counted before the claim check, so the two
                    // exceptions below can tell a missing transition apart from a denied one.
                    transFound++;
                    if (transCtx.HasClaim(securedObject.Claim))
                    {
                        res.Add(transition);
                    }
                }
            }
            if (transFound == 0)
            {
                throw new ArgumentException(string.Format("Transition with target state '{0}' not found", rightTargetState == null ? "Initial" : rightTargetState.Name)); 
            }
            // Once past the first check, an empty result means every matching transition was
            // denied to the caller.
            if (transFound != 0 && res.Count == 0)
            {
                throw new ArgumentException(string.Format("Access denied to change the state to '{0}'", rightTargetState == null ? "Initial" : rightTargetState.Name));
            }
            // Without a target, every permitted transition must lead to the same state. res is
            // non-empty here, so First cannot fail. For example, from the initial state, permitted
            // transitions to A and to B throw, while two transitions to A pass.
            if (rightTargetState == null)
            {
                var firstTargetState = res.First().GetAttribute<TargetStateAttribute>();
                foreach (var item in res)
                {
                    var itemTargetState = item.GetAttribute<TargetStateAttribute>();
                    // Compares the target state types by full name, so two transitions count as
                    // sharing a target when they lead to the same state.
                    if (firstTargetState.State.FullName != itemTargetState.State.FullName)
                    {
                        throw new ArgumentException("Target state must be specified for create. There are more transitions from initial state");
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Return read permission groups granted in current state
        /// </summary>
        /// <returns></returns>
        public IList<ITypeMetaInfo> GetReadPermissionsGroupsByState()
        {
            // SetState must have been called first; the exception message names GoByTransition
            // even though this method is the caller.
            if (State == null)
            {
                throw new ArgumentNullException("call SetState prior to GoByTransition");
            }

            var readPermissions = State.GetAttributes<WorkflowReadAttribute>();
            var res = new List<ITypeMetaInfo>();
            var transCtx = WSTransactionContext.GetTransactionContext();
            foreach (var item in readPermissions)
            {
                // Each read permission is itself a secured object. Only those whose claim the
                // caller holds are returned, and there may be none.
                var permission = _metaCache.GetMetaInfo(item.ReadPermission);
                var securedObject = permission.GetAttribute<WSSecuredObjectAttribute>();
                if (transCtx.HasClaim(securedObject.Claim))
                {
                    res.Add(permission);
                }
            }
            return res;
        }

    }
}
