namespace Infragistics.Win.UltraWinChart.WinChartHelper
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Supports serializing presets.
	/// </summary>
	[ComVisible(true)]
	public interface ISupportPresetSerialization
	{
		/// <summary>
		/// The document used to filter the serialized preset.
		/// </summary>
		System.Xml.XmlDocument FilterDocument { get; }
	}

	/// <summary>
	/// The kind of preset.
	/// </summary>
	[Flags]
	[ComVisible(true)]
	public enum PresetType
	{
		/// <summary>
		/// Appearance settings.
		/// </summary>
		Appearance = 1,
		/// <summary>
		/// Behavior settings.
		/// </summary>
		Behavior = 2,
		/// <summary>
		/// All settings.
		/// </summary>
		All = -1,
	}
}
