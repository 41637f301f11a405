using System;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Projection;

namespace Infragistics.Documents.Report
{
	/// <summary>
	/// Base of every report element. Measuring is a state machine kept in _state: each call to
	/// Measure places what fits into the composition and returns whether the element is done or
	/// needs a break; Reset brings it back to the start.
	/// </summary>
	internal abstract class Element
	{
		protected Report _report;
		protected MeasureState _state;
		protected bool _freshBreak;
		protected Panel _panel;

		protected Element(Report report)
		{
			_report = report;
			_state = MeasureState.Start;
		}

		public Report Report
		{
			get { return _report; }
		}

		/// <summary>
		/// The panel that places this element at a fixed position, or null when it flows.
		/// </summary>
		public Panel Panel
		{
			get { return _panel; }
			set { _panel = value; }
		}

		/// <summary>
		/// True once Measure has placed all of the element.
		/// </summary>
		public bool Measured
		{
			get { return _state == MeasureState.End; }
		}

		public abstract ElementType Type { get; }

		/// <summary>
		/// Places what fits of the element into the composition. Elements that only mark a place
		/// for their parent (columns, breaks) add nothing.
		/// </summary>
		public virtual MeasureResult Measure(Composition composition, IGraphics graphics, MeasureMode mode)
		{
			return MeasureResult.Ok;
		}

		public abstract void Process(Visitor visitor);

		/// <summary>
		/// The narrowest and widest the element may be laid out in the composition; by default it
		/// can take anything up to the scene width.
		/// </summary>
		public virtual Bounds GetBounds(Composition composition, IGraphics graphics)
		{
			return new Bounds(0, composition.Scene.Width);
		}

		public virtual void Reset()
		{
			_state = MeasureState.Start;
			_freshBreak = false;
		}
	}
}
