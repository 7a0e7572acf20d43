/*
 * Base types for REST data objects that carry a self link and tie into the current transaction
 * context. Each Prepare method first sets up the context and then copies this object into a
 * CommonEntity subclass. For create and update it also applies const values and runs the entity's
 * before-hook, so the caller gets a target ready to store. RestEntity adds Id and Version, each
 * with a flag recording whether its setter has run.
 */
namespace Weltetra.WSFramework.Svc
{
    using System;
    using System.Collections.Generic;
    using Weltetra.WSFramework.Attributes;
    using Weltetra.WSFramework.Entity;
    using Weltetra.WSFramework.Interface;
    using Weltetra.WSFramework.Interface.Entity;
    using Weltetra.WSFramework.Transaction;
    using Newtonsoft.Json;
    using System.Xml.Serialization;

    public abstract class RestEntityBase : CommonEntityBase, IRestEntityBase, IRestData
    {
        public abstract int? Id { get; set; }

        public List<RestLink> LinkList { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public List<RestSelectOptions> NlStateIdOptions { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string HtmlPermissions { get; set; }

        /// <summary>
        /// Appends a link built from the service type and the Id followed by the literal text
        /// (UrlExtension), and creates the list on first use. With Id 42 the path part is
        /// 42(UrlExtension); a null Id gives just (UrlExtension). Each call adds another entry, so
        /// calling twice gives two equal links.
        /// </summary>
        public void CreateSelfLink(Type serviceType)
        {
            if (this.LinkList == null)
            {
                this.LinkList = new List<RestLink>();
            }

            this.LinkList.Add(new RestLink(serviceType, string.Format("{0}(UrlExtension)", this.Id)));
        }

        /// <summary>
        /// Lets the current context's transaction service initialise from this entity, then
        /// switches to a new ticket; InitContext does the same without the new ticket.
        /// </summary>
        public virtual void InitTransaction()
        {
            WSTransactionContext tx = WSTransactionContext.GetTransactionContextInternal();
            tx.TransactionService.Init(this);
            tx.UseNewTicket();
        }

        public virtual void InitContext()
        {
            WSTransactionContext tx = WSTransactionContext.GetTransactionContextInternal();
            tx.TransactionService.Init(this);
        }

        /// <summary>
        /// Order matters: the context is set up before the copy, and const values are applied
        /// before BeforeCreate runs on the copy.
        /// </summary>
        public virtual T PrepareCreate<I, T>() where T : CommonEntity, new()
        {
            this.InitTransaction();
            T target = this.Copy<I, T>();
            target.ApplyConstValues();
            target.BeforeCreate();
            return target;
        }

        public virtual T PrepareUpdate<I, T>() where T : CommonEntity, new()
        {
            this.InitTransaction();
            T target = this.Copy<I, T>();
            target.ApplyConstValues();
            target.BeforeUpdate();
            return target;
        }

        /// <summary>
        /// Reads take no new ticket and run no hooks, so only the context is set up before copying.
        /// </summary>
        public virtual T PrepareGet<I, T>() where T : CommonEntity, new()
        {
            this.InitContext();
            T target = this.Copy<I, T>();
            return target;
        }

        public virtual void AfterGet()
        {
        }

        protected RestEntityBase() { }
    }

    public class RestEntity : RestEntityBase, IMetaClass, IVersion
    {
        private int? _id;

        private string _version;

        [PathParam]
        public override int? Id
        {
            get
            {
                return this._id;
            }

            // Any assignment, null included, marks the Id as specified; nothing here clears the
            // flag.
            set
            {
                this._id = value;
                this.IdSpecified = true;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public bool IdSpecified { get; set; }

        public string Version
        {
            get
            {
                return this._version;
            }

            set
            {
                this._version = value;
                this.VersionSpecified = true;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public bool VersionSpecified { get; set; }
    }
}
