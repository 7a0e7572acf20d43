using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Entity;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Provides validation methods feature for NLfile. Some of the validation methods are used by Web Service framework internally
    /// </summary>
    public interface IWSCollectionItemValidator : IComponent
    {
        /// <summary>
        /// Provides validation methods feature while saving the item for the first time
        /// </summary>
        /// <param name="entity">Entity to validate</param>
        void ValidateInsert(CommonEntityBase entity);

        /// <summary>
        /// Provides validation methods feature while deleting the item
        /// </summary>
        /// <param name="entity">Entity to validate</param>
        void ValidateDelete(CommonEntityBase entity);

        /// <summary>
        /// Provides validation methods feature while updating the item
        /// </summary>
        /// <param name="entity">Entity to validate</param>
        void ValidateUpdate(CommonEntityBase entity);

        /// <summary>
        /// Provides validation methods feature while reading the item
        /// </summary>
        /// <param name="entity">Entity to validate</param>
        void ValidateRead(CommonEntityBase entity);
    }
}
