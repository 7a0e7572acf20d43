/*
 * Holds four lists of key graphs and converts them to and from one binary record. The lists appear
 * in fixed order (graphs, digraphs, trigraphs, shortcuts), each as an Int32 count followed by that
 * many KeyboardGraphDto records. The reading constructor and Write must keep the same order.
 */
using System.Collections.Generic;
using System;
using System.IO;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	public class KeyboardStateBlobDto
	{
		public List<KeyboardGraphDto> Graphs { get; set; }
		public List<KeyboardGraphDto> DiGraphs { get; set; }
		public List<KeyboardGraphDto> TriGraphs { get; set; }
		public List<KeyboardGraphDto> Shortcuts { get; set; }

		/// <summary>
		/// Starting with empty lists lets Write run on a fresh blob; an empty blob writes 16 bytes,
		/// four zero counts.
		/// </summary>
		public KeyboardStateBlobDto()
		{
			Graphs = new List<KeyboardGraphDto>();
			DiGraphs = new List<KeyboardGraphDto>();
			TriGraphs = new List<KeyboardGraphDto>();
			Shortcuts = new List<KeyboardGraphDto>();
		}

		public KeyboardStateBlobDto(BinaryReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");

			// graphs
			int cnt = ReadCount(reader);
			Graphs = new List<KeyboardGraphDto>();
			for (int i = 0; i < cnt; i++)
			{
				Graphs.Add(new KeyboardGraphDto(reader));
			}
			// digraphs
			cnt = ReadCount(reader);
			DiGraphs = new List<KeyboardGraphDto>();
			for (int i = 0; i < cnt; i++)
			{
				DiGraphs.Add(new KeyboardGraphDto(reader));
			}
			// trigraphs
			cnt = ReadCount(reader);
			TriGraphs = new List<KeyboardGraphDto>();
			for (int i = 0; i < cnt; i++)
			{
				TriGraphs.Add(new KeyboardGraphDto(reader));
			}
			// shortcuts
			cnt = ReadCount(reader);
			Shortcuts = new List<KeyboardGraphDto>();
			for (int i = 0; i < cnt; i++)
			{
				Shortcuts.Add(new KeyboardGraphDto(reader));
			}
		}

		/// <summary>
		/// A negative count, such as the bytes FF FF FF FF read as -1, throws InvalidDataException
		/// instead of silently giving an empty list.
		/// </summary>
		private static int ReadCount(BinaryReader reader)
		{
			int cnt = reader.ReadInt32();
			if (cnt < 0) throw new InvalidDataException("Invalid item count.");
			return cnt;
		}

		/// <summary>
		/// Every list must be non-null here, because the public setters accept null and Count would
		/// then throw.
		/// </summary>
		public void Write(BinaryWriter writer)
		{
			if (writer == null) throw new ArgumentNullException("writer");
			// graphs
			writer.Write(Graphs.Count);
			foreach(KeyboardGraphDto graph in Graphs)
			{
				graph.Write(writer);
			}
			//di graphs
			writer.Write(DiGraphs.Count);
			foreach (KeyboardGraphDto digraph in DiGraphs)
			{
				digraph.Write(writer);
			}
			//tri graphs
			writer.Write(TriGraphs.Count);
			foreach (KeyboardGraphDto trigraph in TriGraphs)
			{
				trigraph.Write(writer);
			}
			//shortcuts
			writer.Write(Shortcuts.Count);
			foreach (KeyboardGraphDto shortcut in Shortcuts)
			{
				shortcut.Write(writer);
			}
		}
	}
}
