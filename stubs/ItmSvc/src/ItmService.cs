// Stand-in for the information-tag (ITM) service behind IITMaintenance, written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using ITMaintenance.Driver;
using ITMaintenance.Driver.ITMServiceReference;

namespace ItmSvc
{
    /// <summary>
    /// In-memory information-tag store. Every add and update stores a new version stamped with the time
    /// it was stored; deletion and recovery are recorded with their time, so queries "as of" a point in
    /// time see the versions and the deletion state of that time. One instance serves all calls.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public class ItmService : IITMaintenance
    {
        /// <summary>
        /// Relative address of the service endpoint under the base address.
        /// </summary>
        public const string EndpointAddress = "ITMService.svc";

        /// <summary>
        /// Namespace of the URIs given to new tags.
        /// </summary>
        public const string TagUriBase = "http://taldera.dordelix.stuba.sk/ITM/data#InformationTag-";

        private static readonly DataContractSerializer mSerializer = new DataContractSerializer(typeof(InformationTag));

        private readonly object mLock = new object();

        private readonly List<TagRecord> mTags = new List<TagRecord>();

        private readonly Dictionary<string, TagRecord> mTagsByUri = new Dictionary<string, TagRecord>();

        private DateTime mLastStamp = DateTime.MinValue;

        /// <summary>
        /// Creates a (not yet opened) host serving <paramref name="service"/> at <paramref name="baseAddress"/> + "ITMService.svc"
        /// over BasicHttpBinding.
        /// </summary>
        public static ServiceHost CreateHost(ItmService service, Uri baseAddress)
        {
            var host = new ServiceHost(service, baseAddress);
            var binding = new BasicHttpBinding
            {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
                MaxBufferPoolSize = int.MaxValue,
            };
            host.AddServiceEndpoint(typeof(IITMaintenance), binding, EndpointAddress);
            return host;
        }

        public string AddInformationTag(InformationTag informationTag)
        {
            if (informationTag == null)
            {
                throw new FaultException("informationTag is null");
            }

            lock (mLock)
            {
                var record = new TagRecord { Uri = TagUriBase + Guid.NewGuid().ToString("N") };
                record.Versions.Add(StoreCopy(informationTag, record.Uri, 1));
                mTags.Add(record);
                mTagsByUri.Add(record.Uri, record);
                return record.Uri;
            }
        }

        public bool UpdateInformationTag(InformationTag informationTag)
        {
            if (informationTag == null || informationTag.Uri == null)
            {
                return false;
            }

            lock (mLock)
            {
                TagRecord record;
                if (!mTagsByUri.TryGetValue(informationTag.Uri, out record) || record.IsDeletedAt(DateTime.MaxValue))
                {
                    return false;
                }

                record.Versions.Add(StoreCopy(informationTag, record.Uri, record.Versions.Count + 1));
                return true;
            }
        }

        public bool DeleteInformationTag(string uri)
        {
            return SetDeleted(uri, true);
        }

        public bool RecoverInformationTag(string uri)
        {
            return SetDeleted(uri, false);
        }

        public InformationTag GetInformationTag(string uri)
        {
            lock (mLock)
            {
                var record = FindRecord(uri);
                return ResultCopy(record.Versions[record.Versions.Count - 1], record.IsDeletedAt(DateTime.MaxValue));
            }
        }

        public InformationTag GetInformationTagOfVersion(string uri, int version)
        {
            lock (mLock)
            {
                var record = FindRecord(uri);
                if (version < 1 || version > record.Versions.Count)
                {
                    throw new FaultException(string.Format("Information tag '{0}' has no version {1}.", uri, version));
                }

                return ResultCopy(record.Versions[version - 1], record.IsDeletedAt(DateTime.MaxValue));
            }
        }

        public List<InformationTag> GetInformationTags(List<string> targetUris, bool getDeleted, InformationTagConstraint constraint)
        {
            lock (mLock)
            {
                return FindNewest(targetUris, getDeleted, constraint)
                    .Select(pair => ResultCopy(pair.Value, pair.Key.IsDeletedAt(DateTime.MaxValue)))
                    .ToList();
            }
        }

        public List<string> GetInformationTagsUri(List<string> targetUris, bool getDeleted, InformationTagConstraint constraint)
        {
            lock (mLock)
            {
                return FindNewest(targetUris, getDeleted, constraint).Select(pair => pair.Key.Uri).ToList();
            }
        }

        public List<InformationTag> GetInformationTagsHistorically(List<string> targetUris, InformationTagConstraint constraint, bool onlyNewestVersions)
        {
            var targets = new HashSet<string>(targetUris ?? new List<string>());
            var before = GeneratedBefore(constraint);
            // Tags deleted as of the constraint's time (or now, without one) are left out.
            var asOf = before ?? DateTime.MaxValue;
            var result = new List<InformationTag>();
            lock (mLock)
            {
                foreach (var record in mTags)
                {
                    if (record.IsDeletedAt(asOf))
                    {
                        continue;
                    }

                    var versions = record.Versions
                        .Where(version => IsTargeting(version, targets) && (before == null || version.Generated < before.Value))
                        .ToList();
                    if (onlyNewestVersions && versions.Count > 1)
                    {
                        versions = versions.Skip(versions.Count - 1).ToList();
                    }

                    result.AddRange(versions.Select(version => ResultCopy(version, false)));
                }
            }

            return result;
        }

        public List<Dictionary<string, RDFData>> ExecuteSparqlQuery(string query)
        {
            throw new FaultException(new FaultReason("SPARQL queries are not supported by this stand-in."), new FaultCode("NotSupported"));
        }

        /// <summary>
        /// Newest version of each tag on one of <paramref name="targetUris"/>, with its record.
        /// </summary>
        private IEnumerable<KeyValuePair<TagRecord, InformationTag>> FindNewest(List<string> targetUris, bool getDeleted, InformationTagConstraint constraint)
        {
            var targets = new HashSet<string>(targetUris ?? new List<string>());
            var before = GeneratedBefore(constraint);
            return mTags
                .Where(record => getDeleted || !record.IsDeletedAt(DateTime.MaxValue))
                .Select(record => new KeyValuePair<TagRecord, InformationTag>(record, record.Versions[record.Versions.Count - 1]))
                .Where(pair => IsTargeting(pair.Value, targets) && (before == null || pair.Value.Generated < before.Value))
                .ToList();
        }

        private bool SetDeleted(string uri, bool deleted)
        {
            if (uri == null)
            {
                return false;
            }

            lock (mLock)
            {
                TagRecord record;
                if (!mTagsByUri.TryGetValue(uri, out record) || record.IsDeletedAt(DateTime.MaxValue) == deleted)
                {
                    return false;
                }

                record.DeletionChanges.Add(new KeyValuePair<DateTime, bool>(NextStamp(), deleted));
                return true;
            }
        }

        private TagRecord FindRecord(string uri)
        {
            TagRecord record;
            if (uri == null || !mTagsByUri.TryGetValue(uri, out record))
            {
                throw new FaultException(string.Format("There is no information tag '{0}'.", uri));
            }

            return record;
        }

        private static bool IsTargeting(InformationTag tag, HashSet<string> targets)
        {
            return tag.HasTarget != null && tag.HasTarget.Source != null && targets.Contains(tag.HasTarget.Source);
        }

        private static DateTime? GeneratedBefore(InformationTagConstraint constraint)
        {
            if (constraint == null || constraint.GeneratedBefore == null)
            {
                return null;
            }

            return constraint.GeneratedBefore.Value.ToUniversalTime();
        }

        /// <summary>
        /// Time stamp for a new version or deletion change, later than every earlier one.
        /// </summary>
        private DateTime NextStamp()
        {
            var now = DateTime.UtcNow;
            mLastStamp = now > mLastStamp ? now : mLastStamp.AddTicks(1);
            return mLastStamp;
        }

        /// <summary>
        /// The copy kept as a version: URIs in full form, the service's URI, version and time stamp, and
        /// floating-point values as doubles (the store knows one floating-point type).
        /// </summary>
        private InformationTag StoreCopy(InformationTag informationTag, string uri, int version)
        {
            var copy = Copy(informationTag);
            copy.Uri = uri;
            copy.Type = NamespaceResolver.ResolveNamespace(copy.Type);
            copy.Version = version;
            copy.IsDeleted = false;
            copy.Generated = NextStamp();
            if (copy.HasTarget != null)
            {
                copy.HasTarget.Source = NamespaceResolver.ResolveNamespace(copy.HasTarget.Source);
                if (copy.HasTarget.HasSelector != null)
                {
                    NormalizeAttributes(copy.HasTarget.HasSelector.Attributes);
                }
            }

            if (copy.HasBody != null)
            {
                NormalizeAttributes(copy.HasBody.Attributes);
            }

            return copy;
        }

        private static void NormalizeAttributes(List<DataAttribute> attributes)
        {
            if (attributes == null)
            {
                return;
            }

            foreach (var attribute in attributes.Where(a => a != null))
            {
                attribute.PropertyUri = NamespaceResolver.ResolveNamespace(attribute.PropertyUri);
                if (attribute.Values != null)
                {
                    attribute.Values = attribute.Values.Select(value => value is float ? (double)(float)value : value).ToList();
                }
            }
        }

        private static InformationTag ResultCopy(InformationTag stored, bool deleted)
        {
            var copy = Copy(stored);
            copy.IsDeleted = deleted;
            return copy;
        }

        private static InformationTag Copy(InformationTag informationTag)
        {
            using (var stream = new MemoryStream())
            {
                mSerializer.WriteObject(stream, informationTag);
                stream.Position = 0;
                return (InformationTag)mSerializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// One stored tag: its versions (oldest first) and its deletion changes (oldest first).
        /// </summary>
        private class TagRecord
        {
            public string Uri;

            public readonly List<InformationTag> Versions = new List<InformationTag>();

            public readonly List<KeyValuePair<DateTime, bool>> DeletionChanges = new List<KeyValuePair<DateTime, bool>>();

            /// <summary>
            /// Whether the tag was deleted at <paramref name="time"/> (DateTime.MaxValue: now).
            /// </summary>
            public bool IsDeletedAt(DateTime time)
            {
                var deleted = false;
                foreach (var change in DeletionChanges)
                {
                    if (change.Key < time)
                    {
                        deleted = change.Value;
                    }
                }

                return deleted;
            }
        }
    }
}
