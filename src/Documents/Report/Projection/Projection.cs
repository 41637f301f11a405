/*
 * Holds the ordered list of projection pages. AddPage creates a page of the given size, appends it
 * at the end and returns it so the caller can fill it.
 */
using Infragistics.Documents.Graphics;
using Font = Infragistics.Documents.Graphics.Font;
using DrawingFont = System.Drawing.Font;
using DrawingText = System.Drawing.Text;
using DrawingTextFormat = System.Drawing.StringFormat;

namespace Infragistics.Documents.Report.Projection
{
	internal class Projection
	{
		private ProjectionPageCollection	_pages;

		public Projection()
		{
			_pages = new ProjectionPageCollection();
		}

		public ProjectionPageCollection Pages
		{
			get { return _pages; }
		}
		
		public ProjectionPage AddPage(float width, float height)
		{
			ProjectionPage page = new ProjectionPage(width, height);
			_pages.Add(page);
			
			return page;
		}
	}
}
