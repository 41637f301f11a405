using System;
using System.Drawing;
using System.Collections;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Core.Layers
{
	internal class PieChart3D : ChartType3D
	{
		//variables
		private PieType type;
		internal RectangleF boundingRect;
		private int explodedDistance;
		private int	ringCount	=	1;
		private ArrayList pieSlices = new ArrayList();
		private ZOrderPie3D zOrder = new ZOrderPie3D();
		private int pieThickness		=	20;
		internal ArrayList labelsTop = new ArrayList();
		internal ArrayList labelsBottom = new ArrayList();
		private float edgeSize = 1; //in pixel
		
		//constructor
		internal PieChart3D(PieType type, RectangleF boundingRect, float angleX, float angleY, float angleZ, int perspective, int ringCount, int pieThickness, float edgeSize, int explodedDistance, bool flashMode, bool outlineMode) : base( angleX, angleY, angleZ, perspective)
		{
			//limit ring to 1-3
			ringCount	=	System.Math.Min(3, System.Math.Max(1, ringCount));
			this.ringCount = ringCount;
			this.boundingRect = boundingRect;
			this.angleX = angleX;
			this.angleY = angleY;
			this.angleZ = angleZ;
			zOrder.Flash = flashMode;
			zOrder.Outline = outlineMode;
			this.perspective = perspective;
			this.type = type;
			this.pieThickness = pieThickness;
			this.edgeSize = edgeSize;
			this.explodedDistance = explodedDistance;
			// Larger explosion distances are capped at 20, which keeps exploded slices and labels
			// near the bounding area.
			if (explodedDistance > 20)
				this.explodedDistance = 20;
		}

		internal void AddSlice( double value, Color fillColor, Color outlineColor, bool exploded, int ring, int row, int column, String labelText, IDataPoint dataPoint, ISeries series, bool otherSlice, String otherLabel)
		{
			//no ring for other pies
			if (type != PieType.ConcentricDoughnut && type != PieType.ConcentricPie)
				ring	=	0;

			// Slices for a ring outside 0 to ringCount-1 are dropped silently.
			if (ring < 0 || ring > ringCount - 1)
				return;
			PieSliceInfo pieSlice	=	new PieSliceInfo();
			pieSlice.Value			=	value;
			pieSlice.Label			=	labelText;
			pieSlice.FillColor		=	fillColor;
			pieSlice.OutlineColor	=	outlineColor;
			pieSlice.Exploded		=	exploded;
			pieSlice.Ring			=	ring;
			pieSlice.Row			=	row	;
			pieSlice.Column			=	column;
			pieSlice.Series			=	series;
			pieSlice.DataPoint		=	dataPoint;
			pieSlice.Other			=	otherSlice;
			pieSlice.OtherLabel		=	otherLabel;
			pieSlices.Add( pieSlice );
		}

		internal void Initialize()
		{
			//if there is at least one exploded slice we need to use a side
			//otherwise just a top.
			bool needSide			=	false;
			//clear previous labels
			this.labelsTop.Clear();
			this.labelsBottom.Clear();
	
			Matrix3 projection		=	new Matrix3();
			Matrix3 translation		=	new Matrix3();
			for (int ring =	0; ring	<	ringCount; ring++)
			{
				//calculate sweepAngles
				double total		=	0;
				for (int i = 0; i < pieSlices.Count; i++)
				{
					PieSliceInfo tmp	=	(PieSliceInfo)pieSlices[i];
					if (tmp.Ring	==	ring)
						total			=	total + tmp.Value;
				}
				// A ring with no slices, or whose values sum to zero, makes total zero, so its
				// slices get zero angles and percentages.
				// Example: values 1, 3 give total 4, unitAngle 90, sweeps 90 and 270, percents 25
				// and 75.
				double unitAngle	=	(total != 0) ? 360d / total : 0;
				float startAngle	=	0;
				float sweepAngle	=	0;
				for (int i = 0; i < pieSlices.Count; i++)
				{
					PieSliceInfo tmp	=	(PieSliceInfo)pieSlices[i];
					if (tmp.Ring	==	ring)
					{
						//calculate sweepAngle
						sweepAngle	=	(float)(tmp.Value * unitAngle);
						//set startAnge and sweepAngle
						tmp.StartAngle	=	startAngle;
						tmp.SweepAngle	=	sweepAngle;
						tmp.Percent		=	(total != 0) ? (tmp.Value/total) * 100d : 0;
						//move to next angle					
						startAngle		=	startAngle + sweepAngle;
				
						//enable side mode?
						if (tmp.Exploded && tmp.Ring == 0)
							needSide		=	true;

						
					}
				}
				//for pie mode side and top surface 
				needSide	=	needSide && (type != PieType.ConcentricDoughnut) && (type != PieType.ConcentricPie);
					
				//temporary: create a projection matrix
				projection	=	new Matrix3();
				//perform the 3d rotation
				projection.RotateX(angleX);
				projection.RotateY(angleY);
				projection.RotateZ(angleZ);
				//set up perspective
				projection.EyeDistance	=	System.Math.Min(boundingRect.Width , boundingRect.Height) * 1.2f + (100 - perspective) * 5;
				
				PointF						center			=	new PointF(boundingRect.X + boundingRect.Width/2, boundingRect.Y + boundingRect.Height/2);				
				translation		=	new Matrix3();
				translation.Translate( new Vector3(center.X, center.Y, 0));


				
				
				//create a pie chart
				Pie3D pie			=	null;
				float edge			=	edgeSize;
				switch(type)
				{
					case PieType.ConcentricPie:
					case PieType.ConcentricDoughnut:
						float size		=	System.Math.Min(boundingRect.Width , boundingRect.Height);
						// Outer ring first: with size 300 and three rings, ring 0 gets 300, ring 1
						// gets 200, ring 2 gets 100.
						float rad		=	size / ringCount * (ringCount - ring);

						//last ring is type Pie and other are concentric doughnut
						PieType pieType	=	type;
						// In a concentric pie only the innermost ring is solid; the outer rings
						// stay hollow.
						if (ring == ringCount - 1 && type == PieType.ConcentricPie)
						{
							pieType		=	PieType.Pie;
						}
						else
						{
							pieType		=	type;
						}
						
						pie			=	new Pie3D(pieType, 
												rad, 
												rad - size * 0.25f,
												size * pieThickness / 100,
												size / 10,
													   ringCount - ring,
													   center,
													   edge);
						break;

					default:
						size			=	System.Math.Min(boundingRect.Width , boundingRect.Height) * 0.95f;
						pie				=	new Pie3D(
													type, 
													//a little smaller than boundingRect
													size  , 
													size * 0.6f,
													size * pieThickness / 100,
													size * explodedDistance / 100,
													ring,
													 center,
													 edge);
						
						break;
				}

				for (int i = 0; i < pieSlices.Count; i++)
				{
					//for pie ring 2 and 3 missed
					if ((type == PieType.Pie || type == PieType.Doughnut) 
						&& ring > 0)
						break;

					PieSliceInfo tmp	=	(PieSliceInfo)pieSlices[i];
					if (tmp.Ring	==	ring)
					{
						bool	exploded		=	tmp.Exploded;
						//if we have only top slices don't explode them.
						if (! needSide)
							exploded			=	false;

						pie.AddSlice(tmp.StartAngle, tmp.SweepAngle, tmp.FillColor, tmp.OutlineColor, exploded, needSide, tmp);

						//add labels
						switch(type)
						{
							case PieType.ConcentricPie:
							case PieType.ConcentricDoughnut:
								//make labels a little bit different
								float size1			=	System.Math.Min(boundingRect.Width , boundingRect.Height);
								// The label radius follows the drawn radius, so ring 0 labels
								// sit at the largest radius.
								float rad				=	size1 / ringCount * (ringCount - ring);
								float topRadius			=	rad;
								//using 95% size as base with little bit smaller
								float	bottomRadius	=	size1 * 0.95f;
								//if rings are exploded
								if (exploded)
								{
									// With explodedDistance capped at 20, exploded label radii
									// grow by at most 40 percent.
									topRadius	*=	1 + explodedDistance / 50.0f;
									bottomRadius *= 1 + explodedDistance / 50.0f;
								}
								PointF	topLabel	=	pie.GetPointFromAngle(tmp.StartAngle + tmp.SweepAngle / 2, topRadius * 0.5f - edge);
								PointF	bottomLabel	=	pie.GetPointFromAngle(tmp.StartAngle + tmp.SweepAngle / 2, bottomRadius * 0.7f);
								// Labels sit at half the drawn height, rad * thickness / 100 / 2,
								// above or below the middle plane.
								this.AddLabel(topLabel, bottomLabel, rad * pieThickness / 200 , tmp);
								break;

							default:
								size1			=	System.Math.Min(boundingRect.Width , boundingRect.Height);
								rad						=	size1 / ringCount * (ring + 1);
								topRadius			=	rad;
								//using 95% size as base with little bit smaller
								bottomRadius	=	size1 * 0.95f;
								topLabel	=	pie.GetPointFromAngle(tmp.StartAngle + tmp.SweepAngle / 2, topRadius * 0.5f - edge);
								bottomLabel	=	pie.GetPointFromAngle(tmp.StartAngle + tmp.SweepAngle / 2, bottomRadius * 0.7f);

								this.AddLabel(topLabel, bottomLabel, size1 * pieThickness / 200 , tmp);

								break;
						}
					}
				}
				//transform
				pie.Transform(projection);
				pie.Transform(translation);
				//add to z-order
				pie.Add(zOrder, "Pie1");
			}

			//check if we are at top or bottom
			//transform and clear vector
			Vector3 testPoint		=	new Vector3(0, 10, 0);
			// The top and bottom label lists are kept in model space until this point, then only
			// the visible set is projected.
			projection.Transform(testPoint);
			translation.Transform(testPoint);
			if (testPoint.Z > 0)
			{
				foreach (Label3DPosition LP in labelsTop)
				{
					projection.Transform(LP.LabelPosition);
					translation.Transform(LP.LabelPosition);
					projection.Transform(LP.AxisPosition);
					translation.Transform(LP.AxisPosition);
				}
				labelsBottom.Clear();
			}
			else
			{
				foreach (Label3DPosition LP in labelsBottom)
				{
					projection.Transform(LP.LabelPosition);
					translation.Transform(LP.LabelPosition);
					projection.Transform(LP.AxisPosition);
					translation.Transform(LP.AxisPosition);
				}
				labelsTop.Clear();
			}

			// The sort has to match how slices were built; with sides, side faces need their own
			// depth order.
			if (needSide)
			{
				zOrder.SortSide();
			}
			else
			{
				zOrder.SortNoSide();
			}
		}

		/// <summary>
		/// add label logar
		/// </summary>
		/// <param name="topLabel">top position</param>
		/// <param name="bottomLabel">bottom position</param>
		/// <param name="thickness">thickness of pie</param>
		/// <param name="info">label information</param>
		void AddLabel(PointF topLabel, PointF bottomLabel, float thickness, PieSliceInfo info)
		{			
			// With an empty bounding rectangle no labels are added, and the top and bottom lists
			// stay empty.
			if( this.boundingRect.Width <= 0 || this.boundingRect.Height <= 0 )
			{
				return;
			}

			Label3DPosition	label	=	new Label3DPosition();
			// Label points keep the pie plane's Y as Z and use the thickness as height on the Y
			// axis, matching the model space of the pie before rotation.
			label.LabelPosition		=	new Vector3(topLabel.X, thickness, topLabel.Y);
			label.AxisPosition		=	new Vector3(bottomLabel.X, thickness, bottomLabel.Y);
			label.Value				=	info.Value;
			//use numeric data point value if available
			if (info.DataPoint != null)
			{
				// A numeric data point overrides the slice value, so the shown value can differ
				// from the one used for the angle.
				NumericDataPoint	ndp		=	info.DataPoint as NumericDataPoint;
				if (ndp != null)
				{
					label.Value				=	ndp.Value;
				}
			}
			label.color				=	info.FillColor;
			label.PercentValue		=	info.Percent;
			label.Label				=	info.Label;
			// Grouped "other" slices show their own label instead of the slice text.
			if (info.Other)
				label.Label				=	info.OtherLabel;
			this.labelsTop.Add(label);

			//down
			label					=	new Label3DPosition();
			label.LabelPosition		=	new Vector3(topLabel.X, -thickness, topLabel.Y);
			label.AxisPosition		=	new Vector3(bottomLabel.X, -thickness, bottomLabel.Y);
			label.color				=	info.FillColor;
			label.Value				=	info.Value;
			//use numeric data point value if available
			if (info.DataPoint != null)
			{
				NumericDataPoint	ndp		=	info.DataPoint as NumericDataPoint;
				if (ndp != null)
				{
					label.Value				=	ndp.Value;
				}
			}
			label.PercentValue		=	info.Percent;
			label.Label				=	info.Label;
			if (info.Other)
				label.Label				=	info.OtherLabel;

			this.labelsBottom.Add(label);
		}

		/// <summary>
		/// return list of fill primitives
		/// </summary>
		/// <returns></returns>
		internal ArrayList GetFillPrimitives()
		{
			return this.zOrder.GetFillPrimitives();
		}
		/// <summary>
		/// return list of outline primitives
		/// </summary>
		/// <returns></returns>
		internal ArrayList GetOutlinePrimitives()
		{
			return this.zOrder.GetOutlinePrimitives();
		}

	}

	internal class PieSliceInfo : ValueInfo
	{
		internal float	StartAngle;
		internal float	SweepAngle;
		internal bool	Exploded;
		internal int	Ring;
		internal double Percent;
		internal string Label;
		
		//other pie
		internal bool Other = false;
		internal string OtherLabel = String.Empty;		
	}
}
