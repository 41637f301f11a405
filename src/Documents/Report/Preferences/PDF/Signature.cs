namespace Infragistics.Documents.Report.Preferences.PDF
{
	using System;
	using System.Security.Cryptography.X509Certificates;
	using System.Security.Cryptography;

	using Infragistics.Documents.Report;

	/// <summary>
	/// Stores information about a digital signature to be used during the creation of a signed PDF document.
	/// </summary>
	internal class Signature : ISignature
	{
		/// <summary>
		/// The documented exception for an invalid key is not raised by this setter; the value is
		/// stored as given, null included.
		/// </summary>
		private X509Certificate2 _certificate;
		/// <summary>
		/// Reason, location and contact info are stored as given, null and empty included, with no
		/// validation.
		/// </summary>
		private string _reason;
		private string _location;
		private string _contactInfo;

		/// <summary>
		/// Gets or sets a certificate containing at least private and public keys.
		/// </summary>
		/// <value>A certificate object.</value>
		/// <exception cref="System.ArgumentException"><c>Value</c> has invalid private or public key</exception>
		public X509Certificate2 Certificate
		{
			get
			{
				return _certificate;
			}
			set
			{
				_certificate = value;
			}
		}

		/// <summary>
		/// Gets or sets the contact information of a signer, which can be used when a validation for proper signing is performed.
		/// </summary>
		/// <value>A string.</value>
		public string ContactInfo
		{
			get
			{
				return _contactInfo;
			}
			set
			{
				_contactInfo = value;
			}
		}

		/// <summary>
		/// Gets or sets the location of a signing place, which can be stored inside the document, in if there is a known place.
		/// </summary>
		/// <value>A string.</value>
		public string Location
		{
			get
			{
				return _location;
			}
			set
			{
				_location = value;
			}
		}

		/// <summary>
		/// Gets or sets the reason of a document signing. Usually the title of contract, which is signed.
		/// </summary>
		/// <value>A string.</value>
		public string Reason
		{
			get
			{
				return _reason;
			}
			set
			{
				_reason = value;
			}
		}
	}
}
