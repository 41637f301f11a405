using System;
using System.Collections.Generic;

namespace Infragistics.Documents.XPS
{
	/// <summary>
	/// Drawing surface of one XPS page.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IXpsGraphics : Infragistics.Documents.Graphics.IGraphics
	{
	}

	/// <summary>
	/// One fixed page of an XPS document.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IXpsPage
	{
		IXpsGraphics Graphics { get; }
		float Width { get; }
		float Height { get; }
		void AttachThumbnail(Infragistics.Documents.Graphics.Image image);
	}

	/// <summary>
	/// The pages of an XPS document.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IXpsPageCollection
	{
		int Count { get; }
		IXpsPage this[int index] { get; }
	}

	/// <summary>
	/// An outline entry of the document structure; child entries are added below it.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IBookmark
	{
		IBookmark AddBookmark(int pageIndex, float x, float y, string title);
	}

	/// <summary>
	/// The core and custom properties of the package.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IXpsInfo
	{
		string Category { get; set; }
		string Content { get; set; }
		DateTime Created { get; set; }
		string Creator { get; set; }
		string Description { get; set; }
		string Identifier { get; set; }
		string Keywords { get; set; }
		string Language { get; set; }
		DateTime Modified { get; set; }
		string Status { get; set; }
		string Subject { get; set; }
		string Title { get; set; }
		string Version { get; set; }
		void AddProperty(string name, string value);
	}
}
