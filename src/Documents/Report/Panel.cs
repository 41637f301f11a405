/*
 * Serves as the base for panels that own child elements. Positioned children are added through
 * AddElement, which records their Left, Top and optional Angle as attached properties keyed by the
 * element. Shapes are only linked to the panel and appended. Content keeps the order of addition.
 * Measure forces every child into the same composition in a single pass, and Reset rewinds the
 * children and the panel's state.
 */
using System.Collections.Generic;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Band;
using Infragistics.Documents.Report.Flow;
using Infragistics.Documents.Report.Grid;
using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Report.Shapes;
using Infragistics.Documents.Report.Table;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.Tree;
using Infragistics.Documents.Report.List;
using Path = Infragistics.Documents.Report.Shapes.Path;
using Rectangle = Infragistics.Documents.Report.Shapes.Rectangle;

namespace Infragistics.Documents.Report
{
	internal abstract class Panel : Element, IPanel, IShapes
	{
		#region Internal Fields

		/// <summary>
		/// Stores a property set per positioned child (Left, Top and sometimes Angle), keyed by the
		/// element. Shapes get no entry here.
		/// </summary>
		protected AttachedProperties _properties; 
		/// <summary>
		/// Holds the children in the order they were added. Measure and Reset walk them in that
		/// order.
		/// </summary>
		protected ElementCollection _content;
		

		#endregion

		#region Constructor

		public Panel(Infragistics.Documents.Report.Report report) : base(report)
		{
			_properties = new AttachedProperties();
			_content = new ElementCollection();
		}

		#endregion

		#region IPanel Members

		public AttachedProperties AttachedProperties 
		{
			get { return _properties; }
		}

		public ElementCollection Content 
		{
			get { return _content; }
		}

		public IShapes Shapes
		{
			// Returns the panel itself, so shapes added through Shapes land in the same Content as
			// every other child.
			get { return this;}
		}

		/// <summary>
		/// A shape is linked to the panel and appended, with no attached position properties and no
		/// InitializeParent call.
		/// </summary>
		public IArc AddArc() 
		{
			Arc arc = new Arc(_report);
			arc.Panel = this;
			_content.Add(arc);

			return arc;
		}

		public IBand AddBand(float left, float top) 
		{
			Band.Band band = new Band.Band(_report);
			AddElement(band, left, top);
			// The element is linked, given its properties and appended before InitializeParent
			// runs on it.
			band.InitializeParent(this);

			return band;
		}

		public IBand AddBand(float left, float top, float angle)
		{
			Band.Band band = new Band.Band(_report);
			AddElement(band, left, top, angle);
			band.InitializeParent(this);

			return band;
		}

		public ICanvas AddCanvas(float left, float top) 
		{	
			Canvas canvas = new Canvas(_report);
			AddElement(canvas, left, top);
			canvas.InitializeParent(this);

			return canvas;
		}

		public ICanvas AddCanvas(float left, float top, float angle) 
		{
			Canvas canvas = new Canvas(_report);
			AddElement(canvas, left, top, angle);
			canvas.InitializeParent(this);

			return canvas;
		}

		public IEllipse AddEllipse() 
		{
			Ellipse ellipse = new Ellipse(_report);
			ellipse.Panel = this;
			_content.Add(ellipse);

			return ellipse;
		}

		public IFlow AddFlow(float left, float top) 
		{
			Flow.Flow flow = new Flow.Flow(_report);
			AddElement(flow, left, top);
			flow.InitializeParent(this);

			return flow;
		}

		public IFlow AddFlow(float left, float top, float angle)
		{
			Flow.Flow flow = new Flow.Flow(_report);
			AddElement(flow, left, top, angle);
			flow.InitializeParent(this);

			return flow;
		}

		public IGrid AddGrid(float left, float top) 
		{
			Grid.Grid grid = new Grid.Grid(_report);
			AddElement(grid, left, top);
			grid.InitializeParent(this);

			return grid;
		}

		public IGrid AddGrid(float left, float top, float angle)
		{
			Grid.Grid grid = new Grid.Grid(_report);
			AddElement(grid, left, top, angle);
			grid.InitializeParent(this);

			return grid;
		}

		public IGroup AddGroup(float left, float top) 
		{
			Group group = new Group(_report);
			AddElement(group, left, top);
			group.InitializeParent(this);

			return group;
		}

		public IGroup AddGroup(float left, float top, float angle)
		{
			Group group = new Group(_report);
			AddElement(group, left, top, angle);
			group.InitializeParent(this);

			return group;
		}

		public IImage AddImage(Infragistics.Documents.Graphics.Image image, float left, float top) 
		{
			Image i = new Image(_report, image);
			AddElement(i, left, top);
			i.InitializeParent(this);

			return i;
		}

		public IImage AddImage(Infragistics.Documents.Graphics.Image image, float left, float top, float angle) 
		{
			// A null image is rejected before any element is built, so nothing is added to Content
			// or the properties.
			if(image == null)	
				throw new System.ArgumentNullException("image");

			Image i = new Image(_report, image);
			AddElement(i, left, top, angle);
			i.InitializeParent(this);

			return i;
		}

		public ILabel AddLabel() 
		{
			Label label = new Label(_report);
			label.Panel = this;
			_content.Add(label);

			return label;
		}

		public ILine AddLine() 
		{
			Line line = new Line(_report);
			line.Panel = this;
			_content.Add(line);

			return line;
		}

		public IList AddList(float left, float top) 
		{
			Infragistics.Documents.Report.List.List list = new Infragistics.Documents.Report.List.List(_report);
			AddElement(list, left, top);
			list.InitializeParent(this);

			return list;
		}

		public IList AddList(float left, float top, float angle)
		{
			Infragistics.Documents.Report.List.List list = new Infragistics.Documents.Report.List.List(_report);
			AddElement(list, left, top, angle);
			list.InitializeParent(this);

			return list;
		}

		public IMetafile AddMetafile(Graphics.Metafile metafile, float left, float top) 
		{
			if (metafile == null)
				throw new System.ArgumentNullException("metafile");

			Metafile metaf = new Metafile(_report, metafile);
			// Metafiles, like rules, are positioned and appended, but InitializeParent is not
			// called on them.
			AddElement(metaf, left, top);

			return metaf;
		}

		public IMetafile AddMetafile(Graphics.Metafile metafile, float left, float top, float angle) 
		{
			if (metafile == null)
				throw new System.ArgumentNullException("metafile");

			Metafile metaf = new Metafile(_report, metafile);
			AddElement(metaf, left, top, angle);

			return metaf;
		}

		public IPath AddPath() 
		{
			Path path = new Path(_report);
			path.Panel = this;
			_content.Add(path);

			return path;
		}

		public IPie AddPie() 
		{
			Pie pie = new Pie(_report);
			pie.Panel = this;
			_content.Add(pie);

			return pie;
		}

		public IPolyline AddPolyline() 
		{
			Polyline polyline = new Polyline(_report);
			polyline.Panel = this;
			_content.Add(polyline);

			return polyline;
		}

		public Infragistics.Documents.Report.Shapes.IPolygon AddPolygon() 
		{
			Polygon polygon = new Polygon(_report);
			polygon.Panel = this;
			_content.Add(polygon);

			return polygon;
		}

		public IRectangle AddRectangle() 
		{
			Rectangle rect = new Rectangle(_report);
			rect.Panel = this;
			_content.Add(rect);

			return rect;
		}

		public IRule AddRule(float left, float top) 
		{
			Rule rule = new Rule(_report);
			AddElement(rule, left, top);

			return rule;
		}
	
		public IRule AddRule(float left, float top, float angle)
		{
			Rule rule = new Rule(_report);
			AddElement(rule, left, top, angle);

			return rule;
		}

		public ISite AddSite(float left, float top) 
		{
			Site site = new Site(_report);
			AddElement(site, left, top);
			site.InitializeParent(this);

			return site;
		}

		public ISite AddSite(float left, float top, float angle)
		{
			Site site = new Site(_report);
			AddElement(site, left, top, angle);
			site.InitializeParent(this);

			return site;
		}

		public Infragistics.Documents.Report.Table.ITable AddTable(float left, float top) 
		{
			Infragistics.Documents.Report.Table.Table table = new Infragistics.Documents.Report.Table.Table(_report);
			AddElement(table, left, top);
			table.InitializeParent(this);

			return table;
		}

		public Infragistics.Documents.Report.Table.ITable AddTable(float left, float top, float angle)
		{
			Infragistics.Documents.Report.Table.Table table = new Infragistics.Documents.Report.Table.Table(_report);
			AddElement(table, left, top, angle);
			table.InitializeParent(this);

			return table;
		}

		public Infragistics.Documents.Report.Text.IText AddText(float left, float top) 
		{
			Infragistics.Documents.Report.Text.Text text = new Infragistics.Documents.Report.Text.Text(_report);
			AddElement(text, left, top);
			text.InitializeParent(this);

			return text;
		}

		public Infragistics.Documents.Report.Text.IText AddText(float left, float top, float angle)
		{
			Infragistics.Documents.Report.Text.Text text = new Infragistics.Documents.Report.Text.Text(_report);
			AddElement(text, left, top, angle);
			text.InitializeParent(this);

			return text;
		}
		
		public Infragistics.Documents.Report.Tree.ITree AddTree(float left, float top) 
		{
			Infragistics.Documents.Report.Tree.Tree tree = new Infragistics.Documents.Report.Tree.Tree(_report);
			AddElement(tree, left, top);
			tree.InitializeParent(this);

			return tree;
		}

		public ITree AddTree(float left, float top, float angle)
		{
			Infragistics.Documents.Report.Tree.Tree tree = new Infragistics.Documents.Report.Tree.Tree(_report);
			AddElement(tree, left, top, angle);
			tree.InitializeParent(this);

			return tree;
		}

		#endregion

		#region Helper methods

		/// <summary>
		/// Links the element to the panel and records a new property set holding Left and Top under
		/// the element as key. The element is then appended to Content. Each Add method passes a
		/// newly built element, so every key is new.
		/// </summary>
		private void AddElement(Element element, float left, float top)
		{
			element.Panel = this;

			PropertyCollection properties = new PropertyCollection();
			
			properties.SetValue("Left", left);
			properties.SetValue("Top", top);

			_properties.Add(element, properties);
			_content.Add(element);
		}

		/// <summary>
		/// This is the same as the two-coordinate form plus an Angle entry. Elements added without
		/// an angle have no Angle property at all.
		/// </summary>
		private void AddElement(Element element, float left, float top, float angle)
		{
			element.Panel = this;

			PropertyCollection properties = new PropertyCollection();
			
			properties.SetValue("Left", left);
			properties.SetValue("Top", top);
			properties.SetValue("Angle", angle);

			_properties.Add(element, properties);
			_content.Add(element);
		}
		#endregion

		#region Overrides of Element

		/// <summary>
		/// The mode is ignored. Every child is forced with MasterFlush into the same composition,
		/// and the children's results are discarded. The panel therefore finishes in one call,
		/// always returns Ok and never asks for a break.
		/// </summary>
		public override MeasureResult Measure(Infragistics.Documents.Report.Projection.Composition composition, Infragistics.Documents.Graphics.IGraphics graphics, MeasureMode mode)
		{
			foreach (Element element in _content)
			{
				element.Measure(composition, graphics, MeasureMode.MasterFlush);
			}

			_state = MeasureState.End;

			return MeasureResult.Ok;
		}

		/// <summary>
		/// Resets each child and returns this panel to Start, so Measure can run again from the
		/// beginning.
		/// </summary>
		public override void Reset()
		{
			foreach (Element element in _content)
			{
				element.Reset();
			}

			_state = MeasureState.Start;
		}
		#endregion
	}
}
