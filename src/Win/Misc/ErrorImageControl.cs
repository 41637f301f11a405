/*
 * Shows an error image beside a control that UltraValidator checks, as a PictureBox placed in that
 * control's parent. CreateInstance binds it to the control and subscribes to the control's
 * visibility and bounds events. The image then mirrors the control's visibility and is moved using
 * ValidatorUtilities.GetErrorImageBounds. ShowErrorImageHelper attaches the image to the parent or
 * detaches it. Dispose unhooks those events before dropping its references.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Misc.CommonControls;
using System.Security.Permissions;
using Infragistics.Win.Misc.UltraWinValidator;

namespace Infragistics.Win.Misc
{
	#region ErrorImageControl Class
	internal class ErrorImageControl : PictureBox
	{
		private ImageRegion imageRegion;
		private Control control;
		private Control containerControl;
		private bool  isMouseOver;
		private UltraValidator ultraValidator;
		private bool hasError = true;

		private ErrorImageControl()
		{
		}

		internal static ErrorImageControl CreateInstance(Control control, UltraValidator ultraValidator)
		{
			ErrorImageControl errorImageControl = new ErrorImageControl();
			
			errorImageControl.control = control;
			errorImageControl.ultraValidator = ultraValidator;
			errorImageControl.HookControlEvents(true);
			return errorImageControl;
		}

		/// <summary>
		/// Removal builds new delegates, which compare equal to the ones added, so passing false
		/// undoes a prior true. With no control it does nothing.
		/// </summary>
		private void HookControlEvents(bool hook)
		{
			if (this.control == null)
				return;

			if (hook)
			{
				control.VisibleChanged	+= new EventHandler(OnControlVisibleChanged);
				control.SizeChanged		+= new EventHandler(OnControlBoundsChanged);
				control.LocationChanged += new EventHandler(OnControlBoundsChanged);
			}
			else
			{
				control.VisibleChanged	-= new EventHandler(OnControlVisibleChanged);
				control.SizeChanged		-= new EventHandler(OnControlBoundsChanged);
				control.LocationChanged -= new EventHandler(OnControlBoundsChanged);
			}
		}

		internal void SetImage(Image image, Size imageSize, Color transparentColor)
		{
			if (image != this.Image)
			{
				this.Image = image;
			}

			if (null == this.imageRegion)
			{
				// The ImageRegion is built on first use; later calls update only the properties
				// that changed.
				this.imageRegion = new ImageRegion(image, transparentColor, imageSize);
			}
			else
			{
				// Only reset the ShapeImage if it changed.
				// 
				if (image != this.imageRegion.ShapeImage)
				{
					this.imageRegion.ShapeImage = image;
				}

				// Only reset the ShapeSize if it changed.
				// 
				if (imageSize != this.imageRegion.ShapeSize)
				{
					this.imageRegion.ShapeSize = imageSize;
				}

				// Only reset the TransparentColor if it changed.
				// 
				if (transparentColor != this.imageRegion.TransparentColor)
				{	
					this.imageRegion.TransparentColor = transparentColor;
				}
			}

			Region region = this.imageRegion.Region;

			// Assigning Region clips the window to the region the ImageRegion computed.
			if (region != Region)
				Region = region;
		}

		internal bool SetParentSafe(Control parent)
		{
			// Cleared first, so if setting Parent throws, containerControl ends up null and false
			// is returned.
			this.containerControl = null;

			try
			{
				this.Parent = parent;

				containerControl = parent;
			}
			catch 
			{
				return false;
			}
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (this.imageRegion != null)
			{
				this.imageRegion.Dispose();
				this.imageRegion = null;
			}
			// Unhooking must come before control is set to null, since HookControlEvents does
			// nothing without a control.
			this.HookControlEvents(false);
			this.control = null;
			this.containerControl = null;
			base.Dispose(disposing);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			OnMouseEnterOrLeave(true);
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			OnMouseEnterOrLeave(false);
			base.OnMouseLeave(e);
		}

		private void OnMouseEnterOrLeave(bool enter)
		{
			this.isMouseOver = enter;
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			// Double-clicking the image selects the validated control, but only while that control
			// is not disposed.
			if (this.IsControlAlive)
				control.Select();

			base.OnDoubleClick(e);
		}

		internal void SetErrorImageVisibility(bool value)
		{			
			// The control may already be disposed when this gets called.
			// 
			if (this.IsDisposed || this.Disposing)
				return;

			if (false == this.IsControlVisible)
				return;

			this.SetVisibility(value);
		}

		internal void ToggleErrorImageVisibility()
		{
			if (IsDisposed || Disposing)
				return;

			if (!this.IsControlVisible)
				return;

			if (containerControl != null)
			{
				// While the mouse is over the image it is forced visible instead of toggled, and
				// toggling happens only once the image has a container.
				if (isMouseOver)
				{
					SetVisibility(true);
				}
				else
				{
					Visible = !Visible;
				}
			}
		}

		internal void ShowErrorImage()
		{
			this.ShowErrorImageHelper(true);
		}
		
		internal void HideErrorImage()
		{
			this.ShowErrorImageHelper(false);
		}

		internal bool ShowErrorImageHelper(bool show)
		{
			if (null == this.control)
				return false;

			hasError = show;

			if (!show)
			{
				// Hiding detaches the image from its parent rather than only setting Visible.
				SetParentSafe(null);
				return true;
			}

			Control parent = null;
			// An exception while reading Parent is treated as having no parent, so the call
			// returns false.
			try
			{
				parent = control.Parent;
			}
			catch
			{
			}

			if (null == parent)
				return false;

			this.containerControl = parent;

			if (SetParentSafe(parent))
			{
				// Once attached, the image matches the control's current visibility.
				SetVisibility(control.Visible);
				return true;
			}

			return false;
		}

		private void SetVisibility(bool visible)
		{
			this.Visible = visible;

			// BringToFront keeps the visible image above the parent's other children.
			if (visible)
				this.BringToFront();
		}

		private void OnControlVisibleChanged(object sender, EventArgs e)
		{
			Control eventControl = sender as Control;

			if (null == this.control)
				return;

			bool visible = eventControl.Visible;

			this.SetVisibility(visible);
		}

		private bool IsControlAlive
		{
			get
			{
				return null != this.control && !this.control.Disposing && !this.control.IsDisposed;
			}
		}

		private bool IsControlVisible
		{
			get
			{
				return this.IsControlAlive && this.control.Visible;
			}
		}

		private void OnControlBoundsChanged(object sender, EventArgs e)
		{
			Control eventControl = sender as Control;

			if (null == this.control)
				return;
			
			// The image's location is recomputed from the control's new bounds on every size or
			// location change.
			Point location = ValidatorUtilities.GetErrorImageBounds(ultraValidator, eventControl.Bounds);

			this.Location = location;
		}
	}
	#endregion // ErrorImageControl Class
}
