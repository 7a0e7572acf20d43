using ITMaintenance.Driver;
using ITMaintenance.Driver.InformationTags;

namespace Weltetra.TaldeRa.Core.Itm
{
    /// <summary>
    ///     Information tag for code smells.
    /// </summary>
    public class SmellInformationTag : ASTElementInformationTag
    {
        #region attributes

        /// <summary>
        ///     The RDF type.
        /// </summary>
        public const string RDFType = "http://taldera.dordelix.stuba.sk/ITM/core#SmellInformationTag";

        /// <summary>
        ///     The RDF body type.
        /// </summary>
        public const string RDFBodyType = "http://taldera.dordelix.stuba.sk/ITM/core#SmellInformationTagBody";

        /// <summary>
        ///     The RDF rule.
        /// </summary>
        public const string RDFRule = "http://taldera.dordelix.stuba.sk/ITM/core#RuleAttribute";

        /// <summary>
        ///     The RDF external info.
        /// </summary>
        public const string RDFExternalInfo = "http://taldera.dordelix.stuba.sk/ITM/core#ExternalInfoAttribute";

        /// <summary>
        ///     The RDF message.
        /// </summary>
        public const string RDFMessage = "http://taldera.dordelix.stuba.sk/ITM/core#MessageAttribute";

        /// <summary>
        ///     The type with namespace.
        /// </summary>
        public static readonly string TypeWithNamespace = NamespaceResolver.ApplyNamespace(RDFType);

        /// <summary>
        /// Every field starts as an empty string, so a new tag's getters never return null.
        /// </summary>
        private string bodyUri = string.Empty;
        private string rule = string.Empty;
        private string externalInfo = string.Empty;
        private string message = string.Empty;
        #endregion

        #region constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="SmellInformationTag" /> class.
        /// </summary>
        public SmellInformationTag()
        {
            // This matches TypeWithNamespace, so every new tag starts with the smell tag type.
            Type = NamespaceResolver.ApplyNamespace(RDFType);
        }

        #endregion

        #region properties

        /// <summary>
        ///     Gets or sets the body URI.
        /// </summary>
        public string BodyUri
        {
            get
            {
                return bodyUri;
            }
            set
            {
                // Null is stored as an empty string, so BodyUri is never null.
                if (value == null)
                {
                    value = string.Empty;
                }

                bodyUri = value;
            }
        }

        /// <summary>
        ///     Gets or sets the rule.
        /// </summary>
        public string Rule
        {
            get
            {
                return rule;
            }
            set
            {
                // Unlike BodyUri, null is stored as given, and equality treats null and an empty
                // rule as different.
                rule = value;
            }
        }

        /// <summary>
        ///     Gets or sets the external info.
        /// </summary>
        public string ExternalInfo
        {
            get
            {
                return externalInfo;
            }
            set
            {
                // Null is kept as given, and equality treats it as different from an empty string.
                externalInfo = value;
            }
        }

        /// <summary>
        ///     Gets or sets the message.
        /// </summary>
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                // Null is kept as given, and equality treats it as different from an empty string.
                message = value;
            }
        }
        #endregion

        #region operators

        /// <summary>
        ///     Equality operator
        /// </summary>
        /// <param name="first">first object</param>
        /// <param name="second">second object</param>
        /// <returns>true, if objects are equal</returns>
        public static bool operator ==(SmellInformationTag first, SmellInformationTag second)
        {
            // This also covers both operands being null, which count as equal.
            if (ReferenceEquals(first, second))
            {
                return true;
            }

            // The static object.Equals is used because == here would re-enter this operator.
            if (Equals(first, null) || Equals(second, null))
            {
                return false;
            }

            // The cast makes this comparison resolve against ASTElementInformationTag instead of
            // this operator, which would otherwise call itself; it checks the base tag state
            // before the smell-specific fields.
            if (first == (ASTElementInformationTag)second && first.BodyUri == second.BodyUri
                && string.Equals(first.Rule, second.Rule) && string.Equals(first.ExternalInfo, second.ExternalInfo)
                && string.Equals(first.Message, second.Message))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Negation operator
        /// </summary>
        /// <param name="first">first object</param>
        /// <param name="second">second object</param>
        /// <returns>true, if objects are not equal</returns>
        public static bool operator !=(SmellInformationTag first, SmellInformationTag second)
        {
            return !(first == second);
        }

        #endregion

        #region methods

        /// <summary>
        ///     Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        ///     <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise,
        ///     <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The type check rejects null and other types before the cast, so the operator never
            // receives a null from here.
            return obj is SmellInformationTag && this == (SmellInformationTag)obj;
        }
        #endregion
    }
}
