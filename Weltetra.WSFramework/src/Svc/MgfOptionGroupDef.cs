/*
 * Describes option groups as plain data. A named group lists the types of its required and
 * optional single properties, and its required and optional collection properties. Each collection
 * property carries read, insert, update and delete flags. Nothing here checks or applies these
 * rules; the objects only hold what their constructors are given.
 */
namespace Weltetra.WSFramework.Svc
{
    using System;

    public class MgfCollectionPropertypDef
    {
        public Type Property { get; set; }

        public bool AllowRead;

        public bool AllowInsert;

        public bool AllowUpdate;

        public bool AllowDelete;

        /// <summary>
        /// Stores the arguments unchanged and checks none of them, so a null type stays null.
        /// </summary>
        public MgfCollectionPropertypDef(Type property, bool allowRead, bool allowInsert, bool allowUpdate, bool allowDellete)
        {
            this.Property = property;
            this.AllowRead = allowRead;
            this.AllowInsert = allowInsert;
            this.AllowUpdate = allowUpdate;
            this.AllowDelete = allowDellete;
        }
    }

    public class MgfOptionGroupDef
    {
        /// <summary>
        /// Leaves every property null until it is set by hand.
        /// </summary>
        public MgfOptionGroupDef()
        {
        }

        public string GroupName { get; set; }

        public Type[] RequiredProperties { get; set; }

        public Type[] OptionalProperties { get; set; }

        public MgfCollectionPropertypDef[] RequiredCollectionProperties { get; set; }

        public MgfCollectionPropertypDef[] OptionalCollectionProperties { get; set; }

        /// <summary>
        /// The two collection arrays stay null with this constructor; the five-argument overload
        /// calls it first and then sets them.
        /// </summary>
        public MgfOptionGroupDef(string gN, Type[] ReqP, Type[] OptP)
        {
            this.GroupName = gN;
            this.RequiredProperties = ReqP;
            this.OptionalProperties = OptP;
        }

        public MgfOptionGroupDef(string gN, Type[] ReqP, Type[] OptP, MgfCollectionPropertypDef[] ReqColP, MgfCollectionPropertypDef[] OptColP ) : this(gN, ReqP, OptP)
        {
            this.RequiredCollectionProperties = ReqColP;
            this.OptionalCollectionProperties = OptColP;
        }
    }
}
