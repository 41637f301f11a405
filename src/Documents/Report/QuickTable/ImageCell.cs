/*
 * A table cell holding an image. Measure sizes the image from the cell width, keeping its aspect
 * ratio. It then runs a state machine that may ask for a break before the cell when the image does
 * not fit, and otherwise creates an ImageArea and adds it to the composition. Align later moves
 * that area down for middle or bottom vertical alignment. The machine's _state and _freshBreak
 * persist between calls, so after a BreakBefore return the next call resumes in FreshBreak.
 */
using System;
using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Report.Projection.Image;

namespace Infragistics.Documents.Report.QuickTable
{
	internal class ImageCell : QuickTableCell, IImageCell
	{
		Graphics.Image	_image;
		Graphics.Color	_transparentColor;
		/// <summary>
		/// Opacity for the drawn image; starts at 1 and the setter keeps it within 0 to 1.
		/// </summary>
		float _alpha;
		IQuickTableRow _parent;

		public ImageCell(Report report, Graphics.Image image) : base(report)
		{
			this._image = image;
			this._alpha = 1.0f;
		}

		public float		Alpha
		{
			get { return this._alpha; }
			set
			{
				// Both bounds are allowed; 0 and 1 pass, -0.1 and 1.1 throw.
				if (value < 0f || value > 1.0f)
					throw new ArgumentOutOfRangeException(null, "[0.0, 1.0]");
				this._alpha = value;
			}
		}

		public Graphics.Image		Image
		{
			get
			{
				return this._image;
			}
		}

		public IQuickTableRow	Parent
		{
			get { return this._parent; }
		}

		public Graphics.Color	TransparentColor
		{
			get { return this._transparentColor; }
			set { this._transparentColor = value; }
		}

		public void InitializeParent(IQuickTableRow parent)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			this._parent = parent;
		}

		public void SetTransparentColor(string value)
		{
			if (value == null)
				throw new ArgumentNullException("value");

			// "Auto" takes the colour of the image's top-left pixel; any other string goes to
			// Color.Parse.
			if (value == "Auto")
			{
				this._transparentColor = this._image.GetPixel(0, 0);
				return;
			}

			this._transparentColor = Graphics.Color.Parse(value);
		}

		public override void	Align(Area area)
		{
			if (area is ImageArea)
			{
				// Images with no width or height keep their offset, which also keeps the ratio
				// below from dividing by zero.
				if (this._image.Width > 0 && this._image.Height > 0)
				{
					switch (this.AlignmentResolved.Vertical)
					{
						case Infragistics.Documents.Report.Alignment.Middle:
							((ImageArea) area).OffsetY = (area.Scene.Height - this._image.Height / (float) this._image.Width * area.Scene.Width) / 2f;
							break;
						case Infragistics.Documents.Report.Alignment.Bottom:
							((ImageArea) area).OffsetY = (area.Scene.Height - this._image.Height / (float) this._image.Width * area.Scene.Width);
							break;
					}
				}
			}
		}

		public override MeasureResult		Measure(Composition composition, Graphics.IGraphics graphics, MeasureMode mode)
		{
			ImageArea		image = null;

			// Estimate width
			float		width = this._activeWidth - this.MarginsResolved.Left - this.MarginsResolved.Right;
			if (width < 0)
				width = 0;

			// Estimate height
			float		height = 0;
			// The aspect ratio is applied to the width without paddings and half of each side
			// border pen; vertical paddings and half pens are added back: 400 by 200 image, width
			// 220, paddings 10, no borders gives 100 plus 20, so 120.
			if (this._image.Width != 0)
			{
				float				widthTemp = width;
				if (this._paddings != null)
					widthTemp -= (this._paddings.Left + this._paddings.Right);
				if (this.BordersResolved.HasLeft && this.BordersResolved.Left.Pen != null)
					widthTemp -= this.BordersResolved.Left.Pen.Width / 2f;
				if (this.BordersResolved.HasRight && this.BordersResolved.Right.Pen != null)
					widthTemp -= this.BordersResolved.Right.Pen.Width / 2f;
				height = this._image.Height / (float) this._image.Width * widthTemp;
				if (this._paddings != null)
					height += this._paddings.Top + this._paddings.Bottom;
				if (this.BordersResolved.HasTop && this.BordersResolved.Top.Pen != null)
					height += this.BordersResolved.Top.Pen.Width / 2f;
				if (this.BordersResolved.HasBottom && this.BordersResolved.Bottom.Pen != null)
					height += this.BordersResolved.Bottom.Pen.Width / 2f;
			}
			else
			{
				// An image of zero width gets its pixel height converted to points.
				height = Infragistics.Documents.Utils.Converter.PixelsToPoints(this._image.Height);
			}
			if (height < 0)
				height = 0;

			while (true)
			{
				switch (this._state)
				{
					// Normal mode checks the fit first; Flush and MasterFlush create the area at
					// once.
					case MeasureState.Start:
						this._freshBreak = false;
						switch (mode)
						{
							case MeasureMode.Normal:
								this._state = MeasureState.CheckOffset;
								break;
							case MeasureMode.Flush:
							case MeasureMode.MasterFlush:
								this._state = MeasureState.Create;
								break;
						}
						break;
					case MeasureState.FreshBreak:
						this._freshBreak = true;
						switch (mode)
						{
							case MeasureMode.Normal:
								this._state = MeasureState.CheckOffset;
								break;
							case MeasureMode.Flush:
							case MeasureMode.MasterFlush:
								this._state = MeasureState.Create;
								break;
						}
						break;
					case MeasureState.CheckOffset:
						float		heightTemp = height + this.MarginsResolved.Top + this.MarginsResolved.Bottom;
						// The check covers the image plus vertical margins and is skipped right
						// after a break, so a second attempt places the image even when it still
						// does not fit.
						if (!this._freshBreak && composition.Scene.Height < heightTemp)
						{
							this._state = MeasureState.FreshBreak;
							return MeasureResult.BreakBefore;
						}
						this._state = MeasureState.Create;
						break;
					case MeasureState.Create:
						image = new ImageArea(this._image, this._transparentColor, this._alpha, true);
						image.Parent = composition;
						image.Left = composition.Scene.Left + this.MarginsResolved.Left;
						image.Top = composition.Scene.Top + this.MarginsResolved.Top;
						image.Width = width;
						image.Height = height;
						image.Borders = this._borders;
						image.Margins = this.MarginsResolved;
						image.Paddings = this._paddings;
						image.Background = this._background;
						// The scene is reset after bounds, margins, borders and paddings are set.
						image.ResetScene();
						this._state = MeasureState.Layout;
						break;
					case MeasureState.Layout:
						composition.Content.Add(image);
						this._state = MeasureState.End;
						break;
					case MeasureState.End:
						// The state stays End, so until it is reset a further call returns Ok
						// without adding another area.
						return MeasureResult.Ok;
				}
			}
		}

		public override void	Process(Visitor visitor)
		{
			visitor.Process(this);
			visitor.Exit(this);
		}

		public override ElementType	Type
		{
			get	{ return ElementType.QuickTableImageCell; }
		}
	}
}
