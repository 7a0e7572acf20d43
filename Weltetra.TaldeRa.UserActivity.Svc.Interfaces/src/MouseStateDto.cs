/*
 * Wraps a MouseStateBlobDto as raw bytes in Data for XML transport. The blob constructor fills
 * Data, and DeserializeBlob rebuilds DeserializedBlob from it.
 */
using System.ComponentModel.Composition;
using System.Xml.Serialization;
using System.IO;


namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// Mouse state captured in the activity.
	/// </summary>
	[Export(typeof(StateDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class MouseStateDto
		: StateDto
	{
		/// <summary>
		/// The binary serialized mouse state.
		/// </summary>
		public byte[] Data { get; set; }

		public MouseStateBlobDto DeserializedBlob { get; set; }

		public MouseStateDto()
		{
		}

		/// <summary>
		/// The writer is disposed before ToArray so that all buffered bytes are copied; a null blob
		/// throws.
		/// </summary>
		public MouseStateDto(MouseStateBlobDto mouseStateBlob)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				using (BinaryWriter w = new BinaryWriter(ms))
				{
					mouseStateBlob.Write(w);
				}
				ms.Flush();
				Data = ms.ToArray();
			}
		}

		/// <summary>
		/// Null Data yields a null blob; truncated bytes make the reader throw.
		/// </summary>
		public void DeserializeBlob()
		{
			if (Data == null)
			{
				DeserializedBlob = null;
			}
			else
			{
				using (MemoryStream ms = new MemoryStream(Data))
				{
					using (BinaryReader r = new BinaryReader(ms))
					{
						DeserializedBlob = new MouseStateBlobDto(r);
					}
				}
			}
		}
	}
}
