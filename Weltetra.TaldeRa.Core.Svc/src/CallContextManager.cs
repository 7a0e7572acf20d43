using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Web;
using System.ServiceModel;

namespace Weltetra.TaldeRa.Core.Svc
{
	/// <summary>
	/// Call context data storage for WCF/ASP.NET/Thread.
	/// 
	/// In WCF the data is kept in an OperationContext extension, in ASP.NET in HttpContext items,
	/// otherwise in named thread data slots.
	/// </summary>
	/// <remarks>Purpose of this class is mainly to generate unique CallId across all calls processed.</remarks>
	public class CallContextManager
	{
		/// <summary>
		/// Private so that instances are only created by GetCallContextManagerFromOperationContext,
		/// one per OperationContext.
		/// </summary>
		private CallContextManager()
		{
		}

		/// <summary>
		/// Per-instance store, used only in WCF calls. It lives as long as the OperationContext
		/// that holds the extension.
		/// </summary>
		private Dictionary<string, object> mContextData = new Dictionary<string, object>();

		/// <summary>
		/// Unique identifier of the current call, generated on first access
		/// </summary>
		public static string CallId
		{
			get
			{
				// GetData and SetData pick the same store, so the id is read back from wherever it
				// was saved.
				var cid = (string)GetData(CallIdSlotName);
				if (cid == null)
				{
					// Created lazily. The first read in a call fixes the id, and every later read
					// in the same context returns it.
					cid = Guid.NewGuid().ToString(); // invariant format
					SetData(CallIdSlotName, cid);
				}
				return cid;
			}
		}

		private const string CallIdSlotName = "__CallId";

		private static bool IsInWcfContext { get { return null != OperationContext.Current; } }

		/// <summary>
		/// Sets context data. If no context is active, it just sets data in Thread Local storage.
		/// </summary>
		/// <param name="name">Data name</param>
		/// <param name="value">Data value</param>
		/// <exception cref="ArgumentException">if name is null or empty</exception>
		public static void SetData(string name, object value)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}

			// The WCF check comes first, so when an OperationContext and an HttpContext both
			// exist, data goes to the OperationContext.
			if (IsInWcfContext)
			{
				{
					var mgr = GetCallContextManagerFromOperationContext();
					mgr.mContextData[name] = value;
				}

			}
			else
			{
				if (HttpContext.Current != null)
				{
					HttpContext.Current.Items[name] = value;
				}
				else
				{
					// Named data slots hold a separate value per thread, so data set here is seen
					// only by reads on the same thread.
					Thread.SetData(Thread.GetNamedDataSlot(name), value);
				}
			}
		}

		/// <summary>
		/// Retrieves context data. If no context is active, it just gets data from Thread Local storage.
		/// </summary>
		/// <param name="name">Data name</param>
		/// <exception cref="ArgumentException">if name is null or empty</exception>
		public static object GetData(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}

			if (IsInWcfContext)
			{
				{
					var mgr = GetCallContextManagerFromOperationContext();
					object value;
					if (mgr.mContextData.TryGetValue(name, out value))
						return value;
				}
				// An unknown name returns null, like the HttpContext and thread stores do for
				// unset names.
				return null;
			}
			else
			{
				if (HttpContext.Current != null)
				{
					return HttpContext.Current.Items[name];
				}
				else
				{
					return Thread.GetData(Thread.GetNamedDataSlot(name));
				}
			}
		}

		/// <summary>
		/// Returns call context manager of the current OperationContext. If none is attached, creates a new one and attaches it.
		/// </summary>
		private static CallContextManager GetCallContextManagerFromOperationContext()
		{
			// The extension is added on first use. Later calls during the same operation find it
			// and share its dictionary.
			var ext = OperationContext.Current.Extensions.Find<OpContextExtension>();
			if (ext == null)
			{
				ext = new OpContextExtension(new CallContextManager());
				OperationContext.Current.Extensions.Add(ext);
			}
			return ext.CallContextManager;
		}

		/// <summary>
		/// We extend OperationContext to be able to save own data.
		/// </summary>
		private class OpContextExtension : IExtension<OperationContext>
		{
			public CallContextManager CallContextManager { get; private set; }

			public OpContextExtension(CallContextManager callContextManager)
			{
				this.CallContextManager = callContextManager;
			}

			/// <summary>
			/// Attach and Detach do nothing; the extension only carries the manager.
			/// </summary>
			public void Attach(OperationContext owner)
			{
			}

			public void Detach(OperationContext owner)
			{
			}
		}
	}
}
