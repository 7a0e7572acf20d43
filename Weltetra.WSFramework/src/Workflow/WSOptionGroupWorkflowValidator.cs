/*
 * Decides which properties of a RestEntity a caller may read or write, based on a workflow's state
 * and the caller's claims. It links option groups to transitions and read permissions through a
 * naming rule. PrepareServiceClassForRead clears unreadable values, then builds lists of required,
 * disabled and hidden property names for each reachable target state and turns them into the
 * entity's HtmlPermissions. ValidateServiceClass picks the groups of the transitions that lead to
 * a requested state and validates the entity against them. Both build a fresh WSWorkflow and move
 * its state with SetState before asking it for transitions or read permissions.
 */
using System.Linq;
using System.Net.Sockets;
using System.ServiceModel;
using System.Collections.Generic;
using System.Web.Security;
using Weltetra.WSFramework.Svc;
using Weltetra.WSFramework.BaseInterfaces;
using Weltetra.Gems.Trace;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Transaction;
using System.ComponentModel;
using System.Collections;

namespace Weltetra.WSFramework.Workflow
{
    public class WSOptionGroupWorkflowValidator : WSOptionGroupValidator
    {
        public void PrepareServiceClassForRead(RestEntity instance, int NlStateId, MgfOptionGroupDef[] optionGroupsUpdate, MgfOptionGroupDef[] optionGroupsGet, Type workflowType)
        {
            var workFlow = new WSWorkflow(workflowType);
            var wfName = workFlow.GetName();
            // Throws through GetMergeValidGroupByState when the current state grants the caller no
            // readable group. The workflow is later moved to each transition's target in turn, so
            // after the loop its State is the last target, not NlStateId.
            workFlow.SetState(NlStateId);
            var readableGroups = workFlow.GetReadPermissionsGroupsByState();
            var mergedState = GetMergeValidGroupByState(readableGroups, optionGroupsGet, wfName);
            var properties = GetEntityPropertyInfo(instance);
            foreach (var pi in properties)
            {
                var value = pi.GetValue(instance, null);
                if (value != null)
                {
                    if (!mergedState.RequiredProperties.Any(a => a.Name == "I" + pi.Name) &&
                        !mergedState.OptionalProperties.Any(a => a.Name == "I" + pi.Name) &&
                        !mergedState.RequiredCollectionProperties.Any(a => a.Property.Name == "I" + pi.Name) &&
                        !mergedState.OptionalCollectionProperties.Any(a => a.Property.Name == "I" + pi.Name))
                    {
                        pi.SetValue(instance, null, null);
                    }
                }
            }

            // Rebuilt from scratch, with one entry per available transition in the order
            // GetAvailableTransitions returns them. Two transitions to the same state therefore
            // give two entries.
            instance.NlStateIdOptions = new List<RestSelectOptions>();
            var availableTransitions = workFlow.GetAvailableTransitions();
            var validGroupsByState = new Dictionary<string, List<string>[]>();
            foreach (var transition in availableTransitions)
            {
                // The groups whose names match this transition describe what may be written when
                // taking it.
                var mergedTransition = MergeValidGroups(GetValidGroupsFromTransition(transition, optionGroupsUpdate, wfName));

                // required attributes
                var requiredAttributes = new List<string>();
                foreach (var attr in mergedTransition.RequiredProperties)
                {
                    // Strips the first character of the member name to get the entity property
                    // name, so IName becomes Name.
                    requiredAttributes.Add(attr.Name.Remove(0, 1));
                }

                // disabled attributes
                var disabledAttributes = new List<string>();
                foreach (var pi in properties)
                {
                    // A property is disabled for this transition when none of the merged lists of
                    // its groups mentions it.
                    if (!mergedTransition.RequiredProperties.Any(a => a.Name == "I" + pi.Name) &&
                        !mergedTransition.OptionalProperties.Any(a => a.Name == "I" + pi.Name) &&
                        !mergedTransition.RequiredCollectionProperties.Any(a => a.Property.Name == "I" + pi.Name) &&
                        !mergedTransition.OptionalCollectionProperties.Any(a => a.Property.Name == "I" + pi.Name))
                    {
                        disabledAttributes.Add(pi.Name);
                    }
                }

                var toStateId = workFlow.GetTransitionTargetState(transition);
                // Moves the shared workflow to the target so that its read permissions can be
                // queried. availableTransitions was already computed, so the loop itself is
                // unaffected.
                workFlow.SetState(toStateId);
                var readableTransitionGroups = workFlow.GetReadPermissionsGroupsByState();
                var stateName = workFlow.State.Name;
                // Throws if the caller has no readable group in the target state, which aborts the
                // whole preparation.
                var mergedTransitionGroup = GetMergeValidGroupByState(readableTransitionGroups, optionGroupsGet, wfName);
                var hiddenReadAttributes = new List<string>();
                foreach (var pi in properties)
                {
                    if (!mergedTransitionGroup.RequiredProperties.Any(a => a.Name == "I" + pi.Name) &&
                        !mergedTransitionGroup.OptionalProperties.Any(a => a.Name == "I" + pi.Name) &&
                        !mergedTransitionGroup.RequiredCollectionProperties.Any(a => a.Property.Name == "I" + pi.Name) &&
                        !mergedTransitionGroup.OptionalCollectionProperties.Any(a => a.Property.Name == "I" + pi.Name))
                    {
                        // Collects the properties that are not readable in the target state.
                        hiddenReadAttributes.Add(pi.Name);
                    }
                }

                // Several transitions may lead to the same state name, so their lists are combined
                // rather than overwritten. Each array holds the required, disabled and hidden
                // names at indexes 0, 1 and 2.
                if (!validGroupsByState.Keys.Contains(stateName))
                {
                    validGroupsByState.Add(stateName, new List<string>[] { requiredAttributes, disabledAttributes, hiddenReadAttributes });
                }
                else
                {
                    // MergeStateProperties changes and returns the stored array itself, so
                    // removing and re-adding the key stores that same array again.
                    var currentState = MergeStateProperties(validGroupsByState[stateName], new List<string>[] { requiredAttributes, disabledAttributes, hiddenReadAttributes });
                    validGroupsByState.Remove(stateName);
                    validGroupsByState.Add(stateName, currentState);
                }

                instance.NlStateIdOptions.Add(new RestSelectOptions() { Id = toStateId, DisplayName = stateName });
            }
            instance.HtmlPermissions = GenerateValidationMatrixScript(validGroupsByState);
        }

        private List<string>[] MergeStateProperties(List<string>[] state, List<string>[] newState)
        {
            // required
            foreach (var item in newState[0])
            {
                // Index 0 becomes a union without duplicates: an old {A} and a new {A,B} give
                // {A,B}. The lists of the first array are changed in place and that array is
                // returned.
                if (!state[0].Contains(item))
                {
                    state[0].Add(item);
                }
            }

            // disabled and read
            foreach (var item in newState[1])
            {
                if (state[1].Contains(item))
                {
                    state[1].Remove(item);
                }
            }
            foreach (var item in newState[2])
            {
                if (state[2].Contains(item))
                {
                    state[2].Remove(item);
                }
            }
            return state;
        }

        // Filter out groups from available transitions and make combine them into one read group
        private MgfOptionGroupDef GetMergeValidGroupByState(IList<ITypeMetaInfo> availableTransitions, MgfOptionGroupDef[] optionGroups, string wfName)
        {
            // Collects the groups matched by every read permission passed in and merges them. When
            // there are none it throws a plain Exception, so the caller gets no partial result.
            var validGroups = new List<MgfOptionGroupDef>();
            foreach (var transition in availableTransitions)
            {
                validGroups.AddRange(GetValidGroupsFromTransition(transition, optionGroups, wfName));
            }
            if (validGroups.Count == 0)
            {
                throw new Exception(string.Format("Permission denied for reading"));
            }
            return MergeValidGroups(validGroups);
        }

        // Filter out groups from transition
        private List<MgfOptionGroupDef> GetValidGroupsFromTransition(ITypeMetaInfo tran, MgfOptionGroupDef[] optionGroups, string wfName)
        {
            var validGroups = new List<MgfOptionGroupDef>();
            string svMethod;
            foreach (var group in optionGroups)
            {
                // A group belongs to a transition or read permission when the workflow name plus
                // the group name, with underscores dropped, equals that member's name, ignoring
                // case. For example, workflow Wf and group Grp_A give WfGrpA, which matches a
                // member named wfgrpa. Several groups may match; if none match, the list is empty.
                svMethod = wfName + group.GroupName;
                svMethod = svMethod.Replace("_", "");
                if (svMethod.ToLower() == tran.Name.ToLower())
                {
                    validGroups.Add(group);
                }
            }
            return validGroups;
        }

        // validacia pre stavovu masinu
        public List<string> ValidateServiceClass(RestEntity instance, int? NlOldStateId, int? NlStateId, MgfOptionGroupDef[] optionGroups, Type workflowType)
        {
            var workFlow = new WSWorkflow(workflowType);
            var wfName = workFlow.GetName();
            // With no old state the workflow's State stays null, so transitions are read from the
            // workflow itself, as when creating an entity.
            if (NlOldStateId != null)
            {
                workFlow.SetState(NlOldStateId.Value);
            }
            // Throws ArgumentException when no transition leads to NlStateId, or when the caller
            // is permitted none of them.
            var availableTransitions = workFlow.GetAvailableTransitionsByTargetState(NlStateId);
            var validGroups = new List<MgfOptionGroupDef>();
            foreach (var transition in availableTransitions)
            {
                validGroups.AddRange(GetValidGroupsFromTransition(transition, optionGroups, wfName));
            }
            var errors = new List<string>();
            // Reported as the only validation message in the list instead of being thrown as an
            // exception.
            if (validGroups.Count == 0)
            {
                errors.Add(string.Format("Structure {0} does not match any group", instance.GetType().Name));
                return errors;
            }
            // Merges all groups of every matching transition, so the entity is checked against one
            // merged group by the inherited ValidateGroup.
            var mergedGroup = MergeValidGroups(validGroups);
            errors = ValidateGroup(instance, mergedGroup);
            return errors;
        }
    }
}
