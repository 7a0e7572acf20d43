using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace Weltetra.WSFramework.Components.RbacSecurity
{
    /// <summary>
    /// Claim in role space holding a set of roles, including roles inherited from its ancestors.
    /// </summary>
    class RbacClaim
    {
        private ReadOnlyCollection<String> mReadOnlyRoles;
        private HashSet<string> mRoles;
        private List<RbacClaim> mChildrens;

        #region Public members

        /// <summary>
        /// Gets globally unique identifier in role space.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public String Id
        {
            get;
            private set;
        }

        /// <remarks>
        /// <para>
        /// Resulting set includes roles inherited from all ancestors (parent and their parents)
        /// of this claim.
        /// </para>
        /// <para>
        /// Once this claim is constructed there is no relevant way how to modify or extend
        /// roles belongs to this claim. Therefore this property returns collection
        /// that voluntarily does not provide any operations for changing collection.
        /// </para>
        /// </remarks>
        public System.Collections.ObjectModel.ReadOnlyCollection<String> Roles
        {
            get
            {
                if (mReadOnlyRoles == null)
                {
                    // The snapshot is cached until AddRole clears it. Its order follows the hash
                    // set and is not defined.
                    mReadOnlyRoles = mRoles != null
                        ? new ReadOnlyCollection<String>(mRoles.ToList())
                        : new ReadOnlyCollection<String>(new String[0]);
                }

                return mReadOnlyRoles;
            }
        }

        #endregion // Public members

        internal RbacClaim(string id)
        {
            Id = id;
        }

        #region Construction

        /// <summary>
        /// Determines whether current claim represents given <paramref name="role"/>.
        /// </summary>
        /// <remarks>
        /// <para>Result of this method is <c>true</c> if the <paramref name="role"/>
        /// is allocated by this claim or one of it ancestors</para>
        /// </remarks>
        /// <param name="role">The role.</param>
        /// <returns>
        ///   <c>true</c> if given <paramref name="role"/> is owned by this claim; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown when null or empty value is passed for <paramref name="role"/> argument.
        /// </exception>
        public bool BelongsTo(String role)
        {
            if (String.IsNullOrEmpty(role)) { throw new ArgumentNullException("role"); }

            // Roles are created on first add, so a claim with none has no set.
            if (mRoles == null) { return false; }

            return mRoles.Contains(role);
        }

        public bool BelongsTo(IEnumerable<String> roles)
        {
            if (roles == null) { throw new ArgumentNullException("roles"); }

            foreach (var role in roles)
            {
                // A null or empty element throws ArgumentNullException from the single-role
                // overload. An empty sequence returns false.
                if (BelongsTo(role)) { return true; }
            }

            return false;
        }

        internal void AddChildClaim(RbacClaim claim)
        {
            //check for circular reference
            var reversePath = new System.Collections.Generic.Stack<string>();
            reversePath.Push(this.Id);
            // This runs before any state changes, so a rejected child leaves both claims
            // untouched. Claims are matched by Id, not by reference, so a distinct object with
            // this Id among the child's descendants also counts as a cycle.
            claim.CheckCircularReference(this.Id, reversePath);

            if (mChildrens == null)
            {
                mChildrens = new List<RbacClaim>();
            }

            this.mChildrens.Add(claim);
            claim.OnRegisterParent(this);
        }

        internal void AddRole(string role)
        {
            if (mRoles == null)
            {
                mRoles = new System.Collections.Generic.HashSet<String>();
            }

            // A false result means the role is already present, which stops the recursion here.
            // Because cycles are rejected in AddChildClaim, propagation down the children always
            // terminates.
            if (mRoles.Add(role))//true if we added new role
            {
                // now publicly readonly role array should be recreated
                mReadOnlyRoles = null;

                // Roles added after children are attached still flow to every descendant.
                if (mChildrens != null)
                {
                    foreach (var child in mChildrens)
                    {
                        child.AddRole(role);
                    }
                }
            }
        }

        #endregion // Construction

        #region Override

        public override string ToString()
        {
            var builder = new StringBuilder("Claim='");
            builder.Append(Id).Append("'");
            if (mRoles != null)
            {
                builder.Append(" Roles = {");
                builder.Append(String.Join(",", mRoles));
                builder.Append('}');
            }

            return builder.ToString();
        }

        #endregion // Override

        #region Private methods

        private void CheckCircularReference(string claimId, Stack<string> path)
        {
            if (this.Id == claimId)
            {
                var builder = new StringBuilder("Found claim circular reference in authorization store. Path=(");
                // The stack enumerates newest first, so it is reversed to print from the root.
                // Adding B under A when B already has child A gives "Path=(A, B, A)".
                foreach (var pathItem in path.Reverse())
                {
                    builder.Append(pathItem).Append(", ");
                }
                builder.Append(Id).Append(")");
                throw new Exception(builder.ToString());
            }

            if (mChildrens != null)
            {
                // Only claims with children are pushed, and they are popped after their subtree,
                // so the path holds just the current chain.
                path.Push(this.Id);
                foreach (var child in mChildrens)
                {
                    child.CheckCircularReference(claimId, path);
                }
                path.Pop();
            }
        }

        private void OnRegisterParent(RbacClaim parent)
        {
            if (parent.mRoles == null || parent.mRoles.Count == 0) { return; }

            if (this.mRoles == null)
            {
                this.mRoles = new System.Collections.Generic.HashSet<string>();
            }

            //store roles from parent
            foreach (var parentRole in parent.mRoles)
            {
                // AddRole is used instead of a plain copy so these inherited roles also reach this
                // claim's own descendants.
                this.AddRole(parentRole);
            }
        }

        #endregion // Private methods
    }
}
