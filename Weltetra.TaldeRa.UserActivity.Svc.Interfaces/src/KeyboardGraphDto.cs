/*
 * Holds one key graph's characters and two Int32 timings, and copies them to and from a binary
 * stream in one fixed field order.
 */
using System.ComponentModel.Composition;
using System.Xml.Serialization;
using System.IO;
using System;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// Timing of a key graph.
	/// </summary>
	public class KeyboardGraphDto
	{
		/// <summary>
		/// Characters of the graph.
		/// </summary>
		public string Character { get; set; }

		public Int32 Latency { get; set; }

		public Int32 FlightTime { get; set; }

		public KeyboardGraphDto()
		{
		}

		public KeyboardGraphDto(string character, Int32 latency, Int32 flightime)
		{
			Character = character;
			Latency = latency;
			FlightTime = flightime;
		}

		/// <summary>
		/// Reads the fields in the exact order Write emits them: a length-prefixed string, then
		/// latency, then flight time, each timing four bytes.
		/// </summary>
		public KeyboardGraphDto(BinaryReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");

			// character
			Character = reader.ReadString();
			// latency
			Latency = reader.ReadInt32();
			// flightime
			FlightTime = reader.ReadInt32();
			
		}

		/// <summary>
		/// A null Character makes BinaryWriter throw, so it must be set before writing.
		/// </summary>
		public void Write(BinaryWriter writer)
		{
			if (writer == null) throw new ArgumentNullException("writer");
			// character
			writer.Write(Character);
			// latency
			writer.Write(Latency);
			// flightime
			writer.Write(FlightTime);
		}
	}
}
