using System;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Text
{
	/// <summary>
	/// The font name, size and colour a &lt;font&gt; tag set, kept so its closing tag can go back.
	/// </summary>
	internal class FontState
	{
		private string _name;
		private float _size;
		private Color _color;

		public FontState(string name, float size, Color color)
		{
			_name = name;
			_size = size;
			_color = color;
		}

		public string Name
		{
			get { return _name; }
		}

		public float Size
		{
			get { return _size; }
		}

		public Color Color
		{
			get { return _color; }
		}
	}
}
