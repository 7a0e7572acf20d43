using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Read-only list of content types ordered by quality, highest first; equal qualities keep the
    /// order they were given in (as an HTTP Accept header is read).
    /// </summary>
    public class RestContentTypeCollection : ReadOnlyCollection<RestContentType>
    {
        /// <summary>
        /// Parses a comma separated list, e.g. "application/xml, application/json;q=0.5".
        /// </summary>
        public RestContentTypeCollection(string contentTypes)
            : this((IList<string>)contentTypes.Split(','))
        {
        }

        /// <summary>
        /// Parses one content type per item (e.g. HttpRequest.AcceptTypes); empty items are skipped.
        /// </summary>
        public RestContentTypeCollection(IList<string> contentTypes)
            : this(contentTypes.Where(ct => !string.IsNullOrEmpty(ct) && ct.Trim().Length > 0)
                               .Select(ct => new RestContentType(ct)))
        {
        }

        public RestContentTypeCollection(IEnumerable<RestContentType> contentTypes)
            : base(contentTypes.OrderByDescending(ct => ct.Q).ToList())
        {
        }

        /// <summary>
        /// Content types acceptable to both lists. Each pair that matches gives the more specific
        /// type, with the product of both qualities; its parent is the side that carries a charset
        /// (this side when both or neither do). A type already taken is not repeated.
        /// </summary>
        public RestContentTypeCollection IntersectWith(RestContentTypeCollection other)
        {
            var result = new List<RestContentType>();
            foreach (RestContentType mine in this)
            {
                foreach (RestContentType theirs in other)
                {
                    if (!mine.Matches(theirs))
                    {
                        continue;
                    }
                    var type = mine.Type ?? theirs.Type;
                    var subType = mine.SubType ?? theirs.SubType;
                    // The first pair found for a type has the highest quality, as both lists are
                    // ordered by it.
                    if (result.Any(ct => ct.Type == type && ct.SubType == subType))
                    {
                        continue;
                    }
                    var parent = (mine.CharSet == null && theirs.CharSet != null) ? theirs : mine;
                    result.Add(new RestContentType(type, subType, parent, mine.Q * theirs.Q));
                }
            }
            return new RestContentTypeCollection(result);
        }

        /// <summary>
        /// Header form: the types joined by ", ".
        /// </summary>
        public override string ToString()
        {
            return string.Join(", ", this.Select(ct => ct.ToString()).ToArray());
        }
    }
}
