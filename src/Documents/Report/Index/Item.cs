/*
 * Lays out one index entry: a caption followed by the comma-separated page numbers of its targets,
 * in its level's style. GetLinesCount simulates wrapping that text to the scene width, and Measure
 * turns the line count into a fixed height. The item is then placed as an ItemArea below the used
 * height of the composition, or a break before is returned when it does not fit.
 */
using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Report.Projection.Index;
using Infragistics.Documents.Report.Targets;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Text;

namespace Infragistics.Documents.Report.Index
{
	internal class Item : Element
	{
        /// <summary>
        /// Its width is where a wrapped line of page numbers starts.
        /// </summary>
        internal const string INDEX_INDENTATION_STRING = "     ";
		IndexLevel _level;
		string _caption;
		Infragistics.Documents.Report.Targets.ReportTargetCollection _targets;

		public Item(Infragistics.Documents.Report.Report report, IndexLevel level, string caption, Infragistics.Documents.Report.Targets.ReportTargetCollection targets) : base(report)
		{
			_level = level;
			_caption = caption;
			_targets = targets;
		}

		#region Internal

		public string Caption
		{
			get { return _caption; }
		}

		public IndexLevel Level 
		{
			get { return _level; }
		}

		public ReportTargetCollection Targets
		{
			get { return _targets; }
		}

		private int GetLinesCount(Composition composition, IGraphics graphics)
		{
			// The caption is never wrapped. The caption plus a space always fills the start of
			// line one, even if that is wider than the scene.
			int lines = 1;//min count

			Style style = Level.Style;
			// The style is applied before any width is measured, because GetStringWidth depends on
			// the current font and spacing.
			graphics.Font = style.Font;
			graphics.Brush = style.Brush;
			graphics.CharSpacing = style.CharSpacing;

			float sceneWidth = composition.Scene.Width;
			float recalculatedWidth;

			recalculatedWidth = graphics.GetStringWidth(Caption) + graphics.GetStringWidth(" ");

			float widthCounter = recalculatedWidth;

			// Every target except the last gets a ", " suffix. With one target, no comma is added.
			int leftComma = Targets.Count - 1;

			foreach(ReportTarget target in Targets)
			{
				Destination destination = target.Destination;

				string pagesNumbers = destination.Page.FormattedNumber();
                if (leftComma > 0)
                {
                    pagesNumbers = string.Format("{0}, ", pagesNumbers);
                    leftComma--;
                }

				float targetWidth = graphics.GetStringWidth(pagesNumbers);

				// Example: scene width 100 and caption plus space 60, with targets "1, " (20), "2,
				// " (20) and "3" (10). The counter goes 80, then 100, which fits because it is not
				// over 100. Then 110 is over, so lines becomes 2 and the counter restarts at the
				// indent width plus 10.
				if (widthCounter + targetWidth > sceneWidth)
				{
					lines++;
					widthCounter = graphics.GetStringWidth(INDEX_INDENTATION_STRING) + targetWidth;
				}
				else
				{
					widthCounter = widthCounter + targetWidth;
				}
			}
		
			return lines;
		}

		#endregion

		#region Overrides of Element

		public override MeasureResult Measure(Infragistics.Documents.Report.Projection.Composition composition, IGraphics graphics, MeasureMode mode)
		{
			ItemArea item = null;

			graphics.Font = _level.Style.Font;

            int linesCount = GetLinesCount(composition, graphics);
			// Example: a font height of 12, 2 lines and top and bottom indents of 3 each give 30.
			// The height is recomputed on every call.
			float height = graphics.FontMetrics.Height * linesCount + _level.Indents.Top + _level.Indents.Bottom;

			while (true)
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

							// Flush places the item even if it overflows, as long as any height
							// remains; MasterFlush always places it.
							case MeasureMode.Flush:
								if (composition.ResidualHeight > 0)
									_state = MeasureState.Create;
								else
									_state = MeasureState.End;
								break;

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

						// Unlike Index, an item needs its full height in the remaining space, or
						// it asks for a break before.
						if (composition.ResidualHeight < height)
						{
							_state = MeasureState.FreshBreak;

							return MeasureResult.BreakBefore;
						}

						_state = MeasureState.Create;

						break;

					case MeasureState.Create:
                
						item = new ItemArea(this);
						item.Parent = composition;
						item.Left = composition.Scene.Left;
						item.Top = composition.Scene.Top + composition.ActiveHeight;
						item.Width = composition.Scene.Width;
						item.Height = height;
						// Left and right indents become paddings. Top and bottom are already
						// included in the height.
						item.Paddings = new Paddings(_level.Indents.Left, _level.Indents.Right, _level.Indents.Top, _level.Indents.Bottom);
						item.ResetScene();

						_state = MeasureState.Layout;
                
						break;
                
					case MeasureState.Layout:

						composition.Content.Add(item);
						composition.ActiveHeight += height;
						_state = MeasureState.End;
                
						break;
                
					default:
                
						return MeasureResult.Ok;
				}
			}
		}


		public override void Process(Visitor visitor)
		{
			// An item has no children, so Exit follows Process at once.
			visitor.Process(this);
			
			visitor.Exit(this);
		}

		public override ElementType Type
		{
			get { return ElementType.IndexItem; }
		}


		#endregion
	}
}
