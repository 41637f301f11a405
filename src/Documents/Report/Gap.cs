using System;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Grid;
using Infragistics.Documents.Report.Table;
using Infragistics.Documents.Report.Projection;
namespace Infragistics.Documents.Report {
	
	/// <summary>
	/// Represents a specific kind of element that leaves gaps between other elements on a page.
	/// </summary>
	internal class Gap : Element, IGap {
		
		/// <summary>
		/// The gap's height.
		/// </summary>
		private Height _height;
		
		/// <summary>
		/// Constructs a new gap.
		/// </summary>
		public Gap(Report report) : 
				base(report) {
			// By default a gap takes all the height still left in the composition.
			this._height = MaxHeight.Instance;
		}
		
		/// <summary>
		/// Gets or sets the gap's height.
		/// </summary>
		public Height Height {
			get {
				return this._height;
			}
			set {
				if (value == null) {
					throw new System.ArgumentNullException();
				}
				this._height = value;
			}
		}
		
		/// <summary>
		/// Measures the element and either fits it into currently existing page or splits the element between this and the next page.
		/// </summary>
		/// <param name="composition">Area to measure in.</param>
		/// <param name="graphics">Graphics to measure with.</param>
		/// <param name="mode">Measurement mode.</param>
		public override MeasureResult Measure(Composition composition, IGraphics graphics, MeasureMode mode) {
			Area area = null;
			// Stays at this value only if the height type matches no case, or is Auto during a
			// master flush.
			float height = 65535;
			HeightType type = this._height.Type;
			switch (type) {
				case HeightType.Fixed:
					height = ((FixedHeight)(this._height)).Value;
					break;
				case HeightType.Relative:
					RelativeHeight relative = ((RelativeHeight)(this._height));
					// Percent of the space left: for example a residual height of 400 at 25 gives
					// 100, which the constraint may then clamp.
					height = composition.ResidualHeight*relative.Value/100;
					if (relative.Constraint != null) {
						height = relative.Constraint.Apply(height);
					}
					break;
				case HeightType.Max:
					height = composition.ResidualHeight;
					break;
				case HeightType.Auto:
					// In a master flush an Auto gap keeps the fallback height instead of taking
					// the residual space.
					if (!(mode == MeasureMode.MasterFlush)) {
						height = composition.ResidualHeight;
					}
					break;
			}
			// The residual height can be negative once content overruns the page, so a gap never
			// takes a negative height.
			if (height < 0) {
				height = 0;
			}
			for (; ; ) {
				switch (this._state) {
					case MeasureState.Start:
						this._freshBreak = false;
						switch (mode) {
							case MeasureMode.Normal:
								this._state = MeasureState.Create;
								break;
							case MeasureMode.Flush:
								// In a flush with no room left nothing is added, so a gap at the
								// bottom of a page does not push onto the next.
								if (composition.ResidualHeight > 0) {
									this._state = MeasureState.Create;
								}
								else {
									this._state = MeasureState.End;
								}
								break;
							case MeasureMode.MasterFlush:
								this._state = MeasureState.Create;
								break;
						}
						break;
					case MeasureState.Create:
						area = new Area();
						area.Parent = composition;
						// The area is only a placeholder that reserves vertical space; the gap
						// draws nothing.
						area.Fake = true;
						area.Left = composition.Scene.Left;
						area.Top = composition.Scene.Top+composition.ActiveHeight;
						area.Width = composition.Scene.Width;
						area.Height = height;
						area.ResetScene();
						this._state = MeasureState.Layout;
						break;
					case MeasureState.Layout:
						composition.Content.Add(area);
						composition.ActiveHeight = composition.ActiveHeight+height;
						this._state = MeasureState.End;
						break;
					case MeasureState.End:
						// A gap never asks for a break; it only uses the space it was given.
						return MeasureResult.Ok;
				}
			}
		}
		
		/// <summary>
		/// Transfers the processing to the visitor object.
		/// </summary>
		/// <param name="visitor">Visitor object to transfer the processing to.</param>
		public override void Process(Visitor visitor) {
			visitor.Process(this);
			visitor.Exit(this);
		}
		
		/// <summary>
		/// Gets the type of the current element.
		/// </summary>
		public override ElementType Type {
			get {
				return ElementType.Gap;
			}
		}
	}
}
