/*
 * Typed list of block Image units, adding no behaviour.
 */
using System.Collections.Generic;


namespace Infragistics.Documents.Report.Text.Blocks
{
	#region ImageCollection Class

	internal class ImageCollection : List<Image>
	{
	} 

	#endregion ImageCollection Class
}
