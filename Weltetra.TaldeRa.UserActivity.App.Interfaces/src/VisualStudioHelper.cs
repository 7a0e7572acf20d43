/*
 * Reads solution and project names from the IDE automation model and builds IdeDocumentDto records
 * for event payloads. Every name getter catches any exception and returns null. A closed solution,
 * a document outside any project or a failing automation call therefore yields null rather than an
 * error, and callers must accept null. The project lookup walks from the active document to its
 * project item and then to the containing project; each step is its own overload with the same
 * null-on-failure rule.
 */
namespace Weltetra.TaldeRa.UserActivity.App.Interfaces
{
    using System.IO;

    using EnvDTE;
    using EnvDTE80;

    using Weltetra.TaldeRa.Core;

    public static class VisualStudioHelper
    {
        public static string GetCurrentSolutionName(DTE2 dte)
        {
            try
            {
                var fullName = dte.Solution.FullName;
                // For a solution file App.sln the result is "App". With no solution open, FullName
                // is empty and the result is null.
                return !string.IsNullOrEmpty(fullName) ? Path.GetFileNameWithoutExtension(fullName) : null;
            }
            catch
            {
                return null;
            }
        }
    
        public static string GetCurrentProjectName(DTE2 dte)
        {
            try
            {
                // ActiveDocument is null when no document is open, which gives null without
                // entering the chain.
                return dte.ActiveDocument != null
                    ? GetProjectName(dte.ActiveDocument) : null;
            }
            catch
            {
                return null;
            }
        }

        public static string GetProjectName(Document document)
        {
            try
            {
                return GetProjectName(document.ProjectItem);
            }
            catch
            {
                return null;
            }
        }

        public static string GetProjectName(ProjectItem projectItem)
        {
            try
            {
                // A document outside any project has no project item, and it yields null here.
                return projectItem != null
                    ? GetProjectName(projectItem.ContainingProject) : null;
            }
            catch
            {
                return null;
            }
        }

        public static string GetProjectName(Project project)
        {
            try
            {
                return project.Name;
            }
            catch
            {
                return null;
            }
        }

        public static string GetCurrentSolutionPath(DTE2 dte)
        {
            try
            {
                var fullName = dte.Solution.FullName;
                // Returns the folder that holds the solution file, not the path of the file
                // itself.
                return !string.IsNullOrEmpty(fullName) ? Path.GetDirectoryName(fullName) : null;
            }
            catch
            {
                return null;
            }
        }

        public static string GetCurrentSolutionFullName(DTE2 dte)
        {
            try
            {
                return !string.IsNullOrEmpty(dte.Solution.FullName) ? dte.Solution.FullName : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// LocalPath is always set, normalized with any UNC prefix removed. The server fields are
        /// set only when a proxy is given and the raw path is mapped, and ChangesetIdInRcs only
        /// when a local version is found. With a non-null proxy, a null or blank documentFullName
        /// makes TryGetServerPath throw.
        /// </summary>
        public static IdeDocumentDto CreateIdeDocumentDto(string documentFullName, TfsServerProxy tfsProxy)
        {
            var doc = new IdeDocumentDto
                          {
                              LocalPath = PathHelper.AdvancedNormalize(documentFullName, removeUncPrefix: true)
                          };

            string serverPath;

            if (tfsProxy != null && tfsProxy.TryGetServerPath(documentFullName, out serverPath))
            {
                doc.ServerPath = serverPath;
                // Url is null when the proxy found no collection URI; the type is always the "tfs"
                // server kind.
                doc.RcsServer = new RcsServerDto
                    {
                        Url = tfsProxy.TfsUri,
                        TypeUri = EnumUriHelper.GetRcsServerTypeUri("tfs")
                    };
                doc.Branch = tfsProxy.TryGetBranchName(serverPath);

                string changesetIdInRcs;

                if (tfsProxy.TryGetWorkspaceChangesetId(documentFullName, out changesetIdInRcs))
                {
                    doc.ChangesetIdInRcs = changesetIdInRcs;
                }
            }

            return doc;
        }
    }
}
