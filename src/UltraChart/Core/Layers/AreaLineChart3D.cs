/*
 * Builds the 3D geometry for area, line, heat-map, bubble and point-marker series. Callers queue
 * one info record per segment or point through the Add overloads, then call Initialize. Initialize
 * transforms the shared Scene3D and, when Splined is set, replaces the queued segments with
 * spline-sampled ones. It then turns each record into GraphicsPath3D faces in the elements list,
 * applies the scene's rotation and translation to those faces, and hands scene paths and chart
 * faces to one ZOrderAreaLine3D for sorting. The fill and outline primitive lists are read back
 * from that sorter afterward.
 */
#region Using directives

using System;
using System.Drawing;

#endregion

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Keeps two lists: areaLineList holds the input records added before Initialize, and elements
	/// holds the faces built from them. Each face keeps a reference to its record through Info, and
	/// the chart kind fixed at construction selects the face builder used for every record.
	/// </summary>
	internal class AreaLineChart3D : ChartType3D
	{
		/// <summary>
		/// Baseline value that area fills run down or up to. The four area cases in Initialize are
		/// chosen by the sign of the values against zero, not by which side of this value a point
		/// lies.
		/// </summary>
		private double valueCross;

		/// <summary>
		/// Sorter shared by the scene's own paths and this chart's faces; Initialize fills it and
		/// the primitive getters read from it.
		/// </summary>
		private ZOrderAreaLine3D		zOrder = new ZOrderAreaLine3D();
		/// <summary>
		/// Input records in insertion order; Initialize reads it and, when Splined is set, replaces
		/// it with the sampled list.
		/// </summary>
		internal System.Collections.ArrayList		areaLineList = new System.Collections.ArrayList();
		/// <summary>
		/// Written only by AddHeatMap, which clamps it to zero or more; the other face builders use
		/// their own depth parameter.
		/// </summary>
		private float					depth = 0;
		/// <summary>
		/// Half the slab thickness along Z in data units. Each segment or marker is sampled at Z
		/// minus and Z plus this amount, and the difference of the two projected Z values becomes
		/// the face depth.
		/// </summary>
		private double					dataPointSizeZ = 0.5;
		/// <summary>
		/// Shared scene whose bounding rectangle, Y range and pixel mapping drive every projection
		/// here; Initialize transforms it in place.
		/// </summary>
		internal Scene3D				scene;
		/// <summary>
		/// Faces built by the Add* builders during Initialize, then transformed and moved into
		/// zOrder.
		/// </summary>
		private System.Collections.ArrayList		elements = new System.Collections.ArrayList();
		private double					min;
		private double					max;
		/// <summary>
		/// For lines, the half thickness in pixels: the top face sits at Y minus it and the bottom
		/// at Y plus it, so the default 2 gives a 4-pixel band. For point markers it selects the
		/// marker size in Initialize.
		/// </summary>
		private float					edgeSize = 2;
		/// <summary>
		/// Chart kind fixed at construction; it picks the face builder for every record in
		/// Initialize.
		/// </summary>
		private AreaLineType			areaLineType;
		private bool					_Splined = false;
		/// <summary>
		/// Tolerance passed to GraphicsPath.Flatten in Spline; a smaller value yields more, shorter
		/// segments.
		/// </summary>
		private float					_Flatness = 0.1f;

		/// <summary>
		/// Stores the view angles and perspective both in the base and in this instance's fields,
		/// and sets the sorter's flash and outline modes before any faces exist.
		/// </summary>
		internal AreaLineChart3D(Scene3D scene, float angleX, float angleY, float angleZ, int perspective, double dataPointSizeZ, float edgeSize, double min, double max, bool flashMode, bool outlineMode, double valueCross, AreaLineType areaLineType ) : base( angleX, angleY, angleZ, perspective )
		{
			this.angleX = angleX;
			this.angleY = angleY;
			this.angleZ = angleZ;
			this.areaLineType = areaLineType;
			this.valueCross = valueCross;
			zOrder.Flash = flashMode;
			zOrder.Outline = outlineMode;
			this.perspective = perspective;
			this.scene = scene;		
			this.dataPointSizeZ = dataPointSizeZ;
			this.edgeSize = edgeSize;
			this.min = min;
			this.max = max;
		}

		/// <summary>
		/// Read only by Spline, so a new value takes effect at the next Initialize that splines.
		/// </summary>
		internal float Flatness
		{
			get
			{
				
				return _Flatness;
			}
			set
			{
				_Flatness = value;
			}
		}

		/// <summary>
		/// Checked once in Initialize before any faces are built, so it must be set before that
		/// call to have the list sampled.
		/// </summary>
		internal bool Splined
		{
			get
			{
			
				return _Splined;
			}
			set
			{
				 _Splined = value;
			}
		}

		/// <summary>
		/// Must run after all Add calls. It transforms the scene, optionally splines, builds faces
		/// for each record, transforms them with the same two matrices, then adds and sorts them.
		/// Splining replaces areaLineList, so a second call would spline the already sampled list
		/// again.
		/// </summary>
		internal void Initialize()                 
		{								
			Matrix3        rotationMatrix   = new Matrix3();    
			rotationMatrix.RotateX( angleX  );
			rotationMatrix.RotateY( angleY  );			
			rotationMatrix.RotateZ( angleZ );
			//---change eye distance----------------
			rotationMatrix.EyeDistance = (float) ( Math.Min(scene.boundingRectangle.Width, scene.boundingRectangle.Height) * 1.5f + ( 100 - perspective ) * 5);			

			
			// Eye distance is the smaller bounding side times 1.5, plus five for each point that
			// perspective falls below 100, and it is floored at 250. A 400x300 box at perspective
			// 50 gives 300*1.5+50*5 = 700. A 100x100 box at perspective 100 gives 150, which is
			// raised to 250.
			rotationMatrix.EyeDistance = Math.Max(rotationMatrix.EyeDistance, 250);

			// Center of the scene's bounding rectangle; the translation moves the rotated geometry
			// there, and the sorter is given the same point.
			PointF center = new PointF(scene.boundingRectangle.X + scene.boundingRectangle.Width / 2,
				scene.boundingRectangle.Y + scene.boundingRectangle.Height / 2 );

			Matrix3 translationMatrix = new Matrix3();
			translationMatrix.Translate( new Vector3(center.X, center.Y, 0));
			zOrder.Center = center;
			
			// The scene is rotated, then translated, and only then registered under "Scene", so
			// its paths enter the sorter already transformed. The chart faces get the same two
			// transforms after the loop, before they join it.
			scene.Transform(rotationMatrix);
			scene.Transform(translationMatrix);
			
			scene.Add(zOrder, "Scene");

			// Splining has to happen before the loop because the loop reads areaLineList; the
			// sampled list replaces the input records for good.
			if(this.Splined)
			{
				this.areaLineList = this.Spline(this.areaLineList);
			}

			// Each record only adds faces to elements; nothing reaches the sorter until the loop
			// has finished.
			foreach (AreaLineInfo areaLineInfo in areaLineList)
			{
				// Area segments are split by the signs of their two end values against zero, so
				// each quad drawn lies wholly on one side of the baseline.
				if(this.areaLineType == AreaLineType.Area) 
				{
					// Both ends non-negative: the up edge follows the values and the down edge
					// sits on valueCross. Start points use Z minus dataPointSizeZ and end points Z
					// plus it. The slab then starts at end.Z with depth start.Z minus end.Z, which
					// AddArea clamps at zero.
					if(areaLineInfo.valueStart >= 0 && areaLineInfo.valueEnd >= 0 ) 
					{
						Vector3 start = scene.GetColumnPixelPosition(areaLineInfo.xStart, areaLineInfo.valueStart, areaLineInfo.Z - dataPointSizeZ );
						Vector3 end = scene.GetColumnPixelPosition(areaLineInfo.xEnd, areaLineInfo.valueEnd, areaLineInfo.Z + dataPointSizeZ );
						Vector3 startDown = scene.GetColumnPixelPosition(areaLineInfo.xStart, this.valueCross, areaLineInfo.Z - dataPointSizeZ );
						Vector3 endDown = scene.GetColumnPixelPosition(areaLineInfo.xEnd, this.valueCross, areaLineInfo.Z + dataPointSizeZ );
						AddArea(start.PointF, end.PointF,
							startDown.PointF, endDown.PointF,
							end.Z, start.Z - end.Z,
							"Area", areaLineInfo, areaLineInfo.startSide, areaLineInfo.endSide );
					}
					else if(areaLineInfo.valueStart < 0 && areaLineInfo.valueEnd < 0 ) 
					{
						// Both ends negative: the roles swap, with the up edge on valueCross and
						// the down edge on the values, so the quad hangs below the baseline.
						Vector3 start = scene.GetColumnPixelPosition(areaLineInfo.xStart, this.valueCross, areaLineInfo.Z - dataPointSizeZ );
						Vector3 end = scene.GetColumnPixelPosition(areaLineInfo.xEnd, this.valueCross, areaLineInfo.Z + dataPointSizeZ );
						Vector3 startDown = scene.GetColumnPixelPosition(areaLineInfo.xStart, areaLineInfo.valueStart, areaLineInfo.Z - dataPointSizeZ );
						Vector3 endDown = scene.GetColumnPixelPosition(areaLineInfo.xEnd, areaLineInfo.valueEnd, areaLineInfo.Z + dataPointSizeZ );
						AddArea(start.PointF, end.PointF,
							startDown.PointF, endDown.PointF,
							end.Z, start.Z - end.Z,
							"Area", areaLineInfo, areaLineInfo.startSide, areaLineInfo.endSide );
					}						
					else if(areaLineInfo.valueStart >= 0 && areaLineInfo.valueEnd < 0 ) 
					{
						// Positive-to-negative segment: xCross is where the straight line between
						// the two ends meets zero, xStart + (xEnd - xStart) * valueStart /
						// (valueStart - valueEnd). For xStart 2, xEnd 3 and values 4 and -2 it is
						// 2 + 1*4/6 = 2.667. The denominator is never zero here because the two
						// values have opposite signs.
						double xCross = (-1) * (areaLineInfo.xStart - areaLineInfo.xEnd ) / (areaLineInfo.valueStart - areaLineInfo.valueEnd) * areaLineInfo.valueStart + areaLineInfo.xStart;

						// First piece, from xStart to xCross above the baseline; its end-up and
						// end-down points coincide, so it tapers to a point at the crossing.
						Vector3 start = scene.GetColumnPixelPosition(areaLineInfo.xStart, areaLineInfo.valueStart, areaLineInfo.Z - dataPointSizeZ );
						Vector3 end = scene.GetColumnPixelPosition(xCross, this.valueCross, areaLineInfo.Z + dataPointSizeZ );
						Vector3 startDown = scene.GetColumnPixelPosition(areaLineInfo.xStart, this.valueCross, areaLineInfo.Z - dataPointSizeZ );
						Vector3 endDown = scene.GetColumnPixelPosition(xCross, this.valueCross, areaLineInfo.Z + dataPointSizeZ );
						AddArea(start.PointF, end.PointF,
							startDown.PointF, endDown.PointF,
							end.Z, start.Z - end.Z,
							"Area", areaLineInfo, areaLineInfo.startSide, areaLineInfo.endSide );
						 
						// Second piece, from xCross to xEnd below the baseline, with the up edge
						// on valueCross and the down edge ending at valueEnd.
						start = scene.GetColumnPixelPosition(xCross, this.valueCross, areaLineInfo.Z - dataPointSizeZ );
						end = scene.GetColumnPixelPosition(areaLineInfo.xEnd, this.valueCross, areaLineInfo.Z + dataPointSizeZ );
						startDown = scene.GetColumnPixelPosition(xCross, this.valueCross, areaLineInfo.Z - dataPointSizeZ );
						endDown = scene.GetColumnPixelPosition(areaLineInfo.xEnd, areaLineInfo.valueEnd, areaLineInfo.Z + dataPointSizeZ );
						AddArea(start.PointF, end.PointF,
							startDown.PointF, endDown.PointF,
							end.Z, start.Z - end.Z,
							"Area", areaLineInfo, areaLineInfo.startSide, areaLineInfo.endSide );
					}
					else if(areaLineInfo.valueStart < 0 && areaLineInfo.valueEnd >= 0 ) 
					{
						// Negative-to-positive segment, using the same crossing formula. The first
						// piece lies below the baseline from xStart to xCross, and the second
						// rises above it to valueEnd. Both pieces carry the same record and side
						// flags.
						double xCross = (-1) * (areaLineInfo.xStart - areaLineInfo.xEnd ) / (areaLineInfo.valueStart - areaLineInfo.valueEnd) * areaLineInfo.valueStart + areaLineInfo.xStart;
						Vector3 start = scene.GetColumnPixelPosition(areaLineInfo.xStart, this.valueCross, areaLineInfo.Z - dataPointSizeZ );
						Vector3 end = scene.GetColumnPixelPosition(xCross, this.valueCross, areaLineInfo.Z + dataPointSizeZ );
						Vector3 startDown = scene.GetColumnPixelPosition(areaLineInfo.xStart, areaLineInfo.valueStart, areaLineInfo.Z - dataPointSizeZ );
						Vector3 endDown = scene.GetColumnPixelPosition(xCross, this.valueCross , areaLineInfo.Z + dataPointSizeZ );
						AddArea(start.PointF, end.PointF,
							startDown.PointF, endDown.PointF,
							end.Z, start.Z - end.Z,
							"Area", areaLineInfo, areaLineInfo.startSide, areaLineInfo.endSide );
						
						start = scene.GetColumnPixelPosition(xCross, this.valueCross, areaLineInfo.Z - dataPointSizeZ );
						end = scene.GetColumnPixelPosition(areaLineInfo.xEnd, areaLineInfo.valueEnd, areaLineInfo.Z + dataPointSizeZ );
						startDown = scene.GetColumnPixelPosition(xCross, this.valueCross, areaLineInfo.Z - dataPointSizeZ );
						endDown = scene.GetColumnPixelPosition(areaLineInfo.xEnd, this.valueCross, areaLineInfo.Z + dataPointSizeZ );
						AddArea(start.PointF, end.PointF,
							startDown.PointF, endDown.PointF,
							end.Z, start.Z - end.Z,
							"Area", areaLineInfo, areaLineInfo.startSide, areaLineInfo.endSide );
					}
				}
				else if (areaLineType == AreaLineType.Line)
				{	
					// Lines ignore valueCross and draw one band per segment between the two value
					// points.
					Vector3 start = scene.GetColumnPixelPosition(areaLineInfo.xStart, areaLineInfo.valueStart, areaLineInfo.Z - dataPointSizeZ );
					Vector3 end = scene.GetColumnPixelPosition(areaLineInfo.xEnd, areaLineInfo.valueEnd, areaLineInfo.Z + dataPointSizeZ );
					AddLine( start.PointF, end.PointF,
						end.Z, start.Z - end.Z,
						"Line", edgeSize, areaLineInfo, areaLineInfo.startSide, areaLineInfo.endSide );
				}
				else if (areaLineType == AreaLineType.HeatMap)
				{
					// Heat maps need HeatMapInfo records, added through the heat-map Add overload;
					// any other record leaves element null here. Each record becomes one triangle
					// whose three corners carry their own Z, so dataPointSizeZ plays no part.
					HeatMapInfo element = areaLineInfo as HeatMapInfo;
					Vector3 left = scene.GetColumnPixelPosition(element.xStart, element.valueStart, element.zStart);
					Vector3 top = scene.GetColumnPixelPosition(element.xEnd, element.valueEnd, element.zEnd);
					Vector3 right = scene.GetColumnPixelPosition(element.xHeat, element.valueHeat, element.zHeat);
					AddHeatMap(left.PointF, top.PointF, right.PointF,
						left.Z, top.Z, right.Z,
						"HeatMap", 20, element);
				}
				else if (areaLineType == AreaLineType.Bubble)
				{
					// Bubble records must be BubbleInfo. The radius is converted to pixels by
					// projecting a second point R above the center and taking half the vertical
					// pixel distance: if the two project 40 pixels apart, size is 20.
					BubbleInfo element = areaLineInfo as BubbleInfo;
					Vector3 end = scene.GetColumnPixelPosition(element.X, element.Y, element.Z);
					Vector3 end1 = scene.GetColumnPixelPosition(element.X, element.Y + element.R, element.Z);
					float size = Math.Abs(end1.Y - end.Y)/2;
					AddSphere(end.PointF, end1.Z, size,
						"", size, areaLineInfo);
				}
				else
				{
					// Every remaining kind is a point marker and also needs BubbleInfo records.
					// Only the Z-minus point supplies the marker center, while both points supply
					// z and depth as they do for segments.
					BubbleInfo element = areaLineInfo as BubbleInfo;
					Vector3 start = scene.GetColumnPixelPosition(element.X, element.Y, element.Z - dataPointSizeZ );
					Vector3 end = scene.GetColumnPixelPosition(element.X, element.Y, element.Z + dataPointSizeZ );
					float size = 0;
					// edgeSize picks the marker's half extent: 0 gives 5, 1 gives 10 and any other
					// value 20, so a cube is 10, 20 or 40 pixels across.
					if(this.edgeSize == 0)
					{
						size = 5;
					}
					else if(this.edgeSize == 1)
					{
						size = 10;
					}
					else
					{
						size = 20;
					}

					if (areaLineType == AreaLineType.PointCube)
					{
						AddPointCube(start.PointF,
							end.Z, start.Z - end.Z,
							"Point", size, areaLineInfo);
					}
					else if (areaLineType == AreaLineType.PointDiamond)
					{
						AddPointDiamond(start.PointF,
							end.Z, start.Z - end.Z,
							"Point", size, areaLineInfo);
					}
					else if (areaLineType == AreaLineType.PointPyramid)
					{
						AddPointPyramid(start.PointF,
							end.Z, start.Z - end.Z,
							"Point", size, areaLineInfo);
					}
					else if (areaLineType == AreaLineType.PointPyramidDown)
					{
						AddPointPyramidDown(start.PointF,
							end.Z, start.Z - end.Z,
							"Point", size, areaLineInfo);
					}
					else
					{
						// Any kind not matched above falls through to a sphere marker.
						AddSphere(start.PointF,
							end.Z, start.Z - end.Z,
							"", size, areaLineInfo);
					}
				}
			}
			//-------Transform elements-----------------------
			Transform(rotationMatrix);
			// The translation follows the rotation, matching the order applied to the scene, so
			// faces and scene paths end up in one space.
			Transform(translationMatrix);
		
			// Faces join the sorter under "AreaLine"; the sort is called with true only for heat
			// maps.
			Add(zOrder, "AreaLine");
			zOrder.Sort(this.areaLineType == AreaLineType.HeatMap);
		}
		

		/// <summary>
		/// Returns what zOrder holds, which Initialize fills and sorts; the two flags are passed
		/// through unchanged.
		/// </summary>
		internal System.Collections.ArrayList GetFillPrimitives(bool light, bool cylinder)
		{
			return zOrder.GetFillPrimitives(light, cylinder);
		}

		internal System.Collections.ArrayList GetOutlinePrimitives()
		{
			return zOrder.GetOutlinePrimitives();
		}


		/// <summary>
		/// Moves every built face into the sorter under one object name. ComplexPath3D entries are
		/// split before being added, GraphicsPath3D entries are added as they are, and entries of
		/// neither type are skipped.
		/// </summary>
		private void Add(ZOrder3D order, String objectName)
		{
			foreach (Object element in elements)
			{
				if (element is GraphicsPath3D)
				{
					((GraphicsPath3D) element).ObjectName = objectName;
					order.Add((GraphicsPath3D) element);
				}

				if (element is ComplexPath3D)
				{
					((ComplexPath3D) element).ObjectName = objectName;
					((ComplexPath3D) element).Split();
					order.Add((ComplexPath3D) element);
				}
			}
		}
		
		/// <summary>
		/// Applies one matrix to every face in elements; each call handles one matrix, so the order
		/// of calls is the order of the transforms.
		/// </summary>
		private void Transform(Matrix3 matrix)
		{
			foreach (Object element in elements)
			{
				if (element is GraphicsPath3D)
					((GraphicsPath3D) element).Transform(matrix);

				if (element is ComplexPath3D)
					((ComplexPath3D) element).Transform(matrix);
			}
		}
		
		/// <summary>
		/// Queues one area or line segment; startSide and endSide decide whether AddArea or AddLine
		/// closes that end with a side face. Nothing is drawn until Initialize, and every call adds
		/// a new record, with repeats kept.
		/// </summary>
		internal void Add(int row, int column, 
			double xStart, double xEnd,
			double z,
			double valueStart, double valueEnd, 
			Color fillColor, Color outlineColor,
			bool startSide, bool endSide,
			Infragistics.UltraChart.Data.Series.IDataPoint dataPoint, 
			Infragistics.UltraChart.Data.Series.ISeries series)
		{
			AreaLineInfo info = new AreaLineInfo();
			info.xStart = xStart;
			info.xEnd = xEnd;
			info.Z = z;
			info.Column = column;
			info.Row = row;
			info.valueStart = valueStart;
			info.valueEnd = valueEnd;
			info.FillColor = fillColor;
			info.OutlineColor = outlineColor;
			info.startSide = startSide;
			info.endSide = endSide;
			info.Series = series;
			info.DataPoint = dataPoint;
			// Value is filled only when the data point is a NumericDataPoint; for any other or
			// null data point it keeps its default.
			Infragistics.UltraChart.Resources.Appearance.NumericDataPoint numDataPoint = info.DataPoint as Infragistics.UltraChart.Resources.Appearance.NumericDataPoint;
			if (numDataPoint != null) info.Value = numDataPoint.Value;
			areaLineList.Add(info);
		}	


		/// <summary>
		/// Queues one bubble or point marker; R is in data units and is turned into a pixel radius
		/// in Initialize.
		/// </summary>
		internal void Add(int row, int column, 
			double x, double y, double z, double r,
			Color fillColor, Color outlineColor,
			Infragistics.UltraChart.Data.Series.IDataPoint dataPoint, 
			Infragistics.UltraChart.Data.Series.ISeries series)
		{
			BubbleInfo info = new BubbleInfo();
			info.X = x;
			info.Y = y;
			info.Z = z;
			info.R = r;
			info.Column = column;
			info.Row = row;
			info.FillColor = fillColor;
			info.OutlineColor = outlineColor;
			info.Series = series;
			info.DataPoint = dataPoint;
			areaLineList.Add(info);
		}		


		/// <summary>
		/// Queues one heat-map triangle, given as three corners with their own x, z and value and a
		/// colour for each corner.
		/// </summary>
		internal void Add(int row, int column, 
			double xStart, double xEnd, double xHeat,
			double zStart, double zEnd, double zHeat,
			double valueStart, double valueEnd, double valueHeat,
			Color fillColor, Color outlineColor, 
			Color startColor, Color endColor, Color heatColor, 
			Infragistics.UltraChart.Data.Series.IDataPoint dataPoint, 
			Infragistics.UltraChart.Data.Series.ISeries series)
		{
			HeatMapInfo info = new HeatMapInfo();
			info.xStart = xStart;
			info.xEnd = xEnd;
			info.xHeat = xHeat;
			info.zStart = zStart;
			info.zEnd = zEnd;
			info.zHeat = zHeat;
			info.Column = column;
			info.Row = row;
			info.valueStart = valueStart;
			info.valueEnd = valueEnd;
			info.valueHeat = valueHeat;
			info.FillColor = fillColor;
			info.OutlineColor = outlineColor;
			info.colPt1 = startColor;
			info.colPt2 = endColor;
			info.colPt3 = heatColor;
			info.Series = series;
			info.DataPoint = dataPoint;
			areaLineList.Add(info);
		}


		/// <summary>
		/// Builds a line segment as a box of up to six faces. Top and bottom run between the two
		/// points at Y minus and Y plus edge, back and front span them at z and at z plus depth,
		/// and each end cap appears only when its flag is set. Every face keeps info, both colours
		/// and the same YMainPosition, whose X is the segment's midpoint and whose Z is the middle
		/// of the slab.
		/// </summary>
		private void AddLine( PointF startPoint, PointF endPoint,
			float z, float depth, String name, float edge, AreaLineInfo info, bool startSide, bool endSide )
		{
			// A negative depth becomes zero, which flattens the box into the plane at z.
			depth = (float) Math.Max(depth, 0);

			GraphicsPath3D element;
			Vector3[] points;
			
			//Top
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = name + "- Top";

			// Top-face corners run from start to end at z, then back along z plus depth.
			points = new Vector3[4] { 
										new Vector3(startPoint.X, startPoint.Y - edge, z), 
										new Vector3(endPoint.X, endPoint.Y - edge, z),
										new Vector3(endPoint.X, endPoint.Y - edge, z + depth),
										new Vector3(startPoint.X, startPoint.Y - edge, z + depth)  };
			element.Set(points);
			// Visibles lists three corners in forward order for the top, front and right faces,
			// and in reverse order for the back, left and bottom faces.
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
												 new Vector3(points[1]),
												 new Vector3(points[2])  };
			// The top face's first light vector follows the segment's run and rise: for start
			// (0,100) and end (50,80) it is (50,20,0). The other faces use a fixed axis vector,
			// and the second vector is (0,0,10) on every face.
			element.Light = new Vector3[2] { new Vector3(endPoint.X - startPoint.X, startPoint.Y - endPoint.Y , 0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3((startPoint.X + endPoint.X)/2, 0, z + depth/2);
			elements.Add(element);


			//Back
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = name + "- Back";

			// The back face closes the slab at z and spans the full 2*edge band.
			points = new Vector3[4] { 
										new Vector3(startPoint.X, startPoint.Y - edge, z), 
										new Vector3(endPoint.X, endPoint.Y - edge, z),
										new Vector3(endPoint.X, endPoint.Y + edge, z),
										new Vector3(startPoint.X, startPoint.Y + edge, z)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
												 new Vector3(points[1]),
												 new Vector3(points[0])  };
			element.Light = new Vector3[2] { new Vector3(0,0,-10),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3((startPoint.X + endPoint.X)/2, 0, z + depth/2);
			elements.Add(element);


			//Front
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = name + "- Front";

			points = new Vector3[4] { 
										new Vector3(startPoint.X, startPoint.Y - edge, z + depth), 
										new Vector3(endPoint.X, endPoint.Y - edge, z + depth),
										new Vector3(endPoint.X, endPoint.Y + edge, z + depth),
										new Vector3(startPoint.X, startPoint.Y + edge, z + depth)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
												 new Vector3(points[1]),
												 new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(0,0,10),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3((startPoint.X + endPoint.X)/2, 0, z + depth/2);
			elements.Add(element);


			//Right
			if (endSide)
			{
				// Right end cap at the end point, added only when endSide is set.
				element = new GraphicsPath3D();
				element.FillColor = info.FillColor;
				element.OutlineColor = info.OutlineColor;
				element.Info = info;
				element.Name = name + "- Right";

				points = new Vector3[4] { 
											new Vector3(endPoint.X, endPoint.Y - edge, z + depth), 
											new Vector3(endPoint.X, endPoint.Y - edge, z),
											new Vector3(endPoint.X, endPoint.Y + edge, z),
											new Vector3(endPoint.X, endPoint.Y + edge, z + depth)  };
				element.Set(points);
				element.Visibles = new Vector3[3] { new Vector3(points[0]), 
													 new Vector3(points[1]),
													 new Vector3(points[2])  };
				element.Light = new Vector3[2] { new Vector3(10,0,0),
												  new Vector3(0, 0, 10) };
				element.YMainPosition = new Vector3((startPoint.X + endPoint.X)/2, 0, z + depth/2);
				elements.Add(element);
			}
			
			//Left
			if (startSide)
			{
				// Left end cap at the start point, added only when startSide is set.
				element = new GraphicsPath3D();
				element.FillColor = info.FillColor;
				element.OutlineColor = info.OutlineColor;
				element.Info = info;
				element.Name = name + "- Left";

				points = new Vector3[4] { 
											new Vector3(startPoint.X, startPoint.Y - edge, z + depth), 
											new Vector3(startPoint.X, startPoint.Y - edge, z),
											new Vector3(startPoint.X, startPoint.Y + edge, z),
											new Vector3(startPoint.X, startPoint.Y + edge, z + depth)  };
				element.Set(points);
				element.Visibles = new Vector3[3] { new Vector3(points[2]), 
													 new Vector3(points[1]),
													 new Vector3(points[0])  };
				element.Light = new Vector3[2] { new Vector3(-10,0,0),
												  new Vector3(0, 0, 10) };
				element.YMainPosition = new Vector3((startPoint.X + endPoint.X)/2, 0, z + depth/2);
				elements.Add(element);
			}

			//Bottom
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = name + "- Bottom";

			// The bottom face mirrors the top at Y plus edge.
			points = new Vector3[4] { 
										new Vector3(startPoint.X, startPoint.Y + edge, z), 
										new Vector3(endPoint.X, endPoint.Y + edge, z),
										new Vector3(endPoint.X, endPoint.Y + edge, z + depth),
										new Vector3(startPoint.X, startPoint.Y + edge, z + depth)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
												 new Vector3(points[1]),
												 new Vector3(points[0])  };
			element.Light = new Vector3[2] { new Vector3(0,10,0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3((startPoint.X + endPoint.X)/2, 0, z + depth/2);
			elements.Add(element);
		}

		/// <summary>
		/// Builds one area quad as a slab. The top face follows the up edge and the bottom face the
		/// down edge, the back and front faces are the quad itself at z and at z plus depth, and
		/// side faces close the ends when flagged. Where the up and down points coincide, as at a
		/// baseline crossing, the matching faces collapse to lines.
		/// </summary>
		private void AddArea( PointF startUpPoint, PointF endUpPoint,
			PointF startDownPoint, PointF endDownPoint,
			float z, float depth, String name, AreaLineInfo info, bool startSide, bool endSide )
		{
			GraphicsPath3D element;
			Vector3[] points;
			depth = (float) Math.Max(depth, 0);
			
			//Top
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = name + "- Top";

			points = new Vector3[4] { 
										new Vector3(startUpPoint.X, startUpPoint.Y, z), 
										new Vector3(endUpPoint.X, endUpPoint.Y, z),
										new Vector3(endUpPoint.X, endUpPoint.Y, z + depth),
										new Vector3(startUpPoint.X, startUpPoint.Y, z + depth)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
												 new Vector3(points[1]),
												 new Vector3(points[2])  };
			// The top face's light vector uses the up edge's run and rise, as in AddLine.
			element.Light = new Vector3[2] { new Vector3(endUpPoint.X - startUpPoint.X, startUpPoint.Y - endUpPoint.Y, 0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3((startUpPoint.X + endUpPoint.X)/2, 0, z + depth/2);
			elements.Add(element);


			//Back
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = name + "- Back";

			// The back corners go from start up to start down, along the down edge, then back up,
			// which is the opposite order to the front face below.
			points = new Vector3[4] { 
										new Vector3(startUpPoint.X, startUpPoint.Y, z), 
										new Vector3(startDownPoint.X, startDownPoint.Y, z),
										new Vector3(endDownPoint.X, endDownPoint.Y, z),
										new Vector3(endUpPoint.X, endUpPoint.Y, z)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
												 new Vector3(points[1]),
												 new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(0,0,-10),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3((startUpPoint.X + endUpPoint.X)/2, 0, z + depth/2);
			elements.Add(element);


			//Front
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = name + "- Front";

			points = new Vector3[4] { 
										new Vector3(startUpPoint.X, startUpPoint.Y, z + depth), 
										new Vector3(endUpPoint.X, endUpPoint.Y, z + depth),
										new Vector3(endDownPoint.X, endDownPoint.Y, z + depth),
										new Vector3(startDownPoint.X, startDownPoint.Y, z + depth)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
												 new Vector3(points[1]),
												 new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(0,0,10),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3((startUpPoint.X + endUpPoint.X)/2, 0, z + depth/2);
			elements.Add(element);


			//Right
			if (endSide)
			{
				element = new GraphicsPath3D();
				element.FillColor = info.FillColor;
				element.OutlineColor = info.OutlineColor;
				element.Info = info;
				element.Name = name + "- Right";

				// The right cap uses the end's up and down points; on the tapered piece before a
				// crossing they coincide.
				points = new Vector3[4] { 
											new Vector3(endUpPoint.X, endUpPoint.Y, z + depth), 
											new Vector3(endUpPoint.X, endUpPoint.Y, z),
											new Vector3(endDownPoint.X, endDownPoint.Y, z),
											new Vector3(endDownPoint.X, endDownPoint.Y, z + depth)  };
				element.Set(points);
				element.Visibles = new Vector3[3] { new Vector3(points[0]), 
													 new Vector3(points[1]),
													 new Vector3(points[2])  };
				element.Light = new Vector3[2] { new Vector3(10,0,0),
												  new Vector3(0, 0, 10) };
				element.YMainPosition = new Vector3((startUpPoint.X + endUpPoint.X)/2, 0, z + depth/2);
				elements.Add(element);
			}

			//Left
			if (startSide)
			{
				element = new GraphicsPath3D();
				element.FillColor = info.FillColor;
				element.OutlineColor = info.OutlineColor;
				element.Info = info;
				element.Name = name + "- Left";

				points = new Vector3[4] { 
											new Vector3(startUpPoint.X, startUpPoint.Y, z + depth), 
											new Vector3(startUpPoint.X, startUpPoint.Y, z),
											new Vector3(startDownPoint.X, startDownPoint.Y, z),
											new Vector3(startDownPoint.X, startDownPoint.Y, z + depth)  };
				element.Set(points);
				element.Visibles = new Vector3[3] { new Vector3(points[2]), 
													 new Vector3(points[1]),
													 new Vector3(points[0])  };
				element.Light = new Vector3[2] { new Vector3(-10,0,0),
												  new Vector3(0, 0, 10) };
				element.YMainPosition = new Vector3((startUpPoint.X + endUpPoint.X)/2, 0, z + depth/2);
				elements.Add(element);
			}

			//Bottom
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = name + "- Bottom";

			// The bottom face follows the down edge, which lies on valueCross for non-negative
			// segments.
			points = new Vector3[4] { 
										new Vector3(startDownPoint.X, startDownPoint.Y, z), 
										new Vector3(endDownPoint.X, endDownPoint.Y, z),
										new Vector3(endDownPoint.X, endDownPoint.Y, z + depth),
										new Vector3(startDownPoint.X, startDownPoint.Y, z + depth)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
												 new Vector3(points[1]),
												 new Vector3(points[0])  };
			element.Light = new Vector3[2] { new Vector3(0,10,0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3((startUpPoint.X + endUpPoint.X)/2, 0, z + depth/2);
			elements.Add(element);
		}

		/// <summary>
		/// Builds an axis-aligned cube of half extent size around the center, placed mid-slab in z
		/// at zCenter = z + depth/2, and always adds all six faces. For size 10, center (100,50)
		/// and zCenter 30 the cube spans x 90..110, y 40..60 and z 20..40. Markers set
		/// YMainPosition.X to 0, unlike segments.
		/// </summary>
		private void AddPointCube( PointF center,
			float z, float depth, String name, float size, AreaLineInfo info )
		{
			depth = (float) Math.Max(depth, 0);
			float zCenter = z + depth/2;

			GraphicsPath3D element;
			Vector3[] points;
			
			//Top
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = name + "- Top";

			points = new Vector3[4] { 
										new Vector3(center.X - size, center.Y - size, zCenter - size), 
										new Vector3(center.X + size, center.Y - size, zCenter - size),
										new Vector3(center.X + size, center.Y - size, zCenter + size),
										new Vector3(center.X - size, center.Y - size, zCenter + size)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
				new Vector3(points[1]),
				new Vector3(points[2])  };
			// The top face sits at Y minus size, and its first light vector points toward negative
			// Y.
			element.Light = new Vector3[2] { new Vector3(0, -10, 0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);


			//Back
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = name + "- Back";

			points = new Vector3[4] { 
										new Vector3(center.X - size, center.Y - size, zCenter - size), 
										new Vector3(center.X + size, center.Y - size, zCenter - size),
										new Vector3(center.X + size, center.Y + size, zCenter - size),
										new Vector3(center.X - size, center.Y + size, zCenter - size)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
												 new Vector3(points[1]),
												 new Vector3(points[0])  };
			element.Light = new Vector3[2] { new Vector3(0,0,-10),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);


			//Front
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = name + "- Front";

			points = new Vector3[4] { 
										new Vector3(center.X - size, center.Y - size, zCenter + size), 
										new Vector3(center.X + size, center.Y - size, zCenter + size),
										new Vector3(center.X + size, center.Y + size, zCenter + size),
										new Vector3(center.X - size, center.Y + size, zCenter + size)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
												 new Vector3(points[1]),
												 new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(0,0,10),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);


			//Right
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = name + "- Right";

			points = new Vector3[4] { 
										new Vector3(center.X + size, center.Y - size, zCenter - size), 
										new Vector3(center.X + size, center.Y - size, zCenter + size),
										new Vector3(center.X + size, center.Y + size, zCenter + size),
										new Vector3(center.X + size, center.Y + size, zCenter - size)  };
			element.Set(points);
			// The right face's corners run from zCenter minus size to zCenter plus size along the
			// top edge, the opposite direction to the segment boxes' right cap, and its Visibles
			// are listed reversed.
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
												 new Vector3(points[1]),
												 new Vector3(points[0])  };
			element.Light = new Vector3[2] { new Vector3(10,0,0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);

			//Left
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = name + "- Left";

			points = new Vector3[4] { 
										new Vector3(center.X - size, center.Y - size, zCenter - size), 
										new Vector3(center.X - size, center.Y - size, zCenter + size),
										new Vector3(center.X - size, center.Y + size, zCenter + size),
										new Vector3(center.X - size, center.Y + size, zCenter - size)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
												 new Vector3(points[1]),
												 new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(-10,0,0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);

			//Bottom
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = name + "- Bottom";

			points = new Vector3[4] { 
										new Vector3(center.X - size, center.Y + size, zCenter - size), 
										new Vector3(center.X + size, center.Y + size, zCenter - size),
										new Vector3(center.X + size, center.Y + size, zCenter + size),
										new Vector3(center.X - size, center.Y + size, zCenter + size)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
												 new Vector3(points[1]),
												 new Vector3(points[0])  };
			element.Light = new Vector3[2] { new Vector3(0,10,0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);
		}

		/// <summary>
		/// Builds a four-sided pyramid with its square base at Y minus size and its apex at
		/// (center.X, center.Y + size, zCenter). Four triangles meet at the apex and a square
		/// closes the base, and every face gets an empty name.
		/// </summary>
		private void AddPointPyramidDown( PointF center,
			float z, float depth, String name, float size, AreaLineInfo info )
		{
			depth = (float) Math.Max(depth, 0);
			float zCenter = z + depth/2;

			GraphicsPath3D element;
			Vector3[] points;
			
			//Bottom to front
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X - size, center.Y - size, zCenter + size), 
										new Vector3(center.X + size, center.Y - size, zCenter + size),
										new Vector3(center.X, center.Y + size, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
												 new Vector3(points[1]),
												 new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(0,0,10),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);

			//Bottom to back
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X - size, center.Y - size, zCenter - size), 
										new Vector3(center.X + size, center.Y - size, zCenter - size),
										new Vector3(center.X, center.Y + size, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
				new Vector3(points[1]),
				new Vector3(points[0])  };
			element.Light = new Vector3[2] { new Vector3(0,0,-10),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);


			//Bottom to right
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X + size, center.Y - size, zCenter + size), 
										new Vector3(center.X + size, center.Y - size, zCenter - size),
										new Vector3(center.X, center.Y + size, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
				new Vector3(points[1]),
				new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(10,0,0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);

			//Bottom to left
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X - size, center.Y - size, zCenter + size), 
										new Vector3(center.X - size, center.Y - size, zCenter - size),
										new Vector3(center.X, center.Y + size, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
				new Vector3(points[1]),
				new Vector3(points[0])  };
			element.Light = new Vector3[2] { new Vector3(-10,0,0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);

			//Top
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			// The base square sits at Y minus size, with its front edge listed first.
			points = new Vector3[4] { 
										new Vector3(center.X - size, center.Y - size, zCenter + size), 
										new Vector3(center.X + size, center.Y - size, zCenter + size),
										new Vector3(center.X + size, center.Y - size, zCenter - size),
										new Vector3(center.X - size, center.Y - size, zCenter - size)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
												 new Vector3(points[1]),
												 new Vector3(points[0])  };
			element.Light = new Vector3[2] { new Vector3(0,-10,0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);
		}

		/// <summary>
		/// Mirror of AddPointPyramidDown: the apex is at Y minus size and the base square at Y plus
		/// size. The Visibles order of every matching face is reversed compared with that method.
		/// </summary>
		private void AddPointPyramid( PointF center,
			float z, float depth, String name, float size, AreaLineInfo info )
		{
			depth = (float) Math.Max(depth, 0);
			float zCenter = z + depth/2;

			GraphicsPath3D element;
			Vector3[] points;
			
			//Top to front
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X - size, center.Y + size, zCenter + size), 
										new Vector3(center.X + size, center.Y + size, zCenter + size),
										new Vector3(center.X, center.Y - size, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
				new Vector3(points[1]),
				new Vector3(points[0])  };
			element.Light = new Vector3[2] { new Vector3(0,0,10),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);

			//Top to back
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X - size, center.Y + size, zCenter - size), 
										new Vector3(center.X + size, center.Y + size, zCenter - size),
										new Vector3(center.X, center.Y - size, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
												 new Vector3(points[1]),
												 new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(0,0,-10),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);


			//Top to right
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X + size, center.Y + size, zCenter + size), 
										new Vector3(center.X + size, center.Y + size, zCenter - size),
										new Vector3(center.X, center.Y - size, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
				new Vector3(points[1]),
				new Vector3(points[0])  };
			element.Light = new Vector3[2] { new Vector3(10,0,0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);

			//Top to left
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X - size, center.Y + size, zCenter + size), 
										new Vector3(center.X - size, center.Y + size, zCenter - size),
										new Vector3(center.X, center.Y - size, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
												 new Vector3(points[1]),
												 new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(-10,0,0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);

			//Bottom
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[4] { 
										new Vector3(center.X - size, center.Y + size, zCenter + size), 
										new Vector3(center.X + size, center.Y + size, zCenter + size),
										new Vector3(center.X + size, center.Y + size, zCenter - size),
										new Vector3(center.X - size, center.Y + size, zCenter - size)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
												 new Vector3(points[1]),
												 new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(0,10,0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);
		}

		/// <summary>
		/// Builds an eight-triangle diamond. A square of half extent size lies in the plane Y =
		/// center.Y, and each of its four edges joins an upper apex at Y minus 1.5*size and a lower
		/// apex at Y plus 1.5*size. For size 10 the diamond is 20 wide, 20 deep and 30 tall, and
		/// each light vector combines the edge's direction with its apex side.
		/// </summary>
		private void AddPointDiamond( PointF center,
			float z, float depth, String name, float size, AreaLineInfo info )
		{
			depth = (float) Math.Max(depth, 0);
			float zCenter = z + depth/2;

			GraphicsPath3D element;
			Vector3[] points;
			
			//Top-Top-Right
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X - size, center.Y, zCenter + size), 
										new Vector3(center.X + size, center.Y, zCenter + size),
										new Vector3(center.X, center.Y - size*1.5F, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
				new Vector3(points[1]),
				new Vector3(points[0])  };
			element.Light = new Vector3[2] { new Vector3(0,-10,10),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);

			//Bottom-Top-Right
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X - size, center.Y, zCenter + size), 
										new Vector3(center.X + size, center.Y, zCenter + size),
										new Vector3(center.X, center.Y + size*1.5F, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
												 new Vector3(points[1]),
												 new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(0,10,10),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);

			//Top-Back-Right
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X + size, center.Y, zCenter + size), 
										new Vector3(center.X + size, center.Y, zCenter - size),
										new Vector3(center.X, center.Y - size*1.5F, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
				new Vector3(points[1]),
				new Vector3(points[0])  };
			element.Light = new Vector3[2] { new Vector3(10,-10,0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);


			//Bottom-Back-Right
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X + size, center.Y, zCenter + size), 
										new Vector3(center.X + size, center.Y, zCenter - size),
										new Vector3(center.X, center.Y + size*1.5F, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
												 new Vector3(points[1]),
												 new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(10,10,0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);

			//Top-Top-Left
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X - size, center.Y, zCenter + size), 
										new Vector3(center.X - size, center.Y, zCenter - size),
										new Vector3(center.X, center.Y - size*1.5F, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
												 new Vector3(points[1]),
												 new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(-10, -10 ,0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);


			//Bottom-Left
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X - size, center.Y, zCenter + size), 
										new Vector3(center.X - size, center.Y, zCenter - size),
										new Vector3(center.X, center.Y + size*1.5F, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
				new Vector3(points[1]),
				new Vector3(points[0])  };
			element.Light = new Vector3[2] { new Vector3(-10,10,0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);


			//Top-Top-Back
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X - size, center.Y, zCenter - size), 
										new Vector3(center.X + size, center.Y, zCenter - size),
										new Vector3(center.X, center.Y - size*1.5F, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
				new Vector3(points[1]),
				new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(0,-10 , -10),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);

			//Bottom-Top-Back
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "";

			points = new Vector3[3] { 
										new Vector3(center.X - size, center.Y, zCenter - size), 
										new Vector3(center.X + size, center.Y, zCenter - size),
										new Vector3(center.X, center.Y + size*1.5F, zCenter)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
				new Vector3(points[1]),
				new Vector3(points[0])  };
			element.Light = new Vector3[2] { new Vector3(0,10, -10),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(0, 0, z + depth/2);
			elements.Add(element);
		}

		/// <summary>
		/// Adds one triangle through the three projected corners; unlike the box builders it has no
		/// thickness.
		/// </summary>
		private void AddHeatMap( PointF pt1, PointF pt2, PointF pt3,
			float z1, float z2, float z3, String name, float size, HeatMapInfo info )
		{
			depth = (float) Math.Max(depth, 0);

			GraphicsPath3D element;
			Vector3[] points;
			
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "HeatMap";

			points = new Vector3[3] { 
										new Vector3(pt1.X, pt1.Y, z1),
										new Vector3(pt2.X, pt2.Y, z2),
										new Vector3(pt3.X, pt3.Y, z3)};
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[2]), 
				new Vector3(points[1]),
				new Vector3(points[0])  };
			element.Light = new Vector3[2];
			// Light[1] is Vector3.Multiply of the edges pt1 to pt2 and pt2 to pt3, and Light[0] is
			// the fixed (0,0,10), the reverse of the slot order the box builders use.
			element.Light[1] = Vector3.Multiply(new Vector3(pt2.X - pt1.X, pt2.Y - pt1.Y, z2 - z1), new Vector3(pt3.X - pt2.X, pt3.Y - pt2.Y, z3 - z2));
			element.Light[0] = new Vector3(0, 0, 10);
			// YMainPosition uses the triangle's mean X and mean Z; corners at x 0, 30 and 60 give
			// X 30.
			element.YMainPosition = new Vector3((pt1.X + pt2.X +pt3.X)/3, 0, (z1+z2+z3)/3);
			elements.Add(element);
			return;
		}

		/// <summary>
		/// Represents a sphere by two elements, SphereLight and SphereSpot, each holding the same
		/// top square of half extent size around the center. AnglePosition records the center, and
		/// ZMainPosition.Z is 1.5 times size, so size 10 stores 15. The two elements differ only by
		/// name.
		/// </summary>
		private void AddSphere( PointF center,
			float z, float depth, String name, float size, AreaLineInfo info )
		{
			depth = (float) Math.Max(depth, 0);
			float zCenter = z + depth/2;

			GraphicsPath3D element;
			Vector3[] points;
			
			//Light sphere
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "SphereLight";

			points = new Vector3[4] { 
										new Vector3(center.X - size, center.Y - size, zCenter - size), 
										new Vector3(center.X + size, center.Y - size, zCenter - size),
										new Vector3(center.X + size, center.Y - size, zCenter + size),
										new Vector3(center.X - size, center.Y - size, zCenter + size)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
				new Vector3(points[1]),
				new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(0, -10, 0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(center.X, 0, z + depth/2);
			element.AnglePosition = new Vector3(center.X, center.Y, z + depth/2);
			element.ZMainPosition.Z = size * 1.5F;
			elements.Add(element);

			//Spot on the sphere
			element = new GraphicsPath3D();
			element.FillColor = info.FillColor;
			element.OutlineColor = info.OutlineColor;
			element.Info = info;
			element.Name = "SphereSpot";

			points = new Vector3[4] { 
										new Vector3(center.X - size, center.Y - size, zCenter - size), 
										new Vector3(center.X + size, center.Y - size, zCenter - size),
										new Vector3(center.X + size, center.Y - size, zCenter + size),
										new Vector3(center.X - size, center.Y - size, zCenter + size)  };
			element.Set(points);
			element.Visibles = new Vector3[3] { new Vector3(points[0]), 
				new Vector3(points[1]),
				new Vector3(points[2])  };
			element.Light = new Vector3[2] { new Vector3(0, -10, 0),
											  new Vector3(0, 0, 10) };
			element.YMainPosition = new Vector3(center.X, 0, z + depth/2);
			element.AnglePosition = new Vector3(center.X, center.Y, z + depth/2);
			element.ZMainPosition.Z = size * 1.5F;
			elements.Add(element);
		}

		/// <summary>
		/// Sample area/line chart area to line spline curve
		/// </summary>
		private System.Collections.ArrayList Spline(System.Collections.ArrayList infoListAll)
		{           
			//spline first
			int rowCount = 0;
			// rowCount is the largest Row plus one, so rows are read from 0 upward and records
			// with a negative Row are never picked up below.
			foreach (AreaLineInfo info in infoListAll) rowCount = Math.Max(rowCount, info.Row + 1);
			System.Collections.ArrayList splinedList = new System.Collections.ArrayList();
			
			// Values are mapped from the scene's Y range onto 0..500 before curving, so the
			// Flatness tolerance applies to that fixed span; MapInverse brings the sampled points
			// back to data values.
			NumericRuler ruler = new NumericRuler(this.scene.MinY , this.scene.MaxY );
			ruler.MapMinimum = 0;
			ruler.MapMaximum = 500;

			for(int i=0; i<rowCount; i++)
			{
				System.Collections.ArrayList infoList = new System.Collections.ArrayList();
				// Records keep their list order within a row, and that order is taken as
				// left-to-right order along the curve.
				foreach (AreaLineInfo info in infoListAll) 
				{
					if(i == info.Row)
					{
						infoList.Add(info);
					}
				}
				// Rows with no records are skipped, so gaps in the Row numbers produce nothing.
				if(infoList.Count > 0)
				{
					// n segments give n+1 curve points: point 0 is the first segment's start value
					// at x 0, and point k is segment k's end value at x k. For three segments with
					// values 1 to 3, 3 to 2 and 2 to 5 the points are (0,1), (1,3), (2,2) and
					// (3,5) before mapping.
					System.Drawing.PointF[] points = new PointF[infoList.Count+1];    
					int index = 1;
					points[0].X = 0;
					points[0].Y = (float)ruler.Map(((AreaLineInfo)infoList[0]).valueStart);
					foreach (AreaLineInfo info in infoList) 
					{
						points[index].X = index;
						points[index].Y = (float)ruler.Map(info.valueEnd);
						index++;
					}
					System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
					// AddCurve fits a cardinal spline through the points, and flattening a copy
					// turns it into line segments within Flatness while keeping the curved path as
					// a fallback.
					path.AddCurve(points);
					System.Drawing.Drawing2D.GraphicsPath pathFlattened = path.Clone() as System.Drawing.Drawing2D.GraphicsPath;
					pathFlattened.Flatten(new System.Drawing.Drawing2D.Matrix(), this.Flatness);
					if(pathFlattened.PathPoints.Length < 10000)			//avoid too huge path that cause server to die.
					{
						// When flattening stays under the limit the curved path is dropped;
						// otherwise the curve's own points, which include Bezier control points,
						// are used.
						path.Dispose();
						path = pathFlattened;
					}
					else
					{
						pathFlattened.Dispose();
					}
					// Each consecutive pair of path points becomes one new segment.
					System.Drawing.PointF[] resultPoints = path.PathPoints;
					int newCount = resultPoints.Length;
					double originNewCountRatioS = (double)(infoList.Count)/(double)(newCount);
					// heatInfoIndex steps through the original records by infoList.Count /
					// newCount per new segment, starting at 0.5, and each new segment copies
					// colours, sides, Z and data point from the record covering its share of the
					// curve. With 4 records and 41 points the step is about 0.098, so segments 1
					// to 11 use record 0 and the last one uses record 3. The index stays below
					// infoList.Count because at most newCount-2 steps are taken.
					double heatInfoIndex = 0.5;
					for(int j=1; j<newCount; j++)
					{
						double fromY = (double)ruler.MapInverse(resultPoints[j-1].Y);
						double toY = (double)ruler.MapInverse(resultPoints[j].Y);
						AreaLineInfo enclosingInfo = infoList[(int)(heatInfoIndex-0.5)] as AreaLineInfo;
						AreaLineInfo info = new AreaLineInfo();
						info.Column = enclosingInfo.Column;
						info.DataPoint = enclosingInfo.DataPoint;
						info.endSide = enclosingInfo.endSide;
						info.FillColor = enclosingInfo.FillColor;
						info.OutlineColor = enclosingInfo.OutlineColor;
						info.Row = enclosingInfo.Row;
						info.Series = enclosingInfo.Series;
						info.startSide = enclosingInfo.startSide;
						info.Value = enclosingInfo.Value;
						info.valueEnd = toY;
						info.valueStart = fromY;
						// X values are path coordinates from 0 to n shifted by 0.5, and the
						// segment's two values come from unmapping its end points.
						info.xEnd = resultPoints[j].X + 0.5;
						info.xStart = resultPoints[j-1].X + 0.5;
						info.Z = enclosingInfo.Z;
						splinedList.Add(info);
						heatInfoIndex += originNewCountRatioS;
					}
				}
			}
			// The sampled list holds one record per flattened step per row, in row order.
			return splinedList;
		}
		
	}
}
