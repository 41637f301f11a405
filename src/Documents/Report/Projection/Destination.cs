/*
 * Records a page and a point on it. Page and Y can be set after construction, while X is fixed;
 * the default constructor leaves Page null and both coordinates at zero.
 */
namespace Infragistics.Documents.Report.Projection
{
	#region Destination Class
	internal class Destination
	{
		#region Member Vars
		private ProjectionPage _page;
		private float _x;
		private float _y;
		#endregion Member Vars

		#region Constructors
		public Destination()
		{}

		public Destination( ProjectionPage page, float x, float y )
		{
			_page = page;
			_x = x;
			_y = y;
		}
		#endregion Constructors

		#region Properties
		public ProjectionPage Page
		{
			get
			{
				return _page;
			}
			set
			{
				_page = value;
			}
		}

		public float X
		{
			get
			{
				return _x;
			}
		}

		public float Y
		{
			get
			{
				return _y;
			}
			set
			{
				_y = value;
			}
		}
		#endregion Properties
	}
	#endregion Destination Class
}
