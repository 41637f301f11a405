/*
 * Builds small reports and graphics with the Infragistics document API, publishes them in memory
 * to PDF, XPS or plain text, and checks the resulting bytes. Shared helpers create a sample
 * report, publish it into a byte array, inflate PDF content streams and pull out the first XPS
 * page, so each test only sets up its layout and states the markup it expects. The metafile tests
 * write WMF bytes by hand, and the RTF tests drive the reader through a callback that records the
 * font size of each character. Round-trip tests save a report, load it into a new one and compare
 * the published output of the two.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.Table;
using Infragistics.Documents.Report.Text;
using Xunit;
using G = Infragistics.Documents.Graphics;

namespace Tests.Documents
{
	public class DocumentsTests
	{
		// A section with a heading, a paragraph, a table (header and rows), an image and a quick image.
		static Report MakeReport(int rows)
		{
			Report report = new Report();
			ISection section = report.AddSection();
			IText heading = section.AddText();
			heading.Style = new Style(new G.Font("Arial", 18, G.FontStyle.Bold), G.Brushes.Black);
			heading.AddContent("Net worth summary");
			IText paragraph = section.AddText();
			paragraph.Style = new Style(new G.Font("Arial", 10), G.Brushes.Black);
			paragraph.AddContent("Balances of all accounts.");
			ITable table = section.AddTable();
			table.Header.AddCell().AddQuickText("Account");
			table.Header.AddCell().AddQuickText("Balance (USD)");
			// Rows are numbered from 1 and each balance is i * 100, so row 3 shows "Account 3" and
			// "300", which the PDF and XPS tests look for.
			for (int i = 1; i <= rows; i++)
			{
				ITableRow row = table.AddRow();
				row.AddCell().AddQuickText("Account " + i);
				row.AddCell().AddQuickText((i * 100).ToString());
			}
			// The plain image and the quick image use different bitmap sizes, 20x10 and 8x8.
			section.AddImage(new G.Image(new System.Drawing.Bitmap(20, 10)));
			section.AddQuickImage(new G.Image(new System.Drawing.Bitmap(8, 8)));
			return report;
		}

		static byte[] Publish(Report report, FileFormat format)
		{
			// ToArray copies the whole written buffer whatever the stream position is, so the
			// stream need not be rewound.
			MemoryStream stream = new MemoryStream();
			report.Publish(stream, format);
			return stream.ToArray();
		}

		static string Inflate(byte[] data, int start, int length)
		{
			// FlateDecode data carries a two-byte zlib header that DeflateStream does not accept,
			// so the reader starts two bytes in and the length shrinks to match. The single-byte
			// encoding turns each inflated byte into one char.
			using (DeflateStream inflate = new DeflateStream(new MemoryStream(data, start + 2, length - 2), CompressionMode.Decompress))
			using (StreamReader reader = new StreamReader(inflate, Encoding.GetEncoding(28591)))
				return reader.ReadToEnd();
		}

		[Fact]
		public void PdfHoldsThePageWithTextTableAndImage()
		{
			byte[] pdf = Publish(MakeReport(3), FileFormat.PDF);
			// A single-byte decoding keeps every char index equal to its byte offset, so the match
			// positions below can be used directly as offsets into the pdf array.
			string raw = Encoding.GetEncoding(28591).GetString(pdf);
			Assert.StartsWith("%PDF-1.4", raw);
			Assert.Contains("/Type /Page", raw);
			Assert.Contains("/Subtype /Image", raw);

			StringBuilder content = new StringBuilder();
			// Only streams whose dictionary ends with /FlateDecode are inflated. The stream data
			// starts right after the CRLF that follows the stream keyword.
			foreach (Match m in Regex.Matches(raw, "/FlateDecode\\s*>>\\s*stream\r\n"))
			{
				int start = m.Index + m.Length;
				int end = raw.IndexOf("\r\nendstream", start, StringComparison.Ordinal);
				// A stream that does not inflate as deflate data is skipped, so the text of the
				// other streams is still collected.
				try { content.Append(Inflate(pdf, start, end - start)); } catch (InvalidDataException) { }
			}
			string text = content.ToString();
			// Text is shown one word per Tj operator, so single words such as "summary" are
			// matched rather than the whole heading.
			Assert.Contains("(summary) Tj", text);
			Assert.Contains("(Balance) Tj", text);
			// PDF string literals escape parentheses with a backslash, so "(USD)" appears as
			// \(USD\) inside the outer delimiters.
			Assert.Contains("(\\(USD\\)) Tj", text);
			Assert.Contains("(300) Tj", text);
			// Do is the operator that paints an image XObject, so its presence shows the images
			// were drawn and not only listed as resources.
			Assert.Contains(" Do", text);
		}

		[Fact]
		public void PdfMeasuresTextWithTrueTypeFonts()
		{
			string raw = Encoding.GetEncoding(28591).GetString(Publish(MakeReport(1), FileFormat.PDF));
			Assert.Contains("/Subtype /TrueType", raw);
			// With TrueType fonts embedded, no standard Helvetica font may be referenced.
			Assert.DoesNotContain("/Helvetica", raw);
		}

		[Fact]
		public void XpsIsAPackageWithFixedDocumentAndPage()
		{
			byte[] xps = Publish(MakeReport(3), FileFormat.XPS);
			using (ZipArchive zip = new ZipArchive(new MemoryStream(xps)))
			{
				Assert.NotNull(zip.GetEntry("FixedDocumentSequence.fdseq"));
				Assert.NotNull(zip.GetEntry("Documents/1/FixedDocument.fdoc"));
				string page = new StreamReader(zip.GetEntry("Documents/1/Pages/1.fpage").Open()).ReadToEnd();
				Assert.Contains("UnicodeString=\"Net worth summary\"", page);
				Assert.Contains("UnicodeString=\"Account 3\"", page);
				Assert.Contains("ImageSource=", page);
			}
		}

		[Fact]
		public void PlainTextHoldsTheText()
		{
			string text = Encoding.UTF8.GetString(Publish(MakeReport(3), FileFormat.PlainText));
			Assert.Contains("Net worth summary", text);
			Assert.Contains("Balances of all accounts.", text);
		}

		[Fact]
		public void RichTextAfterAClosedFontTagTakesBackTheEarlierSize()
		{
			Report report = new Report();
			IText text = report.AddSection().AddText();
			text.Style = new Style(new G.Font("Arial", 10), G.Brushes.Black);
			text.AddRichContent("<font size=\"20\">Big</font> small");
			string page = XpsPage(report);
			// [^>]* keeps the size and the string inside one Glyphs element, so "Big" must be
			// drawn at 20 and "small" back at the style's 10.
			Assert.Matches("FontRenderingEmSize=\"20\"[^>]*UnicodeString=\"Big\"", page);
			Assert.Matches("FontRenderingEmSize=\"10\"[^>]*UnicodeString=\"small\"", page);
		}

		[Fact]
		public void PdfFillsWithAGradientAsAShadingPattern()
		{
			Report report = new Report();
			ICanvas canvas = report.AddSection().AddCanvas();
			canvas.Brush = new G.LinearGradientBrush(new G.Color(255, 0, 0), new G.Color(0, 0, 255), 0);
			canvas.DrawRectangle(10, 10, 200, 50, G.PaintMode.Fill);
			string raw = Encoding.GetEncoding(28591).GetString(Publish(report, FileFormat.PDF));
			// In PDF, PatternType 2 is a shading pattern and ShadingType 2 is an axial shading,
			// which is how the linear gradient fill is expected to appear.
			Assert.Contains("/PatternType 2", raw);
			Assert.Contains("/ShadingType 2", raw);
		}

		[Fact]
		public void LongTableBreaksAcrossPages()
		{
			Report report = MakeReport(150);
			// 150 rows must take at least three laid-out pages. The PDF page tree's /Count must
			// then fall between 3 and 9.
			Assert.True(report.Generate().Count >= 3);
			string raw = Encoding.GetEncoding(28591).GetString(Publish(MakeReport(150), FileFormat.PDF));
			Assert.Matches("/Count [3-9]", raw);
		}

		// The laid-out first page of the report as XPS, without the font parts' random names.
		static string XpsPage(Report report)
		{
			using (ZipArchive zip = new ZipArchive(new MemoryStream(Publish(report, FileFormat.XPS))))
			{
				string page = new StreamReader(zip.GetEntry("Documents/1/Pages/1.fpage").Open()).ReadToEnd();
				// Each font URI is cut back to the bare folder, so two publishes with the same
				// layout compare equal as strings, as the round-trip tests need.
				return Regex.Replace(page, "Fonts/[^\"]*", "Fonts/");
			}
		}

		[Fact]
		public void SavedReportLoadsBackWithTheSameTextAndTable()
		{
			Report saved = MakeReport(3);
			MemoryStream xml = new MemoryStream();
			saved.Save(xml);
			Report loaded = new Report();
			loaded.Load(new MemoryStream(xml.ToArray()));
			// The plain-text output of the loaded report must match the saved one exactly, and the
			// XPS page below must match as well.
			Assert.Equal(Encoding.UTF8.GetString(Publish(saved, FileFormat.PlainText)), Encoding.UTF8.GetString(Publish(loaded, FileFormat.PlainText)));
			string page = XpsPage(loaded);
			Assert.Contains("UnicodeString=\"Account 3\"", page);
			Assert.Equal(XpsPage(saved), page);
		}

		[Fact]
		public void SavedCanvasPolygonLoadsBackWithItsNegativeCoordinates()
		{
			Report saved = new Report();
			ICanvas canvas = saved.AddSection().AddCanvas();
			canvas.Height = new FixedHeight(100);
			((G.IGraphics)canvas).DrawPolygon(new G.Point[] { new G.Point(-10, 20), new G.Point(50, -5), new G.Point(60, 70) }, G.PaintMode.Fill);
			MemoryStream xml = new MemoryStream();
			saved.Save(xml);
			Report loaded = new Report();
			loaded.Load(new MemoryStream(xml.ToArray()));
			Assert.Equal(XpsPage(saved), XpsPage(loaded));
		}

		[Fact]
		public void KeepSolidTableWithARowTallerThanAPageKeepsTheRowsAfterIt()
		{
			Report report = new Report();
			ISection section = report.AddSection();
			section.AddText().AddContent("Before the table");
			ITable table = section.AddTable();
			table.KeepSolid = true;
			// The image row is taller than a page, so a solid table cannot fit on one page; the
			// following row must still be laid out somewhere.
			table.AddRow().AddCell().AddQuickImage(new G.Image(new System.Drawing.Bitmap(20, 1400)));
			table.AddRow().AddCell().AddQuickText("After the tall row");
			using (ZipArchive zip = new ZipArchive(new MemoryStream(Publish(report, FileFormat.XPS))))
			{
				// All .fpage entries are concatenated, so the text is found whichever page it
				// lands on.
				string pages = "";
				foreach (ZipArchiveEntry entry in zip.Entries)
					if (entry.FullName.EndsWith(".fpage"))
						pages += new StreamReader(entry.Open()).ReadToEnd();
				Assert.Contains("UnicodeString=\"After the tall row\"", pages);
			}
		}

		[Fact]
		public void ContentsInAFixedHeightContainerListEveryHeading()
		{
			Report report = new Report();
			ISection section = report.AddSection();
			IContainer container = section.AddContainer("contents");
			container.Height = new FixedHeight(30);
			container.AddTOC().AddLevel();
			for (int i = 1; i <= 4; i++)
			{
				IText heading = section.AddText();
				heading.Heading = TextHeading.H1;
				heading.AddContent("Chapter" + i);
			}
			string page = XpsPage(report);
			for (int i = 1; i <= 4; i++)
				Assert.Equal(2, Regex.Matches(page, "UnicodeString=\"Chapter" + i + "\"").Count);
		}

		[Fact]
		public void CanvasMarginsTakeTheirSpaceOnce()
		{
			Report report = new Report();
			ISection section = report.AddSection();
			ICanvas canvas = section.AddCanvas();
			canvas.Height = new FixedHeight(100);
			canvas.Margins = new Margins(20);
			canvas.DrawRectangle(0, 0, 10, 10, G.PaintMode.Fill);
			section.AddText().AddContent("After the canvas");
			string page = XpsPage(report);
			// 20 above, 100 of canvas and 20 below: the text starts at 140.
			Assert.Contains("<Canvas Clip=\"M 20, 20 L 592, 20 592, 120 20, 120 Z\">", page);
			Assert.Contains("<Canvas Clip=\"M 0, 140 L 612, 140", page);
		}

		[Fact]
		public void MetafileRecordsAfterARestoreWithNothingSavedAreDrawn()
		{
			MemoryStream wmf = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(wmf);
			// Placeable header: key, handle, box 0,0,1000,1000, 1000 units per inch, reserved, checksum.
			writer.Write(0x9AC6CDD7u); writer.Write((short)0);
			// The bounding box is written as left, top, right, bottom, followed by the units per
			// inch.
			writer.Write((short)0); writer.Write((short)0); writer.Write((short)1000); writer.Write((short)1000);
			writer.Write((short)1000); writer.Write(0); writer.Write((short)0);
			// Standard header: type, header size, version, size, objects, largest record, unused.
			writer.Write((short)1); writer.Write((short)9); writer.Write((short)0x300);
			writer.Write(20); writer.Write((short)0); writer.Write(7); writer.Write((short)0);
			// RestoreDC(-1) with no saved state, then Rectangle(100, 100, 900, 900) and the end record.
			writer.Write(4); writer.Write((short)0x127); writer.Write((short)-1);
			// WMF stores parameters in reverse, so Rectangle(100, 100, 900, 900) is written
			// bottom, right, top, left.
			writer.Write(7); writer.Write((short)0x41b); writer.Write((short)900); writer.Write((short)900); writer.Write((short)100); writer.Write((short)100);
			writer.Write(3); writer.Write((short)0);
			writer.Flush();
			Report report = new Report();
			report.AddSection().AddMetafile(new G.Metafile(wmf));
			// At 1000 units per inch, 100 units is 0.1 inch, or 7.2 points, and 900 units is 64.8
			// points, so the rectangle must be drawn even though the restore before it had nothing
			// to restore.
			Assert.Contains("Data=\"M 7.2, 7.2 L 64.8, 7.2 64.8, 64.8 7.2, 64.8 Z\"", XpsPage(report));
		}

		[Fact]
		public void HorizontalBrickHatchTilesEightByEight()
		{
			Report report = new Report();
			ICanvas canvas = report.AddSection().AddCanvas();
			canvas.Brush = new G.HatchBrush(G.HatchStyle.HorizontalBrick, new G.Color(0, 0, 0), new G.Color(255, 255, 255));
			canvas.DrawRectangle(10, 10, 200, 50, G.PaintMode.Fill);
			// The hatch is expected as a tile brush whose viewbox is one 8 by 8 pattern cell.
			Assert.Contains("Viewbox=\"0, 0, 8, 8\"", XpsPage(report));
		}

		[Fact]
		public void MetafileTextWithBaselineAlignmentSitsOnItsPoint()
		{
			MemoryStream wmf = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(wmf);
			// Placeable header: key, handle, box 0,0,1000,1000, 1000 units per inch, reserved, checksum.
			writer.Write(0x9AC6CDD7u); writer.Write((short)0);
			writer.Write((short)0); writer.Write((short)0); writer.Write((short)1000); writer.Write((short)1000);
			writer.Write((short)1000); writer.Write(0); writer.Write((short)0);
			// Standard header: type, header size, version, size, objects, largest record, unused.
			writer.Write((short)1); writer.Write((short)9); writer.Write((short)0x300);
			writer.Write(23); writer.Write((short)0); writer.Write(7); writer.Write((short)0);
			// SetTextAlign(TA_BASELINE), TextOut("Hi") at 100, 500 and the end record.
			writer.Write(4); writer.Write((short)0x12e); writer.Write((short)24);
			// TextOut's 7 words are the header, the character count, "Hi" packed into one word,
			// then y and x, which are written in reverse order as 500 and 100.
			writer.Write(7); writer.Write((short)0x521); writer.Write((short)2); writer.Write(Encoding.ASCII.GetBytes("Hi")); writer.Write((short)500); writer.Write((short)100);
			writer.Write(3); writer.Write((short)0);
			writer.Flush();
			Report report = new Report();
			report.AddSection().AddMetafile(new G.Metafile(wmf));
			// 500 of 1000 units per inch is 36 points down, where the baseline belongs.
			Assert.Matches("OriginY=\"36\"[^>]*UnicodeString=\"Hi\"", XpsPage(report));
		}

		// Each character of the text with the font size in effect for it.
		class SizeCallback : Infragistics.Documents.RTF.ICallback
		{
			/// <summary>
			/// Must be set before Read, because OnChar reads the reader's current state while the
			/// reader is still running.
			/// </summary>
			public Infragistics.Documents.RTF.Reader Reader;
			public StringBuilder Sizes = new StringBuilder();
			public void OnStart() { }
			public void OnEnd() { }
			/// <summary>
			/// Each character is appended followed by its font size and a space, so "\fs40 a"
			/// yields "a40 ".
			/// </summary>
			public void OnChar(char ch) { Sizes.Append(ch).Append(Reader.State.Character.FontSize).Append(' '); }
			public void OnKeyword(Infragistics.Documents.RTF.Keyword keyword) { }
			public void OnImage(G.Image image, int width, int height) { }
			public void OnInfo(Infragistics.Documents.RTF.Info info) { }
		}

		static string RtfSizes(string rtf)
		{
			SizeCallback callback = new SizeCallback();
			callback.Reader = new Infragistics.Documents.RTF.Reader(new MemoryStream(Encoding.ASCII.GetBytes(rtf)), callback);
			callback.Reader.Read();
			return callback.Sizes.ToString();
		}

		[Fact]
		public void RtfReadersOnTwoThreadsKeepTheirOwnFontSizes()
		{
			StringBuilder small = new StringBuilder("{\\rtf1 "), large = new StringBuilder("{\\rtf1 ");
			for (int i = 0; i < 20000; i++)
			{
				small.Append("\\fs20 a");
				large.Append("\\fs40 b");
			}
			string smallText = small.Append("}").ToString(), largeText = large.Append("}").ToString();
			// Baselines come from single-threaded reads. Each run then compares reads on two
			// threads against them, so a font size that leaks from one reader into the other shows
			// up as a mismatch.
			string smallSizes = RtfSizes(smallText), largeSizes = RtfSizes(largeText);
			for (int run = 0; run < 5; run++)
			{
				Task<string> first = Task.Run(() => RtfSizes(smallText));
				Task<string> second = Task.Run(() => RtfSizes(largeText));
				Assert.Equal(smallSizes, first.Result);
				Assert.Equal(largeSizes, second.Result);
			}
		}

		[Fact]
		public void RtfFontSizeWithoutANumberIsNotTakenFromAnEarlierDocument()
		{
			Assert.Equal("a40 ", RtfSizes("{\\rtf1 \\fs40 a}"));
			// A bare \fs gives -1, not the 40 left over from the document read just before it.
			Assert.Equal("b-1 ", RtfSizes("{\\rtf1 \\fs b}"));
		}

		[Fact]
		public void PathFromANativePathWithMarkersAndAnEllipseEndsClosed()
		{
			System.Drawing.Drawing2D.GraphicsPath native = new System.Drawing.Drawing2D.GraphicsPath();
			native.AddLine(0, 0, 10, 10);
			native.SetMarkers();
			native.AddLine(20, 20, 30, 10);
			native.AddEllipse(0, 0, 50, 30);
			// The path is built on another task and given five seconds, so a build that never
			// finishes fails the test instead of hanging it.
			Task<G.Path> build = Task.Run(() => new G.Path(native));
			Assert.True(build.Wait(5000), "the path is still being built");
			byte[] types = build.Result.ToNative().PathTypes;
			// The last point type must carry the CloseSubpath flag, so the closing ellipse figure
			// is still closed after the conversion back to a native path.
			Assert.Equal((byte)System.Drawing.Drawing2D.PathPointType.CloseSubpath, (byte)(types[types.Length - 1] & (byte)System.Drawing.Drawing2D.PathPointType.CloseSubpath));
		}
	}
}
