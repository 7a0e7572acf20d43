/*
 * A completion entry labelled 'ID' whose insertion text and description are computed in the
 * getters instead of being stored, so every read of InsertionText asks TagCommentHelper for a new
 * tag ID string. Both setters ignore assigned values, so these two properties always come from the
 * getters.
 */
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
using Microsoft.VisualStudio.Language.Intellisense;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    public class IdCompletion : Completion
    {
        public override string InsertionText
        {
            get
            {
                return TagCommentHelper.CreateTagIdString(false);
            }
            set
            {
                //Do nothing.
            }
        }

        public override string Description
        {
            get
            {
                return string.Format("Tag ID - place this at the end of your tag.\n\nFormat:\n'{0} <user name> <current date and time in UTC>'\n\nNote:\nAlternatively press type the '{1}' character anywhere after the tag type specifier (after the tag token).", '|', '|');
            }
            set
            {
                //Do nothing.
            }
        }

        public IdCompletion()
            : base("ID", null, null, null, null)
        { }
    }
}
