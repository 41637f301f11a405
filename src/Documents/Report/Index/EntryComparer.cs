/*
 * Orders index entries by their paths, one character at a time. Only the first character is
 * compared without regard to case. When one path is a prefix of the other, the shorter path sorts
 * first.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Index
{
	internal class EntryComparer : IComparer<Entry>
	{
		public int Compare(Entry a, Entry b)
		{
			int i = 0;
			int length1 = a.Path.Length;
			int length2 = b.Path.Length;

			for (; i < length1 && i < length2 ; ++i)
			{
				char ch1 = a.Path[i];
				char ch2 = b.Path[i];

				if (i == 0)
				{
					ch1 = char.ToUpper(ch1);
					ch2 = char.ToUpper(ch2);
				}

				if (ch1 != ch2)
				{
					// A colon sorts below every other character, so "a:b" comes before "ab",
					// because ':' is compared with 'b' and wins.
					if (((ch1 < ch2) && (ch2 != ':')) || (ch1 == ':'))
						return -1;

					return 1;
				}
			}

			if (length1 == length2)
				return 0;

			if (length1 < length2)
				return -1;

			return 1;
		} //Compare
	}
}
