using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Base of the painter's-order sorters of the 3D charts. A chart adds its <see cref="Path3D"/>
	/// pieces, the sorter orders them back to front, and hands them back with brushes set.
	/// </summary>
	internal abstract class ZOrder3D
	{
		/// <summary>
		/// The scene pieces the 3D grid is built of. Each is recognised by the text in the
		/// piece's Name, e.g. "Scene - Left Side - Front".
		/// </summary>
		internal enum SceneSideElement
		{
			Left,
			Bottom,
			Back,
			GridLine,
			TickMark,
			StripLine
		}

		/// <summary>
		/// Whether the chart is rendered for Flash, where fills are drawn half transparent.
		/// </summary>
		internal bool Flash;

		/// <summary>
		/// Whether only outlines are drawn.
		/// </summary>
		internal bool Outline;

		/// <summary>
		/// Adds one piece to the queue to sort.
		/// </summary>
		internal abstract void AddPath(Path3D path);

		/// <summary>
		/// Adds a piece, or the parts a complex piece splits into.
		/// </summary>
		internal void Add(Path3D path)
		{
			path.Add(this);
		}

		#region Geometry helpers

		/// <summary>
		/// Angle in radians of the line from <paramref name="from"/> to <paramref name="to"/>,
		/// measured from the +X axis.
		/// </summary>
		internal static float FindAngle(PointF from, PointF to)
		{
			return (float)Math.Atan2(to.Y - from.Y, to.X - from.X);
		}

		/// <summary>
		/// Angle in radians between two 3D directions; 0 when either has no length.
		/// </summary>
		internal static float FindAngle3D(Vector3 a, Vector3 b)
		{
			double la = Math.Sqrt(a.X * a.X + a.Y * a.Y + a.Z * a.Z);
			double lb = Math.Sqrt(b.X * b.X + b.Y * b.Y + b.Z * b.Z);
			if (la == 0 || lb == 0)
				return 0;
			double cos = (a.X * b.X + a.Y * b.Y + a.Z * b.Z) / (la * lb);
			return (float)Math.Acos(Math.Max(-1.0, Math.Min(1.0, cos)));
		}

		/// <summary>
		/// The color moved toward black (<paramref name="darken"/>) or toward white by the given
		/// fraction, from 0 (unchanged) to 1; the alpha is kept.
		/// </summary>
		internal static Color GradientPosition(Color color, bool darken, float amount)
		{
			float f = Math.Max(0f, Math.Min(1f, amount));
			int target = darken ? 0 : 255;
			return Color.FromArgb(color.A,
				(int)Math.Round(color.R + (target - color.R) * f),
				(int)Math.Round(color.G + (target - color.G) * f),
				(int)Math.Round(color.B + (target - color.B) * f));
		}

		#endregion Geometry helpers

		#region Scene sides

		private static string SideText(SceneSideElement side)
		{
			switch (side)
			{
				case SceneSideElement.Left: return "Left Side";
				case SceneSideElement.Bottom: return "Bottom Side";
				case SceneSideElement.Back: return "Back Side";
				case SceneSideElement.GridLine: return "Grid";
				case SceneSideElement.TickMark: return "Tick";
				default: return "Strip";
			}
		}

		/// <summary>
		/// Moves the scene pieces of the given side out of <paramref name="elements"/> into
		/// <paramref name="target"/>. Returns whether any of them faces the viewer, in which case
		/// the side is drawn over the chart pieces instead of under them.
		/// </summary>
		internal bool SplitSceneElements(ArrayList elements, SceneSideElement side, ArrayList target)
		{
			string text = SideText(side);
			bool facing = false;
			for (int i = elements.Count - 1; i >= 0; i--)
			{
				Path3D p = (Path3D)elements[i];
				if (p.Name != null && p.Name.StartsWith("Scene") && p.Name.IndexOf(text) >= 0)
				{
					target.Insert(0, p);
					elements.RemoveAt(i);
					if (p.Visibles != null && p.IsVisible() && p.Name.IndexOf("Front") >= 0)
						facing = true;
				}
			}
			return facing;
		}

		/// <summary>
		/// Marks every scene side whose outer face looks at the viewer as outline only, so the
		/// chart inside stays visible through it.
		/// </summary>
		internal void VisibleSceneSides(ArrayList elements)
		{
			foreach (Path3D p in elements)
			{
				if (p.Name != null && p.Name.StartsWith("Scene") && p.Name.EndsWith("Front") && p.Visibles != null)
					p.outlineOnly = p.IsVisible();
			}
		}

		/// <summary>
		/// Gives the curved faces of stacked cylinders the depth of the face they stand on, so a
		/// curve is never sorted behind the top of the piece below it.
		/// </summary>
		internal void SetCurveZ(Path3D[] sorted)
		{
			for (int i = 1; i < sorted.Length; i++)
			{
				if (sorted[i].Curve && !sorted[i - 1].Curve
					&& sorted[i].YMainPosition.Z < sorted[i - 1].YMainPosition.Z)
					sorted[i].YMainPosition.Z = sorted[i - 1].YMainPosition.Z;
			}
		}

		#endregion Scene sides

		#region Brushes

		/// <summary>
		/// Sets each visible piece's brush and returns the list: curved faces of cylinders get a
		/// gradient across their width, other faces a solid color shaded by the angle between
		/// their normal direction and the light when <paramref name="light"/> is set.
		/// </summary>
		internal ArrayList GetFillPrimitives(bool light, ArrayList elements, PointF center, bool closeFigures, bool cylinder)
		{
			foreach (Path3D p in elements)
			{
				if (closeFigures && p.Path != null)
					p.Path.CloseAllFigures();
				if (p.outlineOnly)
				{
					p.Brush = new SolidBrush(Color.Transparent);
					continue;
				}
				if (cylinder && p.Curve && p.BoundingRect.Width > 0 && p.BoundingRect.Height > 0)
				{
					LinearGradientBrush brush = new LinearGradientBrush(p.BoundingRect,
						GradientPosition(p.FillColor, false, 0.2f), GradientPosition(p.FillColor, true, 0.4f), 0f);
					brush.WrapMode = WrapMode.TileFlipX;
					brush.TranslateTransform(p.BoundingRect.Width * 0.8f, 0);
					p.Brush = brush;
				}
				else if (light && p.Light != null && p.Light.Length > 0)
				{
					Vector3 sight = new Vector3(p.Light[0].X - center.X, p.Light[0].Y - center.Y, p.Light[0].Z);
					float angle = FindAngle3D(sight, new Vector3(0, 0, 10));
					p.Brush = new SolidBrush(GradientPosition(p.FillColor, true, Math.Min(0.5f, angle / (float)Math.PI)));
				}
				else
					p.Brush = new SolidBrush(p.FillColor);

				if (this.Flash)
				{
					SolidBrush solid = p.Brush as SolidBrush;
					if (solid != null)
						solid.Color = Color.FromArgb(128, solid.Color);
				}
			}
			return elements;
		}

		/// <summary>
		/// Sets the brushes of the hidden pieces, which are drawn as outlines only, and returns
		/// them followed by the visible ones.
		/// </summary>
		internal ArrayList GetOutlinePrimitives(ArrayList invisible, ArrayList visible, PointF center)
		{
			ArrayList all = new ArrayList();
			foreach (Path3D p in invisible)
			{
				if (p.Path != null)
					p.Path.CloseAllFigures();
				p.Brush = new SolidBrush(p.FillColor);
				all.Add(p);
			}
			all.AddRange(visible);
			return all;
		}

		#endregion Brushes
	}

	/// <summary>
	/// A plane through three points, used to tell which of two curved pie faces is in front.
	/// </summary>
	internal class Plane3D
	{
		private Vector3 a;
		private Vector3 b;
		private Vector3 c;

		/// <summary>
		/// The plane through the three points.
		/// </summary>
		internal Plane3D(Vector3 a, Vector3 b, Vector3 c)
		{
			this.a = new Vector3(a);
			this.b = new Vector3(b);
			this.c = new Vector3(c);
		}

		/// <summary>
		/// Moves the plane with the scene.
		/// </summary>
		internal void Transform(Matrix3 matrix)
		{
			matrix.Transform(this.a);
			matrix.Transform(this.b);
			matrix.Transform(this.c);
		}

		/// <summary>
		/// Depth of the plane at the X and Y of the given point; the point's own Z when the plane
		/// is seen edge on.
		/// </summary>
		internal float GetZ(Vector3 point)
		{
			float ux = b.X - a.X, uy = b.Y - a.Y, uz = b.Z - a.Z;
			float vx = c.X - a.X, vy = c.Y - a.Y, vz = c.Z - a.Z;
			float nx = uy * vz - uz * vy;
			float ny = uz * vx - ux * vz;
			float nz = ux * vy - uy * vx;
			if (Math.Abs(nz) < 1e-6f)
				return point.Z;
			return a.Z - (nx * (point.X - a.X) + ny * (point.Y - a.Y)) / nz;
		}
	}

	/// <summary>
	/// Orders the pieces of 3D area, line, heat map and bubble charts the way the 3D column
	/// sorter orders columns.
	/// </summary>
	internal class ZOrderAreaLine3D : ZOrderColumn3D
	{
		/// <summary>
		/// Sorts the pieces back to front. Heat maps are one surface, so they are sorted like
		/// unstacked columns as well.
		/// </summary>
		internal new void Sort(bool heatMap)
		{
			base.Sort(false);
		}
	}
}
