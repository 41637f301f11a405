/*
 * Lays out an index. Items and alphabet Markers go into one content list in the order they are
 * added. Measure places them in a fake child composition that fills the rest of the current area.
 * Progress is kept in _marker, so after a BreakBefore or ContentBreak the next Measure call
 * resumes at the first element not yet placed. RemoveDuplicateTargets removes repeated targets
 * from each Item, and Reset rewinds the children and the progress.
 */
using Targets = Infragistics.Documents.Report.Targets;
using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Index
{
	internal class Index : Element, IIndex
	{
		Alphabet _alphabet;
		IndexLevelCollection _levels;
		/// <summary>
		/// Holds Items and Markers in the order they were added, and that order is the layout
		/// order.
		/// </summary>
		ElementCollection _content;
		/// <summary>
		/// Index into _content of the first element not yet placed. Measure resumes from here after
		/// each break, and Reset sets it back to 0.
		/// </summary>
		int _marker;

		public Index(Infragistics.Documents.Report.Report report) : base(report)
		{
			_alphabet = new Alphabet();
			_levels = new IndexLevelCollection();
			_content = new ElementCollection();
		}

		#region IIndex Members

		public IAlphabet Alphabet 
		{
			get { return _alphabet; }
		}

		public IndexLevelCollection Levels 
		{
			get { return _levels; }
		}

		public Item AddItem(IndexLevel level, string caption, Infragistics.Documents.Report.Targets.ReportTargetCollection targets)
		{
			// The Item keeps this same targets collection, so RemoveDuplicateTargets later removes
			// entries from the caller's collection.
			Item item = new Item(_report, level, caption, targets);
			_content.Add(item);

			return item;
		}

		public IIndexLevel AddLevel() 
		{
			IndexLevel level = new IndexLevel();
			_levels.Add(level);

			return level;
		}

		public Marker AddMarker(char letter) 
		{
 			Marker marker = new Marker(_report, this, letter);
			_content.Add(marker);

			return marker;
		}

		#endregion

		/// <summary>
		/// Keeps the first copy of each target in every Item. Walking backward means RemoveAt never
		/// shifts an index that is still to be checked. Example: [A p1, B p2, A p1] drops index 2
		/// and leaves [A, B].
		/// </summary>
		public void RemoveDuplicateTargets()
		{
			if (_content == null || _content.Count == 0)
				return;

			foreach (Element element in _content)
			{
				Item item = element as Item;
				if (item != null)
				{
					Targets.ReportTargetCollection targets = item.Targets;
					
					for (int index = targets.Count - 1; index >= 0; index--)
					{
						if (IsTargetDuplicate(index, targets))
							targets.RemoveAt(index);
					}
				}
			}
		}

		/// <summary>
		/// A target counts as a duplicate when an earlier target has the same Caption and Name and
		/// a Destination.Page that is equal by ==.
		/// </summary>
		private static bool IsTargetDuplicate(int index, Targets.ReportTargetCollection targets)
		{
			Targets.ReportTarget target = targets[index];

			for (int i = 0; i < index; i++)
			{
				Targets.ReportTarget temp = targets[i];

				if (target.Caption == temp.Caption 
					&& target.Name == temp.Name 
					&& target.Destination.Page == temp.Destination.Page)
					return true;
			}

			return false;
		}


		public override MeasureResult Measure(Infragistics.Documents.Report.Projection.Composition composition, IGraphics graphics, MeasureMode mode)
		{
			Composition index = null;

			while (true)
			{
				switch (_state)
				{
					case MeasureState.Start:
					
						// Start clears _freshBreak, and FreshBreak sets it. The flag means layout
						// begins at the top of an area that was just opened after a break.
						_freshBreak = false;
					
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

						// Only a negative residual height forces a break before the index. Zero
						// still goes on to Create.
						if (composition.ResidualHeight < 0)
						{
							_state = MeasureState.FreshBreak;

							return MeasureResult.BreakBefore;
						}

						_state = MeasureState.Create;

						break;

					case MeasureState.Create:
                
						// Builds the child area from just below the parent's used height
						// (ActiveHeight) down to the bottom of the remaining space. Elements
						// measure into this area, not into the parent.
						index = new Composition();
						index.Fake = true;
						index.Parent = composition;
						index.Left = composition.Scene.Left;
                        index.Top = composition.Scene.Top + composition.ActiveHeight;
                        index.Width = composition.Scene.Width;
						index.Height = composition.ResidualHeight;
						index.ResetScene();

						// Flush and MasterFlush skip the normal Layout step and force all
						// remaining content in.
						if (mode == MeasureMode.Normal)
							_state = MeasureState.Layout;
						else
							_state = MeasureState.Flush;
						
						break;
                
					case MeasureState.Layout:

						bool measureComplete = false;
						int contentCount = this._content.Count;
						// When the area is fresh, an element that returns BreakBefore cannot fit
						// anywhere. It is forced with Flush so layout cannot loop forever on it.
						bool fresh = _freshBreak;
						
						int i = _marker;
						while (!measureComplete && i < contentCount)
						{
							Element element = _content[i];

							MeasureResult result = element.Measure(index, graphics, MeasureMode.Normal);

							if (result != MeasureResult.Ok)
							{
								if (fresh && result == MeasureResult.BreakBefore)
								{
									element.Measure(index, graphics, MeasureMode.Flush);								
									i++;

									// After a forced element, stop with ContentBreak if content
									// remains. If it was the last element, the loop ends normally
									// and the state becomes End.
									if (i < contentCount)
									{
										measureComplete = true;
									}
								}
								else
								{

									// If the first element to be placed in a non-fresh area does
									// not fit, nothing has been placed yet. The whole index breaks
									// before, and _marker stays the same.
									if (_marker == i && result == MeasureResult.BreakBefore)
									{
										_state = MeasureState.FreshBreak;
										return MeasureResult.BreakBefore;
									}

									// An element that returns PageBreak counts as placed, so the
									// next area starts after it.
									if (result == MeasureResult.PageBreak)
									{
										i++;
									}

									measureComplete = true;
								}
							}
							else
							{
								++i;
								fresh = false;
							}
						}

						// The area is added only if something was placed. Its height then shrinks
						// to the used part. Example: Height 500 with residual 120 becomes 380, and
						// the parent's ActiveHeight grows by 380.
						bool createIndexArea = (index.Content.Count != 0);
						if (createIndexArea)
						{
							composition.Content.Add(index);

							if (index.ResidualHeight > 0)
							{
								index.Height -= index.ResidualHeight;
							}

							composition.ActiveHeight += index.Height;
						}

						_marker = i;

						// The state is set to FreshBreak so the next call starts on the new area
						// from _marker.
						if (measureComplete)
						{
							_state = MeasureState.FreshBreak;
							return MeasureResult.ContentBreak;
						}

						_state = MeasureState.End;
                
						break;

					// Forces every remaining element into the area with MasterFlush. The area is
					// added even if it stays empty.
					case MeasureState.Flush:

						int i1 = _marker;
						for (int c = _content.Count; i1 < c; i1++)
						{
							Element element = _content[i1];

							element.Measure(index, graphics, MeasureMode.MasterFlush);
						}

						composition.Content.Add(index);

						if (index.ResidualHeight > 0)
						{
							index.Height -= index.ResidualHeight;
						}

						composition.ActiveHeight += index.Height;

						_marker = i1;
						_state = MeasureState.End;
                
						break;
                
					default:
                
						// End and any other state return Ok. Later calls keep returning Ok until
						// the state is reset.
						return MeasureResult.Ok;
				}
			}
		}

		public override void Process(Visitor visitor)
		{
			// The visitor receives the index, then each element in content order, then Exit. This
			// lets the visitor bracket the children.
			visitor.Process(this);

			foreach (Element element in _content)
			{
				element.Process(visitor);
			}

			visitor.Exit(this);
		}

		/// <summary>
		/// Resets each child and sets _marker to 0 so the next Measure starts again at the first
		/// element.
		/// </summary>
		public override void Reset()
		{
			foreach (Element element in _content)
			{
				element.Reset();	
			}

			_marker = 0;
			base.Reset();
		}

		#region Overrides of Element

		public override ElementType Type
		{
			get { return ElementType.Index; }
		}

		#endregion
	}
}
