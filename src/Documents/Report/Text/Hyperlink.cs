#region Using directives

using System;
using System.Runtime.InteropServices;

#endregion

namespace Infragistics.Documents.Report.Text
{
	/// <summary>
	/// Contains the hyperlink reference.
	/// </summary>
	[ ComVisible( true ) ]
	public class Hyperlink
	{
		#region Private Members

		private string _reference;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the Hyperlink class.
		/// </summary>
		/// <param name="reference">The reference string to initialize instance with. May not be null.</param>
		public Hyperlink( string reference )
		{
			// The reference is never null, but it may be empty.
			if ( reference == null )
				throw new ArgumentNullException( "reference" );

			_reference = reference;
		}

		#endregion Constructor

		#region Reference

		/// <summary>
		/// Gets or sets the hyperlink reference.
		/// </summary>
		public string Reference
		{
			get { return _reference; }
			set
			{
				if ( value == null )
					throw new ArgumentNullException();

				_reference = value;
			}
		}

		#endregion Reference
	}
}
