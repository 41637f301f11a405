#region Using clauses

using System;

using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Graphics;

using RuleArea = Infragistics.Documents.Report.Projection.Rule.RuleArea;
using Composition = Infragistics.Documents.Report.Projection.Composition;

#endregion

namespace Infragistics.Documents.Report
{
	/// <summary>
	/// Represents a report element that draws a horizontal line.
	/// </summary>
	/// <remarks>For the convenience of report creators, this class implements the IRule interface which contains only <b>public members</b>.</remarks>
	internal class Rule : Element, IRule
	{
		#region Member variables

		private Pen				_pen;
		private VerticalMargins _margins;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="Rule"/> and associates it with the specified <b>Report</b>.
		/// </summary>
		/// <param name="report">An associated <b>Report</b> object.</param>
		public Rule( Report report )
			: base( report )
		{
			_pen = Pens.Black;
			_margins = new VerticalMargins();
		}

		#endregion

		#region Public members

		/// <summary>
		/// Pen for the rule (default is Pens.Black).
		/// </summary>
		/// <exception cref="ArgumentNullException">Exception is thrown if value is null.</exception>
		public Pen Pen
		{
			get { return _pen; }
			set
			{
				if( value == null )
					throw new ArgumentNullException( );

				_pen = value;
			}
		}

		/// <summary>
		/// Vertical margins of the rule.
		/// </summary>
		/// <exception cref="ArgumentNullException">Exception is thrown if value is null.</exception>
		public VerticalMargins Margins
		{
			get { return _margins; }
			set
			{
				if( value == null )
					throw new ArgumentNullException( );

				_margins = value;
			}
		}

		#endregion

		#region Protected members

		/// <summary>
		/// Measure is a state machine driven by _state. It returns BreakBefore when the rule does
		/// not fit and Ok once the area has been added. A later call resumes from the state that
		/// was left, so FreshBreak is seen on the retry after a break.
		/// </summary>
		public override MeasureResult Measure( Composition composition, IGraphics graphics, MeasureMode mode )
		{
			RuleArea area = null;

			while( true )
			{
				switch( _state )
				{
					case MeasureState.Start:
						// Flush only draws the rule if some height is left. MasterFlush always
						// draws it, even with no room.
						_freshBreak = false;
						switch( mode )
						{
							case MeasureMode.Normal:
								_state = MeasureState.CheckOffset;
								break;
							case MeasureMode.Flush:
								if( composition.ResidualHeight > 0 )
									_state = MeasureState.Create;
								else
									_state = MeasureState.End;
								break;
							case MeasureMode.MasterFlush:
								_state = MeasureState.Create;
								break;
						}
						break;

					// This mirrors Start, except that it records that the rule is being placed
					// right after a page break.
					case MeasureState.FreshBreak:
						_freshBreak = true;
						switch( mode )
						{
							case MeasureMode.Normal:
								_state = MeasureState.CheckOffset;
								break;
							case MeasureMode.Flush:
								if( composition.ResidualHeight > 0 )
									_state = MeasureState.Create;
								else
									_state = MeasureState.End;
								break;
							case MeasureMode.MasterFlush:
								_state = MeasureState.Create;
								break;
						}
						break;

					case MeasureState.CheckOffset:
						// The required height is the pen width plus both margins. For example, a
						// 1pt pen with 4pt top and bottom margins needs 9pt of residual height.
						float dy = _pen.Width;
						if( _margins != null )
							dy += _margins.Top + _margins.Bottom;

						if( composition.ResidualHeight < dy )
						{
							// The state is set before returning so that the next call after the
							// page break resumes at FreshBreak instead of Start.
							_state = MeasureState.FreshBreak;
							return MeasureResult.BreakBefore;
						}
						else
							_state = MeasureState.Create;
						break;

					case MeasureState.Create:
						area = new RuleArea( this );
						area.Parent = composition;
						area.Left = composition.Scene.Left;
						area.Top = composition.Scene.Top;
						area.Width = composition.Scene.Width;
						area.Height = _pen.Width;

						if( _margins != null )
						{
							if( _margins.Top > 0 || _margins.Bottom > 0 )
								area.Margins = new Margins( 0, 0, _margins.Top, _margins.Bottom );
						}

						// Without a panel the rule flows below the content already placed, shifted
						// down by its top margin. Inside a panel it is positioned by the panel's
						// attached Left, Top and Angle values instead.
						if( _panel == null )
						{
							area.Top += composition.ActiveHeight;
							if( _margins != null )
								area.Top += _margins.Top;
						}
						else
						{
							PropertyCollection properties = _panel.AttachedProperties[ this ];
							area.Left += properties.GetValue( "Left", 0f );
							area.Top += properties.GetValue( "Top", 0f );
							area.RotationAngle = properties.GetValue( "Angle", 0f );
						}

						// Runs after all position changes, so the scene reflects the final Left,
						// Top and rotation.
						area.ResetScene( );

						_state = MeasureState.Layout;
						break;

					case MeasureState.Layout:
						composition.Content.Add( area );

						// Only flowing rules consume height. A rule placed in a panel leaves
						// ActiveHeight unchanged.
						if( _panel == null )
						{
							float fHeight = _pen.Width;
							if( _margins != null )
								fHeight += _margins.Top + _margins.Bottom;

							// This advance must equal the height tested in CheckOffset, otherwise
							// later elements would overlap the rule or leave a gap.
							composition.ActiveHeight += fHeight;
						}

						_state = MeasureState.End;
						break;

					case MeasureState.Flush:
						continue;

					case MeasureState.End:
						return MeasureResult.Ok;
				}
			}
		}

		/// <summary>
		/// This method is used by the library internally. You should not call it directly.
		/// </summary>
		/// <param name="visitor">A <see cref="Visitor"/> object.</param>
		public override void Process( Visitor visitor )
		{
			visitor.Process( this );
			visitor.Exit( this );
		}

		/// <summary>
		/// This property is used by the library internally. You should not rely on it.
		/// </summary>
		public override ElementType Type
		{
			get { return ElementType.Rule; }
		}

		#endregion
	}
}
