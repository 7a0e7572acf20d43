/*
 * Holds one process-wide map from tag runtime type to the ITagTransformer exported for it, built
 * once by composing the transformers found in this assembly. Callers pass single tags or
 * sequences. Each tag whose exact type has a transformer is changed in place, optionally with an
 * anonymization connection, and tags without one pass through untouched.
 */
using ITMaintenance.Driver.InformationTags;
using System;
using System.Collections.Generic;
using System.Linq;

using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Reflection;

using Weltetra.TaldeRa.Core.Itm;
using Weltetra.TaldeRa.Core.Anonymization;

namespace Weltetra.TaldeRa.Core.Itm
{
    public class TagTransformerManager
    {
        /// <summary>
        /// Lazy in its default mode builds the instance only once even under concurrent access, and
        /// delays the assembly scan until Instance is first read.
        /// </summary>
        static readonly Lazy<TagTransformerManager> mInstance = new Lazy<TagTransformerManager>(
            () => new TagTransformerManager());

        public static TagTransformerManager Instance
        {
            get { return mInstance.Value; }
        }


        private Dictionary<Type, ITagTransformer> mTagTransformers;


        private TagTransformerManager()
        {
            using (var catalog = new AssemblyCatalog(Assembly.GetExecutingAssembly()))
            using (var container = new CompositionContainer(catalog))
            {
                // ToDictionary throws ArgumentException if two exported transformers report the
                // same TagType, so each tag type can have only one transformer here.
                this.mTagTransformers = container.GetExportedValues<ITagTransformer>()
                    .ToDictionary(transformer => transformer.TagType);
            }
        }


        /// <summary>
        /// Returns a specific tag transformer.
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public ITagTransformer TryGetTagTransformer(AbstractInformationTag tag)
        {
            ITagTransformer transformer = null;
            // The lookup uses the exact runtime type, so a subclass of a registered tag type finds
            // no transformer and null is returned.
            this.mTagTransformers.TryGetValue(tag.GetType(), out transformer);

            return transformer;
        }

        /// <summary>
        /// Transforms specific tags through all available transformers.
        /// </summary>
        /// <param name="tags"></param>
        /// <returns></returns>
        public IEnumerable<AbstractInformationTag> TransformTags(
            IEnumerable<AbstractInformationTag> tags,
            EntityConnectionWrapper anonymizationConnection = null
        )
        {
            // A null sequence comes back as null. Otherwise the same sequence is returned, not a
            // copy, and its tag objects have been changed in place.
            if (tags != null)
            {
                foreach (var tag in tags)
                {
                    ITagTransformer transformer = this.TryGetTagTransformer(tag);
                    if (transformer != null)
                    {
                        transformer.TransformTag(tag, anonymizationConnection);
                    }
                }
            }

            return tags;
        }

        /// <summary>
        /// Transforms specific tag through specific tag transformer.
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public AbstractInformationTag TransformTag(
            AbstractInformationTag tag,
            EntityConnectionWrapper anonymizationConnection = null
        )
        {
            if (null == tag)
            {
                throw new ArgumentNullException("tag");
            }

            ITagTransformer transformer = this.TryGetTagTransformer(tag);
            if (transformer != null)
            {
                transformer.TransformTag(tag, anonymizationConnection);
            }

            return tag;
        }

    }
}
