/*
 * Extends Area into a container that lays out and draws child areas. Layout code adds children to
 * Content and tracks the height used so far in ActiveHeight. Mark/Rollback snapshot and undo that
 * list and height, and SaveScene/RestoreScene do the same for the Scene rectangle. Both use
 * stacks, so calls nest and must be paired. AlignHorizontal and AlignVertical set each child's
 * Left and Top inside the scene. Draw clips, fills, draws the children and then strokes its own
 * borders over them.
 */
using System;
using System.Collections.Generic;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Projection
{
	internal class Composition : Area
	{
		/// <summary>
		/// Height of the scene already taken by content; ResidualHeight is what remains.
		/// </summary>
		protected float _activeHeight;
		
		protected Stack<Scene>     _scenes;
		protected AreaCollection   _content;
		
		protected Stack<Marker>    _markers;

		public Composition()
		{
			_scenes	 = new Stack<Scene>();
			_content = new AreaCollection();
			_markers = new Stack<Marker>();
		}

		public float ActiveHeight
		{
			get
			{
				return _activeHeight;
			}
			set
			{
				_activeHeight = value;
			}
		}

		public AreaCollection Content
		{
			get
			{
				return _content;
			}
		}

		public float ResidualHeight
		{
			get
			{
				return _scene.Height - _activeHeight;
			}
		}

		/// <summary>
		/// A composition with no children counts as empty, and so does one whose children are all
		/// empty.
		/// </summary>
		public override bool Empty
		{
			get
			{
				if ( _empty )
					return true;

				foreach ( Area area in _content )
					if ( !area.Empty )
						return false;
				return true;
			}
			set
			{
				_empty = value;
			}
		}

		public override void Draw(IGraphics graphics)
		{
		    if (_width <= 0 || _height <= 0)
		        return;
			Point origin = ClientToView(0, 0);
			float x = origin.X;
			float y = origin.Y;

			if ( !_fake )
			{
			    graphics.SaveState();
			    // The clip stays active while the children draw, so children are cut to this
			    // composition's outline; a fake composition draws them unclipped.
			    ClipBounds(graphics, x, y, _width, _height, _borders);
			    DrawBackground(graphics, x, y, _width, _height, _background);
			}

            foreach ( Area area in _content ) 
            {
                if (area.RotationAngle == 0)
                {
					area.Draw(graphics);
				}
				else
				{
					graphics.SaveState();
				    // Rotates around the child's top-left in page coordinates, the same point the
				    // child's ClientToView(0,0) returns.
				    graphics.Rotate(x + area.Left, y + area.Top, area.RotationAngle);

				    area.Draw(graphics);

				    graphics.RestoreState();
				}
			}

			if ( !_fake )
			{
				// Borders are stroked after the children, so they paint over them.
				DrawBorders(graphics, x, y, _width, _height, _borders);
				graphics.RestoreState();
			}
		}

		public void Mark()
		{
			_markers.Push(new Marker(_content.Count, _activeHeight));
		}

		public void RestoreScene()
		{
			if ( _scenes.Count > 0 )
				_scene = _scenes.Pop();
		}

		/// <summary>
		/// Removes every child added since the matching Mark and restores the height recorded then;
		/// without a marker it does nothing.
		/// </summary>
		public void Rollback()
		{
			if ( _markers.Count > 0 ) {
				Marker marker = _markers.Pop();
				_content.RemoveRange(marker.Index, _content.Count - marker.Index);
				_activeHeight = marker.ActiveHeight;
			}
		}

		/// <summary>
		/// Pushes the current scene and continues on a copy, so RestoreScene discards any edits
		/// made to the copy.
		/// </summary>
		public void SaveScene()
		{
			_scenes.Push(_scene);
			_scene = new Scene(_scene.Left, _scene.Top, _scene.Width, _scene.Height);
		}

		/// <summary>
		/// In Vertical layout, each child is placed alone within the scene width less its margins.
		/// Example: scene width 200, margins 10 and 10, child width 80: Center adds (180 - 80) / 2
		/// = 50.
		/// </summary>
		public static void AlignHorizontal(Composition composition, ContentAlignment alignment, Layout layout)
		{
			int count = composition.Content.Count;

			if ( count == 0 )
				return;

			if (layout == Layout.Vertical)
			{
				float lx = composition.Scene.Left;

				foreach (Area area in composition.Content)
				{
					area.Left = lx + area.MarginsResolved.Left;
				}

				foreach (Area area in composition.Content)
				{
				   float aw = composition.Scene.Width - area.MarginsResolved.Left - area.MarginsResolved.Right;

				   switch(alignment.Horizontal)
				   {
						case Alignment.Left:
							break;
						case Alignment.Center:
							area.Left += (aw - area.Width) / 2;
							break;
						case Alignment.Right:
							area.Left += (aw - area.Width);
							break;
						case Alignment.Justify:
						default:
							break;
				   }
				}
			}
			else
			{
				// In horizontal layout, children are packed left to right and width becomes the
				// leftover space, which is negative when they overflow.
				float width = composition.Scene.Width;
			    float x = composition.Scene.Left;

                foreach (Area area in composition.Content)
                {
			        x += area.MarginsResolved.Left;
			        area.Left = x;
			        x += (area.Width + area.MarginsResolved.Right);
			        width -= (area.Width + area.MarginsResolved.Left + area.MarginsResolved.Right);
		        }

                // Justify spreads the leftover over the count - 1 gaps. Example: scene width 300
                // and three children 80 wide give a gap of 30 and lefts of 0, 110 and 220. A
                // single child stays at the left.
                if (alignment.Horizontal == Alignment.Justify && count > 1)
                {
					width /= (count - 1);
				}

				int i = 0;

                foreach (Area area in composition.Content)
                {
                    switch (alignment.Horizontal)
                    {
						case Alignment.Left:
							break;
						case Alignment.Center:
							area.Left += width / 2;
							break;
						case Alignment.Right:
							area.Left += width;
							break;
						case Alignment.Justify:
							area.Left += (width * i);
							break;
					}
					i++;
				}
			}
		}

		/// <summary>
		/// Mirrors AlignHorizontal: stacked children share the leftover height, while side-by-side
		/// children are each aligned within the scene height.
		/// </summary>
		public static void AlignVertical(Composition composition, ContentAlignment alignment, Layout layout)
		{
			int count = composition.Content.Count;

			if ( count == 0 )
				return;

			if (layout == Layout.Vertical)
			{
				float height = composition.Scene.Height;
			    float y = composition.Scene.Top;

                foreach (Area area in composition.Content)
                {
			        y += area.MarginsResolved.Top;
			        area.Top = y;
			        y += (area.Height + area.MarginsResolved.Bottom);
			        height -= (area.Height + area.MarginsResolved.Top + area.MarginsResolved.Bottom);
		        }

                if (alignment.Vertical == Alignment.Justify && count > 1)
                {
					height /= (count - 1);
				}
				int i = 0;

                foreach (Area area in composition.Content)
                {
                    switch (alignment.Vertical)
                    {
						case Alignment.Top:
							break;
						case Alignment.Middle:
							area.Top += height / 2;
							break;
						case Alignment.Bottom:
							area.Top += height;
							break;
						case Alignment.Justify:
							area.Top += (height * i);
							break;
					}
					i++;
				}
			}
			else
			{
				// Justify and any other value leave these children at the top.
				float y = composition.Scene.Top;

                foreach (Area area in composition.Content)
                {
					area.Top = y + area.MarginsResolved.Top;
				}

                foreach (Area area in composition.Content)
                {
					float ah = composition.Scene.Height - area.MarginsResolved.Top - area.MarginsResolved.Bottom;

                    switch (alignment.Vertical)
                    {
						case Alignment.Top:
							break;
						case Alignment.Middle:
							area.Top += (ah - area.Height) / 2;
							break;
						case Alignment.Bottom:
							area.Top += (ah - area.Height);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Snapshot taken by Mark: the child count and ActiveHeight to return to on Rollback.
		/// </summary>
		protected class Marker
		{
			private int _index;
			private float _activeHeight;

			public Marker(int index, float activeHeight) 
            {
				_index = index;
				_activeHeight = activeHeight;
			}

			public float ActiveHeight
			{   
				get
				{
					return _activeHeight;
				}
			}

			public int Index
			{
				get
				{
					return _index;
				}
			}
		}
	}
}
