using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Svc;

namespace Weltetra.WSFramework.Svc
{
    /// <summary>
    /// Rest select options for combobox.
    /// </summary>
    public class RestSelectOptions:RestEntity, IRestData
    {
        private string _DisplayName;

        /// <summary>
        /// Text of the item (select option)
        /// </summary>
        public string DisplayName
        {
            get { return _DisplayName; }
            // Any assignment, even null, marks DisplayName for serialization under the
            // XmlSerializer "Specified" convention. IdSpecified has no such link and keeps
            // whatever is set directly.
            set { _DisplayName = value; DisplayNameSpecified = true; }
        }

        /// <summary>
        /// Serialize flag, determines, whether DisplayName is serialized
        /// </summary>
        public bool DisplayNameSpecified { get; set; }

        /// <summary>
        /// Serialize flag, determines, whether Id is serialized
        /// </summary>
        public bool IdSpecified { get; set; }
    }
}
