using System;
using System.Collections.Generic;

namespace Infragistics.Documents.Report
{
	/// <summary>
	/// Position properties (Left, Top, Angle) a panel keeps for each of its children.
	/// </summary>
	internal class AttachedProperties : Dictionary<Element, PropertyCollection>
	{
	}
}
