/*
 * Holds hidden and locked protection flags, reports whether both are at their defaults, and
 * compares two instances by value.
 */
using System;

namespace Infragistics.Excel.Serialization.Excel2007
{
	internal class ProtectionInfo
	{
		internal const bool DEFAULT_HIDDEN	= false;
		internal const bool DEFAULT_LOCKED	= true;

		/// <summary>
		/// Starts false to match DEFAULT_HIDDEN, while locked starts true from DEFAULT_LOCKED, so a
		/// new instance is default.
		/// </summary>
		bool hidden;
		bool locked = DEFAULT_LOCKED;

		#region Properties

		#region Public Properties

		#region Hidden

		public bool Hidden
		{
			get { return this.hidden; }
			set { this.hidden = value; }
		}

		#endregion Hidden

		#region Locked

		public bool Locked
		{
			get { return this.locked; }
			set { this.locked = value; }
		}

		#endregion Locked

		#region IsDefault

		/// <summary>
		/// True only when the flags are not hidden and locked, the same pair as the two constants.
		/// </summary>
		public bool IsDefault
		{
			get { return !this.hidden && this.locked; }
		}

		#endregion IsDefault

		#endregion Public Properties

		#endregion Properties

		#region Methods

		#region Internal Methods

		#region HasSameData

		/// <summary>
		/// Two nulls match and one null does not; otherwise both flags must be equal.
		/// </summary>
		internal static bool HasSameData(ProtectionInfo prot1, ProtectionInfo prot2)
		{
			if (Object.ReferenceEquals(prot1, null) && Object.ReferenceEquals(prot2, null))
				return true;
			if (Object.ReferenceEquals(prot1, null) || Object.ReferenceEquals(prot2, null))
				return false;

			if (prot1.hidden != prot2.hidden)
				return false;
			if (prot1.locked != prot2.locked)
				return false;

			return true;
		}

		#endregion HasSameData

		#endregion Internal Methods

		#endregion Methods
	}
}
