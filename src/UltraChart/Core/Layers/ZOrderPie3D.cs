/*
 * Collects the Path3D pieces of a 3D pie, puts them in painting order and gives each one a brush.
 * AddPath appends to a working list. SortNoSide or SortSide then moves every path whose Visibles
 * is set and whose IsVisible() is false into a separate list, and reorders the remaining paths.
 * Get returns the GraphicsPath of each remaining path in that order. GetFillPrimitives and
 * GetOutlinePrimitives close the figures, pick a brush from the path's Name, and return the
 * visible and the set-aside lists. A sort has to run first, because only the sort methods fill the
 * set-aside list.
 */
#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

using Infragistics.Win.UltraWinChart;

#endregion // Using directives

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Represents a pie chart z-order consisting of <see cref="Path3D"/> primitives.
	/// </summary>
	internal class ZOrderPie3D : ZOrder3D
	{
		#region Private Members

		/// <summary>
		/// Working list of Path3D values. AddPath appends to it, the sort methods replace it with a
		/// filtered and reordered list, and Get and GetFillPrimitives read it in that order.
		/// </summary>
		private ArrayList pathPrimitives = new ArrayList();
		/// <summary>
		/// Holds paths a sort method set aside because Visibles is set and IsVisible() returned
		/// false; GetOutlinePrimitives styles and returns them.
		/// </summary>
		private ArrayList pathPrimitivesInvisible = new ArrayList();
		#endregion

		#region Constructor

		internal ZOrderPie3D()
		{
		}

		#endregion

		/// <summary>
		/// Adds a <see cref="Path3D"/> unit to the primitives queue.
		/// </summary>
		internal override void AddPath(Path3D path)
		{
			pathPrimitives.Add(path);
		}

		/// <summary>
		/// The cast is unchecked; pathPrimitives only ever receives Path3D values from AddPath or
		/// from lists the sort methods built out of its own elements.
		/// </summary>
		private Path3D GetElement(int index)
		{
			return (Path3D)pathPrimitives[index];
		}

		#region Sort 

		/// <summary>
		/// Drops invisible paths, then reorders the rest in three passes, each ascending: by
		/// ZOrder.Z, then by ZMainPosition.Z, then by YMainPosition.Z. A later pass overrides an
		/// earlier one wherever their keys disagree for a pair.
		/// </summary>
		internal void SortNoSide()
		{
			ArrayList elements = new ArrayList();
			int count = pathPrimitives.Count;
			for(int i = 0; i < count; i++)
			{
				Path3D path = GetElement(i);
				// A path with no Visibles is treated as visible and kept.
				if(path.Visibles != null)
					if(!path.IsVisible())
						pathPrimitivesInvisible.Add(path);
					else
						elements.Add(path);
				else
					elements.Add(path);
			}
			pathPrimitives = elements;
			count = pathPrimitives.Count;
			for(int i = 0; i < count; i++)
			{
				for(int j = i+1; j < count; j++)
				{
					// Exchange sort: each slot is compared with every later slot and swapped when
					// it is larger, which gives ascending ZOrder.Z; equal keys are not kept in
					// their original order.
					if(GetElement(i).ZOrder.Z > GetElement(j).ZOrder.Z)
					{
						// Swap
						Path3D temp = GetElement(i);
						pathPrimitives[i] = GetElement(j);
						pathPrimitives[j] = temp;
					}
				}
			}

			for(int i = 0; i < count; i++)
			{
				if(GetElement(i).ZOrder.Z < 0)
				{
					Path3D path = new Path3D();
					path = GetElement(i);
					Vector3 p = path.ZMainPosition;
					p.Z= p.Z * -1;
					pathPrimitives[i] = path;
				}
			}				

			// Reorders ascending by ZMainPosition.Z, replacing the ZOrder order wherever the two
			// keys disagree.
			for(int i = 0; i < count; i++)
			{
				for(int j = i+1; j < count; j++)
				{
					if(GetElement(i).ZMainPosition.Z > GetElement(j).ZMainPosition.Z)
					{
						Path3D temp = GetElement(i);
						pathPrimitives[i] = GetElement(j);
						pathPrimitives[j] = temp;
					}
				}
			}

			count = pathPrimitives.Count;
			for( int i = 0; i < count; i++)
			{
				for(int j =i+1; j < count; j++)
				{						
					// A pair in which both paths are curves and either one is named MainCurve
					// keeps its current relative order in this pass.
					if((GetElement(i).Curve && GetElement(j).Curve) && 
						(
						GetElement(i).Name == "MainCurve" ||
						GetElement(j).Name == "MainCurve"
						))
						continue;
					// The later path is moved in front of slot i instead of being swapped, so
					// slots i to j-1 shift one place right. For example, [A(3), B(1), C(2)]
					// becomes [B, A, C] at i=0, j=1, and then [B, C, A] at i=1, j=2.
					if(GetElement(i).YMainPosition.Z > GetElement(j).YMainPosition.Z)
					{
						Path3D temp = (Path3D)GetElement(j);
						pathPrimitives.RemoveAt(j);
						pathPrimitives.Insert(i,temp);
						
					}
				}
			}
		}

		/// <summary>
		/// Drops invisible paths, then splits the rest into groups: Top paths, InnerCurve paths
		/// split by the sign of ZOrder.Z, and all other paths split the same way. It orders each
		/// group and interleaves them through ExplodedSortPositive and ExplodedSortNegative. The
		/// result is the negative group, then the positive group, then the Top paths in their
		/// original relative order.
		/// </summary>
		internal void SortSide()
		{
			ArrayList arrL = new ArrayList();
			ArrayList tops = new ArrayList();
			ArrayList negExnConvex = new ArrayList();
			ArrayList posExnConvexInner = new ArrayList();
			ArrayList negExnConvexInner = new ArrayList();
			ArrayList curves = new ArrayList();

			int count = pathPrimitives.Count;
			for(int i = 0; i < count; i++)
			{
				Path3D path = GetElement(i);
				if(path.Visibles != null)
				{
					if(!path.IsVisible())
						pathPrimitivesInvisible.Add(path);
					else
						arrL.Add(path);
				}
				else
					arrL.Add(path);
			}
			pathPrimitives = new ArrayList(arrL);
			arrL.Clear();

			count = pathPrimitives.Count;
			for(int i = 0; i < count; i++)
			{
				// Top paths are held back here and appended after everything else.
				if(GetElement(i).Name == "Top")
				{
					tops.Add(GetElement(i));
				}
				else
				{
					arrL.Add(GetElement(i));
				}
			}
			pathPrimitives = new ArrayList(arrL);
			arrL.Clear();

			count = pathPrimitives.Count;
			for(int i = 0; i < count; i++)
			{
				// InnerCurve paths leave the main list: a ZOrder.Z below zero sends them to the
				// negative inner group, and zero or above to the positive one.
				if(GetElement(i).Name == "InnerCurve")
				{
                    if (GetElement(i).ZOrder.Z < 0)
                    {
                        negExnConvexInner.Add(GetElement(i));
                        continue;
                    }
                    else
                    {
                        posExnConvexInner.Add(GetElement(i));
                        continue;
                    }
				}
				else
				{
					arrL.Add(GetElement(i));
				}
			}
			pathPrimitives = new ArrayList(arrL);
			arrL.Clear();

			count = pathPrimitives.Count;
			for(int i = 0; i < count; i++)
			{
				if(GetElement(i).Name == "DownCurve" || GetElement(i).Name == "UpCurve")
				{
					curves.Add(GetElement(i));
					arrL.Add(GetElement(i));
				}
				else
				{
					arrL.Add(GetElement(i));
				}
			}
			pathPrimitives = new ArrayList(arrL);
			arrL.Clear();

			count = pathPrimitives.Count;
			for(int i = 0; i < count; i++)
			{
				// Paths with ZOrder.Z below zero move to negExnConvex; the others stay.
				if(GetElement(i).ZOrder.Z < 0)
				{
					negExnConvex.Add(GetElement(i));
					continue;
				}
				else
				{
					arrL.Add(GetElement(i));
				}
			}

			pathPrimitives = new ArrayList(arrL);
			count = pathPrimitives.Count;

			for(int i = 0; i < count; i++)
			{
				if(GetElement(i).ZOrder.Z < 0)
				{
					Path3D path = new Path3D();
					path = GetElement(i);
					Vector3 p = path.ZMainPosition;
					p.Z= p.Z * -1;
					pathPrimitives[i] = path;
				}
			}

			// Only paths with exactly equal YMainPosition.Z are compared, and they are ordered by
			// ascending ZMainPosition.Z; pairs with different YMainPosition.Z are never swapped.
			for(int i = 0; i < count; i++)
			{
				for(int j = i+1; j < count; j++)
				{
					if(GetElement(i).YMainPosition.Z == GetElement(j).YMainPosition.Z)
						if(GetElement(i).ZMainPosition.Z > GetElement(j).ZMainPosition.Z)
						{
							// Swap
							Path3D temp = GetElement(i);
							pathPrimitives[i] = GetElement(j);
							pathPrimitives[j] = temp;
						}
				}
			}

			// Sort posExnConvexInner
			count = posExnConvexInner.Count;
			// Both inner groups are sorted ascending by ZOrder.Z before they are merged.
			for( int i = 0; i < count; i++)
			{
				for(int j =i+1; j < count; j++)
				{
					Path3D p1 = (Path3D)posExnConvexInner[i];
					Path3D p2 = (Path3D)posExnConvexInner[j];
					if(p1.ZOrder.Z > p2.ZOrder.Z)
					{
						posExnConvexInner[i] = p2;
						posExnConvexInner[j] = p1;
					}
				}
			}

			// Sort negExnConvexInner
			count = negExnConvexInner.Count;
			for( int i = 0; i < count; i++)
			{
				for(int j =i+1; j < count; j++)
				{
					Path3D p1 = (Path3D)negExnConvexInner[i];
					Path3D p2 = (Path3D)negExnConvexInner[j];
					if(p1.ZOrder.Z > p2.ZOrder.Z)
					{
						negExnConvexInner[i] = p2;
						negExnConvexInner[j] = p1;
					}
				}
			}

			// Each call clears its first list and refills it, so afterwards pathPrimitives and
			// negExnConvex hold the interleaved results.
			ExplodedSortPositive(pathPrimitives, posExnConvexInner);
			ExplodedSortNegative(negExnConvex, negExnConvexInner);

			// The negative-Z group is painted first and the Top paths last.
			pathPrimitives.InsertRange(0, negExnConvex);
			pathPrimitives.InsertRange(pathPrimitives.Count, tops);
		}

		/// <summary>
		/// Rebuilds elements in place. Tops are taken in ascending AnglePosition.Z. Each top is
		/// emitted after the first MainCurve path that shares its PointIndex and lies under its
		/// plane, and before the curves that pass the same test. Unpaired tops are emitted alone;
		/// unpaired mains and curves follow; inner paths are then merged in by PointIndex.
		/// </summary>
		internal void ExplodedSortPositive( ArrayList elements, ArrayList inner )
		{
			ArrayList mains = new ArrayList();
			ArrayList tops	= new ArrayList();
			ArrayList curve = new ArrayList();

			for( int i = 0, count = elements.Count ; i < count ; i++ )
			{
				Path3D p = (Path3D)elements[ i ];
				// Any name other than MainCurve, DownCurve or UpCurve falls into tops; SortSide
				// has already removed the paths named Top.
				if ( p.Name == "MainCurve" )
					mains.Add( elements[ i ] );
				else if ( p.Name == "DownCurve" || p.Name == "UpCurve" )
					curve.Add( elements[ i ] );
				else
					tops.Add( elements[ i ] );
			}

			for( int i = 0, count = mains.Count ; i < count ; i++ )
			{
				for( int j = i + 1 ; j < count ; j++ )
				{
					Path3D p1 = (Path3D)mains[ i ];
					Path3D p2 = (Path3D)mains[ j ];
					if ( p1.ZOrder.Z > p2.ZOrder.Z )
					{
						mains[ i ] = p2;
						mains[ j ] = p1;
					}
				}
			}

			for( int i = 0, count = tops.Count ; i < count ; i++ )
			{
				for( int j = i + 1 ; j < count ; j++ )
				{
					Path3D p1 = (Path3D)tops[ i ];
					Path3D p2 = (Path3D)tops[ j ];
					if ( p1.AnglePosition.Z > p2.AnglePosition.Z )
					{
						tops[ i ] = p2;
						tops[ j ] = p1;
					}
				}
			}

			elements.Clear( );
			// These flags record which mains, tops and curves were already emitted, so the
			// trailing loops add only the unmatched ones.
			bool[] indices = new bool[ mains.Count ];
			bool[] indices1 = new bool[ tops.Count ];
			bool[] indices2 = new bool[ curve.Count ];

			int t_index = tops.Count;
			int m_index = mains.Count;
			int c_index = curve.Count;

			for ( int i = 0 ; i < t_index ; i++ )
			{
				Path3D p1 = (Path3D)tops[ i ];

				for ( int j = 0 ; j < m_index ; j++ )
				{
					Path3D p2 = (Path3D)mains[ j ];
					// A pair needs the same PointIndex, and the top's plane must give a larger Z
					// at the main's ZOrder point than the main's own Z.
					if ( p1.PointIndex == p2.PointIndex && 
						p1.Plane.GetZ( new Vector3(p2.ZOrder.X, p2.ZOrder.Y, p2.ZOrder.Z ) ) > p2.ZOrder.Z )
					{
						elements.Add( p2 );
						elements.Add( p1 );
						for( int k = 0 ; k < c_index ; k++ )
						{
							Path3D p3 = (Path3D)curve[ k ];
							if( p1.PointIndex == p3.PointIndex && 
								p1.Plane.GetZ( new Vector3(p3.ZOrder.X, p3.ZOrder.Y, p3.ZOrder.Z )) > p3.ZOrder.Z )
							{
								elements.Add( p3 );
								indices2[ k ] = true;
							}
						}
						indices[ j ] = true;
						indices1[ i ] = true;
						// Only the first qualifying main is paired with this top.
						break;
					}
				}
				if ( !indices1[ i ] )
				{
					elements.Add( p1 );
				}
			}

			for( int i = 0 ; i < mains.Count ; i++ )
			{
				if ( !indices[ i ] )
				{
					elements.Add( mains[ i ] );
				}
			}

			for( int i = 0 ; i < curve.Count ; i++ )
			{
				if ( !indices2[ i ] )
				{
					elements.Add( curve[ i ] );
				}
			}

			// Each inner path goes just before the first element with its PointIndex. For example,
			// [M2, S2, C2] with I2 becomes [I2, M2, S2, C2]; an inner path with no match is
			// appended.
			bool[] indices3 = new bool[ inner.Count ];
			for( int i = 0 ; i < inner.Count ; i++ )
			{
				for( int j = 0 ; j < elements.Count ; j++ )
				{
					Path3D p1 = (Path3D)inner[ i ];
					Path3D p2 = (Path3D)elements[ j ];

					if ( p1.PointIndex == p2.PointIndex )
					{
						elements.Insert( j, p1 );
						indices3[ i ] = true;
						break;
					}
				}
			}
			for( int i = 0 ; i < inner.Count ; i++ )
			{
				if ( !indices3[ i ] )
					elements.Add( inner[ i ] );
			}
		}

		/// <summary>
		/// Interleaves like ExplodedSortPositive, with three differences: the inner list serves as
		/// the main group, pairing uses PointIndex alone, and each top comes before its main.
		/// </summary>
		internal void ExplodedSortNegative( ArrayList elements, ArrayList inner )
		{
			ArrayList mains = new ArrayList();
			ArrayList tops	= new ArrayList();
			ArrayList curve = new ArrayList();

			for( int i = 0, count = elements.Count ; i < count ; i++ )
			{
				Path3D p = (Path3D)elements[ i ];
				if ( p.Name == "MainCurve" )
					mains.Add( elements[ i ] );
				else if ( p.Name == "DownCurve" || p.Name == "UpCurve" )
					curve.Add( elements[ i ] );
				else
					tops.Add( elements[ i ] );
			}

			// From here the inner list takes the main group's place and is sorted in place, which
			// also reorders the caller's list.
			mains = inner;

			for( int i = 0, count = mains.Count ; i < count ; i++ )
			{
				for( int j = i + 1 ; j < count ; j++ )
				{
					Path3D p1 = (Path3D)mains[ i ];
					Path3D p2 = (Path3D)mains[ j ];
					if ( p1.ZOrder.Z > p2.ZOrder.Z )
					{
						mains[ i ] = p2;
						mains[ j ] = p1;
					}
				}
			}

			for( int i = 0, count = tops.Count ; i < count ; i++ )
			{
				for( int j = i + 1 ; j < count ; j++ )
				{
					Path3D p1 = (Path3D)tops[ i ];
					Path3D p2 = (Path3D)tops[ j ];
					if ( p1.AnglePosition.Z > p2.AnglePosition.Z )
					{
						tops[ i ] = p2;
						tops[ j ] = p1;
					}
				}
			}

			elements.Clear( );
			bool[] indices = new bool[ mains.Count ];
			bool[] indices1 = new bool[ tops.Count ];
			bool[] indices2 = new bool[ curve.Count ];

			int t_index = tops.Count;
			int m_index = mains.Count;
			int c_index = curve.Count;

			for ( int i = 0 ; i < t_index ; i++ )
			{
				Path3D p1 = (Path3D)tops[ i ];

				for ( int j = 0 ; j < m_index ; j++ )
				{
					Path3D p2 = (Path3D)mains[ j ];
					// No plane test here, and the top is emitted before its paired main.
					if ( p1.PointIndex == p2.PointIndex)
					{
						elements.Add( p1 );
						elements.Add( p2 );
						for( int k = 0 ; k < c_index ; k++ )
						{
							Path3D p3 = (Path3D)curve[ k ];
							if( p1.PointIndex == p3.PointIndex )
							{
								elements.Add( p3 );
								indices2[ k ] = true;
							}
						}
						indices[ j ] = true;
						indices1[ i ] = true;
						break;
					}
				}
				if ( !indices1[ i ] )
				{
					elements.Add( p1 );
				}
			}

			for( int i = 0 ; i < mains.Count ; i++ )
			{
				if ( !indices[ i ] )
				{
					elements.Add( mains[ i ] );
				}
			}

			for( int i = 0 ; i < curve.Count ; i++ )
			{
				if ( !indices2[ i ] )
				{
					elements.Add( curve[ i ] );
				}
			}
		}
		#endregion

		#region Get

		/// <summary>
		/// The array's length equals pathPrimitives.Count, and it follows the current order. Before
		/// any sort it holds every added path; with no paths it is empty.
		/// </summary>
		internal System.Drawing.Drawing2D.GraphicsPath [] Get()
		{
			System.Drawing.Drawing2D.GraphicsPath [] paths = new System.Drawing.Drawing2D.GraphicsPath[pathPrimitives.Count];
			int i = 0;

			foreach(Path3D primitive in pathPrimitives)
			{
				paths[i] = primitive.Path;
				i++;
			}

			return paths;
		}
		#endregion

		#region GetOutlinePrimitives

		/// <summary>
		/// Styles the set-aside paths; the list stays empty until a sort method has run.
		/// </summary>
		internal ArrayList GetOutlinePrimitives()
		{
			foreach(Path3D primitive in pathPrimitivesInvisible)
			{
				primitive.Path.CloseAllFigures();

				if(primitive.Name == "MainCurve" || primitive.Name == "InnerCurve")
				{
					// Horizontal gradient (angle 0) across BoundingRect. TileFlipX mirrors it when
					// it repeats, and the shift by 80% of the width moves where the gradient
					// starts.
					LinearGradientBrush fillBrush = new LinearGradientBrush(primitive.BoundingRect,
						GradientPosition(primitive.FillColor,false,0.2f), GradientPosition(primitive.FillColor,true,0.5f), 0f);
					fillBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipX;
					fillBrush.TranslateTransform(primitive.BoundingRect.Width * 0.8f, 0);
					primitive.Brush = fillBrush;
				}
				else if(primitive.Name == "UpCurve" || primitive.Name == "DownCurve")
				{
					LinearGradientBrush fillBrush1 = new LinearGradientBrush(primitive.BoundingRect,
						GradientPosition(primitive.FillColor,false,0.3f), GradientPosition(primitive.FillColor,true,0.4f), 0f);
					fillBrush1.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipX;
					fillBrush1.TranslateTransform(primitive.BoundingRect.Width * 0.8f, 0);
					primitive.Brush = fillBrush1;
				}

				else if(primitive.Name == "SideMid")
								primitive.Brush = new SolidBrush(GradientPosition(primitive.FillColor,true,0.4f));
				else
				{
					// Any other name gets a plain solid FillColor.
					Color color = primitive.FillColor;
					primitive.Brush = new SolidBrush(color);
				}
			}

			return pathPrimitivesInvisible;
		}

		#endregion // GetOutlinePrimitives

		#region GetFillPrimitives

		/// <summary>
		/// Closes each visible path's figures and sets its brush, using the same name rules as the
		/// outline method with different gradient stops plus a Blend. When Flash is set it also
		/// makes the brush semi-transparent.
		/// </summary>
		internal ArrayList GetFillPrimitives()
		{
			foreach(Path3D primitive in pathPrimitives)
			{
				primitive.Path.CloseAllFigures();

				if(primitive.Name == "MainCurve" || primitive.Name == "InnerCurve")
				{
					LinearGradientBrush fillBrush = new LinearGradientBrush(primitive.BoundingRect,
						GradientPosition(primitive.FillColor,false,0.2f), GradientPosition(primitive.FillColor,true,0.4f), 0f);
					fillBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipX;
					// The Blend reshapes the gradient: at 40% of the width the color is already
					// 80% of the way to the end color, and it reaches the end color at 100%.
					Blend fillBlend = new Blend(3);
					fillBlend.Factors[0] = 0f;
					fillBlend.Positions[0] = 0.0f;
					fillBlend.Factors[1] = 0.8f;
					fillBlend.Positions[1] = 0.4f;
					fillBlend.Factors[2] = 1f;
					fillBlend.Positions[2] = 1f;
					fillBrush.Blend = fillBlend;
					fillBrush.TranslateTransform(primitive.BoundingRect.Width * 0.8f, 0);
					primitive.Brush = fillBrush;
				}
				else if(primitive.Name == "UpCurve" || primitive.Name == "DownCurve")
				{
					LinearGradientBrush fillBrush1 = new LinearGradientBrush(primitive.BoundingRect,
						GradientPosition(primitive.FillColor,false,0.5f), GradientPosition(primitive.FillColor,true,0.2f), 0f);
					fillBrush1.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipX;
					// Here 90% of the color change happens within the first 20% of the width.
					Blend fillBlend1 = new Blend(3);
					fillBlend1.Factors[0] = 0f;
					fillBlend1.Positions[0] = 0.0f;
					fillBlend1.Factors[1] = 0.9f;
					fillBlend1.Positions[1] = 0.2f;
					fillBlend1.Factors[2] = 1f;
					fillBlend1.Positions[2] = 1f;
					fillBrush1.Blend = fillBlend1;
					fillBrush1.TranslateTransform(primitive.BoundingRect.Width * 0.8f, 0);
					primitive.Brush = fillBrush1;
				}
				else if(primitive.Name == "SideMid")
				{
					primitive.Brush = new SolidBrush(GradientPosition(primitive.FillColor,true,0.4f));
				}
				else
				{
					primitive.Brush = new SolidBrush(primitive.FillColor);
				}
				
				// Every brush color gets alpha 128 whatever its original alpha, so a color at 255
				// drops to 128; gradient brushes have both end colors replaced.
				if(Flash)
				{
					if(primitive.Brush is SolidBrush)
					{
						((SolidBrush)primitive.Brush).Color = System.Drawing.Color.FromArgb(128,((SolidBrush)primitive.Brush).Color );
					}
					else if(primitive.Brush is LinearGradientBrush)
					{
						Color[] cb = new Color[2];
						cb[0] = System.Drawing.Color.FromArgb(128, ((LinearGradientBrush)primitive.Brush).LinearColors[0]);
						cb[1] = System.Drawing.Color.FromArgb(128, ((LinearGradientBrush)primitive.Brush).LinearColors[1]);
						((LinearGradientBrush)primitive.Brush).LinearColors = cb;
					}								
				}
			}

			// Returns the list itself, so these brushes sit on the same Path3D objects whose paths
			// Get returns.
			return pathPrimitives;
		}

		#endregion // GetFillPrimitives
	}
}
