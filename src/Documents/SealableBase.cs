/*
 * Gives ISealable types a one-way sealed flag. Seal sets it and nothing clears it. Setters call
 * VerifyNotSealed before they change state, so a sealed object rejects edits with an
 * InvalidOperationException.
 */
using System;
using System.Runtime.InteropServices;

namespace Infragistics.Documents
{
	/// <summary>
	/// Base class for ISealable implementers
	/// </summary>
	[ComVisible(true)]
	public class SealableBase : ISealable
	{
		#region Private Variables

		private bool isSealed;

		#endregion Private Variables

		#region Seal

		public virtual void Seal()
		{
			this.isSealed = true;
		}

		#endregion Seal

		#region IsSealed

		public bool IsSealed
		{
			get { return this.isSealed; }
		}

		#endregion IsSealed

		#region VerifyMembersSealed

		internal virtual bool VerifyMembersSealed()
		{
			// Virtual and true by default, so a type with nothing nested counts as fully sealed.
			return true;
		}

		#endregion VerifyMembersSealed

		#region VerifyNotSealed (static)

		public static void VerifyNotSealed(ISealable instance)
		{
			if (instance == null)
				throw new ArgumentNullException("instance");

			// The message is the localized string under the key LE_InvalidOperation_Sealed.
			if (instance.IsSealed)
				throw new InvalidOperationException( Shared.LocalizationManager.GetString("LE_InvalidOperation_Sealed") );
		}

		#endregion VerifyNotSealed (static)
	}
}
