using System;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Maps the font names found in metafiles to font names available for the output.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IFontMapper
	{
		string MapFont(string name);
	}
}
