#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Transaction;

#endregion

namespace Weltetra.WSFramework.Svc
{
    public class WSOptionGroupValidator
    {
        /// <summary>
        /// A group is valid when all its required properties are filled and every filled property
        /// is required or optional in that group. Collection properties are not considered here,
        /// and several groups may be returned.
        /// </summary>
        public List<MgfOptionGroupDef> ValidateServiceClass(CommonEntityBase instance, MgfOptionGroupDef[] optionGroups)
        {
            var validGroups = new List<MgfOptionGroupDef>();
            var notEmptyProperties = GetNotEmptyStructureProperties(instance);

            foreach (var validGroup in optionGroups)
            {
                if (validGroup.RequiredProperties.All(property => notEmptyProperties.Contains(property.Name)) &&
                    notEmptyProperties.All(property => validGroup.OptionalProperties.Any(a=>a.Name==property) || validGroup.RequiredProperties.Any(a=>a.Name==property)))
                {
                    validGroups.Add(validGroup);
                }
            }

            return validGroups;
        }

        /// <summary>
        /// Zabezpecuje kontrolu datovej zavislosti medzi zoznamami a ich polozkami
        /// podla definicie v interface IWSCollectionItemValidator (napr. kod typu zoznamu a kod podtypu polozky).
        /// </summary>
        /// <param name="entity"></param>
        public void CollectionValidator(CommonEntityBase entity)
        {
            // The item validator is looked up by component name on every call. It decides what is
            // valid for each operation.
            var entityClassName = "Weltetra.BRADETRA.APPGTI.Core.Svc.Impl.CollectionValidator";
            var componentInfo = ComponentRegistryStorage.Instance.QueryComponentInfoByName(entityClassName);
            IWSCollectionItemValidator collectionValidatorService = ComponentRegistryStorage.Instance.GetComponent<IWSCollectionItemValidator>(componentInfo.GUID);

            // Insert
            if (entity.GetProperty("Id") == null)
            {
                collectionValidatorService.ValidateInsert(entity);
                return;
            }


            // Delete
            if (entity.DeleteFlag ?? false && entity.DeleteFlag.HasValue)
            {
                collectionValidatorService.ValidateDelete(entity);
            }

            // Update
            if (entity.DeleteFlag != null && !(entity.DeleteFlag ?? false))
            {
                collectionValidatorService.ValidateUpdate(entity);
            }

            // Read
            if (entity.DeleteFlag == null)
            {
                collectionValidatorService.ValidateRead(entity);
            }
        }

        /// <summary>
        /// Prepares structure for onview load by deleting unsupported properties
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="optionGroupsUpdate"></param>
        /// <param name="optionGroupsGet"></param>
        public void PrepareServiceClassForRead(CommonEntityBase instance, MgfOptionGroupDef[] optionGroupsUpdate,
                                               MgfOptionGroupDef[] optionGroupsGet)
        {
            // The first pass blanks every filled value the caller's roles may not read. Properties
            // excluded from entity metadata are never touched.
            var validGroup = GetMergeValidGroupByRole(optionGroupsGet);
            var instProperties = GetEntityPropertyInfo(instance);
            foreach (PropertyInfo pi in instProperties)
            {
                if (pi.GetValue(instance, null) != null &&
                    !(validGroup.RequiredProperties.Any(a => a.Name == "I" + pi.Name) ||
                      validGroup.OptionalProperties.Any(a => a.Name == "I" + pi.Name) ||
                      validGroup.RequiredCollectionProperties.Any(a => a.Property.Name == "I" + pi.Name) ||
                      validGroup.OptionalCollectionProperties.Any(a => a.Property.Name == "I" + pi.Name))
                    )
                    pi.SetValue(instance, null, null);
            }

            // kontrola editovatelnosti poli (pre marrated story)
            var statePropertiesDictionary =
                new Dictionary<string, List<string>[]>();

            var posibleToUpdate = GetMergeValidGroupByRole(optionGroupsUpdate);
            var posibleToGet = GetMergeValidGroupByRole(optionGroupsGet);

            var updateReqProp = new List<string>();
            var disabledProps = new List<string>();
            var hiddenProps = new List<string>();

            foreach (var reqProp in posibleToUpdate.RequiredProperties)
            {
                // The leading "I" is removed so the names match the entity's own property names.
                updateReqProp.Add(reqProp.Name.Remove(0, 1));
            }

            // Properties that the update groups neither require nor allow are marked for display
            // as disabled.
            foreach (var instProp in instProperties)
            {
                if (!(posibleToUpdate.RequiredProperties.Any(a => a.Name == "I" + instProp.Name) ||
                    posibleToUpdate.OptionalProperties.Any(a => a.Name == "I" + instProp.Name)))
                {
                    disabledProps.Add(instProp.Name);
                }
            }

            // Properties that the read groups neither require nor allow are marked for display as
            // hidden.
            foreach (var instProp in instProperties)
            {
                if (!(posibleToGet.RequiredProperties.Any(a => a.Name == "I" + instProp.Name) ||
                      posibleToGet.OptionalProperties.Any(a => a.Name == "I" + instProp.Name)))
                {
                    hiddenProps.Add(instProp.Name);
                }
            }


            // zatial bez workflow
            var stateName = "NoWorkflow";

            // The array order is fixed: required, then disabled, then hidden.
            // GenerateValidationMatrixScript reads the slots by these indexes.
            statePropertiesDictionary.Add(stateName, new[] { updateReqProp, disabledProps, hiddenProps });
        }

        /// <summary>
        /// For each state this emits one div named after the state, holding a hidden input per
        /// property. The input's class is required, disabled or hidden, taken from slots 0, 1 and
        /// 2.
        /// </summary>
        protected string GenerateValidationMatrixScript(Dictionary<string, List<string>[]> statePropertiesDictionary)
        {
            var dynamicValidationSettingsFormat = "<div class=\"dynamicValidationSettings\"> {0} </div>";
            var statePropertiesFormat = "<div class=\"{0}\"> {1} </div>";
            var propertyFormat = "<input type=\"hidden\" name=\"{0}\" class=\"{1}\" value=\"true\">";

            var statePropertiesHtml = string.Empty;

            foreach (var state in statePropertiesDictionary.Keys)
            {
                var propertyHtml = string.Empty;


                foreach (var requiredProperty in statePropertiesDictionary[state][0])
                {
                    propertyHtml += string.Format(propertyFormat, requiredProperty,
                                                  "required");
                }

                foreach (var disabledProperty in statePropertiesDictionary[state][1])
                {
                    propertyHtml += string.Format(propertyFormat, disabledProperty,
                                                  "disabled");
                }

                foreach (var hiddenProperty in statePropertiesDictionary[state][2])
                {
                    propertyHtml += string.Format(propertyFormat, hiddenProperty,
                                                  "hidden");
                }

                statePropertiesHtml += string.Format(statePropertiesFormat, state, propertyHtml);
            }

            return string.Format(dynamicValidationSettingsFormat, statePropertiesHtml);
        }

        /// <summary>
        /// This throws when any error is found, with all messages joined by ", ". It therefore only
        /// returns an empty list.
        /// </summary>
        public List<string> _ValidateServiceClass(CommonEntityBase instance, MgfOptionGroupDef[] optionGroups)
        {
            var notValidGroups = ValidateByRole(instance, optionGroups);
            if (notValidGroups.Count != 0)
            {
                var exceptions = string.Empty;
                foreach (var error in notValidGroups)
                {
                    exceptions = exceptions + error + ", ";
                }
                exceptions.Remove(exceptions.Length - 1, 1);
                throw new Exception(exceptions);
            }

            return notValidGroups;
        }

        private IEnumerable<string> ValidateCollection(CommonEntityBase instance, MgfOptionGroupDef validGroup)
        {
            var findings = new List<string>();
            var collectionEntity = GetNotEmptyCollectionEntity(instance);
            // Each item is validated on its own. A failure becomes a finding, so one bad item does
            // not stop the others.
            foreach (var entity in collectionEntity.ItemList)
            {
                try
                {
                    CollectionValidator(entity);
                }
                catch (Exception ex)
                {
                    findings.Add(string.Format("Error in collection property: {0} ", ex.Message));
                }
            }

            return findings;
        }

        /// <summary>
        /// The instance is checked against the merge of all groups for the caller's roles, not
        /// against each group on its own.
        /// </summary>
        private List<string> ValidateByRole(CommonEntityBase instance, MgfOptionGroupDef[] optionGroups)
        {
            var validGroupByContextRole = GetMergeValidGroupByRole(optionGroups);
            var errors = new List<string>();

            if (validGroupByContextRole == null)
            {
                errors.Add(string.Format("Structure {0} does not match any group", instance.GetType().Name));
                return errors;
            }

            // kontrola, ci su struktura naplnena v sulade s definiciou groupy na aktualnom serviciu a rolou.
            errors = ValidateGroup(instance, validGroupByContextRole);

            return errors;
        }

        /// <summary>
        /// Only roles ending in "Ctx" or starting with "SRC#" are kept, with "Ctx" removed. A role
        /// matching both rules is added twice, which does not change the Any checks that use it.
        /// </summary>
        protected IList<string> GetContextRoles()
        {
            IWSTransactionContext txContext = WSTransactionContext.GetTransactionContext();
            IList<string> roles = new List<string>();
            foreach (var role in txContext.GetRoles())
            {
                if (role.EndsWith("Ctx"))
                {
                    roles.Add(role.Replace("Ctx", ""));
                }
                if (role.StartsWith("SRC#"))
                {
                    roles.Add(role.Replace("Ctx", ""));

                }
            }

            return roles;
        }

        /// <summary>
        /// Each failed check adds a message instead of stopping, so one call reports every missing,
        /// unexpected and item-level problem.
        /// </summary>
        protected List<string> ValidateGroup(CommonEntityBase instance, MgfOptionGroupDef validGroup)
        {
            var properties = GetNotEmptyStructureProperties(instance);
            var collectionProperties = GetNotEmptyCollectionProperties(instance);
            var errors = new List<string>();

            foreach (var requiredPorperty in validGroup.RequiredProperties)
            {
                if (!properties.Contains(requiredPorperty.Name))
                {
                    errors.Add(string.Format("Structure {0} does not contain required property {1}", instance.GetType().Name, requiredPorperty.Name));
                }
            }
            foreach (var requiredCollectionPorperty in validGroup.RequiredCollectionProperties)
            {
                if (!collectionProperties.Contains(requiredCollectionPorperty.Property.Name))
                {
                    errors.Add(string.Format("Structure {0} does not contain required collection property {1}", instance.GetType().Name, requiredCollectionPorperty.Property.Name));
                }
            }
            foreach (var property in properties)
            {
                if (!validGroup.RequiredProperties.Any(a => a.Name == property) &&
                    !validGroup.OptionalProperties.Any(a => a.Name == property))
                {
                    errors.Add(string.Format("Structure {0} contains unexpected property {1}", instance.GetType().Name,
                                             property));
                }
            }
            foreach (var collectionProperty in collectionProperties)
            {
                if (!validGroup.RequiredCollectionProperties.Any(a => a.Property.Name == collectionProperty) &&
                    !validGroup.OptionalCollectionProperties.Any(a => a.Property.Name == collectionProperty))
                {
                    errors.Add(string.Format("Structure {0} contains unexpected collection property {1}",
                                             instance.GetType().Name, collectionProperty));
                }
            }

            errors.AddRange(ValidateCollection(instance, validGroup));

            return errors;
        }


        /// <summary>
        /// This returns the business properties only. "Specified" companions, the technical members
        /// SvCallid, LinkList, Id and Version, and any column marked as a primary key are left out,
        /// so they are never reported as unexpected or blanked.
        /// </summary>
        protected List<PropertyInfo> GetEntityPropertyInfo(CommonEntityBase instance)
        {
            var wmdcs = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
            var instPropertyList = new List<PropertyInfo>();

            var metaInfo = wmdcs.GetMetaInfo(instance.GetType());
            foreach (var propertyInfo in metaInfo.Properties)
            {
                if (!propertyInfo.DeclaringMember.Name.EndsWith("Specified")
                    && propertyInfo.DeclaringMember.Name != "SvCallid"
                    && propertyInfo.DeclaringMember.Name != "LinkList"
                    && propertyInfo.DeclaringMember.Name != "Id"
                    && propertyInfo.DeclaringMember.Name != "Version")
                {
                    var dbtcta = propertyInfo.GetAttribute<DBTechnicalColTypeAttribute>(null);
                    if (dbtcta == null || dbtcta.ColType != DBTechnicalColTypeEnum.Pk)
                    {
                        instPropertyList.Add(propertyInfo.DeclaringMember as PropertyInfo);
                    }
                }
            }
            return instPropertyList;
        }
        protected List<string> GetNotEmptyStructureProperties(CommonEntityBase instance)
        {
            var notEmptyProperties = new List<string>();
            var instPropertyList = GetEntityPropertyInfo(instance);

            foreach (PropertyInfo pi in instPropertyList)
            {
                object val = null;
                try
                {
                    val = pi.GetValue(instance, null);
                }
                catch (Exception) { }

                // Values of a generic runtime type are skipped here, because collections are
                // checked separately. A boxed nullable with a value has its underlying type, so it
                // still counts. A getter that throws is treated as empty.
                if (val != null && !val.GetType().IsGenericType)
                {
                    // Group definitions name properties with an "I" prefix, so the entity's
                    // property name is prefixed to compare with them.
                    notEmptyProperties.Add("I" + pi.Name);
                }
            }

            return notEmptyProperties;
        }

        protected List<string> GetNotEmptyCollectionProperties(CommonEntityBase instance)
        {
            var notEmptyProperties = new List<string>();
            var instPropertyList = GetEntityPropertyInfo(instance);

            foreach (PropertyInfo pi in instPropertyList)
            {
                object val = null;
                try
                {
                    val = pi.GetValue(instance, null);
                }
                catch (Exception) { }

                // Only values that are RestEntityList<CommonEntityBase> with at least one item
                // count. Generic classes are invariant, so a list typed with a derived entity does
                // not pass the is check.
                if (val != null && val.GetType().IsGenericType && val is RestEntityList<CommonEntityBase> &&
                    (val as RestEntityList<CommonEntityBase>).ItemList.Count() > 0)
                {
                    notEmptyProperties.Add("I" + pi.Name);
                }
            }

            return notEmptyProperties;
        }

        /// <summary>
        /// The items of every non-empty collection are flattened into one list. Which collection an
        /// item came from is not kept.
        /// </summary>
        protected RestEntityList<CommonEntityBase> GetNotEmptyCollectionEntity(CommonEntityBase instance)
        {
            var notEmptyCollectionEntity = new RestEntityList<CommonEntityBase>();
            notEmptyCollectionEntity.ItemList = new List<CommonEntityBase>();
            var instPropertyList = GetEntityPropertyInfo(instance);

            foreach (PropertyInfo pi in instPropertyList)
            {

                object val = null;
                try
                {
                    val = pi.GetValue(instance, null);
                }
                catch (Exception) { }

                if (val != null && val.GetType().IsGenericType && val is RestEntityList<CommonEntityBase> &&
                    (val as RestEntityList<CommonEntityBase>).ItemList.Count() > 0)
                {
                    foreach (var i in (val as RestEntityList<CommonEntityBase>).ItemList)
                    {
                        notEmptyCollectionEntity.ItemList.Add(i);
                    }
                }
            }

            return notEmptyCollectionEntity;
        }


        protected MgfOptionGroupDef MergeValidGroups(List<MgfOptionGroupDef> validGroupList)
        {
            var mergeGroup = new MgfOptionGroupDef();

            var reqProperty = validGroupList.Select(type => type.RequiredProperties);
            var optProperty = validGroupList.Select(type => type.OptionalProperties);

            var reqCollProperty = validGroupList.Select(type => type.RequiredCollectionProperties);
            var optCollProperty = validGroupList.Select(type => type.OptionalCollectionProperties);

            // Required properties are merged first so the optional merge can exclude them. A
            // property required by any role is therefore never optional. For example, group A with
            // required {IX} and optional {IY}, plus group B with required {IY}, merge to required
            // {IX, IY} and optional {}.
            mergeGroup.RequiredProperties = MergeProperties(reqProperty, null);
            mergeGroup.OptionalProperties = MergeProperties(optProperty, mergeGroup.RequiredProperties);
            mergeGroup.RequiredCollectionProperties = MergeCollectionProperties(reqCollProperty, null);
            mergeGroup.OptionalCollectionProperties = MergeCollectionProperties(optCollProperty, mergeGroup.RequiredCollectionProperties);

            return mergeGroup;
        }

        /// <summary>
        /// Merges valid arrays together by their neccesity
        /// </summary>
        /// <param name="properties">validGroudList dependening on requirement by role</param>
        /// <param name="useProperties"></param>
        /// <returns></returns>
        protected Type[] MergeProperties(IEnumerable<Type[]> properties, Type[] useProperties)
        {
            var mergeArray = new List<Type>();
            // A group that leaves this array null adds nothing to the merge. The result is empty
            // only when every group leaves it null.
            if (properties.All(p => p == null))
            {
                return mergeArray.ToArray();
            }

            foreach (var propertyArray in properties.Where(p => p != null))
            {
                foreach (var property in propertyArray)
                {
                    if (!mergeArray.Contains(property))
                    {
                        if (useProperties != null)
                        {
                            if (useProperties != null && useProperties.Contains(property))
                            {
                                continue;
                            }
                        }
                        mergeArray.Add(property);
                    }
                }
            }

            return mergeArray.ToArray();
        }

        protected MgfCollectionPropertypDef[] MergeCollectionProperties(IEnumerable<MgfCollectionPropertypDef[]> properties,
                                                                MgfCollectionPropertypDef[] useProperties)
        {
            var mergeArray = new List<MgfCollectionPropertypDef>();
            if (properties.All(p => p == null))
            {
                return mergeArray.ToArray();
            }

            foreach (var propertyArray in properties.Where(p => p != null))
            {
                foreach (var property in propertyArray)
                {
                    // Collection definitions are deduplicated by their Property, not by reference.
                    // When one repeats, its Allow flags are OR-ed into the entry already kept, so
                    // a permission granted by any role survives the merge.
                    if (!mergeArray.Any(p => p.Property == property.Property))
                    {
                        if (useProperties != null)
                        {
                            if (useProperties != null && useProperties.Any(p => p.Property == property.Property))
                            {
                                continue;
                            }
                        }
                        mergeArray.Add(property);
                    }
                    else
                    {
                        // Single cannot throw here, because the check above keeps at most one
                        // entry per Property.
                        var tempMerge =
                            mergeArray.Single(p => p.Property == property.Property);
                        if (!tempMerge.AllowDelete && property.AllowDelete)
                        {
                            tempMerge.AllowDelete = true;
                        }
                        if (!tempMerge.AllowInsert && property.AllowInsert)
                        {
                            tempMerge.AllowInsert = true;
                        }
                        if (!tempMerge.AllowRead && property.AllowRead)
                        {
                            tempMerge.AllowRead = true;
                        }
                        if (!tempMerge.AllowUpdate && property.AllowUpdate)
                        {
                            tempMerge.AllowUpdate = true;
                        }
                    }
                }
            }

            return mergeArray.ToArray();
        }

        public MgfOptionGroupDef GetMergeValidGroupByRole(MgfOptionGroupDef[] optionGroups)
        {
            var validGroupByRole = new List<MgfOptionGroupDef>();
            var contextRoles = GetContextRoles();

            foreach (var group in optionGroups)
            {
                // Role names are matched by name: only the part after the last '.' is used,
                // and a group matches when its GroupName equals it. For example, a role
                // "a.b.Admin" matches group "Admin" but not "SuperAdmin". A role without a dot gives
                // LastIndexOf -1, so the whole name is used.
                if (contextRoles.Any(name => group.GroupName == name.Substring(name.LastIndexOf(".") + 1)))
                {
                    validGroupByRole.Add(group);
                }
            }

            // When no group matches the caller's roles this throws, so callers always receive a
            // merged group and never null.
            if (validGroupByRole.Count == 0)
            {
                throw new Exception(string.Format("Permission denied for reading"));
            }

            // Several matching groups are merged into one, so the caller gets the union of what
            // each of its roles allows.
            return MergeValidGroups(validGroupByRole);
        }


    }
}
