/*
 * Pairs a Name and a Caption, both fixed at construction, with a Destination created empty. The
 * Destination reference is read-only, but its Page and Y can be set later.
 */
namespace Infragistics.Documents.Report.Targets
{
	#region ReportTarget Class
	internal class ReportTarget
	{
		#region Member Vars
		private string _name;
		private string _caption;
		private Projection.Destination _destination;
		#endregion Member Vars

		#region Constructors
		public ReportTarget( string name, string caption )
		{
			_name = name;
			_caption = caption;
			_destination = new Projection.Destination();
		}
		#endregion Constructors

		#region Properties
		public string Caption
		{
			get
			{
				return _caption;
			}
		}

		public Projection.Destination Destination
		{
			get
			{
				return _destination;
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}
		#endregion Properties
	}
	#endregion ReportTarget Class
}
