namespace Infragistics.Win.UltraWinChart
{
	using System;

	/// <summary>
	/// Says how a property of a chart object is persisted in markup.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	[System.Runtime.InteropServices.ComVisible(true)]
	internal sealed class PersistenceModeAttribute : Attribute
	{
		private PersistenceMode mode;

		/// <summary>
		/// Creates the attribute for the given mode.
		/// </summary>
		internal PersistenceModeAttribute(PersistenceMode mode)
		{
			this.mode = mode;
		}

		/// <summary>
		/// How the property is persisted.
		/// </summary>
		internal PersistenceMode Mode
		{
			get { return this.mode; }
		}
	}
}
