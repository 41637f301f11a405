/*
 * Holds the Path3D primitives of a 3D funnel, orders them for drawing and gives each a brush.
 * AddPath appends to the list that PathPrimitives exposes. Sort moves primitives whose visibility
 * check fails to PathPrimitivesInvisible and reorders the rest inside that same list object, so
 * references taken earlier see the new order. GetFillPrimitives brushes the visible list and
 * GetOutlinePrimitives the invisible one, and each returns its list, so calling them after Sort
 * yields the split, sorted lists.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;

namespace Infragistics.UltraChart.Core.Layers
{
	internal class ZOrderFunnel3D:ZOrder3D
	{
		internal ArrayList PathPrimitives 
		{ 
			get
			{
				return this._PathPrimitives;
			}
		}
		internal ArrayList PathPrimitivesInvisible{ get
													   {
														   return this._PathPrimitivesInvisible;
													   }}
		private ArrayList _PathPrimitives = new ArrayList();
		private ArrayList _PathPrimitivesInvisible = new ArrayList();

		internal ZOrderFunnel3D()
		{
		}

		internal override void AddPath(Path3D path)
		{
			this.PathPrimitives.Add(path);
		}

		internal ArrayList GetFillPrimitives(PointF center)
		{
			foreach(Path3D p in this.PathPrimitives)
			{
				// Figures are closed so each path fills as a closed shape; primitives without a
				// path still receive a brush.
				if (p.Path != null)
					p.Path.CloseAllFigures();
				Brush brush;
				switch(p.Name)
				{
					case "MainCurve":
						// The main curve gets a horizontal gradient across its bounding rectangle
						// between two shades of FillColor. The blend starts at the first shade on
						// the left, reaches 80% of the second shade at 40% of the width and the
						// full second shade at the right edge. The 80%-of-width shift with
						// TileFlipX mirroring moves where that peak falls.
						LinearGradientBrush lb = new LinearGradientBrush(p.BoundingRect, 
							ZOrder3D.GradientPosition(p.FillColor, false, 0.2f), ZOrder3D.GradientPosition(p.FillColor, true, 0.4f), 0f);
						lb.WrapMode = WrapMode.TileFlipX;
						Blend blend = new Blend(3);
						blend.Factors[0] = 0;
						blend.Positions[0] = 0.0f;
						blend.Factors[1] = 0.8f;
						blend.Positions[1] = 0.4f;
						blend.Factors[2] = 1;
						blend.Positions[2] = 1.0f;
						lb.Blend = blend;
						lb.TranslateTransform(p.BoundingRect.Width * 0.8f, 0);
						brush = lb;
						break;

					default:
						// Other faces get a solid shade from the angle between the light vector,
						// taken relative to center, and the +Z axis, divided by π. Below 0.1 it
						// uses the false variant by 0.1 - angle, otherwise the true variant by
						// angle - 0.1: π/2 radians gives 0.5 and so the true variant at 0.4.
						Vector3 sight = new Vector3(p.Light[0].X - center.X, p.Light[0].Y - center.Y, p.Light[0].Z);
						float angleRadians = ZOrder3D.FindAngle3D(sight, new Vector3(0, 0, 10));
						float angle = (float) (angleRadians / System.Math.PI);
						float delta = 0.1f;

						if (angle < delta)
							brush = new SolidBrush(ZOrder3D.GradientPosition(p.FillColor, false, delta - angle));
						else
							brush = new SolidBrush(ZOrder3D.GradientPosition(p.FillColor, true, angle - delta));
						break;
				}
				// In Flash mode the alpha of every brush colour is replaced by 128 and its RGB is
				// kept, for both solid and gradient brushes.
				if (this.Flash)
				{
					SolidBrush brushFlash = brush as SolidBrush;
					if (brushFlash != null)
					{
						brushFlash.Color = Color.FromArgb(128, brushFlash.Color);
						brush = brushFlash;
					}
					else if (brush is LinearGradientBrush)
					{
						LinearGradientBrush l = (LinearGradientBrush) brush;
						l.LinearColors = new Color[] {Color.FromArgb(128, l.LinearColors[0]), Color.FromArgb(128, l.LinearColors[1])};
						brush = l;
					}
				}
				p.Brush = brush;
			}

			return this.PathPrimitives;
        }

		/// <summary>
		/// Brushes the invisible primitives: the main curve gets a similar gradient with no blend
		/// and 0.5 for the second shade, others a solid FillColor, and Flash is not applied. Each
		/// primitive here must have a non-null Path, since CloseAllFigures is called on it without
		/// a check.
		/// </summary>
		internal ArrayList GetOutlinePrimitives()
		{
			foreach(Path3D p in this.PathPrimitivesInvisible)
			{
				p.Path.CloseAllFigures();
				Brush brush;
				switch(p.Name)
				{
					case "MainCurve":
						LinearGradientBrush lb = new LinearGradientBrush(p.BoundingRect, 
							ZOrder3D.GradientPosition(p.FillColor, false, 0.2f), ZOrder3D.GradientPosition(p.FillColor, true, 0.5f), 0f);
						lb.WrapMode = WrapMode.TileFlipX;
						lb.TranslateTransform(p.BoundingRect.Width * 0.8f, 0);
						brush = lb;
						break;

					default:
						brush = new SolidBrush(p.FillColor);
						break;
				}
				p.Brush = brush;
			}

			return this.PathPrimitivesInvisible;
        }

		internal void Sort()
		{
			ArrayList visibleElements = new ArrayList();
			for (int i = 0; i < this.PathPrimitives.Count; i++)
			{
				Path3D pi = this.PathPrimitives[i] as Path3D;
				if (pi != null)
				{
					if (pi.Visibles != null)
					{
						if (!pi.IsVisible())
							this.PathPrimitivesInvisible.Add(pi);
						else
							visibleElements.Add(pi);
					}
					else
						visibleElements.Add(pi);

				}
				else
					visibleElements.Add(pi);
			}
			// Clear and AddRange keep the same list instance, so PathPrimitives and any reference
			// taken from it stay in step.
			this.PathPrimitives.Clear();
			this.PathPrimitives.AddRange(visibleElements.ToArray());

			if (this.PathPrimitives.Count > 0)
			{
				//check for noncontiguous primitives - parts that can be sorted only one by one
				bool hasTopBase = false;
				bool hasBottomBase = false;
				bool nonContiguous = false;
				for (int i = 0; i < this.PathPrimitives.Count; i++)
				{
					string name = ((Path3D)this.PathPrimitives[i]).Name;
					if (name == "Top Up")
						hasTopBase = true;
					if (name == "Top Down")
						hasBottomBase = true;
				}
				// Only when both base names are present is depth sorting replaced by the index
				// ordering below.
				if (hasTopBase && hasBottomBase)
					nonContiguous = true;
				
				if (!nonContiguous)
				{
					// Exchange sort ascending by YMainPosition.Z.
					for (int i = 0; i < this.PathPrimitives.Count; i++)
					{
						for (int j = i + 1; j < this.PathPrimitives.Count; j++)
						{
							if (((Path3D)this.PathPrimitives[i]).YMainPosition.Z > ((Path3D)this.PathPrimitives[j]).YMainPosition.Z)
							{
								Path3D temp = (Path3D)this.PathPrimitives[i];
								this.PathPrimitives[i] = this.PathPrimitives[j];
								this.PathPrimitives[j] = temp;
							}
						}
					}
				}
				else
				{
                    // Records which of the two base names appears first in the current list order.
                    bool firstTopUp = false;
					foreach(Path3D p in this.PathPrimitives)
					{
						if (p.Name == "Top Up")
						{
							firstTopUp = true;
							break;
						}
						else if (p.Name == "Top Down")
						{
							firstTopUp = false;
							break;
						}
					}

					int index = 0;
					bool upElement = true;

					// PointIndex climbs by one per element until the first element with the other
					// base name; that element steps down twice and each later one falls by one
					// more. For Top Up, B, Top Down, D, E the indices are 1, 2, 0, -1, -2, so
					// sorting gives E, D, Top Down, Top Up, B: the tail reversed, ahead of the
					// head in its original order.
					for (int i = 0; i < this.PathPrimitives.Count; i++)
					{
						if (firstTopUp)
						{
							if (((Path3D)this.PathPrimitives[i]).Name == "Top Down" && upElement)
							{
								upElement = false;
								index--;
							}
						}
						else
						{
							if (((Path3D)this.PathPrimitives[i]).Name == "Top Up" && upElement)
							{
								upElement = false;
								index--;
							}
						}

						if (upElement)
							index++;
						else
							index--;

						((Path3D)this.PathPrimitives[i]).PointIndex = index;
					}
						
					// Exchange sort ascending by PointIndex.
					for (int i = 0; i < this.PathPrimitives.Count; i++)
					{
						for (int j = i + 1; j < this.PathPrimitives.Count; j++)
						{
							if (((Path3D)this.PathPrimitives[i]).PointIndex > ((Path3D)this.PathPrimitives[j]).PointIndex)
							{
								Path3D temp = (Path3D)this.PathPrimitives[i];
								this.PathPrimitives[i] = this.PathPrimitives[j];
								this.PathPrimitives[j] = temp;
							}
						}
					}
				}
			}

		}
	}
}
