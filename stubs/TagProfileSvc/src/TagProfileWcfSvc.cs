// Stand-in for the tag profile server behind ITagProfileWcfSvc (Weltetra.TaldeRa.Tagging.Admin.Interfaces); the real server exists
// nowhere. It serves the profiles and line-comment formats kept as XML files in one folder.
namespace TagProfileSvc
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    using Weltetra.TaldeRa.Tagging.Admin.Interfaces;

    /// <summary>
    /// Serves the XML files of one folder, read anew on every call:
    /// - <c>LineCommentFormats.xml</c>: the XmlSerializer form of <see cref="GetLineCommentFormatsResponse"/>;
    /// - every other <c>*.xml</c>: one profile, the XmlSerializer form of <see cref="TagProfileDto"/>
    ///   (root <c>TagProfile</c>); its id is the file name without <c>.xml</c>. The root may carry a
    ///   <c>Creator</c> attribute (the DTO has no such member), which SearchTagProfile's Creator matches.
    /// Host it with <see cref="CreateHost"/>, or <c>new ServiceHost(new TagProfileWcfSvc(folder), baseUri)</c>
    /// plus a BasicHttpBinding endpoint of ITagProfileWcfSvc at <see cref="EndpointName"/> that carries an
    /// <see cref="Weltetra.TaldeRa.Core.Svc.XmlSerializerFormatBehavior"/> (needed under Mono).
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public class TagProfileWcfSvc : ITagProfileWcfSvc
    {
        public const string EndpointName = "TagProfileWcfSvc.svc";
        public const string LineCommentFormatsFileName = "LineCommentFormats.xml";

        private static readonly XmlSerializer mProfileSerializer = new XmlSerializer(typeof(TagProfileDto));
        private static readonly XmlSerializer mFormatsSerializer = new XmlSerializer(typeof(GetLineCommentFormatsResponse));

        private readonly string mDataFolder;

        public TagProfileWcfSvc(string dataFolder)
        {
            if (dataFolder == null) throw new ArgumentNullException("dataFolder");
            mDataFolder = Path.GetFullPath(dataFolder);
        }

        /// <summary>
        /// Creates a host serving <paramref name="dataFolder"/> at <paramref name="baseAddress"/> + <see cref="EndpointName"/>; the caller opens it.
        /// </summary>
        public static ServiceHost CreateHost(string dataFolder, Uri baseAddress)
        {
            var host = new ServiceHost(new TagProfileWcfSvc(dataFolder), baseAddress);
            host.AddServiceEndpoint(typeof(ITagProfileWcfSvc), new BasicHttpBinding(), EndpointName).Behaviors.Add(new Weltetra.TaldeRa.Core.Svc.XmlSerializerFormatBehavior());
            return host;
        }

        public GetTagProfileResponse GetTagProfile(GetTagProfileRequest Req)
        {
            // Only ids of files actually in the folder are looked up, so an id can't reach outside it.
            var file = ListProfileFiles().FirstOrDefault(f => string.Equals(GetProfileId(f), Req.profileId, StringComparison.OrdinalIgnoreCase));
            return new GetTagProfileResponse { Profile = file == null ? null : (TagProfileDto)mProfileSerializer.Deserialize(XDocument.Load(file).CreateReader()) };
        }

        public SearchTagProfileResponse SearchTagProfile(SearchTagProfileRequest Req)
        {
            if (Req.Page < 0) throw new FaultException("Page must not be negative.");

            var matches = new List<TagProfileSearchResItemDto>();
            foreach (var file in ListProfileFiles())
            {
                var document = XDocument.Load(file);
                var profile = (TagProfileDto)mProfileSerializer.Deserialize(document.CreateReader());
                var creator = (string)document.Root.Attribute("Creator");
                if (!string.IsNullOrEmpty(Req.NameStartPart) && (profile.Name == null || !profile.Name.StartsWith(Req.NameStartPart, StringComparison.OrdinalIgnoreCase)))
                    continue;
                if (!string.IsNullOrEmpty(Req.Creator) && !string.Equals(creator, Req.Creator, StringComparison.OrdinalIgnoreCase))
                    continue;
                matches.Add(new TagProfileSearchResItemDto { Id = GetProfileId(file), Name = profile.Name, Description = profile.Description });
            }

            var ordered = matches.OrderBy(m => m.Name, StringComparer.OrdinalIgnoreCase).ThenBy(m => m.Id, StringComparer.OrdinalIgnoreCase).ToList();
            // A PageSize of 0 or less puts every match on one page.
            var pageSize = Req.PageSize > 0 ? Req.PageSize : Math.Max(ordered.Count, 1);
            return new SearchTagProfileResponse
            {
                PageIndex = Req.Page,
                PageCnt = (ordered.Count + pageSize - 1) / pageSize,
                ResultSet = ordered.Skip(Req.Page * pageSize).Take(pageSize).ToList()
            };
        }

        public GetLineCommentFormatsResponse GetLineCommentFormats(GetLineCommentFormatsRequest req)
        {
            var file = Path.Combine(mDataFolder, LineCommentFormatsFileName);
            if (!File.Exists(file)) return new GetLineCommentFormatsResponse { Formats = new List<LineCommentFormatDto>() };
            using (var stream = File.OpenRead(file))
            {
                return (GetLineCommentFormatsResponse)mFormatsSerializer.Deserialize(stream);
            }
        }

        private IEnumerable<string> ListProfileFiles()
        {
            return Directory.GetFiles(mDataFolder, "*.xml")
                .Where(f => !string.Equals(Path.GetFileName(f), LineCommentFormatsFileName, StringComparison.OrdinalIgnoreCase));
        }

        private static string GetProfileId(string file)
        {
            return Path.GetFileNameWithoutExtension(file);
        }
    }
}
