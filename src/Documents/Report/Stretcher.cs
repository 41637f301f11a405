/*
 * Element that fills the remaining height of a composition with a placeholder area, keeping
 * Clearance free below it. Measure is a state machine whose state persists between calls. In
 * Normal mode it first checks that at least Clearance height remains, and otherwise returns
 * BreakBefore and resumes from FreshBreak on the next call. Section then measures it again, in
 * Flush mode on a fresh page or in Normal mode on a new page.
 */
using System;

namespace Infragistics.Documents.Report
{
	internal class Stretcher : Element, IStretcher
	{
		private float _clearance;

		public Stretcher(Report report)
			: base(report)
		{
		}

		public float Clearance
		{
			get { return _clearance; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(null, "[0.0, ...]");
                }
                _clearance = value;
            }
		}

		public override MeasureResult Measure(
			Projection.Composition composition,
			Graphics.IGraphics graphics,
			MeasureMode mode)
		{
			Projection.Area area = null;
			for (; ; )
			{
				switch (_state)
				{
					case MeasureState.Start:

						_freshBreak = false;
						switch (mode)
						{
							case MeasureMode.Normal:

								_state = MeasureState.CheckOffset;
								break;

							case MeasureMode.Flush:

								// Flush adds the area only when some height remains.
								if (composition.ResidualHeight > 0)
								{
									_state = MeasureState.Create;
								}
								else
								{
									_state = MeasureState.End;
								}
								break;

							// MasterFlush always creates the area, whatever height remains.
							case MeasureMode.MasterFlush:

								_state = MeasureState.Create;
								break;
						}
						break;

					case MeasureState.FreshBreak:

						_freshBreak = true;
						switch (mode)
						{
							case MeasureMode.Normal:

								_state = MeasureState.CheckOffset;
								break;

							case MeasureMode.Flush:

								if (composition.ResidualHeight > 0)
								{
									_state = MeasureState.Create;
								}
								else
								{
									_state = MeasureState.End;
								}
								break;

							case MeasureMode.MasterFlush:

								_state = MeasureState.Create;
								break;
						}
						break;

					case MeasureState.CheckOffset:

						// Too little room for the clearance: the element reports BreakBefore and
						// resumes from FreshBreak on the next call, which records _freshBreak.
						if (composition.ResidualHeight < _clearance)
						{
							_state = MeasureState.FreshBreak;
							return MeasureResult.BreakBefore;
						}
						else
						{
							_state = MeasureState.Create;
						}
						break;

					case MeasureState.Create:

						area = new Projection.Area();
						area.Parent = composition;
						area.Fake = true;
						area.Left = composition.Scene.Left;
						area.Top = composition.Scene.Top + composition.ActiveHeight;
						area.Width = composition.Scene.Width;
						// Fills everything below the current active height except the clearance; a
						// residual of 300 with clearance 20 gives an area 280 high and leaves 20.
						area.Height = composition.ResidualHeight - _clearance;
						area.ResetScene();
						_state = MeasureState.Layout;
						break;

					case MeasureState.Layout:

						composition.Content.Add(area);
						composition.ActiveHeight += area.Height;
						_state = MeasureState.End;
						break;

					// The state stays End, so while it does, a later call returns Ok without
					// adding another area.
					case MeasureState.End:
						return MeasureResult.Ok;
				}
			}
		}

		public override void Process(Visitor visitor)
		{
			visitor.Process(this);
			visitor.Exit(this);
		}

		public override ElementType Type
		{
			get { return ElementType.Stretcher; }
		}
	}
}
