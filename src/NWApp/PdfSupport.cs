/*
 * Bridges GDI+ images and system fonts to PDFsharp. PdfImages re-encodes a System.Drawing image as
 * PNG in a memory stream and hands that stream to XImage. PdfFontResolver, installed globally by
 * Setup, maps a requested family and style to a .ttf path using a one-time scan of the system and
 * user font folders. PDFsharp later passes that path to GetFont to read the font's bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace NWApp
{
    /// <summary>
    /// PDFsharp 6 takes images from streams only: a GDI+ image is handed over as PNG.
    /// </summary>
    internal static class PdfImages
    {
        public static XImage FromGdiPlusImage(Image image)
        {
            MemoryStream stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            // Rewinds after writing; otherwise XImage would start reading at the end of the
            // stream.
            stream.Position = 0;
            return XImage.FromStream(stream);
        }
    }

    /// <summary>
    /// Finds the report's fonts among this machine's TrueType files: the family's own file when
    /// there is one, else a similar sans-serif family, else any sans-serif face found.
    /// </summary>
    internal class PdfFontResolver : IFontResolver
    {
        private static readonly object sync = new object();
        /// <summary>
        /// Maps a lower-case file name without extension to its full path; built on the first Files
        /// call and kept for the rest of the process.
        /// </summary>
        private static Dictionary<string, string> files;

        /// <summary>
        /// Fallback chains tried in order, with the family itself first; lookups ignore case. A
        /// family not listed here gets its own name followed by DejaVu Sans, Liberation Sans and
        /// Arial.
        /// </summary>
        private static readonly Dictionary<string, string[]> similar = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "Verdana", new string[] { "Verdana", "DejaVu Sans", "Liberation Sans", "Arial" } },
            { "Helvetica", new string[] { "Helvetica", "Arial", "Liberation Sans", "DejaVu Sans" } },
            { "Arial", new string[] { "Arial", "Liberation Sans", "DejaVu Sans" } },
        };

        /// <summary>
        /// Installs the resolver once, before the first font is made.
        /// </summary>
        public static void Setup()
        {
            lock (sync)
            {
                // Installs only when no resolver is set, so a resolver placed earlier is kept.
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new PdfFontResolver();
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string[] families;
            if (!similar.TryGetValue(familyName, out families))
                families = new string[] { familyName, "DejaVu Sans", "Liberation Sans", "Arial" };

            // For each family, a file made for the requested style wins. Failing that, the
            // family's regular file is used with the bold and italic flags, so PDFsharp simulates
            // the style. Example: Verdana bold with no Verdana files moves on to DejaVu Sans,
            // whose key dejavusans-bold matches DejaVuSans-Bold.ttf.
            foreach (string family in families)
            {
                string file = Find(family, isBold, isItalic);
                if (file != null)
                    return new FontResolverInfo(file);
                file = Find(family, false, false);
                if (file != null)
                    return new FontResolverInfo(file, isBold, isItalic);
            }
            // Last resort: the first file the dictionary yields, with a simulated style; null only
            // when no .ttf was found at all.
            foreach (string file in Files().Values)
                return new FontResolverInfo(file, isBold, isItalic);
            return null;
        }

        public byte[] GetFont(string faceName)
        {
            // faceName is the file path that ResolveTypeface passed to FontResolverInfo.
            return File.ReadAllBytes(faceName);
        }

        private static string Find(string family, bool bold, bool italic)
        {
            // Spaces are dropped and the case lowered to match the keys, so "DejaVu Sans" becomes
            // dejavusans.
            string baseName = family.Replace(" ", "").ToLowerInvariant();
            List<string> names = new List<string>();
            // Candidates are tried in the listed order; for Verdana bold italic these are
            // verdanaz, verdana-bolditalic, verdana-boldoblique, then verdanabi.
            if (bold && italic)
                names.AddRange(new string[] { baseName + "z", baseName + "-bolditalic", baseName + "-boldoblique", baseName + "bi" });
            else if (bold)
                names.AddRange(new string[] { baseName + "bd", baseName + "b", baseName + "-bold" });
            else if (italic)
                names.AddRange(new string[] { baseName + "i", baseName + "-italic", baseName + "-oblique" });
            else
                names.AddRange(new string[] { baseName, baseName + "-regular", baseName + "-book" });

            Dictionary<string, string> all = Files();
            foreach (string name in names)
            {
                string file;
                if (all.TryGetValue(name, out file))
                    return file;
            }
            return null;
        }

        /// <summary>
        /// The TrueType files of the system and user font folders, by lower-case file name.
        /// </summary>
        private static Dictionary<string, string> Files()
        {
            lock (sync)
            {
                // The scan runs once; later calls return the cached map.
                if (files != null)
                    return files;
                files = new Dictionary<string, string>();
                string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                string[] dirs = {
                    Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
                    "/usr/share/fonts", "/usr/local/share/fonts", "/Library/Fonts", "/System/Library/Fonts",
                    Path.Combine(home, ".fonts"), Path.Combine(home, ".local/share/fonts") };
                foreach (string dir in dirs)
                {
                    // Folders that do not exist, and paths the platform reports as empty, are
                    // skipped.
                    if (String.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                        continue;
                    // A folder whose scan throws adds nothing; the other folders are still read.
                    try
                    {
                        foreach (string file in Directory.GetFiles(dir, "*.ttf", SearchOption.AllDirectories))
                        {
                            string key = Path.GetFileNameWithoutExtension(file).ToLowerInvariant();
                            // The first path found for a name wins, so the system Fonts folder
                            // takes precedence over the folders listed after it.
                            if (!files.ContainsKey(key))
                                files[key] = file;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return files;
            }
        }
    }
}
