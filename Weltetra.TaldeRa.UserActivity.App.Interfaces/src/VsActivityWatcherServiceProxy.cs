/*
 * Posts IDE activity events as JSON to an HTTP service on localhost, at a port given once to Init.
 * Each Send method only chooses a relative path, either fixed or built from the event type's Name,
 * and hands off to NotifyEventAsync. That method stamps the common fields, posts the request and
 * reports failures through VisualStudioTracer instead of to the caller. The client and the base
 * address are static, so one setup serves the whole process. Before Init the base address is null,
 * and sends are dropped with no trace.
 */
namespace Weltetra.TaldeRa.UserActivity.App.Interfaces
{
    using System;
    using System.Diagnostics;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Net.Http.Formatting;

    using Weltetra.TaldeRa.Core;

    public class VsActivityWatcherServiceProxy
    {
        /// <summary>
        /// One shared client for all posts, created by Init and disposed by Release.
        /// </summary>
        private static HttpClient mClient;

        private static string mBaseAddress;
    
        /// <summary>
        /// A second Init without Release throws. Release clears only the client, so Init may run
        /// again afterwards; a send between the two fails inside the try and is logged.
        /// </summary>
        public static void Init(int port)
        {
            if (mClient != null)
            {
                throw new InvalidOperationException("Already initialized");
            }

            mClient = new HttpClient();
            mClient.DefaultRequestHeaders.Accept.Clear();
            // Accepts any media type, so error bodies of any content type can be read back as
            // text.
            mClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("*/*"));

            mBaseAddress = string.Format("http://localhost:{0}", port.ToString());
        }

        public void Release()
        {
            if (mClient != null)
            {
                mClient.Dispose();
                mClient = null;
            }
        }

        public static void SendCheckinEvent(IdeCheckinEventRequest req)
        {
            NotifyEventAsync("ide/checkin", req);
        }

        public static void SendFindEvent(IdeFindEventRequest req)
        {
            NotifyEventAsync("ide/find", req);
        }

        public static void SendCodeEvent(IdeCodeEventRequest req, IdeCodeEventType type)
        {
            // The type's Name becomes the last path segment: a Name of "X" posts to "ide/code/X".
            // The other typed senders work the same way.
            NotifyEventAsync("ide/code/" + type.Name, req);
        }

        public static void SendDocumentEvent(IdeDocumentEventRequest req, IdeDocumentEventType type)
        {
            NotifyEventAsync("ide/document/" + type.Name, req);
        }

        public static void SendProjectEvent(IdeProjectEventRequest req, IdeProjectEventType type)
        {
            NotifyEventAsync("ide/project/" + type.Name, req);
        }

        public static void SendIdeStateChangeEvent(IdeStateChangeEventRequest req)
        {
            NotifyEventAsync("ide/idestatechange", req);
        }

        public static void SendCodeElementEvent(IdeCodeElementEventRequest req, IdeCodeElementEventType type)
        {
            NotifyEventAsync("ide/codeelement/" + type.Name, req);
        }

        private static void CheckInit()
        {
            if (mBaseAddress == null)
            {
                throw new InvalidOperationException("Not initialized");
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or see when it finishes. Several posts
        /// can be in flight at once, and the service may receive them out of order; Timestamp shows
        /// send order.
        /// </summary>
        private async static void NotifyEventAsync(string relPath, IdeEventRequest req)
        {
            if (mBaseAddress != null)
            {
                // These four assignments overwrite whatever the caller put in the request.
                req.SessionId = Process.GetCurrentProcess().Id.ToString();
                req.AppName = "Microsoft Visual Studio";
                req.AppVersion = "11";
                req.Timestamp = DateTime.UtcNow;

                var uriBuilder = new UriBuilder(mBaseAddress);
        
                // Setting Path replaces the builder's path, so "ide/find" gives the base address
                // followed by "/ide/find".
                uriBuilder.Path = relPath;
                string uri = uriBuilder.ToString();

                try
                {
                    var response = await mClient.PostAsJsonAsync(uri, req);
                    // On a non-success status the response body is logged, or the status code name
                    // when there is no content.
                    if (!response.IsSuccessStatusCode)
                    {
                        string error;
                        if (response.Content != null)
                        {
                            error = await response.Content.ReadAsStringAsync();
                        }
                        else
                        {
                            error = response.StatusCode.ToString();
                        }

                        VisualStudioTracer.WriteError(string.Format("Error while sending event of type '{0}'. Error: {1}", relPath, error));
                    }
                }
                catch (Exception ex)
                {
                    VisualStudioTracer.WriteError(string.Format("Error while sending event of type '{0}'.", relPath), ex);
                }
            }
        }
    }
}
