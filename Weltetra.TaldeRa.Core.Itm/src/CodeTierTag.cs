namespace Weltetra.TaldeRa.Core.Itm
{
    using ITMaintenance.Driver;
    using ITMaintenance.Driver.InformationTags;

    /// <summary>
    /// Dummy Information tag for tagging code tier rates
    /// </summary>
    public class CodeTierTag : ASTElementInformationTag
    {
        #region RDF Constants

        /// <summary>
        /// RDF Type
        /// </summary>
        public const string RDFType = "http://taldera.dordelix.stuba.sk/ITM/core#CodeTierTag";

        /// <summary>
        /// RDF Body type
        /// </summary>
        public const string RDFBodyType = "http://taldera.dordelix.stuba.sk/ITM/core#CodeTierTagBody";

        /// <summary>
        /// Application tier RDF Attribute
        /// </summary>
        public const string RDFAppRate = "http://taldera.dordelix.stuba.sk/ITM/core#AppRateAttribute";

        /// <summary>
        /// Problem tier RDF Attribute
        /// </summary>
        public const string RDFPrlRate = "http://taldera.dordelix.stuba.sk/ITM/core#PrlRateAttribute";

        /// <summary>
        /// Database tier RDF Attribute
        /// </summary>
        public const string RDFDbRate = "http://taldera.dordelix.stuba.sk/ITM/core#DbRateAttribute";

        #endregion

        /// <summary>
        /// The rates have no range check. Any float, including negative values and NaN, is stored
        /// as given.
        /// </summary>
        float appRate;

        float prlRate;

        float dbRate;

        string bodyUri = string.Empty;

        /// <summary>
        /// Represents the corresponding type name for CodeTierTag class type with namespace assigned.
        /// </summary>
        /// <remarks>
        /// The use of this property is a good candidate to optimize <see cref="InformationTagAttribute.Types"/> property custom attribute.
        /// </remarks>
        public static readonly string TypeWithNamespace = NamespaceResolver.ApplyNamespace(RDFType);

        /// <summary>
        /// Initializes a new instance of the CodeTierTag class.
        /// </summary>
        public CodeTierTag()
        {
            // The static TypeWithNamespace is initialized before any instance is built, so this
            // gives the same value as NamespaceResolver.ApplyNamespace(RDFType).
            Type = TypeWithNamespace;
        }

        /// <summary>
        /// Gets or sets the URI of information tag body.
        /// </summary>
        public string BodyUri
        {
            get
            {
                return this.bodyUri;
            }

            set
            {
                // Null is stored as an empty string, so BodyUri never returns null and the
                // comparison below never sees null.
                if (value == null)
                {
                    value = string.Empty;
                }

                this.bodyUri = value;
            }
        }

        /// <summary>
        /// Gets or sets the application tier rate.
        /// The rate represents how much the code element is related to application tier.
        /// </summary>
        public float AppRate
        {
            get
            {
                return this.appRate;
            }

            set
            {
                this.appRate = value;
            }
        }

        /// <summary>
        /// Gets or sets the problem tier rate.
        /// The rate represents how much the code element is related to problem tier.
        /// </summary>
        public float PrlRate
        {
            get
            {
                return this.prlRate;
            }

            set
            {
                this.prlRate = value;
            }
        }

        /// <summary>
        /// Gets or sets the database tier rate.
        /// The rate represents how much the code element is related to database tier.
        /// </summary>
        public float DbRate
        {
            get
            {
                return this.dbRate;
            }

            set
            {
                this.dbRate = value;
            }
        }

        #region Equals & Operators

        /// <summary>
        /// Equals operator
        /// </summary>
        /// <param name="first">first value to compare</param>
        /// <param name="second">second value to compare</param>
        /// <returns>true if equals, false otherwise</returns>
        public static bool operator ==(CodeTierTag first, CodeTierTag second)
        {
                        // The same instance or two nulls count as equal. This is also the only way
                        // a tag holding a NaN rate equals anything, because NaN never equals NaN
                        // in the rate checks below.
                        if (object.ReferenceEquals(first, second))
                        {
                                return true;
                        }

                        // object.Equals avoids calling this operator again, which would recurse.
                        if (object.Equals(first, null) || object.Equals(second, null))
                        {
                                return false;
                        }

            // The rates are compared exactly, with no tolerance. A rate computed in two ways that
            // differ only in the last bit makes the tags unequal.
            return (ASTElementInformationTag)first == (ASTElementInformationTag)second
                && first.BodyUri == second.BodyUri
                && first.AppRate == second.AppRate
                && first.PrlRate == second.PrlRate
                && first.DbRate == second.DbRate;
        }

        /// <summary>
        /// Differ operator
        /// </summary>
        /// <param name="first">first value to compare</param>
        /// <param name="second">second value to compare</param>
        /// <returns>true if differ, false otherwise</returns>
        public static bool operator !=(CodeTierTag first, CodeTierTag second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Equals method
        /// </summary>
        /// <param name="obj">object to compare</param>
        /// <returns>true if equals, false otherwise</returns>
        public override bool Equals(object obj)
        {
            // Only CodeTierTag instances can match. Null or any other type gives false before the
            // operator is reached.
            return obj is CodeTierTag && this == (CodeTierTag)obj;
        }
        #endregion
    }
}
