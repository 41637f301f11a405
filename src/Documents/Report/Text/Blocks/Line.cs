/*
 * Per-line layout record holding the units on the line, its targets, its indent, its active width
 * and count, whether it wrapped, and the index of the last tab. Every value except the two
 * collections is open for callers to set, and the line itself computes nothing.
 */
using Infragistics.Documents.Report;

namespace Infragistics.Documents.Report.Text.Blocks
{
	#region Line Class

	internal class Line : Block
	{
		#region Fields

		private UnitCollection _units;
		private TargetCollection _targets;
		private float _indent;
		private float _activeWidth;
		private int _activeCount;
		private bool _wrapped;
		private int _lastTabIndex;

        #endregion Fields

		#region Constructor

		public Line()
			: base()
		{
			// Both collections are created here and exposed only through getters, so they are
			// never null.
			_units = new UnitCollection();
			_targets = new TargetCollection();
			// Starts at -1, a value no list index can take, so a fresh line has no tab position
			// recorded.
			_lastTabIndex = -1;
		}

		#endregion Constructor

		#region ActiveCount

		public int ActiveCount
		{
			get { return _activeCount; }
			set { _activeCount = value; }
		}

		#endregion ActiveCount

		#region ActiveWidth

		public float ActiveWidth
		{
			get { return _activeWidth; }
			set { _activeWidth = value; }
		}

		#endregion ActiveWidth

		#region Indent

		public float Indent
		{
			get { return _indent; }
			set { _indent = value; }
		}

		#endregion Indent

		#region LastTabIndex

		public int LastTabIndex
		{
			get { return _lastTabIndex; }
			set { _lastTabIndex = value; }
		}

		#endregion LastTabIndex

		#region Targets

		public TargetCollection Targets
		{
			get { return _targets; }
		}

		#endregion Targets

		#region Units

		public UnitCollection Units
		{
			get { return _units; }
		}

		#endregion Units

		#region Wrapped

		public bool Wrapped
		{
			get { return _wrapped; }
			set { _wrapped = value; }
		}

		#endregion Wrapped
	} 

	#endregion Line Class
}
