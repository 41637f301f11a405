using System;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.WMF
{
	/// <summary>
	/// The kinds of GDI objects a metafile creates and selects.
	/// </summary>
	internal enum ObjectType
	{
		None = 0,
		Brush = 1,
		Pen = 2,
		Font = 3,
	}

	/// <summary>
	/// A GDI object slot of the metafile. Plain instances hold the place of object kinds that are
	/// not drawn (palettes, regions).
	/// </summary>
	internal class Object
	{
		public virtual ObjectType Type
		{
			get { return ObjectType.None; }
		}

		public virtual void Load(Reader reader)
		{
		}
	}

	/// <summary>
	/// A logical brush (CreateBrushIndirect, or a DIB pattern brush drawn as solid grey).
	/// </summary>
	internal class Brush : Object
	{
		private short _style;
		private Color _color;

		public Brush()
		{
			_style = 0;
			_color = Colors.White;
		}

		public override void Load(Reader reader)
		{
			_style = reader.ReadShort();
			if (_style == 5 || _style == 6)
			{
				// BS_DIBPATTERN: the pattern bitmap is not decoded.
				_color = new Color(128, 128, 128);
				return;
			}
			_color = reader.ReadRGBColor();
		}

		public override ObjectType Type
		{
			get { return ObjectType.Brush; }
		}

		/// <summary>
		/// BS_NULL paints nothing; every other style paints its colour.
		/// </summary>
		public Infragistics.Documents.Graphics.Brush GetBrush(State state)
		{
			if (_style == 1)
				return null;
			return new SolidColorBrush(_color);
		}
	}

	/// <summary>
	/// The device context state during playback: selected objects, text settings, current
	/// position and the window origin and extent that map logical units to points.
	/// </summary>
	internal class State
	{
		public Font Font;
		public Brush Brush;
		public Pen Pen;
		public Point Position = new Point(0, 0);
		public Color BackColor = Colors.White;
		public Color TextColor = Colors.Black;
		public short BackMode = 1;
		public short TextAlignment;
		public short CharacterExtra;
		public float X;
		public float Y;
		public float OffsetX;
		public float OffsetY;
		public float ExtentX = 1;
		public float ExtentY = 1;
		public float ScaleX = 1;
		public float ScaleY = 1;

		/// <summary>
		/// Logical x to points: the distance from the window origin, scaled by ScaleX over the
		/// window extent, from the playback origin X.
		/// </summary>
		public float TranslateX(float x)
		{
			return X + (x - OffsetX) * ScaleX / ExtentX;
		}

		public float TranslateY(float y)
		{
			return Y + (y - OffsetY) * ScaleY / ExtentY;
		}

		public void Assign(State state)
		{
			Font = state.Font;
			Brush = state.Brush;
			Pen = state.Pen;
			Position = state.Position;
			BackColor = state.BackColor;
			TextColor = state.TextColor;
			BackMode = state.BackMode;
			TextAlignment = state.TextAlignment;
			CharacterExtra = state.CharacterExtra;
			X = state.X;
			Y = state.Y;
			OffsetX = state.OffsetX;
			OffsetY = state.OffsetY;
			ExtentX = state.ExtentX;
			ExtentY = state.ExtentY;
			ScaleX = state.ScaleX;
			ScaleY = state.ScaleY;
		}
	}
}
