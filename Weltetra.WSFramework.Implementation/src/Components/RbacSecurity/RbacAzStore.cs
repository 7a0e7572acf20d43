/*
 * Loads a role/claim authorization store from an XML file, checks it against a schema embedded in
 * the assembly, and answers which claims a role or a set of roles owns and which roles own a
 * claim. Every public query calls EnsureLoad first. EnsureLoad parses the file once under a lock
 * and publishes the result through the volatile mClaims field, so later calls read the cached
 * dictionary without locking. Claims are linked to their child claims and to roles in separate
 * passes, after all claims exist, so a reference to an unknown claim fails the whole load. The XML
 * classes at the end only describe the file's shape for XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Xml.Schema;
using System.Reflection;
using System.Collections.ObjectModel;

using Weltetra.WSFramework.Interface;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.BaseInterfaces;
using Weltetra.WSFramework.Svc.Rest;


namespace Weltetra.WSFramework.Components.RbacSecurity
{
    [Component]
    public class RbacAzStore : BaseComponentService, IRbacAzStore
    {
        /// <summary>
        /// Null until the first successful load. It is checked both outside and inside the lock in
        /// EnsureLoad, and it is volatile so that a thread that sees it non-null also sees the
        /// fully built dictionary.
        /// </summary>
        private volatile Dictionary<string, RbacClaim> mClaims;
        /// <summary>
        /// Role ids in file order; set before mClaims is published, so a reader that sees mClaims
        /// sees it too.
        /// </summary>
        private ReadOnlyCollection<string> mRoles;
        /// <summary>
        /// Absolute path of the store file, resolved once in the constructor. The file is read only
        /// on the first query, so a missing or invalid file shows up then, not at construction.
        /// </summary>
        private string mFile;
        private object mSync = new object();

        /// <summary>
        /// Takes the path from the RbacAzStore settings; an empty setting makes the other
        /// constructor throw ArgumentNullException.
        /// </summary>
        public RbacAzStore()
            : this(GetDefaultStoreFile())
        {
        }

        public RbacAzStore(string file)
        {
            if (string.IsNullOrEmpty(file))
            {
                throw new ArgumentNullException("file");
            }

            mFile = PathHelper.GetAbsolutePath(file);
        }

        /// <summary>
        /// Throws KeyNotFoundException when the claim id is not in the store, rather than returning
        /// false; ownership itself is decided by RbacClaim.BelongsTo.
        /// </summary>
        public bool GetClaimOwnership(string claim, string role)
        {
            return GetClaim(claim).BelongsTo(role);
        }

        public bool GetClaimOwnership(string claim, IEnumerable<string> roles)
        {
            return GetClaim(claim).BelongsTo(roles);
        }

        /// <summary>
        /// Scans every loaded claim and collects the ids of those whose BelongsTo accepts the role.
        /// An unknown role gives an empty list, while a null or empty role throws.
        /// </summary>
        public IList<string> GetClaims(string role)
        {
            if (string.IsNullOrEmpty(role))
            {
                throw new ArgumentNullException("role");
            }

            EnsureLoad();
            var result = new List<string>();
            foreach (var claim in mClaims.Values)
            {
                if (claim.BelongsTo(role))
                {
                    result.Add(claim.Id);
                }
            }
            return result;
        }

        /// <summary>
        /// Same scan as the single-role overload; a null sequence throws, and an empty one is
        /// passed to BelongsTo as it is.
        /// </summary>
        public IList<string> GetClaims(IEnumerable<string> roles)
        {
            if (null == roles)
            {
                throw new ArgumentNullException("roles");
            }

            EnsureLoad();
            var result = new List<string>();
            foreach (var claim in mClaims.Values)
            {
                if (claim.BelongsTo(roles))
                {
                    result.Add(claim.Id);
                }
            }
            return result;
        }

        public ReadOnlyCollection<string> GetClaimRoles(string claim)
        {
            return GetClaim(claim).Roles;
        }

        /// <summary>
        /// All roles of the store. The store maps roles to claims only; which of them a user holds
        /// is asked of the user's principal (RbacPrincipal).
        /// </summary>
        public ReadOnlyCollection<string> GetRoles()
        {
            EnsureLoad();
            return mRoles;
        }

        /// <summary>
        /// Any exception while loading propagates and leaves mClaims null, so the next call retries
        /// the whole load from the file.
        /// </summary>
        private void EnsureLoad()
        {
            if (null == mClaims)
            {
                lock (mSync)
                {
                    if (null == mClaims)
                    {
                        var claims = new Dictionary<string, RbacClaim>();
                        var xmlreaderSettings = new XmlReaderSettings();
                        xmlreaderSettings.ValidationType = ValidationType.Schema;
                        xmlreaderSettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                        // Throwing from the handler aborts deserialization on any schema error,
                        // and, with ReportValidationWarnings set, on warnings too.
                        xmlreaderSettings.ValidationEventHandler += (sender, e) => { throw e.Exception; };
                        xmlreaderSettings.Schemas.Add(LoadAuthStoreXsd());
                        xmlreaderSettings.CloseInput = true;

                        RbacAzStoreXml rbac;
                        using (var xmlReader = XmlReader.Create(mFile, xmlreaderSettings))
                        {
                            var xs = new XmlSerializer(typeof(RbacAzStoreXml));
                            rbac = (RbacAzStoreXml)xs.Deserialize(xmlReader);
                        }

                        // The first pass creates one RbacClaim per id so that child references in
                        // the second pass can point forward in the file; a repeated id makes
                        // Dictionary.Add throw.
                        foreach (var rbacClaimXml in rbac.Claims)
                        {
                            claims.Add(rbacClaimXml.Id, new RbacClaim(rbacClaimXml.Id));
                        }

                        foreach (var rbacClaimXml in rbac.Claims)
                        {
                            var claim = claims[rbacClaimXml.Id];
                            foreach (var childClaimId in rbacClaimXml.Childrens)
                            {
                                RbacClaim childClaim;
                                if (!claims.TryGetValue(childClaimId, out childClaim))
                                {
                                    throw new KeyNotFoundException(string.Format("Child claim '{0}' specified in '{1}' doesn't exists", childClaimId, rbacClaimXml.Id));
                                }

                                claim.AddChildClaim(childClaim);
                            }
                        }

                        // Roles attach to claims by id; a role that names a claim not declared in
                        // the file throws KeyNotFoundException from the indexer.
                        foreach (var rbacRoleXml in rbac.Roles)
                        {
                            foreach (var claimName in rbacRoleXml.Claims)
                            {
                                claims[claimName].AddRole(rbacRoleXml.Id);
                            }
                        }

                        mRoles = rbac.Roles.ConvertAll(r => r.Id).AsReadOnly();
                        mClaims = claims;
                    }
                }
            }
        }

        /// <summary>
        /// The schema is an embedded resource named after the namespace of RbacAzStoreXml plus
        /// ".AzStore.xsd", looked up in the assembly that holds this code.
        /// </summary>
        private static XmlSchema LoadAuthStoreXsd()
        {
            string ns = string.Format("{0}.AzStore.xsd", typeof(RbacAzStoreXml).Namespace);
            using (var xsd = Assembly.GetExecutingAssembly().GetManifestResourceStream(ns))
            {
                if (null == xsd)
                {
                    throw new FileNotFoundException(string.Format("Embended resource '{0}' doesn't exists", ns));
                }

                return XmlSchema.Read(xsd, null);
            }
        }

        private RbacClaim GetClaim(string claimId)
        {
            RbacClaim claim = TryGetClaim(claimId);
            if (null == claim)
            {
                throw new KeyNotFoundException(string.Format("Claim '{0}' doesn't exists in AzStore", claimId));
            }

            return claim;
        }

        /// <summary>
        /// Returns null for an unknown id but throws on a null or empty one; GetClaim turns the
        /// null into KeyNotFoundException.
        /// </summary>
        private RbacClaim TryGetClaim(string claimId)
        {
            if (string.IsNullOrEmpty(claimId))
            {
                throw new ArgumentNullException("claimId");
            }

            EnsureLoad();
            RbacClaim claim;
            mClaims.TryGetValue(claimId, out claim);
            return claim;
        }

        private static string GetDefaultStoreFile()
        {
            return RbacAzStoreSettings.Default.AzStore;
        }
    }

    /// <summary>
    /// Serializer shape of one claim: its id as an attribute and one repeated "child" element per
    /// child claim id.
    /// </summary>
    [XmlType(TypeName = "claim")]
    public class RbacClaimXml
    {
        [XmlAttribute("id")]
        public string Id
        {
            get;
            set;
        }

        [XmlElement(ElementName = "child")]
        public List<string> Childrens
        {
            get;
            set;
        }

        public override string ToString()
        {
            return Id;
        }
    }

    /// <summary>
    /// Serializer shape of one role: its id attribute and the ids of the claims it owns, which must
    /// match claim ids in the same file.
    /// </summary>
    [XmlType(TypeName = "role")]
    public class RbacRoleXml
    {
        [XmlAttribute("id")]
        public string Id
        {
            get;
            set;
        }

        [XmlElement(ElementName = "claim")]
        public List<string> Claims
        {
            get;
            set;
        }

        public override string ToString()
        {
            return Id;
        }
    }

    [XmlType(TypeName = "azStore")]
    public class RbacAzStoreXml
    {
        [XmlArray(ElementName = "claims")]
        public List<RbacClaimXml> Claims
        {
            get;
            set;
        }

        [XmlArray(ElementName = "roles")]
        public List<RbacRoleXml> Roles
        {
            get;
            set;
        }
    }
}
