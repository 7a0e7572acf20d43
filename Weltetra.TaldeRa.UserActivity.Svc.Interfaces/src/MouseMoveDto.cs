/*
 * Defines the four kinds of mouse record stored in a mouse blob. Each has a reading constructor
 * and a Write that must emit fields in the same order. Positions are handled by MousePosDto,
 * durations are Int32, and enum fields travel as single bytes.
 */
using System.ComponentModel.Composition;
using System.Xml.Serialization;
using System.IO;
using System;


namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// A single mouse move.
	/// </summary>
	public class MouseMoveDto
	{
		public MousePosDto StartPos { get; set; }
		public MousePosDto EndPos { get; set; }
		public Int32 Duration { get; set; }
		public double Distance { get; set; }

		public MouseMoveDto()
		{
		}	

		/// <summary>
		/// Field order is start position, end position, Int32 duration, then an 8-byte double
		/// distance.
		/// </summary>
		public MouseMoveDto(BinaryReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");

			// StartPos
			StartPos = new MousePosDto(reader);
			// EndPos
			EndPos = new MousePosDto(reader);
			// duration
			Duration = reader.ReadInt32();
			// distance
			Distance = reader.ReadDouble();
		}

		/// <summary>
		/// Write is virtual so MouseDragDropDto can append its button byte after these fields; such
		/// records must be read back with the drag-drop reader.
		/// </summary>
		public virtual void Write(BinaryWriter writer)
		{
			if (writer == null) throw new ArgumentNullException("writer");
			// write start position
			StartPos.Write(writer);
			// write end position
			EndPos.Write(writer);
			// write move duration
			writer.Write(Duration);
			// write move distance
			writer.Write(Distance);
		}
	}

	public class MouseDragDropDto
		:MouseMoveDto
	{
		public MouseButtonTypeEnum MouseButton { get; set; }

		public MouseDragDropDto()
			:base()
		{
		}

		/// <summary>
		/// The base constructor consumes the move fields first, then one byte holds the button; the
		/// cast keeps any byte value, even one outside the enum.
		/// </summary>
		public MouseDragDropDto(BinaryReader reader)
			:base(reader)
		{
			MouseButton = (MouseButtonTypeEnum)reader.ReadByte();
		}

		public override void Write(BinaryWriter writer)
		{
			base.Write(writer);
			writer.Write((byte)MouseButton);
		}
	}

	public class MouseScrollDto
	{
		public MousePosDto Pos { get; set; }
		public Int32 Duration { get; set; }
		public Int16 Delta { get; set; }

		public MouseScrollDto()
		{
		}

		/// <summary>
		/// Layout is position, Int32 duration, then a two-byte Int16 scroll delta.
		/// </summary>
		public MouseScrollDto(BinaryReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");

			Pos = new MousePosDto(reader);
			Duration = reader.ReadInt32();
			Delta = reader.ReadInt16();
		}

		public void Write(BinaryWriter writer)
		{
			if (writer == null) throw new ArgumentNullException("writer");
			Pos.Write(writer);
			writer.Write(Duration);
			writer.Write(Delta);
		}
	}

	public class MouseClickDto
	{
		public MousePosDto Pos { get; set; }
		public Int32 Duration { get; set; }
		public MouseClickTypeEnum MouseClickType { get; set; }

		public MouseClickDto()
		{
		}	
	
		/// <summary>
		/// Layout is position, Int32 duration, then the click type as one byte, so its enum values
		/// must fit in 0 to 255.
		/// </summary>
		public MouseClickDto(BinaryReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");

			// StartPos
			Pos = new MousePosDto(reader);
			// Duration
			Duration = reader.ReadInt32();
			MouseClickType = (MouseClickTypeEnum)reader.ReadByte();

		}	
		
		public void Write(BinaryWriter writer)
		{
			if (writer == null) throw new ArgumentNullException("writer");
			// write start position
			Pos.Write(writer);
			// write move duration
			writer.Write(Duration);
			// clicktype
			writer.Write((byte)MouseClickType);
		}
	}
}
