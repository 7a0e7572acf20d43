/*
 * Carries camera frames as a state record. CameraStatesListDto, exported under the StateDto
 * contract, holds CameraStateDto items, each with a timestamp, a frame size and a list of FPDto
 * points. Both lists are created empty on first read and reject null on assignment, so callers can
 * add to them without a null check.
 */
using System;
using System.ComponentModel.Composition;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// Each point holds four values, all written as XML attributes: integer X and Y, and double rX
	/// and rY.
	/// </summary>
	public class FPDto
	{
		[XmlAttribute()]
		public int X { get; set; }
		[XmlAttribute()]
		public int Y { get; set; }
		[XmlAttribute()]
		public double rX { get; set; }

		[XmlAttribute()]
		public double rY { get; set; }
	}

	public class CameraStateDto
	{
		[XmlAttribute()]
		public DateTime mDateTime { get; set; }

		[XmlAttribute]
		public int frameWidth { get; set; }
		
		[XmlAttribute]
		public int frameHeight { get; set; }

		private System.Collections.Generic.List<FPDto> mFacePoints;
		public System.Collections.Generic.List<FPDto> FacePoints
		{
			get { if (mFacePoints == null) mFacePoints = new System.Collections.Generic.List<FPDto>(); return mFacePoints; }
			set { if (value == null) throw new ArgumentNullException("FacePoints"); mFacePoints = value; }
		}
	}

	[Export(typeof(StateDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class CameraStatesListDto
		: StateDto
	{
		private System.Collections.Generic.List<CameraStateDto> mStates;
		public System.Collections.Generic.List<CameraStateDto> Items
		{
			get { if (mStates == null) mStates = new System.Collections.Generic.List<CameraStateDto>(); return mStates; }
			set { if (value == null) throw new ArgumentNullException("States"); mStates = value; }
		}
	}
}
