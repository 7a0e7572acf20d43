// Stand-in for the AST/RCS code-history server behind IAstRcsWcfSvc (Weltetra.TaldeRa.AstRcs.Svc.Interfaces): its store, read once
// from a folder of changeset folders (layout: see Program.cs) into the DTOs the service returns.
namespace AstRcsSvc
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    using Weltetra.TaldeRa.AstRcs.Svc.Interfaces;

    /// <summary>
    /// Changesets, file versions and code entity versions of one data folder. Ids are numbered in
    /// changeset order, then path order, so they stay the same while the folder does.
    /// </summary>
    public class RcsFolder
    {
        public const string ChangesetFileName = "changeset.xml";

        private readonly Dictionary<int, string> mContentPaths = new Dictionary<int, string>();
        private readonly Dictionary<int, string> mProjectUrls = new Dictionary<int, string>();

        public List<ChangesetDto> Changesets { get; } = new List<ChangesetDto>();

        public List<FileVersionDto> FileVersions { get; } = new List<FileVersionDto>();

        public List<CodeEntityVersionDto> CodeEntityVersions { get; } = new List<CodeEntityVersionDto>();

        public RcsFolder(string dataFolder)
        {
            var users = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            var projects = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            var entityIds = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            var lastVersions = new Dictionary<int, EntityVersionDto>();
            var lastTexts = new Dictionary<int, string>();

            var changesetFolders = Directory.GetDirectories(dataFolder)
                .Select(d => new { Path = d, Id = int.TryParse(Path.GetFileName(d), out var id) ? id : (int?)null })
                .Where(d => d.Id != null)
                .OrderBy(d => d.Id);
            foreach (var folder in changesetFolders)
            {
                var files = Directory.GetFiles(folder.Path, "*", SearchOption.AllDirectories)
                    .Select(f => f.Substring(folder.Path.Length + 1).Replace('\\', '/'))
                    .Where(f => f != ChangesetFileName && f.IndexOf('/') > 0)
                    .OrderBy(f => f, StringComparer.Ordinal)
                    .ToList();

                var info = XElement.Load(Path.Combine(folder.Path, ChangesetFileName));
                var committer = (string)info.Element("Committer");
                var changeset = new ChangesetDto
                {
                    Id = folder.Id.Value,
                    IdInRcs = folder.Id.Value.ToString(),
                    Message = (string)info.Element("Message"),
                    TimeStamp = (DateTime)info.Element("TimeStamp"),
                    Ancestor1Id = Changesets.Count > 0 ? Changesets[Changesets.Count - 1].Id : (int?)null,
                    Committer = new UserDto { Id = GetId(users, committer), Login = committer },
                    RcsProjectId = files.Count > 0 ? GetId(projects, files[0].Substring(0, files[0].IndexOf('/'))) : 0
                };
                Changesets.Add(changeset);

                foreach (var file in files)
                {
                    // "<Project>/<path in project>" is the server item "$/<Project>/<path in project>".
                    var project = file.Substring(0, file.IndexOf('/'));
                    var fileVersion = new FileVersionDto
                    {
                        Id = FileVersions.Count + 1,
                        EntityId = GetId(entityIds, "$/" + file),
                        BaseChangesetId = changeset.Id,
                        RcsProjectId = GetId(projects, project),
                        Url = file.Substring(project.Length + 1),
                        ContentNotIncludedReason = ContentNotIncludedReason.None
                    };
                    mProjectUrls[fileVersion.RcsProjectId] = "$/" + project;
                    var path = Path.Combine(folder.Path, file);
                    var text = File.ReadAllText(path);
                    SetAncestor(fileVersion, text, lastVersions, lastTexts);
                    FileVersions.Add(fileVersion);
                    mContentPaths[fileVersion.Id] = path;

                    if (!file.EndsWith(".cs", StringComparison.OrdinalIgnoreCase))
                        continue;
                    foreach (var entity in CodeEntityReader.Read(text))
                    {
                        var version = entity.Version;
                        version.Id = CodeEntityVersions.Count + 1;
                        version.Declaration.Id = version.Id;
                        version.EntityId = GetId(entityIds, "$/" + file + "#" + entity.Key);
                        version.ParentId = entity.Parent == null ? (int?)null : entity.Parent.Version.Id;
                        version.FileVersionId = fileVersion.Id;
                        version.BaseChangesetId = changeset.Id;
                        version.RcsProjectId = fileVersion.RcsProjectId;
                        SetAncestor(version, entity.Text, lastVersions, lastTexts);
                        CodeEntityVersions.Add(version);
                    }
                }
            }
        }

        /// <summary>
        /// The server item of a file version: "$/&lt;Project&gt;/&lt;Url&gt;".
        /// </summary>
        public string GetServerItem(FileVersionDto fileVersion)
        {
            return mProjectUrls[fileVersion.RcsProjectId] + "/" + fileVersion.Url;
        }

        /// <summary>
        /// Reads the snapshot of a file version; null when no version has this id.
        /// </summary>
        public string TryReadContent(int fileVersionId)
        {
            return mContentPaths.TryGetValue(fileVersionId, out var path) ? File.ReadAllText(path) : null;
        }

        private static int GetId(Dictionary<string, int> ids, string key)
        {
            if (!ids.TryGetValue(key, out var id))
                ids.Add(key, id = ids.Count + 1);
            return id;
        }

        /// <summary>
        /// Links a version to the previous version of its entity: Unchanged when the text is the
        /// same, else Edit. The first version of an entity has no ancestor.
        /// </summary>
        private static void SetAncestor(EntityVersionDto version, string text, Dictionary<int, EntityVersionDto> lastVersions, Dictionary<int, string> lastTexts)
        {
            if (lastVersions.TryGetValue(version.EntityId, out var ancestor))
            {
                version.Ancestor1Id = ancestor.Id;
                version.Ancestor1ChangeType = lastTexts[version.EntityId] == text ? ChangeType.Unchanged : ChangeType.Edit;
            }
            lastVersions[version.EntityId] = version;
            lastTexts[version.EntityId] = text;
        }
    }
}
