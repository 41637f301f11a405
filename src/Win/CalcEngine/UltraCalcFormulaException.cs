using System;
using System.Web;

using Infragistics.Shared;
using Infragistics.Win.CalcEngine;
using System.Runtime.InteropServices;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Provides data for the <see cref="UltraCalcManager.FormulaCalculationError"/> or <see cref="UltraCalcManager.FormulaParseError"/> event.
	/// </summary>
	[ComVisible( true )]
    public abstract class FormulaErrorEventArgsBase : System.EventArgs
	{
		private object context;
		private string errorDisplayText;
		
		/// <summary>
		/// Constructs a new instance of the FormulaErrorEventArgsBase class.
		/// </summary>
		/// <param name="context">Reference to the formula.</param>
		/// <param name="errorDisplayText">Error Display text to use if the error event is not handled.</param>
		protected FormulaErrorEventArgsBase( object context, string errorDisplayText )
		{
			// Both values are stored as given; neither is checked for null.
			this.context = context;
			this.errorDisplayText = errorDisplayText;
		}

		/// <summary>
		/// The object associated with the error.
		/// </summary>
		public object Context
		{
			get
			{
				return this.context;
			}
		}

		/// <summary>
		/// The display text that will be used if this error event is not handled.
		/// </summary>
		public string ErrorDisplayText
		{
			get
			{
				return this.errorDisplayText;
			}
			// Handlers may replace the text, and the changed text is what gets shown.
			set
			{
				this.errorDisplayText = value;
			}
		}
	}

	/// <summary>
	/// Provides data for the <see cref="UltraCalcManager.FormulaCalculationError"/> event.
	/// </summary>
	[ComVisible( true )]
    public class FormulaCalculationErrorEventArgs : FormulaErrorEventArgsBase
	{
		/// <summary>
		/// ErrorValue and ErrorDisplayIcon can be reassigned by handlers, while ErrorInfo stays as
		/// constructed.
		/// </summary>
		private object errorValue;
		private UltraCalcErrorValue errorInfo;
		/// <summary>
		/// The icon is kept by reference; these args do not dispose it.
		/// </summary>
		private System.Drawing.Icon errorIcon;

		/// <summary>
		/// Constructs a new instance of the FormulaCalculationErrorEventArgs class.
		/// </summary>
		/// <param name="context">Reference to the formula.</param>
		/// <param name="errorDisplayText">Error Display text to use.</param>
		/// <param name="errorValue">Calculation Error</param>
		/// <param name="errorInfo">Calculation Error Info</param>
		/// <param name="errorIcon">Icon to use when notifying an error.</param>
		public FormulaCalculationErrorEventArgs( object context, string errorDisplayText, object errorValue, UltraCalcErrorValue errorInfo, System.Drawing.Icon errorIcon ) : base(context, errorDisplayText)
		{
			this.errorValue = errorValue;
			this.errorInfo = errorInfo;
			this.errorIcon = errorIcon;
		}

		/// <summary>
		/// Calculated Error value.
		/// </summary>
		public object ErrorValue
		{
			get
			{
				return this.errorValue;
			}
			set
			{
				this.errorValue = value;
			}
		}

		/// <summary>
		/// Calculated Error Info.
		/// </summary>
		public UltraCalcErrorValue ErrorInfo
		{
			get
			{
				return this.errorInfo;
			}
		}

		/// <summary>
		/// Icon to display.
		/// </summary>
		public System.Drawing.Icon ErrorDisplayIcon
		{
			get
			{
				return this.errorIcon;
			}
			set
			{
				this.errorIcon = value;
			}
		}
	}
}
