using System;
using System.Collections.Generic;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	/// How the viewer opens the document.
	/// </summary>
	public enum DisplayMode
	{
		Default = 0,
		Bookmarks = 1,
	}

	/// <summary>
	/// Cipher used when a document is encrypted.
	/// </summary>
	public enum CipherType
	{
		Default = 0,
		AES = 1,
	}

	/// <summary>
	/// Drawing surface of one PDF page.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IPdfGraphics : Infragistics.Documents.Graphics.IGraphics
	{
	}

	/// <summary>
	/// One page of a PDF document.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IPdfPage
	{
		IPdfGraphics Graphics { get; }
		float Width { get; }
		float Height { get; }
		void AttachThumbnail(Infragistics.Documents.Graphics.Image image);
	}

	/// <summary>
	/// The pages of a PDF document.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IPdfPageCollection
	{
		int Count { get; }
		IPdfPage this[int index] { get; }
	}

	/// <summary>
	/// Document information dictionary.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IPdfInfo
	{
		string Author { get; set; }
		DateTime Created { get; set; }
		string Creator { get; set; }
		string Keywords { get; set; }
		DateTime Modified { get; set; }
		string Producer { get; set; }
		string Subject { get; set; }
		string Title { get; set; }
		void AddProperty(string name, string value);
	}

	/// <summary>
	/// What a reader of an encrypted document may do.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IPermissions
	{
		bool Add { get; set; }
		bool Copy { get; set; }
		bool Modify { get; set; }
		bool Print { get; set; }
	}

	/// <summary>
	/// How the viewer window looks when the document opens.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IViewerPreferences
	{
		bool CenterWindow { get; set; }
		bool FitWindow { get; set; }
		bool HideMenubar { get; set; }
		bool HideToolbar { get; set; }
		bool HideWindowUI { get; set; }
	}

	/// <summary>
	/// An outline entry; child entries are added below it.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IBookmark
	{
		IBookmark AddBookmark(int pageIndex, float x, float y, string title, bool opened);
	}
}
