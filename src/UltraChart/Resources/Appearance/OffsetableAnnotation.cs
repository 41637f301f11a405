using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// An annotation drawn away from the point it describes: it sits at its Offset and points
	/// back to its Location. With the Automatic offset mode it places itself up and to the right of
	/// the point, by DefaultOffsetWidth and DefaultOffsetHeight.
	/// </summary>
	[ComVisible(true)]
	public abstract class OffsetableAnnotation : Annotation
	{
		private Location offset = new Location();
		private LocationOffsetMode offsetMode = LocationOffsetMode.Automatic;
		private int defaultOffsetWidth = 20;
		private int defaultOffsetHeight = 20;

		/// <summary>Where the annotation is drawn when OffsetMode is Manual.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Location Offset { get { return this.offset; } set { this.offset = value; } }

		/// <summary>Whether the annotation places itself or sits at Offset.</summary>
		[DefaultValue(LocationOffsetMode.Automatic)]
		public LocationOffsetMode OffsetMode { get { return this.offsetMode; } set { this.offsetMode = value; } }

		/// <summary>Horizontal distance of an automatically placed annotation from its point.</summary>
		[Browsable(false)]
		public int DefaultOffsetWidth { get { return this.defaultOffsetWidth; } set { this.defaultOffsetWidth = value; } }

		/// <summary>Vertical distance of an automatically placed annotation from its point.</summary>
		[Browsable(false)]
		public int DefaultOffsetHeight { get { return this.defaultOffsetHeight; } set { this.defaultOffsetHeight = value; } }

		/// <summary>
		/// Draws the annotation at <paramref name="offsetPoint"/>, pointing at
		/// <paramref name="renderPoint"/>.
		/// </summary>
		public abstract void RenderAnnotation(SceneGraph scene, Point renderPoint, Point offsetPoint);

		/// <summary>Draws the annotation placed automatically next to the point.</summary>
		public override void RenderAnnotation(SceneGraph scene, Point renderPoint)
		{
			this.RenderAnnotation(scene, renderPoint, new Point(renderPoint.X + this.defaultOffsetWidth, renderPoint.Y - this.defaultOffsetHeight));
		}

		/// <summary>Draws the annotation placed automatically next to the primitive.</summary>
		public override void RenderAnnotation(SceneGraph scene, Primitive parent)
		{
			this.RenderAnnotation(scene, GetRenderPointFromParent(parent));
		}

		/// <summary>Draws the annotation at the offset primitive, pointing at the render primitive.</summary>
		public void RenderAnnotation(SceneGraph scene, Primitive renderParent, Primitive offsetParent)
		{
			this.RenderAnnotation(scene, GetRenderPointFromParent(renderParent), GetRenderPointFromParent(offsetParent));
		}

		/// <summary>Draws the annotation at the offset point, pointing at the primitive.</summary>
		public void RenderAnnotation(SceneGraph scene, Primitive renderParent, Point offsetPoint)
		{
			this.RenderAnnotation(scene, GetRenderPointFromParent(renderParent), offsetPoint);
		}

		/// <summary>Draws the annotation at the offset primitive, pointing at the point.</summary>
		public void RenderAnnotation(SceneGraph scene, Point renderPoint, Primitive offsetParent)
		{
			this.RenderAnnotation(scene, renderPoint, GetRenderPointFromParent(offsetParent));
		}
	}

	/// <summary>
	/// A text at the offset point with a line drawn to the annotated point.
	/// </summary>
	[ComVisible(true)]
	public class LineAnnotation : OffsetableAnnotation
	{
		private string text = "";
		private LabelStyle textStyle = new LabelStyle();
		private LineStyle lineStyle = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.ArrowAnchor, LineDrawStyle.Solid);

		/// <summary>The text drawn at the offset point.</summary>
		public string Text { get { return this.text; } set { this.text = value; } }

		/// <summary>The style of the text.</summary>
		public LabelStyle TextStyle { get { return this.textStyle; } set { this.textStyle = value; } }

		/// <summary>The style of the line.</summary>
		public LineStyle LineStyle { get { return this.lineStyle; } set { this.lineStyle = value; } }

		/// <summary>Adds the line and the text to the scene.</summary>
		public override void RenderAnnotation(SceneGraph scene, Point renderPoint, Point offsetPoint)
		{
			scene.Add(new Line(offsetPoint, renderPoint, this.lineStyle));
			Text label = new Text(offsetPoint, this.text, this.textStyle);
			this.SetTextSetting(label);
			scene.Add(label);
		}

		/// <summary>A copy of this annotation.</summary>
		public override Annotation Clone()
		{
			LineAnnotation clone = (LineAnnotation)this.MemberwiseClone();
			clone.textStyle = this.textStyle.Copy();
			clone.lineStyle = this.lineStyle.Clone();
			return clone;
		}
	}

	/// <summary>
	/// An image at the offset point with a line drawn to the annotated point.
	/// </summary>
	[ComVisible(true)]
	public class LineImageAnnotation : OffsetableAnnotation
	{
		private Image image;
		private LineStyle lineStyle = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.ArrowAnchor, LineDrawStyle.Solid);

		/// <summary>The image drawn at the offset point; nothing is drawn while it is null.</summary>
		public Image Image { get { return this.image; } set { this.image = value; } }

		/// <summary>The style of the line.</summary>
		public LineStyle LineStyle { get { return this.lineStyle; } set { this.lineStyle = value; } }

		/// <summary>Adds the line and the image, centered on the offset point, to the scene.</summary>
		public override void RenderAnnotation(SceneGraph scene, Point renderPoint, Point offsetPoint)
		{
			scene.Add(new Line(offsetPoint, renderPoint, this.lineStyle));
			if (this.image != null)
				scene.Add(new ChartImage(this.image, new Rectangle(offsetPoint.X - this.image.Width / 2, offsetPoint.Y - this.image.Height / 2, this.image.Width, this.image.Height)));
		}

		/// <summary>A copy of this annotation.</summary>
		public override Annotation Clone()
		{
			LineImageAnnotation clone = (LineImageAnnotation)this.MemberwiseClone();
			clone.lineStyle = this.lineStyle.Clone();
			return clone;
		}
	}
}
