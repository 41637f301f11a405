/*
 * Turns an external link part's URI into a local file path exposed by FullPath. Absolute URIs are
 * unescaped as they are; relative ones get a root from the loading path or the current directory,
 * are parsed again and then unescaped.
 */
using System;
using System.IO;

namespace Infragistics.Excel.Serialization.Excel2007
{
	internal class ExternalLinkPartInfo
	{
		#region Member Variables

		private string fullPartPath;

		#endregion // Member Variables

		#region Constructor

		public ExternalLinkPartInfo(Uri partPath, string loadingPath)
		{
			if (partPath.IsAbsoluteUri)
				fullPartPath = Uri.UnescapeDataString(partPath.LocalPath);
			else
			{
				string root = string.Empty;
				string relativePath = partPath.OriginalString;
				// A leading slash means the path is rooted, so only the drive root of the loading
				// path, or of the current directory, is kept.
				if (relativePath.StartsWith("/"))
				{
					if (loadingPath == null)
					{
						try
						{
							root = Path.GetPathRoot(Environment.CurrentDirectory);
						}
						catch
						{
							root = @"C:";
						}
					}
					else
						root = Path.GetPathRoot(loadingPath);
				}
				else
				{
					if (loadingPath != null)
						root = loadingPath;
					else
						root = string.Empty;
				}

				if (!root.EndsWith(@"\"))
					root = root + @"\";

				Uri newPath;
				// If the combined string does not parse, FullPath stays null.
				if (Uri.TryCreate(string.Format("{0}{1}", root, relativePath), UriKind.RelativeOrAbsolute, out newPath))
					fullPartPath = Uri.UnescapeDataString(newPath.LocalPath);
			}
		}

		#endregion // Constructor

		#region Properties

		#region FullPath

		public string FullPath
		{
			get { return fullPartPath; }
		}

		#endregion // FullPath

		#endregion // Properties
	}
}
