/*
 * Stores one chart's display options (line widths, symbols, colors and value range) and keeps them
 * in one of five application settings, chosen by a key that ignores letter case. SerializeThis
 * binary-serializes the whole object, encodes it as Base64 and saves it. LoadInstance reads the
 * matching setting and deserializes it through a nested binder that resolves only a fixed list of
 * type names. Any failure is swallowed, so saving does nothing and loading returns null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Infragistics.UltraChart.Shared.Styles;

namespace NWApp
{
    /// <summary>
    /// The attribute is required because BinaryFormatter serializes this object directly, including
    /// every public field.
    /// </summary>
    [Serializable]
    public class ChartSettings
    {
        /// <summary>
        /// The array fields each start with three entries; deserialization restores whatever
        /// lengths were saved.
        /// </summary>
        public int[] LineWidth = new int[] { 4, 4, 4 };
        public ChartRangeEnum Range = ChartRangeEnum.MAX;
        public bool IsLinear = true;
        public SymbolIcon[] SymbolIcon = new SymbolIcon[3] { Infragistics.UltraChart.Shared.Styles.SymbolIcon.Circle, Infragistics.UltraChart.Shared.Styles.SymbolIcon.Circle, Infragistics.UltraChart.Shared.Styles.SymbolIcon.Circle };
        public SymbolIconSize[] SymbolSize = new SymbolIconSize[3] { SymbolIconSize.Auto, SymbolIconSize.Auto, SymbolIconSize.Auto };
        public Color[] LineColor = new Color[3] { Color.Blue, Color.Gray, Color.Red };
        public bool AutoRange = true;
        /// <summary>
        /// RangeFrom defaults to 0, so the default manual range is 0 to 999999.
        /// </summary>
        public double RangeFrom;
        public double RangeTo = 999999;

        public void SerializeThis(string keyName)
        {
            try
            {
                BinaryFormatter binFormat = new BinaryFormatter();
                MemoryStream memStream = new MemoryStream();

                try
                {
                    binFormat.Serialize(memStream, this);
                    byte[] byteSerializedData = memStream.ToArray();
                    // Base64 turns the serialized bytes into text that a string setting can hold.
                    string str = Convert.ToBase64String(byteSerializedData);

                    // Comparing upper-cased keys makes matching case-insensitive, so "chart_all"
                    // selects Chart_All. A null key throws here, and the outer catch discards it.
                    if (keyName.ToUpper().Equals("CHART_ALL"))
                    {
                        Properties.Settings.Default.Chart_All = str;
                    }
                    else if (keyName.ToUpper().Equals("CHART_HISTORY"))
                    {
                        Properties.Settings.Default.Chart_History = str;
                    }
                    else if (keyName.ToUpper().Equals("CHART_TYPE"))
                    {
                        Properties.Settings.Default.Chart_Type = str;
                    }
                    else if (keyName.ToUpper().Equals("CHART_REPORT"))
                    {
                        Properties.Settings.Default.Chart_Report = str;
                    }
                    else if (keyName.ToUpper().Equals("CHART_ACCHISTORY"))
                    {
                        Properties.Settings.Default.Chart_AccHistory = str;
                    }

                    // Save runs even when no key matched, in which case no setting was changed.
                    Properties.Settings.Default.Save();
                }
                finally
                {
                    // The stream is closed whether or not serialization succeeded.
                    memStream.Close();
                }
            }
            catch { }
        }

        public static ChartSettings LoadInstance(string keyName)
        {
            try
            {
                string str = "";
                if (keyName.ToUpper().Equals("CHART_ALL"))
                {
                    str = Properties.Settings.Default.Chart_All;
                }
                else if (keyName.ToUpper().Equals("CHART_HISTORY"))
                {
                    str = Properties.Settings.Default.Chart_History;
                }
                else if (keyName.ToUpper().Equals("CHART_TYPE"))
                {
                    str = Properties.Settings.Default.Chart_Type;
                }
                else if (keyName.ToUpper().Equals("CHART_REPORT"))
                {
                    str = Properties.Settings.Default.Chart_Report;
                }
                else if (keyName.ToUpper().Equals("CHART_ACCHISTORY"))
                {
                    str = Properties.Settings.Default.Chart_AccHistory;
                }

                // A null or empty setting, including one from an unrecognised key, skips
                // deserialization and ends in null.
                if (!string.IsNullOrEmpty(str))
                {
                    byte[] byteSerializedData = Convert.FromBase64String(str);
                    BinaryFormatter binFormat = new BinaryFormatter();
                    // The binder makes deserialization throw on any type name outside its list,
                    // and the outer catch turns that into null.
                    binFormat.Binder = new ChartSettingsBinder();
                    MemoryStream memStream = new MemoryStream(byteSerializedData);

                    try
                    {
                        // The as cast yields null for a root object of another type, which falls
                        // through to return null.
                        ChartSettings o = binFormat.Deserialize(memStream) as ChartSettings;
                        if (o != null)
                        {                            
                            return o;
                        }
                    }
                    finally
                    {
                        memStream.Close();
                    }
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Resolves serialized type names against a fixed table and ignores the assembly name
        /// entirely.
        /// </summary>
        private sealed class ChartSettingsBinder : SerializationBinder
        {
            private static readonly Dictionary<string, Type> allowedTypes = CreateAllowedTypes();

            private static Dictionary<string, Type> CreateAllowedTypes()
            {
                Dictionary<string, Type> types = new Dictionary<string, Type>();
                // Keys are full type names, matched exactly against the type names read from the
                // stream, for example "System.Drawing.Color".
                types[typeof(ChartSettings).FullName] = typeof(ChartSettings);
                types[typeof(ChartRangeEnum).FullName] = typeof(ChartRangeEnum);
                types[typeof(SymbolIcon).FullName] = typeof(SymbolIcon);
                types[typeof(SymbolIconSize).FullName] = typeof(SymbolIconSize);
                types[typeof(Color).FullName] = typeof(Color);
                return types;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                string name = typeName ?? "";
                int rank = 0;
                // Trailing "[]" pairs are stripped and counted. For "System.Drawing.Color[]" the
                // name becomes "System.Drawing.Color" with rank 1. Multi-dimensional names such as
                // "[,]" are left unstripped, so they fail the lookup.
                while (name.EndsWith("[]"))
                {
                    name = name.Substring(0, name.Length - 2);
                    rank++;
                }

                Type type;
                if (!allowedTypes.TryGetValue(name, out type))
                {
                    // Throwing aborts the whole deserialization rather than skipping the member.
                    throw new SerializationException("Type not allowed: " + typeName);
                }

                for (int i = 0; i < rank; i++)
                {
                    // Each counted pair wraps one array level, so a rank of 2 rebuilds a jagged
                    // Color[][].
                    type = type.MakeArrayType();
                }
                return type;
            }
        }
        
    }
}
