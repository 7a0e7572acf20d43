/*
 * Data contracts for IDE activity events that are posted as JSON to a local activity service.
 * Every event request derives from IdeEventRequest. VsActivityWatcherServiceProxy overwrites the
 * base timestamp, session and app fields just before sending, so callers fill in only the subtype
 * fields. Document, find-result and source-control server records are nested inside the requests,
 * and VisualStudioHelper.CreateIdeDocumentDto builds IdeDocumentDto from a local path and TFS
 * lookups. The DataMember Name values give the serialized keys, so renaming a property keeps the
 * wire format, but editing a Name changes it.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.UserActivity.App.Interfaces
{
    using System;

    /// <summary>
    /// Fields shared by every event. The sending proxy overwrites Timestamp, SessionId, AppName and
    /// AppVersion, so any values a caller puts in these four are lost.
    /// </summary>
    [DataContract]
    public class IdeEventRequest
    {
        /// <summary>
        /// The proxy sets this from DateTime.UtcNow at send time, so it is UTC and records when the
        /// event was sent, not when it happened.
        /// </summary>
        [DataMember(Name = "timestamp")]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// The proxy fills this with the current process id as text, so all events from one IDE
        /// process share the same value.
        /// </summary>
        [DataMember(Name = "sessionId")]
        public string SessionId { get; set; }

        [DataMember(Name = "appName")]
        public string AppName { get; set; }

        [DataMember(Name = "appVersion")]
        public string AppVersion { get; set; }

        [DataMember(Name = "projectName")]
        public string ProjectName { get; set; }

        [DataMember(Name = "solutionName")]
        public string SolutionName { get; set; }
    }

    [DataContract]
    public class IdeCheckinEventRequest : IdeEventRequest
    {
        /// <summary>
        /// Held as a string. TfsServerProxy produces it by calling ToString on the numeric local
        /// version.
        /// </summary>
        [DataMember(Name = "changesetIdInRcs")]
        public string ChangesetIdInRcs { get; set; }

        [DataMember(Name = "rcsServer")]
        public RcsServerDto RcsServer { get; set; }
    }

    [DataContract]
    public class IdeCodeEventRequest : IdeEventRequest
    {
        [DataMember(Name = "text")]
        public string Text { get; set; }

        /// <summary>
        /// The row and column indexes are nullable, so an event without a text range can leave all
        /// four null.
        /// </summary>
        [DataMember(Name = "startRowIndex")]
        public int? StartRowIndex { get; set; }

        [DataMember(Name = "endRowIndex")]
        public int? EndRowIndex { get; set; }

        [DataMember(Name = "startColumnIndex")]
        public int? StartColumnIndex { get; set; }

        [DataMember(Name = "endColumnIndex")]
        public int? EndColumnIndex { get; set; }

        [DataMember(Name = "webUrl")]
        public string WebUrl { get; set; }

        [DataMember(Name = "document")]
        public IdeDocumentDto Document { get; set; }
    }

    [DataContract]
    public class IdeCodeElementEventRequest : IdeEventRequest
    {
        /// <summary>
        /// This key keeps its capital first letter, unlike the camel-case keys around it, and the
        /// receiving side must match it exactly. The value has the form
        /// EnumUriHelper.GetCodeElementTypeUri builds.
        /// </summary>
        [DataMember(Name = "CodeElementTypeUri")]
        public string CodeElementTypeUri { get; set; }

        [DataMember(Name = "elementFullName")]
        public string ElementFullName { get; set; }
    }

    /// <summary>
    /// Identifies a file by its local path and, when TFS maps it, by server path, server and
    /// changeset. CreateIdeDocumentDto leaves the source-control fields null for unmapped files.
    /// </summary>
    [DataContract]
    public class IdeDocumentDto
    {
        public IdeDocumentDto()
        {
        }

        public IdeDocumentDto(string changesetIdInRcs, string localPath, string serverPath, RcsServerDto rcsServer, string branch)
        {
            this.ChangesetIdInRcs = changesetIdInRcs;
            this.LocalPath = localPath;
            this.ServerPath = serverPath;
            this.RcsServer = rcsServer;
            this.Branch = branch;
        }

        [DataMember(Name = "changesetIdInRcs")]
        public string ChangesetIdInRcs { get; set; }
    
        [DataMember(Name = "localPath")]
        public string LocalPath { get; set; }

        [DataMember(Name = "serverPath")]
        public string ServerPath { get; set; }

        [DataMember(Name = "rcsServer")]
        public RcsServerDto RcsServer { get; set; }

        [DataMember(Name = "branch")]
        public string Branch { get; set; }
    }

    [DataContract]
    public class IdeDocumentEventRequest : IdeEventRequest
    {
        [DataMember(Name = "document")]
        public IdeDocumentDto Document { get; set; }
    }

    [DataContract]
    public class IdeFindEventRequest : IdeEventRequest
    {
        /// <summary>
        /// The list starts empty so callers can Add results without a null check; a deserializer or
        /// the setter can still replace it.
        /// </summary>
        public IdeFindEventRequest()
        {
            ResultsPerFiles = new List<IdeFindFileResultDto>();
        }

        [DataMember(Name = "queryText")]
        public string QueryText { get; set; }

        [DataMember(Name = "matchCase")]
        public bool? MatchCase { get; set; }

        [DataMember(Name = "matchWholeWord")]
        public bool? MatchWholeWord { get; set; }

        [DataMember(Name = "searchSubfolders")]
        public bool? SearchSubfolders { get; set; }

        [DataMember(Name = "lookinTypeUri")]
        public string LookinTypeUri { get; set; }

        [DataMember(Name = "patternSyntaxTypeUri")]
        public string PatternSyntaxTypeUri { get; set; }

        [DataMember(Name = "fileTypes")]
        public string FileTypes { get; set; }

        [DataMember(Name = "totalFilesSearched")]
        public int? TotalFilesSearched { get; set; }

        [DataMember(Name = "derivedResources")]
        public bool? DerivedResources { get; set; }

        /// <summary>
        /// One entry per file, each holding that file's matching rows.
        /// </summary>
        [DataMember(Name = "resultsPerFiles")]
        public List<IdeFindFileResultDto> ResultsPerFiles { get; set; }
    }

    [DataContract]
    public class IdeFindFileResultDto
    {
        public IdeFindFileResultDto()
        {
            this.Rows = new List<IdeFindResultRowDto>();
        }

        /// <summary>
        /// The list is stored as passed, so a null argument leaves Rows null instead of empty.
        /// </summary>
        public IdeFindFileResultDto(IdeDocumentDto file, List<IdeFindResultRowDto> rows)
        {
            this.File = file;
            this.Rows = rows;
        }

        [DataMember(Name = "file")]
        public IdeDocumentDto File { get; set; }

        [DataMember(Name = "rows")]
        public List<IdeFindResultRowDto> Rows { get; set; }
    }

    [DataContract]
    public class IdeFindResultRowDto
    {
        public IdeFindResultRowDto()
        {
        }

        /// <summary>
        /// Takes plain ints, so rows built this way always carry a row and a column, while
        /// deserialized rows may lack them.
        /// </summary>
        public IdeFindResultRowDto(int row, int column, string text)
        {
            this.Row = row;
            this.Column = column;
            this.Text = text;
        }

        [DataMember(Name = "row")]
        public int? Row { get; set; }

        [DataMember(Name = "column")]
        public int? Column { get; set; }

        [DataMember(Name = "text")]
        public string Text { get; set; }
    }

    /// <summary>
    /// Carries only the base fields. The kind of project event travels in the URL path, because
    /// SendProjectEvent appends the type's Name.
    /// </summary>
    [DataContract]
    public class IdeProjectEventRequest : IdeEventRequest
    {
        
    }

    [DataContract]
    public class IdeStateChangeEventRequest : IdeEventRequest
    {
        [DataMember(Name = "stateTypeUri")]
        public string StateTypeUri { get; set; }
    }

    /// <summary>
    /// Uses public fields rather than properties; DataMember applies to fields the same way.
    /// TypeUri comes from EnumUriHelper.GetRcsServerTypeUri.
    /// </summary>
    [DataContract]
    public class RcsServerDto
    {
        public RcsServerDto()
        {
        }

        public RcsServerDto(string url, string typeUri)
        {
            this.Url = url;
            this.TypeUri = typeUri;
        }

        [DataMember(Name = "url")]
        public string Url;

        [DataMember(Name = "typeUri")]
        public string TypeUri;
    }

    
}
