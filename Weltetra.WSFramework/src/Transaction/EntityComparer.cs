/*
 * Orders entities for saving: first by their operation mode, then so that a parent referenced by a
 * child's foreign key comes first. Foreign-key attributes are read through the metadata cache
 * service. Compare never returns 1 for a dependency; PartialOrdering acts only on a result of
 * exactly -1.
 */
using System;
using System.Collections.Generic;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.WSFramework.IoC;

namespace Weltetra.WSFramework.Transaction
{
    public class EntityComparer : IComparer<ICommonDataEntityBase>
    {
        IWSMetaInfoCacheService metaSvc;

        public EntityComparer()
        {
            metaSvc = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
        }

        /// <summary>
        /// True when child has a foreign-key property whose ParentType accepts parent's type and
        /// whose ReferenceProperty currently holds this very parent object.
        /// </summary>
        protected bool IsDependent(ICommonDataEntityBase parent, ICommonDataEntityBase child)
        {
            var tmi = metaSvc.GetMetaInfo(child.GetType());

            foreach (IPropertyMetaInfo pmi in tmi.Properties)
            {
                var fkAttr = pmi.GetAttribute<DbForeignKeyAttribute>(null);
                if (fkAttr != null)
                {
                    if (fkAttr.ParentType.IsAssignableFrom(parent.GetType()))
                    {
                        if (fkAttr.ReferenceProperty != null)
                        {
                            var pi = child.GetType().GetProperty(fkAttr.ReferenceProperty);
                            if (pi != null)
                            {
                                var val = pi.GetValue(child, null);
                                // val is typed object, so == compares references: an equal but
                                // distinct parent instance does not count.
                                if (val == parent)
                                {
                                    // This is the case!
                                    return true;
                                }
                            }
                        } // if       
                    } // if
                }
            } //foreach 

            return false;
        }

        #region IComparer<ICommonDataEntityBase> Members

        /// <summary>
        /// Different modes are decided by the modes' own comparison; with equal modes -1 means y
        /// depends on x, so x must be saved first, and every other case gives 0, including x
        /// depending on y.
        /// </summary>
        public int Compare(ICommonDataEntityBase x, ICommonDataEntityBase y)
        {
            var xMode = x.GetMode();
            var yMode = y.GetMode();

            if (xMode != yMode)
            {
                return xMode.CompareTo(yMode);
            }

            if (IsDependent(x, y))
            {
                return -1;
            }
            return 0;
        }

        #endregion

    }
}
