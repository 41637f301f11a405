#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using System.Runtime.InteropServices;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.Design;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A numeric editor control that accepts integer, double or decimal values.
	/// </summary>
	///
	/// <remarks>
	/// <p class="body"> The UltraNumericEditor is a control that is used for
	/// displaying and accepting input of numeric values.
	/// The <see cref="MinValue"/> and <see cref="MaxValue"/> properties
	/// constrain allowable input and the <see cref="SpinIncrement"/> property
	/// is the increment by which any spin operations will occur. The
	/// <see cref="NumericType"/> property determines whether the control will
	/// accept integer, double or decimal input.
	/// </p>
	/// <p class="body"><b>Commonly Required Properties</b></p>
	/// <br/><see cref="NumericType"/>
	/// <br/><see cref="MinValue"/>
	/// <br/><see cref="MaxValue"/>
	/// <seealso cref="UltraCurrencyEditor">UltraCurrencyEditor Control</seealso>
	/// </remarks>
	[ Designer( typeof( Infragistics.Win.UltraWinEditors.UltraNumericEditorDesigner ), typeof( System.ComponentModel.Design.IDesigner ) ) ]
	[ DefaultBindingProperty( "Value" ) ]
	[ Infragistics.Shared.LocalizedDescription( "LD_UltraNumericEditor" ) ]
	[ DefaultEvent( "ValueChanged" ) ]
	[ ToolboxBitmap( typeof( UltraTextEditor ), "ToolboxBitmaps.CLR2.UltraNumericEditor.bmp" ) ]
	[ Infragistics.Shared.ToolboxItemName( "UltraNumericEditor" ) ]
	[ LicenseProvider( typeof( UltraLicenseProvider ) ) ]
	[ DefaultProperty( "Value" ) ]
	[ ToolboxItem( true ) ]
	[ ComVisible( true ) ]
    public class UltraNumericEditor : UltraNumericEditorBase, IUltraLicensedComponent, Infragistics.Win.IEditType
	{

		private const NumericType defaultNumericType	= NumericType.Integer;
		private const int defaultMinValue			= System.Int32.MinValue;
		private const int defaultMaxValue			= System.Int32.MaxValue;
		private const int defaultValue				= 0;
		private const bool defaultNullable			= false;
		
		// license
		//
        private UltraLicense				license = null;

		// private members
		// 
		private NumericType numericType = defaultNumericType;
		private bool nullable			= defaultNullable;


		protected object controlMinValue = defaultMinValue;
		protected object controlMaxValue = defaultMaxValue;
		private string nullText = string.Empty;

		/// <summary>
		/// Initializes a new instance of an UltraNumericEditor class.
		/// </summary>
		public UltraNumericEditor() : base()
		{
			// A missing license file is swallowed here, so construction still succeeds and the
			// license stays null.
			try 
			{
				this.license = LicenseManager.Validate(typeof(UltraNumericEditor), this) as UltraLicense;
			}
			catch( System.IO.FileNotFoundException )
			{
				//problem with license so just ignore it
			}
		}

		/// <summary>
		/// Indicates what type of number the control should accept.
		/// </summary>
		[ LocalizedDescription("LD_UltraNumericEditor_P_NumericType") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ RefreshProperties(RefreshProperties.All) ]
		public NumericType NumericType
		{
			get
			{
				return this.numericType; 
			}

			set
			{
				// Setting the same type again does nothing, so no mask check or change notice
				// happens.
				if ( this.numericType != value )
				{
                    // During initialization the mask is not checked, so the designer can restore
                    // NumericType and MaskInput in either order.
                    if (!this.IsInitializing)
                    {
                        if (this.MaskInput != null && this.MaskInput.Length > 0)
                        {
                            Type dataType = typeof(int);
                            if (value == NumericType.Double)
                                dataType = typeof(double);
                            else if (value == NumericType.Decimal)
                                dataType = typeof(decimal);

                            // The mask is checked against the new type before anything is
                            // assigned, so a failed check throws and leaves the old type and
                            // display in place.
                            if (!EditorWithMask.IsMaskValidForDataType(dataType, this.MaskInput, this.FormatProvider as CultureInfo))
                                throw new ArgumentException(SR.GetString("LER_UltraNumericEditor_NumericType_Exception"));
                        }
                    }
                
                    this.numericType = value;
                    this.mainElement.DirtyChildElements();

					this.NotifyPropChange( PropertyID.NumericType );
				}
			}
		}

		/// <summary>
		/// Determines the syntax of valid characters that the user can input, as well as those characters that are filled automatically by the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraNumericEditorBase_P_MaskInput") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ TypeConverter( typeof( MaskTypeConverter ) ) ]
		[ Editor( typeof( MaskUITypeEditor ), typeof( UITypeEditor ) ) ]
		public override string MaskInput
		{
			get
			{
				return base.MaskInput;
			}
			set
			{
                // A null or empty mask is never stored; it resets the mask to its default.
                if (value == null || value.Length == 0)
                {
                    this.ResetMaskInput();
                    return;
                }


                // As with NumericType, the check is skipped while initializing, and a mask that
                // does not suit the current type throws before base.MaskInput changes.
                if (!this.IsInitializing)
                {
                    Type dataType = typeof(int);
                    if (this.NumericType == NumericType.Double)
                        dataType = typeof(double);
                    else if (this.NumericType == NumericType.Decimal)
                        dataType = typeof(decimal);

                    if (!EditorWithMask.IsMaskValidForDataType(dataType, value, this.FormatProvider as CultureInfo))
                        throw new ArgumentException(SR.GetString("LER_UltraNumericEditor_MaskInput_Exception"));
                }

				base.MaskInput = value;
			}

        }

        #region Value
		/// <summary>
		/// Returns or sets the current value of the ultra text editor.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns or sets the current value of the ultra text editor.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraNumericEditor_P_Value") ]
		[ LocalizedCategory("LC_Data") ]
		[ TypeConverter( typeof( System.ComponentModel.StringConverter ) ) ]
		[ Bindable(true) ]
		public object Value
		{
			get
			{
				object value = this.editorValue;

                // The stored value's type can differ from NumericType after the type changes, so
                // outside edit mode it is converted on the way out. In edit mode the raw value is
                // returned.
                if (!this.EditorWithMask.IsInEditMode  && null != editorValue)
                {
                    try
                    {
                        if (this.NumericType == Infragistics.Win.UltraWinEditors.NumericType.Double && editorValue.GetType() == typeof(int))
                        {
                            value = Convert.ToDouble(editorValue);
                        }
                        else if (this.NumericType == Infragistics.Win.UltraWinEditors.NumericType.Integer && editorValue.GetType() == typeof(double))
                        {
                            // Convert.ToInt32 rounds to the nearest even integer, so a stored 2.5
                            // reads as 2 and 3.5 reads as 4.
                            value = Convert.ToInt32(editorValue);
                        }
                        else if (this.NumericType == Infragistics.Win.UltraWinEditors.NumericType.Decimal && editorValue.GetType() != typeof(decimal))
                        {
                            value = Convert.ToDecimal(editorValue);
                        }
                    }
                    catch
                    {
                        // if the value was not compatible, just return the editorValue
                    }
                }

				return value;
			}

			set
			{
				// In edit mode the value goes to the editor without any range check or
				// ValueChanged event.
				if ( this.Editor.IsInEditMode )
				{
                    // When this runs from the editor's own change notice, writing back to the
                    // editor would start the same notice again, so only the field is updated.
                    if (!this.isProcessingEditorValueChanged)
						this.Editor.Value = value;

					this.editorValue = value;
				}
				else if ( ( value == null && this.editorValue != null ) 
					|| ( value != null && !value.Equals( this.editorValue ) ) )
				{
					if ( value is string )
					{
						object convertedValue;
						// An empty string becomes null only when Nullable is true. Otherwise it
						// goes to parsing, which does not accept an empty string.
						if ( (string)value == string.Empty && this.Nullable )
							value = null;
                        else if ( this.ConvertStringToNumericValue( value as string, out convertedValue ) )
                            value = convertedValue;
                        else
                            throw new InvalidCastException( SR.GetString("LER_Exception_1", value.GetType().ToString()) );
                    }

					// The range check runs before the field is assigned, so an out-of-range value
					// throws and leaves the old value.
					if ( ! this.IsValueWithinMinMaxRange( value ) )
						throw new Exception( SR.GetString("LE_V2_Exception_4") );

					this.editorValue = value;
				
					// indicate that this was programatically set and anything typed afterwards
					// is to be appended to existing value
					//
					this.selectAllInGotFocus = true;

					// The earlier branch already handled edit mode, so this branch normally raises
					// ValueChanged.
					if (!this.Editor.IsInEditMode )
						this.FireValueChanged(new EventArgs());
					else if ( ! this.isProcessingEditorValueChanged )
						this.Editor.Value = this.editorValue;

					// Now update the element's so they draw the new appereance 
					// 
					if ( null != this.UIElement )
					{
						// The element tree is marked dirty and then verified at once, so the new
						// value is drawn without waiting for the next layout pass.
						this.UIElement.DirtyChildElements( true );

						this.UIElement.VerifyChildElements( true );
					}
					// EDITOR PROPERTY NOTIFICATIONS
					this.NotifyPropChange( PropertyID.Value );
				}
			}
		}
        #endregion Value

        #region MinValue

		/// <summary>
		/// Returns or sets the minimum allowable value of the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraNumericEditor_P_MinValue") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ TypeConverter( typeof( StringConverter ) ) ]
		public object MinValue
		{
			get { return this.controlMinValue; }

			set
			{
				if ( value != this.controlMinValue )
				{
					// A string is parsed with the current NumericType and FormatProvider. Changing
					// NumericType later does not convert the stored bound.
					if ( value is string )
					{
						object convertedValue;
                        if ( this.ConvertStringToNumericValue( value as string, out convertedValue ) )
                            value = convertedValue;
                        else
                            throw new InvalidCastException( SR.GetString("LER_Exception_2", value.GetType().ToString()) );
					}

                    this.controlMinValue = value;
					this.NotifyPropChange( PropertyID.MinValue );
				}				
				// This is set even when the value did not change, so any assignment counts as
				// explicit. Only ResetMinValue clears it.
				this.isMinValueExplicitlySet = true;
			}
		}
        #endregion MinValue

        #region MaxValue

        /// <summary>
		/// Returns or sets the maximum allowable value of the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraNumericEditor_P_MaxValue") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ TypeConverter( typeof( StringConverter ) ) ]
		public object MaxValue
		{
			get 
			{
				return this.controlMaxValue; 
			}

			set
			{
				if ( value != this.controlMaxValue )
				{
					if ( value is string )
					{
						object convertedValue;
                        if ( this.ConvertStringToNumericValue( value as string, out convertedValue ) )
                            value = convertedValue;
                        else
                            throw new InvalidCastException( SR.GetString("LER_Exception_3", value.GetType().ToString()) );
					}

                    this.controlMaxValue = value;
					this.NotifyPropChange( PropertyID.MaxValue );
				}	
			}
		}
        #endregion MaxValue

        #region Nullable

        /// <summary>
		/// Returns or sets whether the control accepts a null value.
		/// </summary>
		[ LocalizedDescription("LD_UltraNumericEditor_P_Nullable") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ RefreshProperties(RefreshProperties.Repaint) ]
        public bool Nullable
		{
			get { return this.nullable; }
			set
			{
				if ( value != this.nullable )
				{
					this.nullable = value;

					// if the value is null and we are changing from nullable to non-nullable,
					// we need to instate a value
					//
					if ( !this.nullable  )
					{
						if (this.editorValue == null || this.editorValue == DBNull.Value )
						{
							if ( this.IsValueWithinMinMaxRange( 0 ) )
							{
								// This goes through the Value setter, so it range-checks, raises
								// ValueChanged and sends its own change notice before the Nullable
								// notice below.
								this.Value = 0;
							}
							else
								this.Value = this.MinValue;
						}
					}

					// update the element tree
					this.mainElement.DirtyChildElements( true );

					// EDITOR PROPERTY NOTIFICATIONS
					this.NotifyPropChange( PropertyID.Nullable );
				}
			}
		}
		
		#endregion Nullable

		#region NullText
		/// <summary>
		/// Returns or sets the value to display when the control is nullable and has a null(Nothing/Dbnull) value
		/// </summary>
		[ LocalizedDescription("LD_UltraNumericEditor_P_NullText") ]
		[ LocalizedCategory("LC_Appearance") ]
		public string NullText
		{
			get { return this.nullText; }
			set
			{
				if ( value != this.nullText )
				{
					this.nullText = value;

					// EDITOR PROPERTY NOTIFICATIONS
					this.NotifyPropChange( PropertyID.NullText );
				}
			}
		}
        #endregion NullText

        #region SpinIncrement
		
		/// <summary>
		/// Returns or sets the increment by which <see cref="Value"/> changes when spinning.
		/// </summary>
		[ DefaultValue( null ) ]
		[ LocalizedDescription("LD_UltraNumericEditor_P_SpinIncrement") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ TypeConverter( typeof( StringConverter ) ) ]
		public new object SpinIncrement
		{
			get
			{
                EditorWithMask editor = this.GetEditor( );
				return editor.SpinIncrement;
			}
			set
			{
                EditorWithMask editor = this.GetEditor( );
				// The setter writes to the editor returned by GetEditor and also copies the value
				// to EditorCopy when there is an external editor, so both spin in the same steps.
				if ( value != editor.SpinIncrement )
				{
					if ( value is string )
					{
						object convertedValue;
						// An empty string clears the increment to null no matter what Nullable is
						// set to.
						if ( (string)value == string.Empty )
							value = null;
						else if ( this.ConvertStringToNumericValue( value as string, out convertedValue ) )
							value = convertedValue;
						else
                            throw new InvalidCastException( SR.GetString("LER_Exception_4", value.GetType().ToString()) );
					}

					editor.SpinIncrement = value;
					if ( this.HasExternalEditor )	
                        this.EditorCopy.SpinIncrement = value;

					// EDITOR PROPERTY NOTIFICATIONS
					this.NotifyPropChange( PropertyIds.SpinIncrement );
				}
			}
		}
        #endregion SpinIncrement

        #region ResetNumericType
        /// <summary>
		/// Resets the 'NumericType' property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNumericType()
		{
			// The Reset methods assign the field directly, so they skip mask checks, range checks
			// and change notices.
			this.numericType = defaultNumericType;
			this.mainElement.DirtyChildElements();
		}
		#endregion ResetNumericType

		#region ResetValue
		/// <summary>
		/// Resets the 'Value' property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValue()
		{
			this.editorValue = defaultValue;
			this.mainElement.DirtyChildElements();
		}
		#endregion ResetValue

		#region ResetMinValue
		/// <summary>
		/// Resets the 'MinValue' property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]		
		public void ResetMinValue()
		{
			this.controlMinValue = defaultMinValue;
			this.mainElement.DirtyChildElements();
			// Only MinValue keeps an explicit-set flag, and resetting it clears that flag.
			// ResetMaxValue has no matching flag.
			this.isMinValueExplicitlySet = false;
		}
		#endregion ResetMinValue

		#region ResetMaxValue
		/// <summary>
		/// Resets the 'MaxValue' property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxValue()
		{
			this.controlMaxValue = defaultMaxValue;
			this.mainElement.DirtyChildElements();
		}
		#endregion ResetMaxValue

		#region ResetNullable
		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNullable()
		{
			this.nullable = defaultNullable;
			this.mainElement.DirtyChildElements();
		}
		#endregion ResetNullable

		#region ResetNullText
		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNullText()
		{
			this.nullText = string.Empty;
			this.mainElement.DirtyChildElements();
		}
		#endregion ResetNullText

		#region ShouldSerializeNumericType
		/// <summary>
		/// Used to determine if the 'NumericType' needs to be dirtied
		/// for serialization.
		/// </summary>
		/// <returns>True if this.NumericType is not Integer.</returns>
		protected bool ShouldSerializeNumericType()
		{
			return ( this.numericType == NumericType.Integer ) ? false : true;
		}
		#endregion ShouldSerializeNumericType

		#region ShouldSerializeValue

		/// <summary>
		/// Used to determine if the 'Value' needs to be dirtied
		/// for serialization.
		/// </summary>
		/// <returns>True if the value is null, DBNull or not zero.</returns>
		protected bool ShouldSerializeValue()
		{
			// Null and DBNull are always serialized because they differ from the default of 0.
			if ( null == this.editorValue ||  this.editorValue == DBNull.Value  )
				return true;
			// With Integer the value is converted to int, so a stored 0.4
			// rounds to 0 and is treated as the default.
			if ( NumericType.Integer == this.NumericType )
			{
				int myValInt = Convert.ToInt32( this.editorValue, this.FormatProvider );
				return 0 != myValInt;
			}
			if ( NumericType.Double == this.NumericType )
			{
				double myValDouble = Convert.ToDouble( this.editorValue, this.FormatProvider );
				double zero = Convert.ToDouble( 0, this.FormatProvider );
				return myValDouble != zero;
			}
			if ( NumericType.Decimal == this.NumericType )
			{
				decimal myValDecimal = Convert.ToDecimal( this.editorValue, this.FormatProvider );
				decimal zero = Convert.ToDecimal( 0, this.FormatProvider );
				return myValDecimal != zero;
			}
			return true;
		}
		#endregion ShouldSerializeValue

		#region ShouldSerializeMinValue
		/// <summary>
		/// Used to determine if the 'MinValue' needs to be dirtied
		/// for serialization.
		/// </summary>
		/// <returns>true if this.MinValue is not System.Int32.MinValue.</returns>
		protected bool ShouldSerializeMinValue()
		{
			// The bound is compared after rounding to int for Integer and Double, so a Double
			// bound is treated as the default when it rounds to Int32.MinValue.
			if ( NumericType.Integer == this.NumericType )
                return System.Int32.MinValue != Convert.ToInt32( this.controlMinValue, this.FormatProvider );
			else if ( NumericType.Double == this.NumericType )
			{
				// Math.Round rounds as Convert.ToInt32 does, without its overflow for large bounds.
                double myValDouble = Math.Round( Convert.ToDouble( this.controlMinValue, this.FormatProvider ) );
				return System.Int32.MinValue != myValDouble;
			}
			else if ( NumericType.Decimal == this.NumericType )
			{
				// With Decimal the comparison is exact, with no rounding to int.
				decimal myValDecimal = Convert.ToDecimal( Int32.MinValue, this.FormatProvider );
				decimal integerMinValue = Convert.ToDecimal( this.controlMinValue, this.FormatProvider );
				return myValDecimal != integerMinValue;
			}
			return true;
		}
		#endregion ShouldSerializeMinValue

		#region ShouldSerializeMaxValue
		/// <summary>
		/// Used to determine if the 'MaxValue' needs to be dirtied
		/// for serialization.
		/// </summary>
		/// <returns>
		/// True if this.MaxValue is not System.Int32.MaxValue.
		/// </returns>
		protected bool ShouldSerializeMaxValue()
		{
			if ( NumericType.Integer == this.NumericType )
                return System.Int32.MaxValue != Convert.ToInt32( this.controlMaxValue, this.FormatProvider );
			else if ( NumericType.Double == this.NumericType )
			{
				// Math.Round rounds as Convert.ToInt32 does, without its overflow for large bounds.
                double myValDouble = Math.Round( Convert.ToDouble( this.controlMaxValue, this.FormatProvider ) );
				return System.Int32.MaxValue != myValDouble;
			}
			else if ( NumericType.Decimal == this.NumericType )
			{
				decimal myValDecimal = Convert.ToDecimal( Int32.MaxValue, this.FormatProvider );
				decimal integerMaxValue = Convert.ToDecimal( this.controlMaxValue, this.FormatProvider );
				return myValDecimal != integerMaxValue;
			}
			return true;
		}
		#endregion ShouldSerializeMaxValue

		#region ShouldSerializeNullable
		/// <summary>
		/// Used to determine if the 'Nullable' needs to be dirtied
		/// for serialization.
		/// </summary>
		/// <returns>True if this.Nullable is true.</returns>
		protected bool ShouldSerializeNullable()
		{
			return this.nullable;
		}
		#endregion ShouldSerializeNullable

		#region ShouldSerializeNullText
		/// <summary>
		/// Used to determine if the 'NullText' needs to be dirtied
		/// for serialization.
		/// </summary>
		/// <returns>True if this.NullText is not empty.</returns>
		protected bool ShouldSerializeNullText()
		{
			return this.nullText != string.Empty;
		}
		#endregion ShouldSerializeNullText


        #region ConvertStringToNumericValue

		internal protected override bool ConvertStringToNumericValue( string stringVal, out object objectValue )
		{
			// Integer input is parsed as double and then narrowed, so typed fractions are accepted
			// and rounded. For example "7.5" becomes 8 and "6.5" becomes 6.
			if ( this.NumericType == NumericType.Decimal )
			{
				// Parse throws on text it cannot read, such as an empty string, so callers see
				// that exception and not a false return.
				if ( null != this.FormatProvider )
					objectValue = decimal.Parse( stringVal, this.FormatProvider );
				else
					objectValue = decimal.Parse( stringVal );
			}
			else
			{
				if ( null != this.FormatProvider )
					objectValue = double.Parse( stringVal, this.FormatProvider );
				else
					objectValue = double.Parse( stringVal );
			}

            if (objectValue == null)
                return false;

			// Convert.ChangeType throws OverflowException for doubles outside the Int32 range,
			// such as "3000000000".
			if ( NumericType.Integer == this.NumericType )
				objectValue = Convert.ChangeType( objectValue, typeof ( int ) );

            if (objectValue == null)
                return false;

			return true;
		}
        #endregion ConvertStringToNumericValue

        #region IsValueWithinMinMaxRange

		internal protected override bool IsValueWithinMinMaxRange( object val )
		{
			// if val is null, then return true.
			//
            if (null == val || DBNull.Value == val)
                return true;

			// If this is bound to a ValueList and the value is not an integer or a double, then
			// let it pass.
			//
            if ( this.DataFilter != null &&  typeof( int ) != val.GetType( ) &&  typeof( double ) != val.GetType( ) )
                return true;

			{
				// Min, max and the value are all compared as doubles, so an int bound against a
				// decimal value still compares. Very large decimals lose precision here.
				double dblInternalMinValue = Convert.ToDouble( this.InternalMinValue, this.FormatProvider );
				double dblInternalMaxValue = Convert.ToDouble( this.InternalMaxValue, this.FormatProvider );
				double dblVal = Convert.ToDouble( val, this.FormatProvider );

				IComparable comparableMinValue = (IComparable)dblInternalMinValue;
				IComparable comparableMaxValue = (IComparable)dblInternalMaxValue;
				IComparable comparableVal = (IComparable)dblVal;

				// if min/max were set, check if value entered is within range
				//
				if ( null == comparableMinValue && null == comparableMaxValue )
					return true;
				else if ( comparableVal.CompareTo( comparableMinValue ) >= 0 
					&& comparableVal.CompareTo( comparableMaxValue ) <= 0 )
					return true;

				return false;
			}
		}
        #endregion IsValueWithinMinMaxRange

        #region CreateEmbeddableEditorOwner

		internal protected override void CreateEmbeddableEditorOwner( )
		{
			this.embeddableOwner = new NumericEditorOwner( this );
		}
        #endregion CreateEmbeddableEditorOwner

        #region Owner

		internal protected override NumericEditorOwnerBase Owner
		{
			get
			{
				// The owner is created on first use, so this works even before
				// CreateEmbeddableEditorOwner has run.
				if ( null == this.embeddableOwner )
					this.embeddableOwner = new NumericEditorOwner( this );

				return this.embeddableOwner;
			}
		}
        #endregion Owner

        #region CompareValues

		internal int CompareValues( object arg1, object arg2 )
		{
			IComparable comparable1 = arg1 as IComparable;
			IComparable comparable2 = arg2 as IComparable;

			// If either argument is null or not IComparable, the result is 0, which treats the two
			// values as equal.
			if ( null == comparable1 || null == comparable2 )
				return 0;

			return comparable1.CompareTo( comparable2 );
		}

        #endregion CompareValues

        #region InternalValue

		/// <summary>
		/// Base-class code reads and writes through the public Value property, so it gets the same
		/// type conversion and range checks.
		/// </summary>
		internal protected override object InternalValue
		{
			get 
			{
				return this.Value;
			}
			set 
			{
				this.Value = value;
			}
		}
        #endregion InternalValue

        #region InternalMinValue

		internal protected override object InternalMinValue
		{
			get { return this.MinValue; }
		}
        #endregion InternalMinValue

        #region InternalMaxValue

		internal protected override object InternalMaxValue
		{
			get { return this.MaxValue; }
		}
        #endregion InternalMaxValue

        #region About

		/// <summary>
		/// (Design-Time only) Returns or sets the About information for the control.
		/// </summary>
		[ DesignOnly(true) ]
		[ LocalizedCategory("LC_Design") ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ LocalizedDescription("LD_UltraNumericEditor_P_About") ]
		[ ParenthesizePropertyName( true ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public object About
		{ 
			// This always returns null. It exists only so the designer can show the About editor.
			get{ return null; }
		}
        #endregion About

        #region IUltraLicensedComponent.License

		UltraLicense IUltraLicensedComponent.License 
		{ 
			get { return this.license; } 
		}
        #endregion IUltraLicensedComponent.License

		#region GetNullable

		protected internal override bool GetNullable( )
		{
			return this.Nullable;
		}
        #endregion GetNullable

        #region GetNullText

		protected internal override string GetNullText()
		{

			return this.NullText;
		}
        #endregion GetNullText

        #region GetValue

		protected internal override object GetValue( )
		{
			return this.Value;
		}

        #endregion GetValue

        #region EditType

        Type IEditType.EditType
        {
            get
            {
                // Only Double maps to double here. Integer and Decimal both report int.
                if (NumericType == NumericType.Double)
                    return typeof(double);

                return typeof(int);
            }
        }
        #endregion EditType

        #region CreateComponentRole

        /// <summary>
        /// Creates the object used to resolve aspects of the UI.
        /// </summary>
        /// <returns>A new <see cref="WinEditorsControlRole"/> instance.</returns>
        protected override AppStyling.ComponentRole CreateComponentRole()
        {
            return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraNumericEditor);
        }
        #endregion // CreateComponentRole

	}

    #region NumericEditorOwner class

	[ ComVisible(true) ]
    public class NumericEditorOwner : NumericEditorOwnerBase
    {
		/// <summary>
		/// The base constructor receives the control before this null check runs.
		/// </summary>
		public NumericEditorOwner( UltraNumericEditor control ) : base( control )
        {
			if ( null == control )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_3") );
			
			this.control = control;		
        }

		public override Type GetDataType(object ownerContext)
		{
			UltraNumericEditor editor = this.control as UltraNumericEditor;
			// An unrecognized NumericType falls back to int.
			if ( NumericType.Integer == editor.NumericType )
				return typeof( int );
			if ( NumericType.Double == editor.NumericType )
				return typeof( double );
			if ( NumericType.Decimal == editor.NumericType )
				return typeof( decimal );

			return typeof( int );
		}

		public override System.Windows.Forms.ImageList GetImageList(object ownerContext) 
		{
			return this.control.ImageList;
		}

		/// <summary>
		/// If the control is not an UltraNumericEditor, the base class decides nullability and null
		/// text.
		/// </summary>
		public override bool IsNullable(object ownerContext)
		{
			UltraNumericEditor editor = this.control as UltraNumericEditor;
			if ( null == editor )
				return base.IsNullable( ownerContext );

			return editor.Nullable;
		}

		public override bool GetNullText( object ownerContext, out string nullText )
		{
			UltraNumericEditor editor = this.control as UltraNumericEditor;
			if ( null == editor )
				return base.GetNullText( ownerContext, out nullText );

			nullText = editor.NullText;
			return true;
		}
    }
    #endregion NumericEditorOwner class 

	#region UltraNumericEditorUIElement

	/// <summary>
	/// A UIElement for an UltraNumericEditor.
	/// </summary>
	[ ComVisible(true) ]
	public class UltraNumericEditorUIElement : ControlUIElementBase
	{
		private bool mouseOver;

		/// <summary>
		/// Initializes a new <b>UltraNumericEditorUIElement</b>.
		/// </summary>
		/// <param name="ultraNumericEditor">The UltraNumericEditorBase associated with the UIElements.</param>
		public UltraNumericEditorUIElement( UltraNumericEditorBase ultraNumericEditor ) : base( ultraNumericEditor, ultraNumericEditor )
		{
		}

		/// <summary>
		/// The BorderStyle of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// The BorderSides of the element.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}
		}

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements( )
		{
            // The spin button style is reset on every layout, before the embeddable element is
            // rebuilt.
            UltraNumericEditorBase numericEditor = this.Control as UltraNumericEditorBase;

            // Reset the editor's spin button display style
            //
            numericEditor.ResetEditorSpinButtonDisplayStyle();


            // Extract the existing panel embeddable ui element.
            UIElementsCollection uiElements = this.childElementsCollection;
            // The old children are detached first so the existing embeddable element can be pulled
            // out and reused, not created again.
            if ( null != this.childElementsCollection )
                this.childElementsCollection = null;
            EditorWithMaskEmbeddableUIElement panelEmbeddableUIElement =
                (EditorWithMaskEmbeddableUIElement)UIElement.ExtractExistingElement( uiElements,
                typeof( EditorWithMaskEmbeddableUIElement ), true );

            // Get the panel embeddable element.
            EditorWithMaskEmbeddableUIElement embeddableUIElement =
                numericEditor.Editor.GetEmbeddableElement( this,
                numericEditor.Owner as EmbeddableEditorOwnerBase, numericEditor, true, false, true, panelEmbeddableUIElement ) as EditorWithMaskEmbeddableUIElement;

            // Position the element.
            embeddableUIElement.Rect = this.RectInsideBorders;
            // The reused or new element becomes the only child and fills the area inside the
            // borders.
            this.ChildElements.Add( embeddableUIElement );

		}

		#region InitAppearance
		/// <summary>
		/// Initialize the appearance.
		/// </summary>
		/// <param name="appearance">AppearanceData used to initialize appearance.</param>
		/// <param name="requestedProps">Appearance properties to be initialized.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The control's appearance is resolved first, so the base class fills in only the
			// properties the control left unset.
			UltraNumericEditorBase ultraNumericEditor = (UltraNumericEditorBase)this.Control;
			ultraNumericEditor.ResolveAppearance( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps);
		}
		#endregion InitAppearance

		#region OnPreMouseDown

		// On a single click enter the edit mode so the users will see the blinking cursor.
		//
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
            Control ultraEditor = this.Control;

            EditorWithMaskEmbeddableUIElement embeddableEditorUIElement =
				this.GetDescendant( typeof( EditorWithMaskEmbeddableUIElement ) ) as EditorWithMaskEmbeddableUIElement;

			// Enter edit mode only if it's not already in edit mode.
			//
			if ( null != embeddableEditorUIElement && ! embeddableEditorUIElement.Editor.IsInEditMode )
			{
				// The owner is told after the editor enters edit mode, so it sees an editor that
				// is already editing.
				embeddableEditorUIElement.Editor.EnterEditMode( embeddableEditorUIElement );

				embeddableEditorUIElement.Owner.OnEnterEditor( embeddableEditorUIElement.Editor );
			}

			// Returning false lets the mouse-down continue to normal handling, so the caret can be
			// placed where the user clicked.
			return false;
		}

		#endregion // OnPreMouseDown

		#region OnMouseEnter

		/// <summary>
		/// OnMouseEnter implementation. Invoked when the containing control gets a mouse-enter msg.
		/// </summary>
		protected internal override void OnMouseEnter( )
		{
			UltraNumericEditorBase numericEditor = this.Control as UltraNumericEditorBase;

			// The flag is set before the children are dirtied, so the rebuilt spin buttons see the
			// mouse as over the element.
			this.mouseOver = true;

			// If the spin buttons are set to show on mouse enter, then dirty the child
			// elements so the spin buttons are re-evaluated.
			//
			if ( ButtonDisplayStyle.OnMouseEnter == numericEditor.SpinButtonDisplayStyle
                || numericEditor.AlwaysInEditMode )
			{
				this.DirtyChildElements( );
			}

			base.OnMouseEnter( );
		}
		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// OnMouseLeave implementation. Invoked when the containing control gets a mouse-leave msg.
		/// </summary>
		protected internal override void OnMouseLeave( )
		{
			UltraNumericEditorBase numericEditor = this.Control as UltraNumericEditorBase;

			this.mouseOver = false;

			// If the spin buttons are set to show on mouse enter, then dirty the child
			// elements so the spin buttons are re-evaluated.
			//
			if ( ButtonDisplayStyle.OnMouseEnter == numericEditor.SpinButtonDisplayStyle
                || numericEditor.AlwaysInEditMode )
			{
				this.DirtyChildElements( );
			}

			base.OnMouseLeave( );
		}

		#endregion // OnMouseLeave

		#region IsMouseOverElement
		
		internal bool IsMouseOverElement
		{
			get
			{
				bool val = false;

                if (null != this.EmbeddableElement)
                {
                    val = this.EmbeddableElement.IsHotTracking;
                }

                // The mouse counts as over the element if it is over this element itself or if the
                // embedded element is hot tracking.
                if (this.mouseOver)
                {
                    return true;
                }

                return val;
            }
		}

		#endregion // IsMouseOverElement
		
		#region EmbeddableElement
		
		internal EmbeddableUIElementBase EmbeddableElement
		{
			get
			{
                return this.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
			}
		}

		#endregion // EmbeddableElement

		#region UIRole

		/// <summary>
		/// Returns the associated <see cref="UIRole"/> used to provide styling for the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				WinEditorsControlRole role = this.GetComponentRole() as WinEditorsControlRole;

				if (role != null)
				{
					// This role is used only when the component role is a WinEditorsControlRole;
					// otherwise the base role applies.
					return StyleUtils.GetRole(this.GetComponentRole(), StyleUtils.GetMainRole(role.ComponentType));
				}

				return base.UIRole;
			}

		}

		#endregion // UIRole

		// The UltraNumericEditor draws a transparent background, so no back color is drawn.
		//
		#region DrawBackColor

		/// <summary>
		/// Does not draw a background for the element.
		/// </summary>
		/// <param name="drawParams">Drawing parameters that contain information on graphics as well as the actual colors used to draw the background</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}
		#endregion //DrawBackColor
	}
	#endregion UltraNumericEditorUIElement

    /// <summary>
    /// Designer class for UltraNumericEditor.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
    [PermissionSetAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
    public class UltraNumericEditorDesigner : Infragistics.Win.Design.UltraControlDesigner
    {
        /// <summary>
        /// Overridden. Returns selection rules for the control.
        /// </summary>
        public override SelectionRules SelectionRules
        {
            get
            {
                UltraNumericEditorBase editor = this.Control as UltraNumericEditorBase;

                // With AutoSize the control sets its own height, so the designer removes the top
                // and bottom sizing handles.
                return (editor != null && editor.AutoSize)
                    ? base.SelectionRules & ~SelectionRules.TopSizeable & ~SelectionRules.BottomSizeable
                    : base.SelectionRules;
            }
        }


        DesignerActionListCollection actionLists;

        /// <summary>
        /// Returns the <see cref="DesignerActionListCollection"/> for the control.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // The action list is built once and cached. It is chosen by the control's runtime
                // type, and stays empty for any other type.
                if (this.actionLists == null)
                {
                    this.actionLists = new DesignerActionListCollection();

                    if (typeof(UltraNumericEditor).IsAssignableFrom(this.Control.GetType()))
                        this.actionLists.Add(new UltraWinEditorMaskedControlBaseActionList<UltraNumericEditor>(this.Control as UltraNumericEditor));
                    else if (typeof(UltraCurrencyEditor).IsAssignableFrom(this.Control.GetType()))
                        this.actionLists.Add(new UltraWinEditorMaskedControlBaseActionList<UltraCurrencyEditor>(this.Control as UltraCurrencyEditor));
                }

                return this.actionLists;
            }
        }

        #region GetTextBaseLine
		
		/// <summary>
		/// Returns the baseline of the text displayed in the control, or the default if there is no text element.
		/// </summary>
		/// <returns>The text baseline.</returns>
		protected override Infragistics.Win.DefaultableInteger GetTextBaseLine()
		{
			UltraNumericEditorBase editor = this.Control as UltraNumericEditorBase;

			// If the appearance does not create a font, the control's own font is used.
			Font font = editor.Appearance.CreateFont( editor.Font );
			if ( null == font )
				font = editor.Font;

            Infragistics.Win.UltraWinMaskedEdit.MaskedEditUIElement maskedElement =
                editor.UIElement.GetDescendant(typeof(Infragistics.Win.UltraWinMaskedEdit.MaskedEditUIElement)) as Infragistics.Win.UltraWinMaskedEdit.MaskedEditUIElement;
            
			// Without a masked element or a text element, the designer falls back to the default
			// baseline.
			if ( null == maskedElement )
				return DefaultableInteger.Default;

			TextUIElementBase textElement = 
				maskedElement.GetDescendant( typeof( TextUIElementBase ) ) as TextUIElementBase;

			if ( null == textElement )
				return DefaultableInteger.Default;

			Rectangle r = textElement.TextArea;

			// get text height
			int textHeight = Utilities.GetTextHeight( this.Control,
				ContentAlignment.TopLeft, font );

			// The division is done in integers before the conversion to double, so the half pixel
			// is dropped. For example, height 20 and text height 13 give an offset of 3.
			double offset = ( r.Height  - textHeight ) / 2;
			// Continuing that example with r.Top of 3, the baseline is 13 + 3 + 3 = 19.
			int baseLine = textHeight + ( r.Top + (int)Math.Round( offset ) ); 

			DefaultableInteger actualBaseline = new DefaultableInteger( baseLine );

			return actualBaseline;
		}

		#endregion GetTextBaseLine
    }
}
