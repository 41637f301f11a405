/*
 * Describes one index entry. The path, caption and level are fixed when the entry is built. The
 * target collection starts empty, and callers can add to it through Targets.
 */
using System;
using Infragistics.Documents.Report.Targets;

namespace Infragistics.Documents.Report.Index
{
	internal class Entry
	{
		string _path;
		string _caption;
		int _level;
		ReportTargetCollection _targets;

		public Entry(string path, string caption, int level)
		{
			_path = path;
			_caption = caption;
			_level = level;
			_targets = new ReportTargetCollection();
		}

		public string Caption
		{
			get { return _caption; }
		}

		public int Level
		{
			get { return _level; }
		}

		public string Path
		{
			get { return _path; }
		}

		public ReportTargetCollection Targets
		{
			get { return _targets; }
		}
	}
}
