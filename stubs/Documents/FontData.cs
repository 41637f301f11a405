// Stands in for the Windows API the font reader uses to get a font's bytes (GDI GetFontData on
// the selected font). Here the TrueType font file that fontconfig names for the family and style is read.
using System;
using System.Diagnostics;
using System.IO;

namespace Infragistics.Documents.TTF
{
	internal partial class Font
	{
		/// <summary>
		/// The bytes of the TrueType font file fontconfig picks for the font's family and style
		/// (fc-match -f '%{file}' family:style=...:fontformat=TrueType), or null when there is none
		/// or it is a font collection or not TrueType.
		/// </summary>
		private static MemoryStream GetDataUnsafe(System.Drawing.Font font)
		{
			string style = font.Bold && font.Italic ? "Bold Italic" : font.Bold ? "Bold" : font.Italic ? "Italic" : "Regular";
			string pattern = font.FontFamily.Name.Replace(":", "\\:").Replace("-", "\\-") + ":style=" + style + ":fontformat=TrueType";
			string file = null;
			try
			{
				ProcessStartInfo start = new ProcessStartInfo("fc-match", "-f \"%{file}\" \"" + pattern.Replace("\"", "") + "\"");
				start.UseShellExecute = false;
				start.RedirectStandardOutput = true;
				start.CreateNoWindow = true;
				using (Process process = Process.Start(start))
				{
					file = process.StandardOutput.ReadToEnd().Trim();
					process.WaitForExit();
				}
			}
			catch (System.ComponentModel.Win32Exception)
			{
				return null;
			}

			if (string.IsNullOrEmpty(file) || !File.Exists(file))
				return null;

			byte[] data = File.ReadAllBytes(file);
			// Only plain TrueType outlines (version 0x00010000 or 'true') can be read and embedded.
			if (data.Length < 12 || !((data[0] == 0 && data[1] == 1 && data[2] == 0 && data[3] == 0) || (data[0] == 't' && data[1] == 'r' && data[2] == 'u' && data[3] == 'e')))
				return null;
			return new MemoryStream(data);
		}
	}

	/// <summary>
	/// Stands in for the Windows native-methods type whose assembly carries the fallback font
	/// resources; no such resources are shipped, so the lookup finds none.
	/// </summary>
	internal static class NativeWindowMethods
	{
	}
}
