namespace Infragistics.Win.UltraImageEditor
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// A delegate used after an image has been edited.
	/// </summary>
	[ComVisible(true)]
	public delegate void AfterImageEditedEventHandler(object sender, AfterImageEditedEventArgs e);

	/// <summary>
	/// A delegate used before an image is edited.
	/// </summary>
	[ComVisible(true)]
	public delegate void BeforeImageEditedEventHandler(object sender, BeforeImageEditedEventArgs e);

	/// <summary>
	/// The shape of the brush.
	/// </summary>
	[ComVisible(true)]
	public enum BrushType
	{
		/// <summary>
		/// A round brush.
		/// </summary>
		Circle = 0,
		/// <summary>
		/// A square brush.
		/// </summary>
		Square = 1,
	}

	/// <summary>
	/// Says what caused the current colour change: mouse movement, a change to the RGB components,
	/// or a change to the HSV components. None means no change is in progress.
	/// </summary>
	internal enum ChangeStyle
	{
		/// <summary>
		/// The colour is changing because of mouse movement, for example over a colour picker.
		/// </summary>
		MouseMove,
		/// <summary>
		/// RGB and HSV tell which set of components was edited, so that the other set can be
		/// derived from it.
		/// </summary>
		RGB,
		HSV,
		/// <summary>
		/// No change is in progress.
		/// </summary>
		None,
	}

	/// <summary>
	/// A delegate used when a color is clicked.
	/// </summary>
	[ComVisible(true)]
	public delegate void ColorClickedEventHandler(object sender, EventArgs e);

	/// <summary>
	/// A delegate used when a color is selected.
	/// </summary>
	[ComVisible(true)]
	public delegate void ColorSelectedEventHandler(object sender, ColorSelectedEventArgs e);

	/// <summary>
	/// A delegate used when the drawing font changes.
	/// </summary>
	[ComVisible(true)]
	public delegate void DrawingFontChangedEventHandler(object sender, DrawingFontChangedEventArgs e);

	/// <summary>
	/// A delegate used while an image is being edited.
	/// </summary>
	[ComVisible(true)]
	public delegate void DuringImageEditEventHandler(object sender, DuringImageEditEventArgs e);

	/// <summary>
	/// The kind of change made to an image.
	/// </summary>
	[ComVisible(true)]
	public enum ImageChangeType
	{
		/// <summary>
		/// A change was undone.
		/// </summary>
		Undo = 0,
		/// <summary>
		/// A change was redone.
		/// </summary>
		Redo = 1,
		/// <summary>
		/// A new change was made.
		/// </summary>
		NewChange = 2,
	}

	/// <summary>
	/// Identifies which editing color is meant.
	/// </summary>
	[ComVisible(true)]
	public enum ImageEditColorType
	{
		/// <summary>
		/// The background color.
		/// </summary>
		BackColor = 0,
		/// <summary>
		/// The foreground color.
		/// </summary>
		ForeColor = 1,
	}

	/// <summary>
	/// The current editing tool.
	/// </summary>
	[ComVisible(true)]
	public enum ImageEditMode
	{
		/// <summary>
		/// Chooses the hot spot.
		/// </summary>
		ChooseHotSpot = 0,
		/// <summary>
		/// Picks a color from the image.
		/// </summary>
		ColorSelect = 1,
		/// <summary>
		/// Draws with an airbrush.
		/// </summary>
		DrawAirbrush = 2,
		/// <summary>
		/// Draws an arc.
		/// </summary>
		DrawArc = 3,
		/// <summary>
		/// Draws with a brush.
		/// </summary>
		DrawBrush = 4,
		/// <summary>
		/// Draws an ellipse outline.
		/// </summary>
		DrawEllipseOutline = 5,
		/// <summary>
		/// Draws a filled ellipse.
		/// </summary>
		DrawFilledEllipse = 6,
		/// <summary>
		/// Draws a filled ellipse with an outline.
		/// </summary>
		DrawFilledEllipseWithOutline = 7,
		/// <summary>
		/// Draws a filled rectangle.
		/// </summary>
		DrawFilledRectangle = 8,
		/// <summary>
		/// Draws a filled rectangle with an outline.
		/// </summary>
		DrawFilledRectangleWithOutline = 9,
		/// <summary>
		/// Draws a line.
		/// </summary>
		DrawLine = 10,
		/// <summary>
		/// Draws a point.
		/// </summary>
		DrawPoint = 11,
		/// <summary>
		/// Draws a rectangle outline.
		/// </summary>
		DrawRectangleOutline = 12,
		/// <summary>
		/// Draws text.
		/// </summary>
		DrawText = 13,
		/// <summary>
		/// Erases.
		/// </summary>
		Erase = 14,
		/// <summary>
		/// Erases a color.
		/// </summary>
		EraseColor = 15,
		/// <summary>
		/// Fills an area.
		/// </summary>
		Fill = 16,
		/// <summary>
		/// Selects a rectangle.
		/// </summary>
		SelectRectangle = 17,
	}

	/// <summary>
	/// A delegate used when the virtual position of the mouse changes.
	/// </summary>
	[ComVisible(true)]
	public delegate void MouseVirtualPositionChangedEventHandler(object sender, MouseVirtualPositionChangedEventArgs e);
}
