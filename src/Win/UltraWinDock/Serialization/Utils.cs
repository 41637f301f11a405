namespace Infragistics.Win.UltraWinDock.Serialization
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// The shared serialization helpers under the name NavigatorSettings uses (inside this
	/// part's namespace, "Serialization" is this namespace, so they are reached through here).
	/// </summary>
	internal static class Utils
	{
		internal static void SerializeProperty(SerializationInfo info, string name, object value)
		{
			Infragistics.Shared.Serialization.Utils.SerializeProperty(info, name, value);
		}

		internal static object DeserializeProperty(SerializationEntry entry, Type type, object defaultValue)
		{
			return Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, type, defaultValue);
		}
	}
}
