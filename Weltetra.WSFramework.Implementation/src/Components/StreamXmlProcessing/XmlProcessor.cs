using System;
using System.Collections.Generic;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using System.Xml;
using System.Collections.ObjectModel;
using System.Web;
using Weltetra.WSFramework.StreamXmlProcessing;

namespace Weltetra.WSFramework.Components.StreamXmlProcessing
{
	/// <summary>
	/// XmlProcessor class
	/// </summary>
	[Component("{7AD8FBEB-072F-4870-BCBE-D52082FC7FCA}")]
	public class XmlProcessor : IWSXmlProcessor
	{
		private List<LightXmlElement> mXmlPath = new List<LightXmlElement>();
		private ReadOnlyCollection<LightXmlElement> mReadOnlyXmlPath;
		private List<IWSXmlProcessorListener> mXmlProcessorListeners = new List<IWSXmlProcessorListener>();

		/// <summary>
		/// constructor
		/// </summary>
		public XmlProcessor()
		{
			// The read-only view wraps the live path list, so listeners always see the current
			// path without a copy.
			this.mReadOnlyXmlPath = new ReadOnlyCollection<LightXmlElement>(this.mXmlPath);
		}

		#region IWSXmlProcessor interface implementation

		/// <summary>
		/// Registers listener
		/// </summary>
		/// <param name="listener">listener</param>
		/// <returns>true if no listener was registered prior this call and validation was successful</returns>
		public bool RegisterListener(IWSXmlProcessorListener listener)
		{
			// A listener is added only if it accepts this processor; the same listener can be
			// added again, since duplicates are not checked.
			if (listener.ValidateRegistration(this))
			{
				this.mXmlProcessorListeners.Add(listener);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Discovers all components implementing IWSXmlProcessorListener present in this component registry and registeres them
		/// If the listeners were registered prior this call, they will remain registered and eventually new listeners will be registered if any found
		/// </summary>
		/// <param name="componentRegistry">componentRegistry</param>
		public void RegisterListeners(IComponentRegistry componentRegistry)
		{
			foreach (ComponentInfo info in componentRegistry.QueryComponentsInfo(typeof(IWSXmlProcessorListener)))
			{
				this.RegisterListener(componentRegistry.GetComponent<IWSXmlProcessorListener>(info.GUID));
			}
		}

		/// <summary>
		/// Removes all registered listeners
		/// </summary>
		public void RemoveAllListeners()
		{
			this.mXmlProcessorListeners.Clear();
		}

		/// <summary>
		/// Processes an XML using registered listeners
		/// </summary>
		/// <param name="reader">reader</param>
		/// <returns>Processing context dictionary as provided to listeners</returns>
		/// <exception cref="System.Xml.XmlException">xml is malformed</exception>
		/// <exception cref="System.InvalidOperationException">There is/are not any IWSXmlProcessorListener(s) registered</exception>
		public Dictionary<string, object> Process(XmlReader reader)
		{
			var processingContext = new Dictionary<string, object>();

			// Checked before any start notification, so with no listeners neither OnProcessStart
			// nor ProcessStart runs.
			if (this.mXmlProcessorListeners.Count == 0)
			{
				throw new InvalidOperationException("Can't process xml because no listeners were registered");
			}

			this.OnProcessStart(processingContext);
			// signal the processing start to all registered listeners
			foreach (IWSXmlProcessorListener listener in this.mXmlProcessorListeners)
			{
				listener.ProcessStart(this, processingContext);
			}
			try
			{
				while (reader.Read())
				{
					switch (reader.NodeType)
					{
						case XmlNodeType.Element:
							var element = new LightXmlElement(reader.LocalName, reader.NamespaceURI, reader.IsEmptyElement, this.ReadAttributes(reader));
							// The path is pushed before listeners are notified, so the current
							// element is always the last entry of the path they receive.
							this.mXmlPath.Add(element);
							foreach (IWSXmlProcessorListener listener in this.mXmlProcessorListeners)
							{
								listener.ProcessElement(element, this.mReadOnlyXmlPath, processingContext);
							}

							if (element.IsEmpty)
							{
								// this is an empty element (the reader does not produce EndElement for them),
								// we need to signal the end as well

								int index = this.mXmlPath.Count - 1;
								foreach (IWSXmlProcessorListener listener in this.mXmlProcessorListeners)
								{
									listener.ProcessElementEnd(this.mXmlPath[index], this.mReadOnlyXmlPath, processingContext);
								}
								// close the current element
								this.mXmlPath.RemoveAt(index);
							}
							
							
							break;
						case XmlNodeType.Text:
							foreach (IWSXmlProcessorListener listener in this.mXmlProcessorListeners)
							{
								// Text is always inside an element, so the path is never empty
								// here.
								listener.ProcessInnerText(reader.Value, this.mXmlPath[this.mXmlPath.Count - 1], this.mReadOnlyXmlPath, processingContext);
							}
							break;
						case XmlNodeType.CDATA:
							foreach (IWSXmlProcessorListener listener in this.mXmlProcessorListeners)
							{
								listener.ProcessCdata(reader.Value, this.mXmlPath[this.mXmlPath.Count - 1], this.mReadOnlyXmlPath, processingContext);
							}
							break;
						case XmlNodeType.EndElement:
							int index1 = this.mXmlPath.Count - 1;
							foreach (IWSXmlProcessorListener listener in this.mXmlProcessorListeners)
							{
								listener.ProcessElementEnd(this.mXmlPath[index1], this.mReadOnlyXmlPath, processingContext);
							}
							// close the current element
							this.mXmlPath.RemoveAt(index1);
							break;
						case XmlNodeType.Attribute:
							// shouldn't happen
							break;
					}
				}

				foreach (IWSXmlProcessorListener listener in this.mXmlProcessorListeners)
				{
					listener.ProcessEnd(processingContext, null);
				}
				OnProcessEnd(processingContext, null);

			}
			catch (Exception ex)
			{
				foreach (IWSXmlProcessorListener listener in this.mXmlProcessorListeners)
				{
					listener.ProcessEnd(processingContext, ex);
				}
				OnProcessEnd(processingContext, ex);
				// Listeners and OnProcessEnd are told of the failure first, then the exception is
				// rethrown unchanged. The elements left open are dropped from the path, so the next
				// document starts with an empty one.
				this.mXmlPath.Clear();
				throw;
			}

			return processingContext;
		}

		#endregion //IWSXmlProcessor


		/// <summary>
		/// Called to create processing context, before processing start
		/// Can be overriden
		/// </summary>
		/// <param name="processingContext">processingContext</param>
		protected virtual void OnProcessStart(Dictionary<string, object> processingContext)
		{
		}

		/// <summary>
		/// Called on processing ending, after the last element of processing context has been provided to the last listener
		/// Can be overriden
		/// </summary>
		/// <param name="processingContext">processingContext</param>
		/// <param name="ex">Exception if any, otherwise null</param>
		protected virtual void OnProcessEnd(Dictionary<string, object> processingContext, Exception ex)
		{
		}

		#region private methods

		private LightXmlAttributeCollection ReadAttributes(XmlReader reader)
		{
			// if the element doesn't contain any attributes, don't even bother constructing the attribute collection
			if (!reader.HasAttributes)
			{
				return null;
			}

			// read all the attributes in a compact format
			List<LightXmlAttribute> attributes = new List<LightXmlAttribute>();

			for (int count = reader.AttributeCount, i = 0; i < count; i++)
			{
				// Moves the reader onto the attribute; the reader stays on the last attribute
				// afterwards, and the following Read goes on from there.
				reader.MoveToAttribute(i);
				attributes.Add(new LightXmlAttribute(reader.LocalName, reader.NamespaceURI, reader.Value));
			}

			return new LightXmlAttributeCollection(attributes);
		}

		#endregion
	}
}
