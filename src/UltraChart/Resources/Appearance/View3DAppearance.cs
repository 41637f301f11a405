using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Util;

using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// 	<para>Class View3DAppearance. </para>
	/// </summary>
	/// <remarks>
	///		<para class="body">Specifies the 3D chart attributes; 3D chart can display a 3D view clockwise, counter-clockwise, upwards or downwards, also control the perspective view.</para>
	///		<para></para>
	///	</remarks>
	[ComVisible(true)]
    public class View3DAppearance : ChartTypeAppearance
	{
		#region Public properties

		/// <summary>
		/// 	<para>Gets or sets the amount to rotate, in degrees, the perceived 3-dimensional field of the plot with respect to the viewer along its X axis.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A float ranging from -360 to 360. The default value is 144.</para>
		///	</value>
		/// <remarks>
		/// 	<para class="body">This setting determines how the chart axis rotates in 360 degrees of rotation.</para>
		/// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_279")]
		public float XRotation {
			// Rotation values are stored as given with no range check, so values beyond plus or
			// minus 360 are kept as they are.
			get { return xrot; }
			set { xrot = value; UpdateAll(false, true);}
		}

		/// <summary>
		/// 	<para>Determines whether the <b>XRotation</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>XRotation</b> property is not set to the default value of 144.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeXRotation()
		{
			return (XRotation != 144f);
		}

		/// <summary>
		/// 	<para>Resets the <b>XRotation</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetXRotation()
		{
			XRotation = 144;
		}

		/// <summary>
		/// 	<para>Gets or sets the amount to rotate, in degrees, the perceived 3-dimensional field of the plot with respect to the viewer along its Y axis.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A float ranging from -360 to 360. The default value is 12.</para>
		///	</value>
		/// <remarks>
		/// 	<para class="body">This setting determines how the chart axis rotates in 360 degrees of rotation.</para>
		/// </remarks>
		[LocalizedDescription("SR_280")]
		[NotifyParentProperty(true)]
		public float YRotation {
			get { return yrot; }
			set { yrot = value; UpdateAll(false,true); }
		}

		/// <summary>
		/// 	<para>Determines whether the <b>YRotation</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>YRotation</b> property is not set to the default value of 12.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeYRotation()
		{
			return (YRotation != 12f);
		}


		/// <summary>
		/// 	<para>Resets the <b>YRotation</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetYRotation()
		{
			YRotation = 12;
		}

		/// <summary>
		/// 	<para>Gets or sets the amount to rotate, in degrees, the perceived 3-dimensional field of the plot with respect to the viewer along its Z axis.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A float ranging from -360 to 360. The default value is 0.</para>
		///	</value>
		/// <remarks>
		/// 	<para class="body">This setting determines how the chart axis rotates in 360 degrees of rotation.</para>
		/// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_281")]
		public float ZRotation {
			get { return zrot; }
			set { zrot = value; UpdateAll(false, true); }
		}

		/// <summary>
		/// 	<para>Determines whether the <b>ZRotation</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>ZRotation</b> property is not set to the default value of 0.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeZRotation()
		{
			return (ZRotation != 0f);
		}

		/// <summary>
		/// 	<para>Resets the <b>ZRotation</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetZRotation()
		{
			ZRotation = 0f;
		}

		/// <summary>
		/// 	<para>Gets or sets the scale of the plot in percent.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A float ranging from 0 to 100. The default value is 65.</para>
		///	</value>
		/// <remarks>
		/// 	<para class="body">This setting determines the size of the data plot relatively to the size of the visible chart portion.</para>
		/// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_282")]
		public float Scale {
			get { return scale; }
			set {
				// Both bounds are inclusive: 0 and 100 are accepted, and anything outside throws
				// before the stored value or the chart is touched.
				if (value <0 || value >100)
					throw new System.ArgumentOutOfRangeException("Scale", value, "The Scale is a float value ranging between 0 and 100.");
				scale = value;
				UpdateAll(false, true);
			}
		}
		
		/// <summary>
		/// 	<para>Determines whether the <b>Scale</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>Scale</b> property is not set to the default value of 65.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeScale()
		{
			return (Scale != 65f);
		}

		/// <summary>
		/// 	<para>Resets the <b>Scale</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScale()
		{
			Scale = 65f;
		}

		/// <summary>
		/// 	<para>Gets or sets the perspective of the plot in percent.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A float ranging from 0 to 100. The default value is 50.</para>
		///	</value>
		/// <remarks>
		/// 	<para class="body">This setting determines where the z-axis will appear to vanish into the background. 0 means the z-axis appears to go back to infinity at 90 degrees to the viewer, 100 means the z-axis is orthogonal, and 50 means the z-axis vanishes somewhere in between.</para>
		/// </remarks>
		[LocalizedDescription("SR_378")]
		[NotifyParentProperty(true)]
		public float Perspective {
			get { return perspective; }
			set {
				if (value <0 || value >100)
					throw new System.ArgumentOutOfRangeException("Perspective", value, "The Perspective is a float value ranging between 0 and 100.");
				perspective = value;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// 	<para>Determines whether the <b>Perspective</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>Perspective</b> property is not set to the default value of 50.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializePerspective()
		{
			return (Perspective != 50f);
		}

		/// <summary>
		/// 	<para>Resets the <b>Perspective</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPerspective()
		{
			Perspective = 50f;
		}

		/// <summary>
		/// 	<para>Gets or sets the property that determines whether to add lighting effect to the chart.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A boolean value. The default value is true.</para>
		///	</value>
		/// <remarks>
		/// 	<para class="body">This setting applies lighting effect to the active chart by default. Set this property to false to remove the lighting effect.</para>
		/// </remarks>
		[DefaultValue(true)]
		[LocalizedDescription("SR_Description_Light")]
		[NotifyParentProperty(true)]
		public bool Light {
			get{ return light; }
			set{ light = value; UpdateAll(false, true); }
		}

		/// <summary>
		/// 	<para>Gets or sets the property that determines whether to highlight the outline of the chart.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A boolean value. The default value is false.</para>
		///	</value>
		/// <remarks>
		/// 	<para class="body">Set this property to true to accentuate the outline of the active chart.</para>
		/// </remarks>
		[LocalizedDescription("SR_Description_Outline")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool Outline {
			get { return outline; }
			set { outline = value; UpdateAll(false, true); }
		}

		/// <summary>
		/// 	<para>Gets or sets the edge size of the chart in px.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A float ranging from 0 to 4. The default value is 1.</para>
		///	</value>
		/// <remarks>
		/// 	<para class="body">This setting determines the volume displace in pixels on the edges of the 3D chart.</para>
		/// </remarks>
		[LocalizedDescription("SR_Description_EdgeSize")]
		[DefaultValue(1.0f)]
		[NotifyParentProperty(true)]
		public float EdgeSize {
			get { return edge; }
			set { 
				// Validation runs before assignment, so a rejected value leaves the previous edge
				// size in place and triggers no update.
				if (value <0 || value>4)
					throw new System.ArgumentOutOfRangeException("EdgeSize", value, "The edge size is a float value ranging between 0 and 4."); 
				edge = value;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// 	<para>Determines whether the <b>Light</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>Light</b> property is not set to the default value of true.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected	bool ShouldSerializeLight()
		{
			return (Light!=true);
		}

		/// <summary>
		/// 	<para>Resets the <b>Light</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLight()
		{
			Light = true;
		}

		/// <summary>
		/// 	<para>Determines whether the <b>Outline</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>Outline</b> property is not set to the default value of false.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOutline()
		{
			return (Outline!=false);
		}

		/// <summary>
		/// 	<para>Resets the <b>Outline</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOutline()
		{
			Outline = false;
		}

		/// <summary>
		/// 	<para>Determines whether the <b>EdgeSize</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>EdgeSize</b> property is not set to the default value of 1.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeEdgeSize()
		{
			return (EdgeSize!=1);
		}

		/// <summary>
		/// 	<para>Resets the <b>EdgeSize</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetEdgeSize()
		{
			EdgeSize = 1.0f;
		}
		#endregion

		#region Private data

		/// <summary>
		/// These initial values must match the defaults tested in the ShouldSerialize methods and
		/// restored by the Reset methods, or a new instance would be persisted as changed.
		/// </summary>
		private float xrot = 144, yrot = 12, zrot = 0, scale = 65, perspective = 50, edge = 1;
		private bool light = true, outline = false;
		#endregion 

		#region Constructors
		/// <summary>
		/// 	<para>Initializes a new instance of the <b>View3DAppearance</b> class.</para>
		/// </summary>
		/// <remarks>
		///		<para class="body"> This constructor is used by the WebChart.</para>
		///		<para></para>
		///	</remarks>
		public View3DAppearance()
		{
		}

		/// <summary>
		/// 	<para>Initializes a new instance of the <b>View3DAppearance</b> class.</para>
		/// </summary>
		/// <param name="component">
		///		<para class="short">Required <see cref="IChartComponent"/> interface.</para>
		///	</param>
		/// <remarks>
		///		<para class="body"> This constructor is used by the WinChart.</para>
		///		<para></para>
		///	</remarks>
		public View3DAppearance( IChartComponent component) : base(component)
		{

		}
		#endregion 
			
		#region Methods
		/// <summary>
		/// 	<para>Determines whether the properties in <b>View3DAppearance</b> should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			// The whole 3D view is persisted if any one setting differs from its default; each
			// check compares exactly, so a float that only rounds to the default still counts as
			// changed.
			return ShouldSerializeXRotation() ||
				ShouldSerializeYRotation() ||
				ShouldSerializeZRotation() ||
				ShouldSerializeScale() ||
				ShouldSerializePerspective() ||
				ShouldSerializeLight() ||
				ShouldSerializeEdgeSize() ||
				ShouldSerializeOutline();
		}

		/// <summary>
		/// 	<para>String representation of the object.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A string representation of the object.</para>
		/// </returns>
		public override string ToString()
		{
			// The display text comes from a resource string and never reflects the current
			// settings.
			return SR.GetString("SR_146"); //$NON-NLS-1$
		}

		#endregion 

		//PURPOSE: DRAW A SMALL SAMPLE SCENE FOR THE CURRENT 3D CHART TYPE
		public static void DrawSampleScene(View3DAppearance vApp, Graphics graphics)
		{
			// Without an owning chart component there is no chart type to preview, so nothing is
			// drawn and the target graphics is left as it was.
			if(vApp == null || vApp.ChartComponent == null)
				return;

			// The preview is rendered off-screen at a fixed 120 by 120 pixels and then copied
			// unscaled to the top-left of the target, so a target smaller than this clips the
			// preview and a larger one leaves the rest untouched.
			Bitmap bitmap = new Bitmap(120, 120);
			Graphics g = Graphics.FromImage(bitmap);

			ChartType ctype = vApp.ChartComponent.ChartType;
			ArrayList listDraws = null;

			switch (ctype)
			{
				case ChartType.BarChart3D:
				case ChartType.BarChart3DUnstacked:
				case ChartType.ClusterBarChart3D:
				case ChartType.Stack3DBarChart:
				{
					// The bar scene swaps two of the extent arguments compared with the column
					// scene below, 30 and 3 trading places, which is what lays the sample out
					// horizontally instead of vertically.
					Scene3D scene = new Scene3D( new RectangleF(20, 20, 80, 80), 
						30.0f, 3.0f, 0, 30, 0, 3, 0, 1f, Color.Wheat);

					// The X rotation is offset by 114 degrees before conversion to radians, so the
					// default of 144 reaches the bar scene as 30 degrees, i.e. (144 - 114) / 180 *
					// pi, about 0.524 radians.
					BarChart3D bar = new BarChart3D(scene, 
						(float)((vApp.XRotation-114)/180 * Math.PI),
						(float)((vApp.YRotation)/180 * Math.PI),
						(float)((vApp.ZRotation)/180 * Math.PI),
						(int)vApp.Perspective,
						0.4, 0.4, 0, false, false, false, 0, 50, false, false);

					bar.Add(1, 1, 0.5, 0.5, 30, Color.Yellow, Color.Red);
					bar.Add(1, 1, 1.5, 0.5, 15, Color.Red, Color.Red);
					bar.Add(1, 1, 2.5, 0.5, 7.5, Color.Blue, Color.Red);

					bar.Initialize();
					listDraws = bar.GetFillPrimitives(true, false);
					// Only the fill primitives are painted below; the outline primitives are built
					// but their result is discarded, so the Outline setting does not show in this
					// preview.
					bar.GetOutlinePrimitives();
					break;
				}
				case ChartType.PieChart3D:
				case ChartType.DoughnutChart3D:
				{
					// The pie takes X rotation unshifted but adds 90 degrees to Y rotation, so the
					// default Y of 12 becomes 102 degrees, about 1.78 radians.
					PieChart3D pie = new PieChart3D(PieType.Pie, new RectangleF(20, 20, 80, 80), 
						(float)(vApp.XRotation/180 * Math.PI),
						(float)((vApp.YRotation+90)/180 * Math.PI),
						(float)(vApp.ZRotation/180 * Math.PI),
						(int)vApp.Perspective,
						1, 20, 0, 0, false, false);
					
					pie.AddSlice(30, Color.Yellow, Color.Red, false, 0, 0, 0, "", null, null, false, "");
					pie.AddSlice(50, Color.Red, Color.Red, false, 0, 0, 0, "", null, null, false, "");
					pie.AddSlice(70, Color.Green, Color.Red, false, 0, 0, 0, "", null, null, false, "");

					pie.Initialize();
					listDraws = pie.GetFillPrimitives();
					pie.GetOutlinePrimitives();
					break;
				}
				case ChartType.ColumnChart3D:
				case ChartType.Stack3DColumnChart:
				case ChartType.ColumnChart3DUnstacked:
				// Any chart type not named in another case, including 2D types, falls back to the
				// column preview, so listDraws is always assigned before the fill loop.
				default:
				{
					Scene3D scene = new Scene3D( new RectangleF(20, 20, 80, 80), 
						30.0f, 3.0f, 0, 3, 0, 30, 0, 1f, Color.Wheat);

					ColumnChart3D col = new ColumnChart3D(scene, 
						(float)((vApp.XRotation-114)/180 * Math.PI),
						(float)((vApp.YRotation)/180 * Math.PI),
						(float)((vApp.ZRotation)/180 * Math.PI),
						(int)vApp.Perspective,
						0.4, 0.4, 0, false, false, false, 0, 50, false, false);

					col.Add(1, 1, 0.5, 0.5, 30, Color.Yellow, Color.Red);
					col.Add(1, 1, 1.5, 0.5, 15, Color.Red, Color.Red);
					col.Add(1, 1, 2.5, 0.5, 7.5, Color.Blue, Color.Red);

					col.Initialize();
					listDraws = col.GetFillPrimitives(true, false);
					col.GetOutlinePrimitives();
					break;
				}
				case ChartType.FunnelChart3D:
				{
					Funnel3DAppearance funAp = new Funnel3DAppearance();
					funAp.Flat = true;
					// The funnel gets angles measured from the defaults rather than raw ones, so
					// at the defaults of 144, 12 and 0 all three angles are zero; this differs
					// from the offsets used for bars, columns and pies.
					FunnelChart3D funnelChart = new FunnelChart3D(new RectangleF(20, 20, 80, 80),
						(float)Geometry.DegreeToRadian(144-vApp.XRotation),
						(float)Geometry.DegreeToRadian(12-vApp.YRotation),
						(float)Geometry.DegreeToRadian(0-vApp.ZRotation),
						(int)vApp.Perspective,		
						funAp);

					funnelChart.AddPartInfo(30.0, Color.Yellow, Color.Red, 0, 0, null, null, 0.0, "");
					funnelChart.AddPartInfo(50.0, Color.Red, Color.Red, 0, 0, null, null, 0.0, "");
					funnelChart.AddPartInfo(70.0, Color.Blue, Color.Red, 0, 0, null, null, 0.0, "");
					funnelChart.AddPartInfo(20.0, Color.Green, Color.Red, 0, 0, null, null, 0.0, "");

					funnelChart.Initialize();
					// The funnel's fill primitives are built around the point (60, 60), the centre
					// of the 120 by 120 preview bitmap.
					listDraws = funnelChart.GetFillPrimitives(new PointF(60, 60));
					funnelChart.GetOutlinePrimitives();
					break;
				}
			}

			g.SmoothingMode = SmoothingMode.AntiAlias;

			foreach(Path3D path in listDraws)
				g.FillPath(path.Brush, path.Path);

			graphics.DrawImageUnscaled(bitmap, 0, 0);

			// The temporary bitmap is disposed after it has been copied, and the Graphics made
			// from it is not disposed here.
			bitmap.Dispose();
		}

	}
}
