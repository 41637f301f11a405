/*
 * Builds the six 3D axes for a chart type and registers them in Grid under Y, Z, X, Y2, Z2 and X2.
 * SetChartType picks a SetAxis3D or a NumericAxis3D for each slot. It copies item label formats
 * from the X, Y and Z axis appearances, adds styles such as ZeroAlign, and writes the chosen
 * formats back through ResetAxisLabelFormat. Finally it hands every axis the layer's Path. Slots
 * are positional: for bar types the Y slot holds the Z axis number and the Z slot the Y one, and
 * ResetAxisLabelFormat follows that swap when writing back.
 */
using System;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Core.Layers
{
	#region ThreeDGridLayer
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ThreeDGridLayer : ChartLayer3D
	{
		private ChartType charttype = ChartType.ColumnChart3D;
		public bool zeroAlign=true;
		/// <summary>
		/// Six axis slots in AxNames order. Slots stay null for chart types the first switch in
		/// SetChartType does not handle.
		/// </summary>
		private Axis3D[] AX=new Axis3D[6];
		private bool[] VS=new bool[6];
		private LabelStyle[] ST=new LabelStyle[6];
		public Color XYPlaneColor = Infragistics.UltraChart.Resources.DefaultConstants.D_Grid3DXYPlaneColor;
		public Color XZPlaneColor = Infragistics.UltraChart.Resources.DefaultConstants.D_Grid3DXZPlaneColor;
		public Color YZPlaneColor = Infragistics.UltraChart.Resources.DefaultConstants.D_Grid3DYZPlaneColor;
		public byte planeAlphaValue = 150;

		/// <summary>
		/// Grid key for each AX slot: SetChartType stores AX[k] under AxNames[k].
		/// </summary>
		private String[] AxNames = {"Y", "Z", "X","Y2","Z2","X2"}; 

		public ThreeDGridLayer(IChartComponent component,ChartCore core) : base(component, core)
		{
		}
		/// <summary>
		/// Null slots are skipped because chart types outside the first switch leave them unset.
		/// </summary>
		private void SetPathInAxis()
		{
			foreach ( Axis3D axis in AX )
				if ( null != axis )
					axis.Path = Path;
			
		}

		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance(ChartAppearanceTypes.Column);
		}

		/// <summary>
		/// Every call resets all six visibility flags to true and rebuilds all six label styles
		/// before the axes are replaced.
		/// </summary>
		public void SetChartType(ChartType type)
		{
			charttype=type;
			AxisAppearance ya=(AxisAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.AxisY);
			AxisAppearance za=(AxisAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.AxisZ);
			AxisAppearance xa=(AxisAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.AxisX);
			for(int i=0;i<6;i++)
			{VS[i]=true;}
			for(int j=0;j<6;j++)
				ST[j]=new LabelStyle(DefaultConstants.D_AxisLabelFont,Color.Red,false,false,false, StringAlignment.Near, StringAlignment.Center, TextOrientation.Horizontal);
  
			switch(charttype)
			{
				// Bar layouts put the numeric value axis in the X slots and swap axis numbers
				// between the Y and Z slots, so Grid["Y"] holds a Z axis. Only plain BarChart3D
				// keeps the Y appearance's item format. The stacked and cylinder bar types set it
				// to an empty string, which ResetAxisLabelFormat then copies into the Y
				// appearance.
				case ChartType.BarChart3D:
				case ChartType.Stack3DBarChart:
				case ChartType.CylinderBarChart3D:
				case ChartType.CylinderStackBarChart3D:AX[0]=new SetAxis3D(component,this.Core,AxisNumber.Z_Axis,SetLabelAxisType.GroupBySeries);
					AX[1]=new SetAxis3D(component,this.Core,AxisNumber.Y_Axis,SetLabelAxisType.GroupBySeries);
					AX[2]=new NumericAxis3D(component,this.Core,AxisNumber.X_Axis);
					AX[3]=new SetAxis3D(component,this.Core,AxisNumber.Z2_Axis,SetLabelAxisType.GroupBySeries);
					AX[4]=new SetAxis3D(component,this.Core,AxisNumber.Y2_Axis,SetLabelAxisType.GroupBySeries);
					AX[5]=new NumericAxis3D(component,this.Core,AxisNumber.X2_Axis);
					if(charttype==ChartType.BarChart3D)
					{
						AX[1].itemLabelFormat=ya.Labels.ItemFormatString;
						AX[4].itemLabelFormat=ya.Labels.ItemFormatString;
					}
					else
					{
						AX[1].itemLabelFormat="";
						AX[4].itemLabelFormat="";
					}
					AX[5].itemLabelFormat=xa.Labels.ItemFormatString;
					AX[2].itemLabelFormat=xa.Labels.ItemFormatString;
					// The primary X axis pans reversed and the secondary pans forward; both may
					// stretch to fit.
					AX[2].addStyle(AxisStyle.AllowReversePan);
					AX[5].addStyle(AxisStyle.AllowPan);
					AX[0].itemLabelFormat=za.Labels.ItemFormatString;
					AX[3].itemLabelFormat=za.Labels.ItemFormatString;
					AX[2].addStyle(AxisStyle.AllowStretchToFit);
					AX[5].addStyle(AxisStyle.AllowStretchToFit);
					break;
				// Column layout: Z is the numeric value axis, X is a continuous-data set axis, and
				// Y groups by series.
				case ChartType.ColumnChart3D:AX[0]=new SetAxis3D(component,this.Core,AxisNumber.Y_Axis,SetLabelAxisType.GroupBySeries);
					AX[1]=new NumericAxis3D(component,this.Core,AxisNumber.Z_Axis);
					AX[2]=new SetAxis3D(component,this.Core,AxisNumber.X_Axis,SetLabelAxisType.ContinuousData);
					AX[3]=new SetAxis3D(component,this.Core,AxisNumber.Y2_Axis,SetLabelAxisType.GroupBySeries);
					AX[4]=new NumericAxis3D(component,this.Core,AxisNumber.Z2_Axis);
					AX[5]=new SetAxis3D(component,this.Core,AxisNumber.X2_Axis,SetLabelAxisType.ContinuousData);

					AX[0].itemLabelFormat=ya.Labels.ItemFormatString;
					AX[3].itemLabelFormat=ya.Labels.ItemFormatString;
					AX[5].itemLabelFormat=xa.Labels.ItemFormatString;
					AX[2].itemLabelFormat=xa.Labels.ItemFormatString;
					AX[1].itemLabelFormat=za.Labels.ItemFormatString;
					AX[4].addStyle(AxisStyle.ZeroAlign);
					AX[1].addStyle(AxisStyle.ZeroAlign);
					break;
				// These types group X by series. The two stacked column types set an empty X item
				// format, which ResetAxisLabelFormat copies into the X appearance.
				case ChartType.Stack3DColumnChart:
				case ChartType.CylinderStackColumnChart3D:
				case ChartType.AreaChart3D:
				case ChartType.LineChart3D:
				case ChartType.SplineChart3D:
				case ChartType.SplineAreaChart3D:AX[1]=new NumericAxis3D(component,this.Core,AxisNumber.Z_Axis);
					AX[0]=new SetAxis3D(component,this.Core,AxisNumber.Y_Axis,SetLabelAxisType.GroupBySeries);
					AX[2]=new SetAxis3D(component,this.Core,AxisNumber.X_Axis,SetLabelAxisType.GroupBySeries);
					AX[4]=new NumericAxis3D(component,this.Core,AxisNumber.Z2_Axis);
					AX[3]=new SetAxis3D(component,this.Core,AxisNumber.Y2_Axis,SetLabelAxisType.GroupBySeries);
					AX[5]=new SetAxis3D(component,this.Core,AxisNumber.X2_Axis,SetLabelAxisType.GroupBySeries);

					AX[1].itemLabelFormat=za.Labels.ItemFormatString;
					AX[4].addStyle(AxisStyle.ZeroAlign);
					AX[1].addStyle(AxisStyle.ZeroAlign);

					if((this.charttype==ChartType.Stack3DColumnChart)||
						(this.charttype==ChartType.CylinderStackColumnChart3D))
					{
						AX[5].itemLabelFormat="";
						AX[2].itemLabelFormat="";
					}
					else
					{
						AX[5].itemLabelFormat=xa.Labels.ItemFormatString;
						AX[2].itemLabelFormat=xa.Labels.ItemFormatString;
					}
					break;
				// Uses the same axis kinds as ColumnChart3D, including the continuous-data X axis.
				case ChartType.CylinderColumnChart3D:
				case ChartType.HeatMapChart3D:
				case ChartType.PointChart3D:
				case ChartType.BubbleChart3D:AX[1]=new NumericAxis3D(component,this.Core,AxisNumber.Z_Axis);
					AX[0]=new SetAxis3D(component,this.Core,AxisNumber.Y_Axis,SetLabelAxisType.GroupBySeries);
					AX[2]=new SetAxis3D(component,this.Core,AxisNumber.X_Axis,SetLabelAxisType.ContinuousData);
					AX[4]=new NumericAxis3D(component,this.Core,AxisNumber.Z2_Axis);
					AX[3]=new SetAxis3D(component,this.Core,AxisNumber.Y2_Axis,SetLabelAxisType.GroupBySeries);
					AX[5]=new SetAxis3D(component,this.Core,AxisNumber.X2_Axis,SetLabelAxisType.ContinuousData);

					AX[0].itemLabelFormat=ya.Labels.ItemFormatString;
					AX[3].itemLabelFormat=ya.Labels.ItemFormatString;
					AX[5].itemLabelFormat=xa.Labels.ItemFormatString;
					AX[2].itemLabelFormat=xa.Labels.ItemFormatString;
					AX[1].itemLabelFormat=za.Labels.ItemFormatString;
					AX[4].addStyle(AxisStyle.ZeroAlign);
					AX[1].addStyle(AxisStyle.ZeroAlign);
					break;
				default:break;
			}
			// Pie, doughnut, funnel, pyramid and cone types skip the write-back; every other type
			// copies the slot formats into the appearances.
			switch(charttype)
			{
				case ChartType.PieChart3D:
				case ChartType.DoughnutChart3D:
				case ChartType.FunnelChart3D:
				case ChartType.PyramidChart3D:
				case ChartType.ConeChart3D:
					break;
				default:
					ResetAxisLabelFormat();
					break;
			}
			// Path is assigned before the axes go into Grid, and the loop stores all six slots,
			// null ones included.
			SetPathInAxis();
			for(int k=0;k<6;k++)
			{
				Grid[AxNames[k]]=AX[k];
			}
		}

		/// <summary>
		/// Copies slot formats back into the axis appearances. For the four bar types, Y takes
		/// slots 1 and 4 and Z takes slots 0 and 3, matching the swap in SetChartType. Otherwise Y
		/// takes slots 0 and 3 and Z takes slot 1. Each appearance receives two assignments in a
		/// row, so it ends holding the later slot's format.
		/// </summary>
		public void ResetAxisLabelFormat()
		{
			AxisAppearance ya=null;
			if (this.charttype==ChartType.BarChart3D || this.charttype==ChartType.Stack3DBarChart ||
				this.charttype==ChartType.CylinderBarChart3D || this.charttype==ChartType.CylinderStackBarChart3D)
			{
				ya=(AxisAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.AxisX);
				if (ya!=null)
				{
					ya.SetNoUpdate(true);
					ya.Labels.ItemFormatString=AX[2].itemLabelFormat;
					ya.Labels.ItemFormatString=AX[5].itemLabelFormat;
					ya.SetNoUpdate(false);
				}
				
				ya=(AxisAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.AxisY);
				if (ya!=null)
				{
					ya.SetNoUpdate(true);
					ya.Labels.ItemFormatString=AX[1].itemLabelFormat;
					ya.Labels.ItemFormatString=AX[4].itemLabelFormat;
					ya.SetNoUpdate(false);
				}
				
				ya=(AxisAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.AxisZ);
				if (ya!=null)
				{
					ya.SetNoUpdate(true);
					ya.Labels.ItemFormatString=AX[0].itemLabelFormat;
					ya.Labels.ItemFormatString=AX[3].itemLabelFormat;
					ya.SetNoUpdate(false);
				}
			}
			else
			{
				ya=(AxisAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.AxisX);
				if (ya!=null)
				{
					ya.SetNoUpdate(true);
					ya.Labels.ItemFormatString=AX[2].itemLabelFormat;
					ya.Labels.ItemFormatString=AX[5].itemLabelFormat;
					ya.SetNoUpdate(false);
				}
				
				ya=(AxisAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.AxisY);
				if (ya!=null)
				{
					ya.SetNoUpdate(true);
					ya.Labels.ItemFormatString=AX[0].itemLabelFormat;
					ya.Labels.ItemFormatString=AX[3].itemLabelFormat;
					ya.SetNoUpdate(false);
				}
				
				ya=(AxisAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.AxisZ);
				if (ya!=null)
				{
					ya.SetNoUpdate(true);
					ya.Labels.ItemFormatString=AX[1].itemLabelFormat;
					ya.Labels.ItemFormatString=AX[1].itemLabelFormat;
					ya.SetNoUpdate(false);
				}
			}
		}
		
		/// <summary>
		/// The empty override means this layer applies no data filter.
		/// </summary>
		public override void SetupDataFilter()
		{
		}
	}
	#endregion ThreeDGridLayer
}
