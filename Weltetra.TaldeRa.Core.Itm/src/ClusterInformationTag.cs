namespace Weltetra.TaldeRa.Core.Itm
{
    using ITMaintenance.Driver;
    using ITMaintenance.Driver.InformationTags;
    
    /// <summary>
        /// ClusterInformation Information tag to serialize and store ClusterInformation into knowledge base
    /// </summary>
    public class ClusterInformationTag : ASTElementInformationTag
    {
        #region RDF Constants

        /// <summary>
        /// RDF Type
        /// </summary>
        public const string RDFType = "http://taldera.dordelix.stuba.sk/ITM/core#ClusterInformationTag";

        /// <summary>
        /// RDF Body type
        /// </summary>
        public const string RDFBodyType = "http://taldera.dordelix.stuba.sk/ITM/core#ClusterInformationTagBody";

        /// <summary>
        /// ClusterId RDF Attribute
        /// </summary>
        public const string RDFClusterId = "http://taldera.dordelix.stuba.sk/ITM/core#ClusterIdAttribute";

        /// <summary>
        /// ClusterCenterDistApprox RDF Attribute
        /// </summary>
        public const string RDFClusterCenterDistApprox = "http://taldera.dordelix.stuba.sk/ITM/core#ClusterCenterDistApproxAttribute";

        #endregion

        /// <summary>
        /// ClusterId has no range check. Its default is zero, so a tag never given a cluster cannot
        /// be told apart from one in cluster 0.
        /// </summary>
        int clusterId;

        /// <summary>
        /// The distance is stored as given, with no check against negative or NaN values.
        /// </summary>
        float clusterCenterDistApprox;

        string bodyUri = string.Empty;

        /// <summary>
        /// Represents the corresponding type name for ClusterInformationTag class type with namespace assigned.
        /// </summary>
        /// <remarks>
        /// The use of this property is a good candidate to optimize <see cref="InformationTagAttribute.Types"/> property custom attribute.
        /// </remarks>
        public static readonly string TypeWithNamespace = NamespaceResolver.ApplyNamespace(RDFType);

        /// <summary>
        /// Initializes a new instance of the ClusterInformationTag class.
        /// </summary>
        public ClusterInformationTag()
        {
            // This computes the same namespaced type as TypeWithNamespace.
            Type = NamespaceResolver.ApplyNamespace(RDFType);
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
                // Null becomes an empty string, so BodyUri never returns null and equality
                // compares strings only.
                if (value == null)
                {
                    value = string.Empty;
                }

                this.bodyUri = value;
            }
        }

        /// <summary>
        /// Gets or sets the Cluster identifier.
        /// </summary>
        public int ClusterId
        {
            get
            {
                return this.clusterId;
            }

            set
            {
                this.clusterId = value;
            }
        }

        /// <summary>
                /// Gets or sets the approximate value of distance to the cluster center.
        /// </summary>
        public float ClusterCenterDistApprox
        {
            get
            {
                return this.clusterCenterDistApprox;
            }

            set
            {
                this.clusterCenterDistApprox = value;
            }
        }

        #region Equals & Operators

        /// <summary>
        /// Equals operator
        /// </summary>
        /// <param name="first">first value to compare</param>
        /// <param name="second">second value to compare</param>
        /// <returns>true if equals, false otherwise</returns>
        public static bool operator ==(ClusterInformationTag first, ClusterInformationTag second)
        {
                        // The same instance or two nulls count as equal. A tag with a NaN distance
                        // equals only itself, because NaN never equals NaN below.
                        if (object.ReferenceEquals(first, second))
                        {
                            return true;
                        }

                        // object.Equals is used instead of == so the null check does not recurse
                        // into this operator.
                        if (object.Equals(first, null) || object.Equals(second, null))
                        {
                            return false;
                        }

            // The casts select the base class comparison. The distance is compared exactly, so two
            // approximations that differ slightly make the tags unequal.
            if ((ASTElementInformationTag)first == (ASTElementInformationTag)second
                && first.BodyUri == second.BodyUri
                && first.ClusterId == second.ClusterId
                && first.ClusterCenterDistApprox == second.ClusterCenterDistApprox)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Differ operator
        /// </summary>
        /// <param name="first">first value to compare</param>
        /// <param name="second">second value to compare</param>
        /// <returns>true if differ, false otherwise</returns>
        public static bool operator !=(ClusterInformationTag first, ClusterInformationTag second)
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
            // Null or an object of another type gives false without reaching the operator.
            return obj is ClusterInformationTag && this == (ClusterInformationTag)obj;
        }
        #endregion
    }
}
