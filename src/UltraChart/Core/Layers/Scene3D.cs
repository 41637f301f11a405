using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The box a 3D grid chart stands in: a back wall, a left wall and a floor, with gridlines,
	/// strip lines and axis labels on them. Data coordinates map into the box in pixels: X runs
	/// left to right across the bounds, Y bottom to top, and Z from the front (0) to the back
	/// (the tile size per Z unit). The box is then rotated with the chart and its pieces handed
	/// to the chart's depth sorter.
	/// </summary>
	internal class Scene3D
	{
		/// <summary>The rectangle the front face of the box fills.</summary>
		internal RectangleF boundingRectangle;

		private float tileSize;
		private float viewDistance;
		private double minX, maxX, minY, maxY, minZ, maxZ;
		private Color backColor;
		private ArrayList elements = new ArrayList();
		private ArrayList labels = new ArrayList();

		private class SceneLabel
		{
			internal Vector3 Position;
			internal Text Text;
		}

		/// <summary>
		/// A box over <paramref name="bounds"/>, <paramref name="tileSize"/> pixels deep per Z
		/// unit, holding the given data ranges and painted with <paramref name="backColor"/>.
		/// </summary>
		internal Scene3D(RectangleF bounds, float tileSize, float viewDistance,
			double minX, double maxX, double minY, double maxY, double minZ, double maxZ, Color backColor)
		{
			this.boundingRectangle = bounds;
			this.tileSize = tileSize;
			this.viewDistance = viewDistance;
			this.minX = minX;
			this.maxX = maxX == minX ? minX + 1 : maxX;
			this.minY = minY;
			this.maxY = maxY == minY ? minY + 1 : maxY;
			this.minZ = minZ;
			this.maxZ = maxZ == minZ ? minZ + 1 : maxZ;
			this.backColor = backColor;
			this.AddWalls();
		}

		private Scene3D(Scene3D source)
		{
			this.boundingRectangle = source.boundingRectangle;
			this.tileSize = source.tileSize;
			this.viewDistance = source.viewDistance;
			this.minX = source.minY;
			this.maxX = source.maxY;
			this.minY = source.minX;
			this.maxY = source.maxX;
			this.minZ = source.minZ;
			this.maxZ = source.maxZ;
			this.backColor = source.backColor;
			this.elements = source.elements;
			this.labels = source.labels;
		}

		/// <summary>
		/// The same box, walls and labels with the X and Y data ranges exchanged, for charts
		/// whose values run along X.
		/// </summary>
		internal Scene3D SwapXY()
		{
			return new Scene3D(this);
		}

		/// <summary>Lowest Y value of the box.</summary>
		internal double MinY { get { return this.minY; } }

		/// <summary>Highest Y value of the box.</summary>
		internal double MaxY { get { return this.maxY; } }

		private float Depth { get { return (float)(this.tileSize * (this.maxZ - this.minZ)); } }

		private float PixelX(double x)
		{
			return (float)(this.boundingRectangle.X + (x - this.minX) / (this.maxX - this.minX) * this.boundingRectangle.Width);
		}

		private float PixelY(double y)
		{
			return (float)(this.boundingRectangle.Bottom - (y - this.minY) / (this.maxY - this.minY) * this.boundingRectangle.Height);
		}

		private float PixelZ(double z)
		{
			return (float)((this.maxZ - z) * this.tileSize);
		}

		/// <summary>
		/// The untransformed pixel position of a data point: a larger Z value lies further to the
		/// front, so it gets a smaller depth.
		/// </summary>
		internal Vector3 GetColumnPixelPosition(double x, double y, double z)
		{
			return new Vector3(this.PixelX(x), this.PixelY(y), this.PixelZ(z));
		}

		private GraphicsPath3D Face(string name, RectangleF rect, Axis3DNew a, Axis3DNew b, float constant, Color color)
		{
			GraphicsPath path = new GraphicsPath();
			path.AddRectangle(rect);
			GraphicsPath3D element = new GraphicsPath3D();
			element.Name = name;
			element.FillColor = color;
			element.OutlineColor = Color.FromArgb(color.A, Color.Gray);
			element.Set(path, a, b, constant);
			return element;
		}

		private void AddWalls()
		{
			RectangleF r = this.boundingRectangle;
			float depth = this.Depth;
			this.elements.Add(this.Face("Scene - Back Side - Front", r, Axis3DNew.X, Axis3DNew.Y, depth, this.backColor));
			this.elements.Add(this.Face("Scene - Left Side - Front", new RectangleF(0, r.Y, depth, r.Height), Axis3DNew.Z, Axis3DNew.Y, r.X, this.backColor));
			GraphicsPath3D floor = this.Face("Scene - Bottom Side - Top", new RectangleF(r.X, 0, r.Width, depth), Axis3DNew.X, Axis3DNew.Z, r.Bottom, this.backColor);
			floor.AnglePosition = new Vector3(r.X + r.Width / 2, r.Bottom, depth / 2);
			floor.Light = new Vector3[] { new Vector3(r.X + r.Width / 2, r.Bottom - 10, depth / 2), new Vector3(0, 0, 10) };
			this.elements.Add(floor);
		}

		private GraphicsPath3D Line3D(string name, Vector3 a, Vector3 b, Color color, float width, DashStyle dash)
		{
			GraphicsPath3D element = new GraphicsPath3D();
			element.Name = name;
			element.FillColor = Color.Transparent;
			element.OutlineColor = color;
			element.LineWidth = width;
			element.LineStyle = dash;
			element.outlineOnly = true;
			element.Set(new Vector3[] { a, b });
			return element;
		}

		/// <summary>
		/// Adds a gridline at the value on the axis, drawn across the walls the axis runs along.
		/// </summary>
		internal void AddGridline(Axis3DNew axis, double value, Color color, DashStyle dash, int thickness)
		{
			RectangleF r = this.boundingRectangle;
			float depth = this.Depth;
			switch (axis)
			{
				case Axis3DNew.X:
				case Axis3DNew.X2:
				{
					float x = this.PixelX(value);
					this.elements.Add(this.Line3D("Scene - Back Side - Grid", new Vector3(x, r.Bottom, depth), new Vector3(x, r.Top, depth), color, thickness, dash));
					this.elements.Add(this.Line3D("Scene - Bottom Side - Grid", new Vector3(x, r.Bottom, 0), new Vector3(x, r.Bottom, depth), color, thickness, dash));
					break;
				}
				case Axis3DNew.Y:
				case Axis3DNew.Y2:
				{
					float y = this.PixelY(value);
					this.elements.Add(this.Line3D("Scene - Back Side - Grid", new Vector3(r.X, y, depth), new Vector3(r.Right, y, depth), color, thickness, dash));
					this.elements.Add(this.Line3D("Scene - Left Side - Grid", new Vector3(r.X, y, 0), new Vector3(r.X, y, depth), color, thickness, dash));
					break;
				}
				default:
				{
					float z = this.PixelZ(value);
					this.elements.Add(this.Line3D("Scene - Left Side - Grid", new Vector3(r.X, r.Bottom, z), new Vector3(r.X, r.Top, z), color, thickness, dash));
					this.elements.Add(this.Line3D("Scene - Bottom Side - Grid", new Vector3(r.X, r.Bottom, z), new Vector3(r.Right, r.Bottom, z), color, thickness, dash));
					break;
				}
			}
		}

		/// <summary>
		/// Adds a strip one step wide, from the value on, to the back wall.
		/// </summary>
		internal void AddStripline(Axis3DNew axis, double value, double step, Color color)
		{
			RectangleF r = this.boundingRectangle;
			RectangleF strip;
			if (axis == Axis3DNew.X || axis == Axis3DNew.X2)
			{
				float x1 = this.PixelX(value), x2 = this.PixelX(value + step);
				strip = new RectangleF(Math.Min(x1, x2), r.Y, Math.Abs(x2 - x1), r.Height);
			}
			else
			{
				float y1 = this.PixelY(value), y2 = this.PixelY(value + step);
				strip = new RectangleF(r.X, Math.Min(y1, y2), r.Width, Math.Abs(y2 - y1));
			}
			if (strip.Width > 0 && strip.Height > 0)
				this.elements.Add(this.Face("Scene - Back Side - Strip", strip, Axis3DNew.X, Axis3DNew.Y, this.Depth, color));
		}

		/// <summary>
		/// Adds a label at the value along the axis edge: the front edges for the primary axes,
		/// the back and top edges for the secondary ones.
		/// </summary>
		internal void AddLabel(Axis3DNew axis, double value, Text text)
		{
			RectangleF r = this.boundingRectangle;
			float depth = this.Depth;
			Vector3 p;
			switch (axis)
			{
				case Axis3DNew.X: p = new Vector3(this.PixelX(value), r.Bottom, 0); break;
				case Axis3DNew.X2: p = new Vector3(this.PixelX(value), r.Top, depth); break;
				case Axis3DNew.Y: p = new Vector3(r.X, this.PixelY(value), 0); break;
				case Axis3DNew.Y2: p = new Vector3(r.Right, this.PixelY(value), depth); break;
				case Axis3DNew.Z: p = new Vector3(r.Right, r.Bottom, this.PixelZ(value)); break;
				default: p = new Vector3(r.X, r.Top, this.PixelZ(value)); break;
			}
			SceneLabel label = new SceneLabel();
			label.Position = p;
			label.Text = text;
			this.labels.Add(label);
		}

		/// <summary>
		/// Moves the box and its labels with the chart.
		/// </summary>
		internal void Transform(Matrix3 matrix)
		{
			foreach (GraphicsPath3D element in this.elements)
				element.Transform(matrix);
			foreach (SceneLabel label in this.labels)
				matrix.Transform(label.Position);
		}

		/// <summary>
		/// Hands the walls, gridlines and strips to the depth sorter.
		/// </summary>
		internal void Add(ZOrder3D order, string name)
		{
			foreach (GraphicsPath3D element in this.elements)
			{
				if (element.ObjectName == null)
					element.ObjectName = name;
				order.Add(element);
			}
		}

		/// <summary>
		/// Adds the labels, at their projected positions, to the scene graph; labels that fall
		/// outside the layer's outer bounds are left out.
		/// </summary>
		internal void AddLabels(Rectangle bounds, SceneGraph scene, Rectangle outerBound)
		{
			foreach (SceneLabel label in this.labels)
			{
				Point at = new Point((int)Math.Round(label.Position.X), (int)Math.Round(label.Position.Y));
				if (!outerBound.IsEmpty && !outerBound.Contains(at))
					continue;
				label.Text.bounds = new Rectangle(at, Size.Empty);
				scene.Add(label.Text);
			}
		}

		internal void AddLabels(RectangleF bounds, SceneGraph scene, Rectangle outerBound)
		{
			this.AddLabels(Rectangle.Round(bounds), scene, outerBound);
		}
	}
}
