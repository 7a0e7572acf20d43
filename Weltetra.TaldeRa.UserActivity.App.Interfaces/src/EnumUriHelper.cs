/*
 * Builds identifier URIs for enumeration values carried in events. Each URI is a fixed base URI,
 * then a category path, then the encoded value as the fragment. The state-change, look-in and
 * pattern-syntax kinds also add an IDE name segment to the path, "vs" by default, so the same
 * value under different IDE names gives different URIs. Both the IDE name and the value are
 * URL-encoded first, so spaces and reserved characters cannot break the path or the fragment.
 */
namespace Weltetra.TaldeRa.UserActivity.App.Interfaces
{
    using System.Web;

    using Weltetra.TaldeRa.Core;

    using System.Diagnostics.CodeAnalysis;

    public class EnumUriHelper
    {
        private static readonly string BaseUri = "http://activity.example/useractivity/enum";

        public static string GetRcsServerTypeUri(string type)
        {
            // HttpUtility.UrlEncode turns a space into "+", so "Entire Solution" becomes the
            // fragment "#Entire+Solution", while "tfs" passes through as "#tfs".
            type = HttpUtility.UrlEncode(type);
            return PathHelper.CombineUrl(BaseUri, "rcsserver/type") + "#" + type;
        }
    
        public static string GetCodeElementTypeUri(string type)
        {
            type = HttpUtility.UrlEncode(type);
            return PathHelper.CombineUrl(BaseUri, "idecodeelementevent/codeelementtype") + "#" + type;
        }

        public static string GetIdeStateChangeUri(
            string type,
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Optional argument")]
            string ideName = "vs")
        {
            ideName = HttpUtility.UrlEncode(ideName);
            type = HttpUtility.UrlEncode(type);
            // The inner CombineUrl joins the category with the IDE name first, and the result is
            // then joined onto the base, so the IDE name is always the last path segment before
            // the fragment.
            return PathHelper.CombineUrl(BaseUri, PathHelper.CombineUrl("idestatechangeevent/statetype", ideName)) + "#" + type;
        }

        public static string GetLookinTypeUri(
            string type,
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Optional argument")]
            string ideName = "vs")
        {
            ideName = HttpUtility.UrlEncode(ideName);
            type = HttpUtility.UrlEncode(type);
            return PathHelper.CombineUrl(BaseUri, PathHelper.CombineUrl("idefindevent/lookintype", ideName)) + "#" + type;
        }

        public static string GetPatternSyntaxTypeUri(
            string type,
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Optional argument")]
            string ideName = "vs")
        {
            ideName = HttpUtility.UrlEncode(ideName);
            type = HttpUtility.UrlEncode(type);
            return PathHelper.CombineUrl(BaseUri, PathHelper.CombineUrl("idefindevent/patternsyntaxtype", ideName)) + "#" + type;
        }
    }
    
}
