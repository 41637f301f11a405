using System;
using System.IO;
using System.Xml;
using Infragistics.UltraChart.Resources;

namespace Infragistics.Win.UltraWinChart.WinChartHelper
{
	/// <summary>
	/// Saves and loads chart presets. A preset is the chart's XML layout wrapped in an
	/// UltraChartPreset element that carries its name, description and type.
	/// </summary>
	internal static class Serializer
	{
		private const string PresetElement = "UltraChartPreset";

		internal static void SavePreset(UltraChart chart, string filePath, string name, string desc, PresetType presetType)
		{
			using (StreamWriter writer = File.CreateText(filePath))
				SavePreset(chart, writer, name, desc, presetType);
		}

		internal static void SavePreset(UltraChart chart, Stream stream, string name, string desc, PresetType presetType)
		{
			StreamWriter writer = new StreamWriter(stream);
			SavePreset(chart, writer, name, desc, presetType);
			writer.Flush();
		}

		internal static void SavePreset(UltraChart chart, TextWriter textWriter, string name, string desc, PresetType presetType)
		{
			XmlTextWriter xmlW = new XmlTextWriter(textWriter);
			xmlW.Formatting = Formatting.Indented;
			xmlW.WriteStartElement(PresetElement);
			xmlW.WriteAttributeString("Name", name ?? "");
			xmlW.WriteAttributeString("Description", desc ?? "");
			xmlW.WriteAttributeString("Type", presetType.ToString());
			XmlPersist.Persist(chart, xmlW);
			xmlW.WriteEndElement();
			xmlW.Flush();
		}

		/// <summary>
		/// Loads a preset. With <paramref name="reset"/> the chart's appearance is first put back
		/// to its defaults, so settings the preset leaves out do not survive.
		/// </summary>
		internal static void LoadPreset(UltraChart chart, string filePath, bool reset)
		{
			using (StreamReader reader = File.OpenText(filePath))
				LoadPreset(chart, reader, reset);
		}

		internal static void LoadPreset(UltraChart chart, Stream stream, bool reset)
		{
			LoadPreset(chart, new StreamReader(stream), reset);
		}

		internal static void LoadPreset(UltraChart chart, TextReader reader, bool reset)
		{
			if (reset)
				chart.ResetAppearance();
			XmlPersist.UnPersist(chart, reader);
		}
	}
}
