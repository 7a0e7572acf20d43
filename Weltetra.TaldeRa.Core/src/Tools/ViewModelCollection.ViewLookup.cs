using System.Collections.Generic;
namespace Weltetra.TaldeRa.Core.Tools
{
    public abstract partial class ViewModelCollection<T, K>
    {
        /// <summary>
        /// Each model has its view at the same index, so the view is found by the model's index in
        /// Models. Returns false for a model that is not in Models or when Models is null.
        /// </summary>
        public bool TryGetViewForModel(T model, out K view)
        {
            int index = mModels != null ? mModels.IndexOf(model) : -1;
            if (index < 0)
            {
                view = default(K);
                return false;
            }
            view = mViews[index];
            return true;
        }
    }
}
