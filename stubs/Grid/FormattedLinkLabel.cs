// Stand-in for the formatted-text model of the absent Infragistics.Win framework (Infragistics.Win.FormattedLinkLabel:
// the parsed tree of a formatted text value and its appearance resolution) and for TextPlacement, which only the grid's
// document exporter uses. The parser reads the markup as XML: p, span, b, strong, i, em, u,
// a href, img src, br and hr, and plain text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace Infragistics.Win
{
	/// <summary>Where text goes relative to an image in the same cell.</summary>
	public enum TextPlacement { AboveImage = 0, BelowImage, LeftOfImage, RightOfImage }
}

namespace Infragistics.Win.FormattedLinkLabel
{
	public enum LineAlignment { Default = 0, Left, Center, Right, Justify }

	/// <summary>A length from a style: pixels or a percentage.</summary>
	public struct StyleLength
	{
		public StyleLength(float value, bool isPercentage) { this.Value = value; this.IsPercentage = isPercentage; }
		public float Value;
		public bool IsPercentage;

		internal static StyleLength Parse(string s, float fallback)
		{
			if (string.IsNullOrEmpty(s)) return new StyleLength(fallback, true);
			s = s.Trim();
			bool pct = s.EndsWith("%");
			float v;
			return float.TryParse(s.TrimEnd('%', 'p', 'x'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v)
				? new StyleLength(v, pct) : new StyleLength(fallback, true);
		}
	}

	public class StyleInfo
	{
		public StyleLength Width;
		public StyleLength Height;
		public Color Color;
		public LineAlignment TextAlign;
	}

	/// <summary>Whatever supplies the base appearance of formatted text.</summary>
	public abstract class FormattedTextOwnerBase
	{
		public abstract void ResolveAppearance(ref AppearanceData appearance, ref ResolveAppearanceContext context);
	}

	/// <summary>What appearance resolution of a node needs: the properties still wanted, the base font and the owner.</summary>
	public struct ResolveAppearanceContext
	{
		public AppearancePropFlags flags;
		private readonly Font baseFont;
		private readonly FormattedTextOwnerBase owner;

		public ResolveAppearanceContext(FormattedTextOwnerBase owner, Font baseFont)
		{
			this.owner = owner;
			this.baseFont = baseFont;
			this.flags = 0;
		}

		public Font BaseFont { get { return this.baseFont; } }
		public FormattedTextOwnerBase Owner { get { return this.owner; } }
	}

	public abstract class NodeBase
	{
		private readonly List<NodeBase> childNodes = new List<NodeBase>();
		public NodeBase ParentNode { get; internal set; }
		public IList ChildNodes { get { return this.childNodes; } }
		internal void Add(NodeBase node) { node.ParentNode = this; this.childNodes.Add(node); }
		public StyleInfo Style { get; internal set; }

		/// <summary>Fills the requested properties from this node and its ancestors (b/i/u spans, colours), then the owner.</summary>
		public virtual void ResolveAppearance(ref AppearanceData appearance, ref ResolveAppearanceContext context)
		{
			for (NodeBase n = this; n != null; n = n.ParentNode)
				n.ApplyOwnFormatting(ref appearance, ref context);
			if (context.Owner != null && context.flags != 0)
				context.Owner.ResolveAppearance(ref appearance, ref context);
		}

		internal virtual void ApplyOwnFormatting(ref AppearanceData appearance, ref ResolveAppearanceContext context)
		{
			if (this.Style != null && !this.Style.Color.IsEmpty && (context.flags & AppearancePropFlags.ForeColor) != 0)
			{
				appearance.ForeColor = this.Style.Color;
				context.flags &= ~AppearancePropFlags.ForeColor;
			}
		}
	}

	public class NodeRoot : NodeBase { }
	public class NodeBreakLine : NodeBase { }
	public class NodeHorizontalRule : NodeBase { }
	public class NodeInline : NodeBase { }

	public class NodeText : NodeBase
	{
		public NodeText(string text) { this.Text = text; }
		public string Text { get; private set; }
	}

	public class NodeSpan : NodeBase
	{
		private readonly string tag;
		public NodeSpan(string tag) { this.tag = tag; }
		public string Tag { get { return this.tag; } }

		internal override void ApplyOwnFormatting(ref AppearanceData appearance, ref ResolveAppearanceContext context)
		{
			base.ApplyOwnFormatting(ref appearance, ref context);
			switch (this.tag)
			{
				case "b": case "strong": Set(ref appearance, ref context, AppearancePropFlags.FontBold, f => f.Bold = DefaultableBoolean.True); break;
				case "i": case "em": Set(ref appearance, ref context, AppearancePropFlags.FontItalic, f => f.Italic = DefaultableBoolean.True); break;
				case "u": Set(ref appearance, ref context, AppearancePropFlags.FontUnderline, f => f.Underline = DefaultableBoolean.True); break;
			}
		}

		private static void Set(ref AppearanceData appearance, ref ResolveAppearanceContext context, AppearancePropFlags flag, Action<FontData> apply)
		{
			if ((context.flags & flag) == 0) return;
			apply(appearance.FontData);
			context.flags &= ~flag;
		}
	}

	public class NodeParagraph : NodeBase
	{
		public LineAlignment LineAlignmentResolved
		{
			get { return this.Style != null && this.Style.TextAlign != LineAlignment.Default ? this.Style.TextAlign : LineAlignment.Left; }
		}
	}

	public class NodeAnchor : NodeBase
	{
		public string HRef { get; internal set; }
	}

	public class NodeImage : NodeBase
	{
		public string ImageURI { get; internal set; }
	}

	/// <summary>Formatted text parsed into a node tree.</summary>
	public class ParsedFormattedTextValue
	{
		private readonly NodeRoot root = new NodeRoot();

		public ParsedFormattedTextValue(string formattedText)
		{
			if (string.IsNullOrEmpty(formattedText)) return;
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.LoadXml("<root>" + formattedText.Replace("&nbsp;", "&#160;") + "</root>");
			}
			catch (XmlException)
			{
				this.root.Add(new NodeText(formattedText));
				return;
			}
			foreach (XmlNode child in doc.DocumentElement.ChildNodes)
				Build(this.root, child);
		}

		public NodeRoot RootNode { get { return this.root; } }

		private static void Build(NodeBase parent, XmlNode xml)
		{
			if (xml.NodeType == XmlNodeType.Text || xml.NodeType == XmlNodeType.Whitespace || xml.NodeType == XmlNodeType.SignificantWhitespace)
			{
				parent.Add(new NodeText(xml.Value));
				return;
			}
			if (xml.NodeType != XmlNodeType.Element) return;
			string name = xml.Name.ToLowerInvariant();
			NodeBase node;
			switch (name)
			{
				case "p": node = new NodeParagraph(); break;
				case "a": node = new NodeAnchor { HRef = Attr(xml, "href") }; break;
				case "img": node = new NodeImage { ImageURI = Attr(xml, "src") }; break;
				case "br": node = new NodeBreakLine(); break;
				case "hr": node = new NodeHorizontalRule(); break;
				case "b": case "strong": case "i": case "em": case "u": case "span": case "font": node = new NodeSpan(name); break;
				default: node = new NodeInline(); break;
			}
			node.Style = ParseStyle(xml);
			parent.Add(node);
			foreach (XmlNode child in xml.ChildNodes)
				Build(node, child);
		}

		private static string Attr(XmlNode xml, string name)
		{
			foreach (XmlAttribute a in xml.Attributes)
				if (string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase)) return a.Value;
			return null;
		}

		private static StyleInfo ParseStyle(XmlNode xml)
		{
			StyleInfo s = new StyleInfo();
			s.Width = StyleLength.Parse(Attr(xml, "width"), 100);
			s.Height = StyleLength.Parse(Attr(xml, "height"), 100);
			string style = Attr(xml, "style");
			if (style == null) return s;
			// Only width, height, color and text-align are read from the style attribute, and
			// other properties are dropped. The library's formatted text also takes font
			// properties, such as font-family and font-size, from this attribute.
			foreach (string part in style.Split(';'))
			{
				int i = part.IndexOf(':');
				if (i < 0) continue;
				string key = part.Substring(0, i).Trim().ToLowerInvariant(), value = part.Substring(i + 1).Trim();
				if (key == "width") s.Width = StyleLength.Parse(value, 100);
				else if (key == "height") s.Height = StyleLength.Parse(value, 100);
				else if (key == "color") { try { s.Color = ColorTranslator.FromHtml(value); } catch (Exception) { } }
				else if (key == "text-align")
				{
					LineAlignment la;
					if (Enum.TryParse(value, true, out la)) s.TextAlign = la;
				}
			}
			return s;
		}

		/// <summary>An owner that resolves to a default appearance and a base font.</summary>
		public class CalcSizeOwner : FormattedTextOwnerBase
		{
			private readonly Font baseFont;
			private AppearanceData defaultAppearance;

			public CalcSizeOwner(Font baseFont, ref AppearanceData defaultAppearance, GdiDrawStringFlags flags, DefaultableBoolean wrapText)
			{
				this.baseFont = baseFont;
				this.defaultAppearance = defaultAppearance;
			}

			public override void ResolveAppearance(ref AppearanceData appearance, ref ResolveAppearanceContext context)
			{
				AppearancePropFlags f = context.flags;
				AppearanceData.Merge(ref appearance, ref this.defaultAppearance, ref f);
				if ((f & AppearancePropFlags.ForeColor) != 0) { appearance.ForeColor = SystemColors.ControlText; f &= ~AppearancePropFlags.ForeColor; }
				context.flags = f;
			}
		}
	}

	/// <summary>The editor of formatted text values (the grid stand-in never creates one).</summary>
	public class FormattedLinkEditor : EmbeddableEditorBase
	{
	}
}
