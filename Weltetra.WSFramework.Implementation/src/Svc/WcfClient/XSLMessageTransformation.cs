/*
 * Applies chains of compiled XSLT transforms to SOAP request, reply and fault messages. The three
 * lists are built once by the abstract factory methods in the constructor, and each
 * Transform*MsgXml call passes its list to TransformMessage, which writes the result to the
 * supplied XmlWriter. The call context argument is not used here.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.IO;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.WcfClient
{
	/// <exclude/>
	public abstract class XslMessageTransformation : IWcfClientMessageTransformation
	{
		private IList<XslCompiledTransform> mReqTransformations;
		private IList<XslCompiledTransform> mReplTransformations;
		private IList<XslCompiledTransform> mFaultTransformations;

		/// <exclude/>
		protected abstract IList<XslCompiledTransform> CreateReqTransformations();
		/// <exclude/>
		protected abstract IList<XslCompiledTransform> CreateReplTransformations();
		/// <exclude/>
		protected abstract IList<XslCompiledTransform> CreateFaultTransformations();

		/// <exclude/>
		public XslMessageTransformation()
		{
			// These virtual calls run from the base constructor, so they execute before the
			// derived class's constructor body and cannot rely on fields it sets.
			mReqTransformations = CreateReqTransformations();
			mReplTransformations = CreateReplTransformations();
			mFaultTransformations = CreateFaultTransformations();
		}

		/// <exclude/>
		#region IWcfClientMessageTransformation implementation
		public virtual void TransformRequestMsgXml(string msgSoap, XmlWriter msgWriter, WcfClientCallContext callContext)
		{
			this.TransformMessage(msgSoap, msgWriter, mReqTransformations);
		}

		public virtual void TransformReplyMsgXml(string msgSoap, XmlWriter msgWriter, WcfClientCallContext callContext)
		{
			this.TransformMessage(msgSoap, msgWriter, mReplTransformations);
		}

		public virtual void TransformFaultMsgXml(string msgSoap, XmlWriter msgWriter, WcfClientCallContext callContext)
		{
			this.TransformMessage(msgSoap, msgWriter, mFaultTransformations);
		}
		#endregion

		/// <exclude/>
		protected void TransformMessage(string msgSoap, XmlWriter msgWriter, IList<XslCompiledTransform> transformations)
		{
			// With a null or empty list the message text is written raw, unchanged.
			if (transformations == null || transformations.Count == 0)
			{
				msgWriter.WriteRaw(msgSoap);
			}
			else if (transformations.Count == 1)
			{
				// no intermediate representation is written to XmlWriter
				using (var msgReader = new StringReader(msgSoap))
				using (var reader = XmlReader.Create(msgReader))
				{
					transformations[0].Transform(reader, null, msgWriter);
				}
			}
			else
			{
				// With n transforms, the first n-1 each write into a string buffer that becomes
				// the next input, and the last writes to msgWriter: for three, msgSoap to T0,
				// buffer to T1, buffer to T2, then msgWriter.
				StringBuilder lastTransformation = null;
				// intermediate representation is kept in memory
				// by returning transformation results back to transform steps
				for (int i=0; i<transformations.Count - 1; i++)
				{
					// Transform (start, end)
					// 0 - msgSoap
					// 1 - lastTransformation
					// 2 - lastTransformation
					var transformationResult = new StringBuilder();
					using (var msgReader = new StringReader(i == 0 ? msgSoap : lastTransformation.ToString()))
					using (var reader = XmlReader.Create(msgReader))
					using (var writer = new StringWriter(transformationResult))
					{
						transformations[i].Transform(reader, null, writer);
					}
					lastTransformation = transformationResult;
				}

				// last transform with msgWriter to return
				using (var msgReader = new StringReader(lastTransformation.ToString()))
				using (var reader = XmlReader.Create(msgReader))
				{
					// This overload passes no argument list, matching the null used in the other
					// calls.
					transformations[transformations.Count - 1].Transform(reader, msgWriter);
				}
			}
		}
	}
}
