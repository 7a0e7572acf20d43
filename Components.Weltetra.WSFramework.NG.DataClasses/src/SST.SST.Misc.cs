#region Imports

using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.BaseInterfaces;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;

using Weltetra.Component.Interfaces;

#endregion

#pragma warning disable 169, 618, 1591, 1573, 108

namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	#region Component

	#endregion
}
