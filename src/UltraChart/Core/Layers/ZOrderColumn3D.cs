/*
 * Collects the Path3D primitives of a 3D column chart and reorders them for drawing. AddPath
 * appends to a working list. Sort then moves primitives whose visibility check fails into a
 * separate list and pulls scene sides, grid lines, strip lines and tick marks out of the rest. It
 * orders the remaining primitives by depth and rebuilds the list with the scene parts placed
 * before or after them. Get, GetFillPrimitives and GetOutlinePrimitives read the lists in their
 * current order, so they reflect depth order only after Sort has run. Center must be set before
 * Sort and GetFillPrimitives, because both measure the light direction from it.
 */
using System.Collections;
using System.Drawing;

namespace Infragistics.UltraChart.Core.Layers
{
	internal class ZOrderColumn3D:ZOrder3D
	{
		/// <summary>
		/// Reference point in the XY plane that light positions are measured from, both in
		/// IsTopView and in the fill brushes; it stays at the origin unless assigned.
		/// </summary>
		internal System.Drawing.PointF Center;
		private ArrayList pathPrimitives = new ArrayList();
		/// <summary>
		/// Filled by Sort with primitives whose IsVisible check fails; within this class it is read
		/// only by GetOutlinePrimitives.
		/// </summary>
		private ArrayList pathPrimitivesInvisible = new ArrayList();

		internal ZOrderColumn3D()
		{
		}

		internal override void AddPath(Path3D path)
		{
			this.pathPrimitives.Add(path);
		}

		private Path3D GetElement(int index)
		{
			return (Path3D) pathPrimitives[index];
        }

		/// <summary>
		/// Returns each primitive's GraphicsPath, one per entry, in the list's current order.
		/// </summary>
		internal System.Drawing.Drawing2D.GraphicsPath[] Get()
		{
			System.Drawing.Drawing2D.GraphicsPath[] gPaths = new System.Drawing.Drawing2D.GraphicsPath[pathPrimitives.Count];
			int index = 0;
			foreach(Path3D p in pathPrimitives)
			{			
				gPaths[index] = p.Path;
				index++;
			}

			return gPaths;
		}

		internal void Sort(bool stackedCylinder)
		{
			ArrayList visibleElements = new ArrayList();
			PointF perspectiveCenter;
			
			// Runs on the full list before the visibility and scene splits, so it sees every
			// primitive.
			bool top = IsTopView(pathPrimitives, out perspectiveCenter);
			VisibleSceneSides(pathPrimitives);


			int pathLength = pathPrimitives.Count;
			for (int i = 0; i < pathLength; i++)
			{
				Path3D p = GetElement(i);
				// Primitives with no Visibles data count as visible; only those whose IsVisible
				// check fails are set aside.
				if (p.Visibles != null)
				{
					if (!p.IsVisible())
						pathPrimitivesInvisible.Add(p);
					else
						visibleElements.Add(p);
				}
				else
					visibleElements.Add(p);
			}
			pathPrimitives = visibleElements;

			//Find Z for scene elements
			ArrayList left = new ArrayList();
			// The returned flags decide below whether each scene side goes in front of the sorted
			// primitives or after them; the grid, tick mark and strip line results are not needed
			// because their placement is fixed.
			bool handLeft = this.SplitSceneElements(pathPrimitives, ZOrder3D.SceneSideElement.Left, left);
			ArrayList bottom = new ArrayList();
			bool handBottom = this.SplitSceneElements(pathPrimitives, ZOrder3D.SceneSideElement.Bottom, bottom);
			ArrayList back = new ArrayList();
			bool handBack = this.SplitSceneElements(pathPrimitives, ZOrder3D.SceneSideElement.Back, back);

			ArrayList grid = new ArrayList();
			SplitSceneElements(pathPrimitives, ZOrder3D.SceneSideElement.GridLine, grid);

			ArrayList tickMark = new ArrayList();
			SplitSceneElements(pathPrimitives, ZOrder3D.SceneSideElement.TickMark, tickMark);

			ArrayList stripLine = new ArrayList();
			SplitSceneElements(pathPrimitives, ZOrder3D.SceneSideElement.StripLine, stripLine);

			//End find Z 

			//Sort to z order
			pathLength = pathPrimitives.Count;
			Path3D[] sortedArray = new Path3D[pathLength];
			for (int i = 0; i < pathLength; i++)
				sortedArray[i] = (Path3D) pathPrimitives[i];

			// In top view the key is Z minus the squared XY distance from the perspective center,
			// so primitives far from that center sort first: Z 5 at offset (3,4) gives 5 - 25 =
			// -20 and precedes Z 10 at the center, which gives 10.
			if(top)
			{
				// Exchange sort: for each slot i, any later element with a smaller key is swapped
				// in, leaving the keys ascending.
				for (int i = 0; i < pathLength; i++)
				{
					for(int j=i+1;j<pathLength;j++)
					{
						Path3D p = sortedArray[i];
						Path3D p1 = sortedArray[j];

						double firstDistance = p.YMainPosition.Z - (System.Math.Pow(p.YMainPosition.X - perspectiveCenter.X, 2) + System.Math.Pow(p.YMainPosition.Y - perspectiveCenter.Y, 2));
						double secondDistance = p1.YMainPosition.Z - (System.Math.Pow(p1.YMainPosition.X - perspectiveCenter.X, 2) + System.Math.Pow(p1.YMainPosition.Y - perspectiveCenter.Y, 2));

						if (firstDistance > secondDistance)
						{
							sortedArray[i] = p1;
							sortedArray[j] = p;
						}
					}
				}


				// This pass swaps only elements with exactly equal keys, ordering them by ZOrder.Z
				// ascending, so the order between different keys is kept.
				for (int i = 0; i < pathLength; i++)
				{
					for(int j=i+1;j<pathLength;j++)
					{
						Path3D p = sortedArray[i];
						Path3D p1 = sortedArray[j];

						double firstDistance = p.YMainPosition.Z - (System.Math.Pow(p.YMainPosition.X - perspectiveCenter.X, 2) + System.Math.Pow(p.YMainPosition.Y - perspectiveCenter.Y, 2));
						double secondDistance = p1.YMainPosition.Z - (System.Math.Pow(p1.YMainPosition.X - perspectiveCenter.X, 2) + System.Math.Pow(p1.YMainPosition.Y - perspectiveCenter.Y, 2));

						if (firstDistance == secondDistance && p.ZOrder.Z > p1.ZOrder.Z)
						{
							sortedArray[i] = p1;
							sortedArray[j] = p;
						}
					}
				}
			}
			else
			{
				// Outside top view the key is just YMainPosition.Z, ascending.
				for (int i = 0; i < pathLength; i++)
				{
					for(int j=i+1;j<pathLength;j++)
					{
						Path3D p = sortedArray[i];
						Path3D p1 = sortedArray[j];

						if (p.YMainPosition.Z > p1.YMainPosition.Z)
						{
							sortedArray[i] = p1;
							sortedArray[j] = p;
						}
					}
				}

				// For stacked cylinders SetCurveZ gets the depth-sorted array before the ZOrder.Z
				// tie-break pass.
				if (stackedCylinder)
					SetCurveZ(sortedArray);

				for (int i = 0; i < pathLength; i++)
				{
					for(int j=i+1;j<pathLength;j++)
					{
						Path3D p = sortedArray[i];
						Path3D p1 = sortedArray[j];

						if (p.YMainPosition.Z == p1.YMainPosition.Z && p.ZOrder.Z > p1.ZOrder.Z)
						{
							sortedArray[i] = p1;
							sortedArray[j] = p;
						}
					}
				}
			}
			//End sort to z-order
			//Add sorted elements
			pathPrimitives.Clear();
			// Each Insert(0) below puts its element before everything already added, so the last
			// group inserted ends up first: with all three flags true the order is back, left,
			// bottom, strip lines, grid lines, then the sorted primitives, and each inserted group
			// ends up reversed.
			pathPrimitives = new ArrayList(sortedArray);

			//Add not sorted scene elements
			foreach(Path3D p in grid)
				pathPrimitives.Insert(0, p);

			foreach(Path3D p in stripLine)
				pathPrimitives.Insert(0, p);

			// A false flag appends that side after the sorted primitives instead, in its original
			// order.
			if (handBottom)
			{
				foreach(Path3D p in bottom)
					pathPrimitives.Insert(0, p);
			}
			else
			{
				foreach(Path3D p in bottom)
					pathPrimitives.Add(p);
			}
			if (handLeft)
			{
				foreach(Path3D p in left)
					pathPrimitives.Insert(0, p);
			}
			else
			{
				foreach(Path3D p in left)
					pathPrimitives.Add(p);
			}

			if (handBack)
			{
				foreach(Path3D p in back)
					pathPrimitives.Insert(0, p);
			}
			else
			{
				foreach(Path3D p in back)
					pathPrimitives.Add(p);
			}

			// Tick marks always go last, after everything else.
			foreach(Path3D p in tickMark)
				pathPrimitives.Add(p);
		}

		/// <summary>
		/// True when a primitive named "Scene - Bottom Side - Top" either contains its own
		/// AnglePosition point or has its first light vector, taken relative to Center in XY,
		/// within 0.6 radians of the +Z axis. perspectiveCenter comes from the last such primitive
		/// examined, or stays PointF.Empty when there is none.
		/// </summary>
		private bool IsTopView(ArrayList elements, out PointF perspectiveCenter)
		{
			perspectiveCenter = PointF.Empty;
			foreach(Path3D p in elements)
			{
				if (p.Name == "Scene - Bottom Side - Top")
				{
					perspectiveCenter = new PointF(p.AnglePosition.X, p.AnglePosition.Y);

					Vector3 sight = new Vector3(p.Light[0].X - this.Center.X, p.Light[0].Y - this.Center.Y, p.Light[0].Z);
					float angleRadians = ZOrder3D.FindAngle3D(sight, new Vector3(0, 0, 10));

					if (p.Path.IsVisible(perspectiveCenter) || angleRadians < 0.6f)
						return true;

				}
			}
			return false;
		}

		internal ArrayList GetFillPrimitives(bool light, bool cylinder)
		{
			// Passes the sorted visible list and Center to the shared base routine.
			return GetFillPrimitives(light, pathPrimitives, Center, true, cylinder);
        }

		internal ArrayList GetOutlinePrimitives()
		{
			// Outlines use both lists: the primitives Sort set aside and the visible ones.
			return GetOutlinePrimitives(pathPrimitivesInvisible, pathPrimitives, Center);
        }
	}
}
