/*
 * Wraps a KeyboardStateBlobDto as raw bytes in Data for XML transport. The blob constructor fills
 * Data, and DeserializeBlob later rebuilds DeserializedBlob from it.
 */
using System.ComponentModel.Composition;
using System.Xml.Serialization;
using System.IO;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// Keyboard state captured in the activity.
	/// </summary>
	[Export(typeof(StateDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class KeyboardStateDto
		: StateDto
	{
		/// <summary>
		/// The binary serialized keyboard state.
		/// </summary>
		public byte[] Data { get; set; }

		public KeyboardStateBlobDto DeserializedBlob { get; set; }

		public KeyboardStateDto()
		{
		}

		/// <summary>
		/// Disposing the writer first flushes it, so ToArray sees every byte; a null blob throws.
		/// </summary>
		public KeyboardStateDto(KeyboardStateBlobDto keyboardStateBlob)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				using (BinaryWriter w = new BinaryWriter(ms))
				{
					keyboardStateBlob.Write(w);
				}
				ms.Flush();
				Data = ms.ToArray();
			}
		}

		/// <summary>
		/// Null Data clears DeserializedBlob; truncated or malformed bytes make the blob reader
		/// throw.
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
						DeserializedBlob = new KeyboardStateBlobDto(r);
					}
				}
			}
		}
	}
}
