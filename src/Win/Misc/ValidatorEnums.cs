namespace Infragistics.Win.Misc
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

	/// <summary>
	/// The status of the acquired validated value.
	/// </summary>
	/// <remarks>
	/// <p class="body">This is a read-only value pertaining to the acquisition of the value only.</p>
	/// </remarks>
	/// <seealso cref="ValidatingEventArgs.ValidationStatus"/>
	[ComVisible(true)]
	public enum ValidationStatus
	{
		/// <summary>
		/// The value is valid.
		/// </summary>
		Valid = 0,
		/// <summary>
		/// The value to be validated is null or empty string.
		/// </summary>
		ValueNullOrEmpty = 1,
		/// <summary>
		/// The condition for validation has failed.
		/// </summary>
		ConditionFailure = 2,
		/// <summary>
		/// The assigned type or Format types to be used by the prevalidator could not be converted nor validated as valid.
		/// </summary>
		ConversionFailure = 3,
		/// <summary>
		/// The editor value is not valid.
		/// </summary>
		EditorValueInvalid = 4,
		/// <summary>
		/// The validation failed due to programmatic contraints.
		/// </summary>
		ProgrammaticFailure = 5,
	}

	/// <summary>
	/// Specifies when the automatic and propertychanged validation should occur.
	/// </summary>
	/// <p class="note">
	/// When the validation occurs will determine whether or not tearoff cells perform validation.
	/// </p>
	/// <seealso cref="Validator.ValidationTrigger"/>
	[ComVisible(true)]
	public enum ValidationTrigger
	{
		/// <summary>
		/// Uses the validation trigger of the <see cref="Validator"/> instance.
		/// </summary>
		Default = 0,
		/// <summary>
		/// Indicates that the <see cref="Validator"/> should automatically use its <see cref="Validator.Validating"/> event handler.
		/// </summary>
		OnValidating = 1,
		/// <summary>
		/// Indicates that the <see cref="Validator"/> should automatically use its <see cref="Validator.PropertyChanged"/> event handler.
		/// </summary>
		OnPropertyValueChanged = 2,
		/// <summary>
		/// Indicates that the <see cref="Validator"/> not programmatically use its <see cref="Validator.PropertyChanged"/> event handler.
		/// </summary>
		Programmatic = 3,
	}

	/// <summary>
	/// Identifies the various events of the <see cref="Validator"/> component.
	/// </summary>
	[ComVisible(true)]
	public enum ValidatorEventIds
	{
		/// <summary>
		/// An undefined event.
		/// </summary>
		Undefined = 0,
		/// <summary>
		/// The <see cref="Validator.Validating"/> event.
		/// </summary>
		Validating = 1,
		/// <summary>
		/// The <see cref="Validator.ValidationError"/> event.
		/// </summary>
		ValidationError = 2,
		/// <summary>
		/// A convenience value indicating the last event Id in this enumeration.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		LastEventId = 2,
	}

	/// <summary>
	/// Identifies the properties of the <see cref="Validator"/> component.
	/// </summary>
	[ComVisible(true)]
	public enum ValidatorPropertyIds
	{
		/// <summary>
		/// An undefined property.
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// The ultra validator's error appearance.
		/// </summary>
		/// <seealso cref="Validator.ErrorAppearance"/>
		ErrorAppearance = 1,

		/// <summary>
		/// The ultra validator's error image alignment.
		/// </summary>
		/// <seealso cref="Validator.ErrorImageAlignment"/>
		ErrorImageAlignment = 2,

		/// <summary>
		/// The ultra validator's error image blink rate.
		/// </summary>
		/// <seealso cref="Validator.ErrorImageBlinkRate"/>
		ErrorImageBlinkRate = 3,

		/// <summary>
		/// The ultra validator's error image blink style.
		/// </summary>
		/// <seealso cref="Validator.ErrorImageBlinkStyle"/>
		ErrorImageBlinkStyle = 4,

		/// <summary>
		/// The ultra validator's error image padding.
		/// </summary>
		/// <seealso cref="Validator.ErrorImagePadding"/>
		ErrorImagePadding = 5,

		/// <summary>
		/// The ultra validator's error image size.
		/// </summary>
		/// <seealso cref="Validator.ErrorImageSize"/>
		ErrorImageSize = 6,

		/// <summary>
		/// The ultra validator's error image transparent color.
		/// </summary>
		/// <seealso cref="Validator.ErrorImageTransparentColor"/>
		ErrorImageTransparentColor = 7,

		/// <summary>
		/// The ultra validator's message box icon.
		/// </summary>
		/// <seealso cref="Validator.MessageBoxIcon"/>
		MessageBoxIcon = 8,

		/// <summary>
		/// The ultra validator's notification settings.
		/// </summary>
		/// <seealso cref="Validator.NotificationSettings"/>
		NotificationSettings = 9,

		/// <summary>
		/// The ultra validator's validation settings.
		/// </summary>
		/// <seealso cref="Validator.ValidationSettings"/>
		ValidationSettings = 10,

		/// <summary>
		/// The ultra validator's validation groups.
		/// </summary>
		/// <seealso cref="Validator.ValidationGroups"/>
		ValidationGroups = 11,

		/// <summary>
		/// The ultra validator's validation group.
		/// </summary>
		/// <seealso cref="Validator.ValidationGroup"/>
		ValidationGroup = 12,

		/// <summary>
		/// The validator component that is acting as its own prevalidator.
		/// </summary>
		Validator = 13,

		/// <summary>
		/// The trigger of the validation.
		/// </summary>
		ValidationTrigger = 14,

        /// <summary>
        /// A validation group was added to the ultra validator's validation groups collection.
        /// </summary>
        ValidationGroupAdded = 15,

        /// <summary>
        /// A validation group was removed from the ultra validator's validation groups collection.
        /// </summary>
        ValidationGroupRemoved = 16,

		/// <summary>
		/// The ultra validator's validation groups collection was cleared.
		/// </summary>
		ValidationGroupsCollectionCleared = 17,

        /// <summary>
        /// Corresponds to the <see cref="ValidationGroup.Enabled"/> property.
        /// </summary>
        Enabled = 18,

        /// <summary>
        /// Corresponds to the <see cref="ValidationGroup.Action"/> property.
        /// </summary>
        Action = 19,

        /// <summary>
        /// Corresponds to the <see cref="ValidationGroup.Caption"/> property.
        /// </summary>
        Caption = 20,

        /// <summary>
        /// Corresponds to the <see cref="ValidationGroup.Image"/> property.
        /// </summary>
        Image = 21,

        /// <summary>
        /// Corresponds to the <see cref="ValidationGroup.Sound"/> property.
        /// </summary>
        Sound = 22,

        /// <summary>
        /// Corresponds to the <see cref="ValidationGroup.Text"/> property.
        /// </summary>
        Text = 23,

        /// <summary>
        /// Corresponds to the <see cref="ValidationSettings.DataType"/> property.
        /// </summary>
        DataType = 24,

        /// <summary>
        /// Corresponds to the <see cref="ValidationSettings.EmptyValueCriteria"/> property.
        /// </summary>
        EmptyValueCriteria = 25,

        /// <summary>
        /// Corresponds to the <see cref="ValidationSettings.IsRequired"/> property.
        /// </summary>
        IsRequired = 26,

        /// <summary>
        /// Corresponds to the <see cref="ValidationSettings.RetainFocusOnError"/> property.
        /// </summary>
        RetainFocusOnError = 27,

        /// <summary>
        /// Corresponds to the <see cref="ValidationSettings.Condition"/> property.
        /// </summary>
        Condition = 28,

        /// <summary>
        /// Corresponds to the <see cref="ValidationSettings.ValidationPropertyName"/> property.
        /// </summary>
        ValidationPropertyName = 29,
    }
}
