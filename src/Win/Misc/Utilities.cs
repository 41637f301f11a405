namespace Infragistics.Win.Misc
{
	using System;
	using Infragistics.Shared;
	using System.Drawing;
	using System.ComponentModel;
	using Infragistics.Win;
	using System.Threading;
	using System.Windows.Forms;
	using Infragistics.Win.Misc.CommonControls;
	using System.Security;
	using System.Security.Permissions;

	/// <summary>
	/// Summary description for Utilities.
	/// </summary>
	internal class Utilities
	{

		private Utilities () 
		{}


		#region ValidateLicense

		/// <summary>
		/// Returns null instead of throwing when validation raises FileNotFoundException. Other
		/// exceptions propagate.
		/// </summary>
		internal static Infragistics.Shared.UltraLicense ValidateLicense ( Type type, object instance )
		{
			Infragistics.Shared.UltraLicense l;

			try
			{
				l = LicenseManager.Validate( type, instance ) as Infragistics.Shared.UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
				// Validating again can raise this exception.  Just swallow it.
				l = null;
			}

			return l;
		}

		#endregion // ValidateLicense

		#region VerifyIsValidEnum

		/// <summary>
		/// Enum.IsDefined accepts only declared values, so a combination of flags that is not
		/// itself declared is rejected.
		/// </summary>
		public static void VerifyIsValidEnum(Type enumType, int value)
		{
			if(!Enum.IsDefined(enumType, value))
				throw new InvalidEnumArgumentException("value", value, enumType);
		}

		#endregion // VerifyIsValidEnum

		#region IsFontDataChange

		public static bool IsFontDataChange(PropChangeInfo propChangeInfo)
		{
			if(propChangeInfo == null)
				return false;

			if(propChangeInfo.PropId is FontDataPropIds)
				return true;

			// For an appearance source, the real cause is in the Trigger chain. The chain is
			// followed recursively until a font change or its end.
			if(propChangeInfo.Source is AppearanceBase &&
				propChangeInfo.Trigger != null)
			{
				return Utilities.IsFontDataChange(propChangeInfo.Trigger);
			}

			if(propChangeInfo.PropId is AppearancePropIds)
			{
				AppearancePropIds propId = (AppearancePropIds)propChangeInfo.PropId;

				if(propId == AppearancePropIds.FontData ||
					propId == AppearancePropIds.Appearance)
					return true;
			}

			return false;
		}

		#endregion // IsFontDataChange

		#region ShouldSetAppearanceProperty

		internal static bool ShouldSetAppearanceProperty(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			AppearancePropFlags appearanceProperty)  
		{
			// True only when the appearance has not set the property yet and every bit of
			// appearanceProperty is requested.
			if (appearance.HasPropertyBeenSet(appearanceProperty))
				return false;

			// since we already checked that the property hasn't been set, 
			// we dont have to do & !appearance.HasPropertyBeenSet
			// 
			return ((requestedProps & appearanceProperty) ==  appearanceProperty);
		}
		#endregion //ShouldSetAppearanceProperty

		#region Normalize

		internal static Rectangle Normalize(Rectangle rectangle)
		{
			if (rectangle.Width >= 0 && rectangle.Height >= 0)
				return rectangle;

			// Right + 1 gives the far inclusive pixel. Example: X 10 and Width -3 give Right 7, so
			// the result starts at 8 with Width 3, covering 8 to 10.
			int x = Math.Min(rectangle.Left, rectangle.Right + 1);
			int y = Math.Min(rectangle.Top, rectangle.Bottom + 1);

			return new Rectangle(x, y, Math.Abs(rectangle.Width), Math.Abs(rectangle.Height));
		}

		#endregion // Normalize

		#region IsClipboardUsagePossible

		/// <summary>
		/// Indicates whether clipboard-related operations (such as Ctrl+C and Ctrl+V)
		/// are applicable in the current apartment of the current thread
		/// </summary>
		/// <remarks>
		/// Clipboard-related operations can only occur in the STA apartments
		/// </remarks>
		internal static bool IsClipboardUsagePossible
		{
			get
			{
				return System.Threading.Thread.CurrentThread.GetApartmentState() == ApartmentState.STA;
			}
		}

		#endregion // IsClipboardUsagePossible

		#region ResetCursorPosition

		internal static void ResetCursorPosition()
		{
			// Reassigns the current position through SetCursorPosition, so the same security
			// fallback applies.
			Utilities.SetCursorPosition(Cursor.Position);
		}

		#endregion // ResetCursorPosition

		#region Round

		internal static double Round(double value)
		{
			return Utilities.Round(value, true);
		}

		internal static double Round(double value, bool useBankersRounding)
		{
			return Utilities.Round(value, 0, useBankersRounding);
		}

		internal static double Round(double value, int decimalPlaces)
		{
			return Utilities.Round(value, decimalPlaces, true);
		}

		internal static double Round(double value, int decimalPlaces, bool useBankersRounding)
		{
			if (useBankersRounding)
			{
				return Math.Round(value, decimalPlaces);
			}
			else
			{
				double factor = Math.Pow(10, decimalPlaces);
				double _temp;

				// Adding 0.5 toward the sign and then truncating rounds halves away from zero.
				// With one decimal place, 1.25 becomes 12.5 + 0.5 = 13 and then 1.3; the banker's
				// branch gives 1.2.
				_temp = (value * factor) + ( (value < 0) ? -.5 : .5 );
				_temp = (_temp >= 0) ? Math.Floor(_temp) : Math.Ceiling(_temp);
				_temp /= factor;

				return _temp;
			}
		}

		#endregion // Round

		#region SetCursorPosition

		private static bool failedToSetCursorPosition = false;
		
		internal static bool SetCursorPosition(Point screenPosition)
		{
			// Once both the managed and the native call have thrown SecurityException, later calls
			// return false at once. The flag is static and shared by all threads.
			if (failedToSetCursorPosition)
				return false;

			try
			{
				Cursor.Position = screenPosition;
			}
			catch (SecurityException)
			{
				try
				{
					NativeWindowMethods.SetCursorPosApi(screenPosition);
				}
				catch (SecurityException)
				{
					failedToSetCursorPosition = true;
				}
			}

			return true;
		}

		#endregion // SetCursorPosition

		#region FocusControl

		internal static bool FocusControl(Control control)
		{
			try
			{
				return control.Focus();
			}
			catch (SecurityException)
			{
				try
				{
					// The native fallback runs only for a focusable control. The result is read
					// from Focused because the native call's outcome is not returned here.
					if (control.CanFocus)
						NativeWindowMethods.SetFocusApi(control.Handle);
				}
				catch (SecurityException)
				{ }

				return control.Focused;
			}
		}

		#endregion // FocusControl

		#region GetParent

        /// <summary>
        /// Returns the parent control of the specified control catching possible SecurityException exceptions.
        /// </summary>
        /// <returns>Parent control or null if parent is not accessible due to security or if specified control is null.</returns>
        internal static Control GetParent(Control control)
        {
            if (control != null)
                try
                {
                    // Set permission for trusted code to obtain parent window bypassing the current security context,
                    // otherwise a SecurityException can be thrown if the client code don't have full-trust level.
                    new UIPermission(UIPermissionWindow.AllWindows).Assert();
                    return control.Parent;
                }
                catch (SecurityException)
                {
                }
            return null;
        }

        #endregion //GetParent

        #region GetWeakReferenceTarget

        /// <summary>
        /// Returns the target of the specified weak reference or null, if the reference is not alive.
        /// Exceptions are swallowed.
        /// </summary>
        internal static object GetWeakReferenceTarget(WeakReference weakRef)
        {
            try
            {
                // The target can still be collected between IsAlive and Target, so callers must
                // handle null either way.
                return weakRef != null && weakRef.IsAlive ? weakRef.Target : null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        #endregion // GetWeakReferenceTarget
	}
}
