using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>
	/// Records the mouse and keyboard input passed to interaction tools.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class InputContext
	{
		/// <summary>
		/// Records the mouse buttons.
		/// </summary>
		private MouseButtons buttons;

		/// <summary>
		/// Records the key event args.
		/// </summary>
		private KeyEventArgs keyEventArgs;

		/// <summary>
		/// Records modifier keys.
		/// </summary>
		private Keys modifiers;

		/// <summary>
		/// Records the mouse event args.
		/// </summary>
		private MouseEventArgs mouseEventArgs;

		/// <summary>
		/// Records the view point.
		/// </summary>
		private Point viewPoint;

		/// <summary>
		/// Creates a new instance of the InputContext class
		/// </summary>
		public InputContext()
		{
		}

		/// <summary>
		/// Records the mouse buttons.
		/// </summary>
		public MouseButtons Buttons
		{
			// This is set separately from MouseEventArgs.Button, so the two values can disagree.
			get { return buttons; }
			set { buttons = value; }
		}

		/// <summary>
		///  "Was the Alt key down when they clicked"
		/// </summary>
		public bool Alt
		{
			// All three modifier flags come from Modifiers, whoever set it last, not from the
			// current keyboard state.
			get { return (this.Modifiers & Keys.Alt) == Keys.Alt; }
		}

		/// <summary>
		/// "Was the Ctrl key down when they clicked"
		/// </summary>
		public bool Control
		{
			get { return (this.Modifiers & Keys.Control) == Keys.Control; }
		}

		/// <summary>
		/// "Was the Shift key down when they clicked"
		/// </summary>
		public bool Shift
		{
			get { return (this.Modifiers & Keys.Shift) == Keys.Shift; }
		}

		/// <summary>
		///  The signed count of the number of detents (+/- 120) the mouse wheel has rotated.
		/// </summary>
		public int Delta
		{
			// This throws if MouseEventArgs has not been set. A standard notch gives 120 or -120,
			// and a single event can report several notches.
			get { return mouseEventArgs.Delta; }
		}

		/// <summary>
		/// The Windows virtual key code for the primary key.
		/// </summary>
		public Keys Key
		{
			// This throws when no key event has been recorded. KeyCode strips the modifier bits,
			// so Shift+A reads as A.
			get {  return keyEventArgs.KeyCode; }
		}

		/// <summary>
		/// Records the key event args.
		/// </summary>
		public KeyEventArgs KeyEventArgs
		{
			get { return keyEventArgs; }
			set { keyEventArgs = value; }
		}

		/// <summary>
		/// Records modifier keys.
		/// </summary>
		public Keys Modifiers
		{
			get { return modifiers; }
			set { modifiers = value; }
		}

		/// <summary>
		/// Records the mouse event args.
		/// </summary>
		public MouseEventArgs MouseEventArgs
		{
			get { return mouseEventArgs; }
			set { mouseEventArgs = value; }
		}

		/// <summary>
		/// Records the view point.
		/// </summary>
		public Point ViewPoint
		{
			// This is the pointer position used for hit testing and the crosshair. Its coordinates
			// are in the chart control's space.
			get { return viewPoint; }
			set { viewPoint = value; }
		}

	}
}
