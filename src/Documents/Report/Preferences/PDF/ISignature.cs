namespace Infragistics.Documents.Report.Preferences.PDF
{
	using System;
	using System.Security.Cryptography.X509Certificates;

	/// <summary>
	/// Stores information about a digital signature to be used during the creation of a signed PDF document.
	/// </summary>
	public interface ISignature
	{
		/// <summary>
		/// Gets or sets a certificate containing at least private and public keys.
		/// </summary>
		/// <value>A certificate object.</value>
		/// <exception cref="System.ArgumentException"><c>Value</c> has invalid private or public key</exception>
		X509Certificate2 Certificate { get; set; }

		/// <summary>
		/// Gets or sets the contact information of a signer, which can be used when a validation for proper signing is performed.
		/// </summary>
		/// <value>A string.</value>
		string ContactInfo { get; set; }

		/// <summary>
		/// Gets or sets the location of a signing place, which can be stored inside the document, in if there is a known place.
		/// </summary>
		/// <value>A string.</value>
		string Location { get; set; }

		/// <summary>
		/// Gets or sets the reason of a document signing. Usually the title of contract, which is signed.
		/// </summary>
		/// <value>A string.</value>
		string Reason { get; set; }
	}
}
