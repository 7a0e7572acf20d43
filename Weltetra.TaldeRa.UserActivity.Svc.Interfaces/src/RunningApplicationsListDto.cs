/*
 * Carries a list of application states as one state record, exported under the StateDto contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	[Export(typeof(StateDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class RunningApplicationsListDto
		: StateDto
	{
		private List<ApplicationStateDto> mItems;
		public List<ApplicationStateDto> Items
		{
			// Items is created empty on first read so callers can add to it directly; assigning
			// null throws.
			get { if (mItems == null) mItems = new List<ApplicationStateDto>(); return mItems; }
			set { if (value == null) throw new ArgumentNullException("Items"); mItems = value; }
		}
	}
}
