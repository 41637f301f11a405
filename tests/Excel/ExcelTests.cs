/*
 * Tests Infragistics.Excel workbooks: saving to xls and xlsx and loading back, formula evaluation
 * and its error values, date arithmetic, shape bounds and load failures. A shared builder fills
 * two worksheets, and the loaded copy is checked against those values. SaveAndLoad goes through a
 * temporary file that is deleted whether saving or loading succeeds or throws. Internal serializer
 * and calc-engine types with no public entry point are reached by reflection with nonpublic
 * members, so those tests depend on the type and member names they look up.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.CalcEngine;
using Xunit;

namespace Tests.Excel
{
	public class ExcelTests
	{
		// Two worksheets: text, numbers, a date, a merged region, =SUM of a range and an IF.
		private static Workbook CreateWorkbook( WorkbookFormat format )
		{
			Workbook workbook = new Workbook( format );
			Worksheet data = workbook.Worksheets.Add( "Data" );
			data.Rows[ 0 ].Cells[ 0 ].Value = "Name";
			data.Rows[ 1 ].Cells[ 0 ].Value = "Alpha";
			data.Rows[ 1 ].Cells[ 1 ].Value = 10.5;
			data.Rows[ 2 ].Cells[ 1 ].Value = 20;
			data.Rows[ 3 ].Cells[ 1 ].Value = 30.25;
			// B2:B4 holds 10.5, 20 and 30.25, so the SUM is 60.75. The IF in B6 then compares
			// 60.75 with 50 and gives "yes".
			data.Rows[ 4 ].Cells[ 1 ].ApplyFormula( "=SUM(B2:B4)" );
			data.Rows[ 5 ].Cells[ 1 ].ApplyFormula( "=IF(B5>50,\"yes\",\"no\")" );
			data.Rows[ 6 ].Cells[ 0 ].Value = new DateTime( 2024, 3, 15 );
			data.Rows[ 7 ].Cells[ 0 ].Value = "merged";
			// The region covers row 7, columns 0 through 2; the loaded copy is checked for
			// LastColumn 2 and for the merged value.
			data.MergedCellsRegions.Add( 7, 0, 7, 2 );
			Worksheet second = workbook.Worksheets.Add( "Second" );
			second.Rows[ 0 ].Cells[ 0 ].Value = 42;
			return workbook;
		}

		private static Workbook SaveAndLoad( Workbook workbook, string extension )
		{
			// A GUID-based name keeps concurrent tests from sharing a file, and the extension sets
			// the format the file is saved as and loaded from.
			string path = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString( "N" ) + extension );
			try
			{
				workbook.Save( path );
				return Workbook.Load( path );
			}
			finally
			{
				File.Delete( path );
			}
		}

		private static void AssertLoadedWorkbook( Workbook loaded )
		{
			Assert.Equal( 2, loaded.Worksheets.Count );
			Worksheet data = loaded.Worksheets[ "Data" ];
			Assert.Equal( "Alpha", data.Rows[ 1 ].Cells[ 0 ].Value );
			// Integers written as 20 and 42 come back as doubles, so the expected values are 20.0
			// and 42.0.
			Assert.Equal( 20.0, data.Rows[ 2 ].Cells[ 1 ].Value );
			Assert.Equal( "=SUM(B2:B4)", data.Rows[ 4 ].Cells[ 1 ].Formula.ToString() );
			Assert.Equal( 60.75, data.Rows[ 4 ].Cells[ 1 ].Value );
			Assert.Equal( "yes", data.Rows[ 5 ].Cells[ 1 ].Value );
			Assert.Equal( new DateTime( 2024, 3, 15 ), data.Rows[ 6 ].Cells[ 0 ].Value );
			Assert.Equal( 1, data.MergedCellsRegions.Count );
			Assert.Equal( 2, data.MergedCellsRegions[ 0 ].LastColumn );
			Assert.Equal( "merged", data.MergedCellsRegions[ 0 ].Value );
			Assert.Equal( 42.0, loaded.Worksheets[ "Second" ].Rows[ 0 ].Cells[ 0 ].Value );
		}

		[Fact]
		public void XlsRoundTripKeepsValuesAndFormulas()
		{
			AssertLoadedWorkbook( SaveAndLoad( CreateWorkbook( WorkbookFormat.Excel97To2003 ), ".xls" ) );
		}

		[Fact]
		public void XlsxRoundTripKeepsValuesAndFormulas()
		{
			AssertLoadedWorkbook( SaveAndLoad( CreateWorkbook( WorkbookFormat.Excel2007 ), ".xlsx" ) );
		}

		// The styles part lists no differential styles of its own, so the given ones ("Font",
		// "Alignment", ...: the parts each style sets) are put in an xlsx serialization manager
		// and its dxfs element is written directly.
		private static XmlElement SaveDifferentialStyles( params string[][] partsOfEachStyle )
		{
			Workbook workbook = new Workbook( WorkbookFormat.Excel2007 );
			Assembly excel = typeof( Workbook ).Assembly;
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			// The manager is built through a nonpublic constructor with the workbook as its middle
			// argument; its Dxfs list is filled below before SaveElement writes it.
			object manager = Activator.CreateInstance( excel.GetType( "Infragistics.Excel.Serialization.Excel2007.XLSX.XLSXWorkbookSerializationManager" ), flags, null, new object[] { null, workbook, null }, null );
			IList dxfs = (IList)manager.GetType().GetProperty( "Dxfs", flags ).GetValue( manager, null );
			foreach ( string[] parts in partsOfEachStyle )
			{
				object dxf = Activator.CreateInstance( excel.GetType( "Infragistics.Excel.Serialization.Excel2007.DxfInfo" ), true );
				foreach ( string part in parts )
				{
					PropertyInfo property = dxf.GetType().GetProperty( part );
					// A Font part needs a WorkbookFontData built for this workbook. Every other
					// part is created from its property type's parameterless constructor.
					Type type = part == "Font" ? excel.GetType( "Infragistics.Excel.WorkbookFontData" ) : property.PropertyType;
					object value = part == "Font" ? Activator.CreateInstance( type, flags, null, new object[] { workbook }, null ) : Activator.CreateInstance( type, true );
					property.SetValue( dxf, value, null );
				}
				dxfs.Add( dxf );
			}

			XmlDocument document = new XmlDocument();
			XmlElement element = document.CreateElement( "dxfs", "http://schemas.openxmlformats.org/spreadsheetml/2006/main" );
			document.AppendChild( element );
			manager.GetType().GetMethod( "SaveElement", flags ).Invoke( manager, new object[] { element } );
			return element;
		}

		[Fact]
		public void XlsxDifferentialStyleWritesItsPartsInSchemaOrder()
		{
			// The parts are given as Alignment then Font, yet font must be written first, so the
			// output order comes from the writer and not from the order the parts were set.
			XmlElement dxf = (XmlElement)SaveDifferentialStyles( new string[] { "Alignment", "Font" } ).FirstChild;
			Assert.Equal( "font", dxf.ChildNodes[ 0 ].LocalName );
			Assert.Equal( "alignment", dxf.ChildNodes[ 1 ].LocalName );
		}

		[Fact]
		public void XlsxWritesEachDifferentialStyleWithItsOwnParts()
		{
			XmlElement dxfs = SaveDifferentialStyles( new string[] { "Font" }, new string[] { "Alignment" } );
			Assert.Equal( 2, dxfs.ChildNodes.Count );
			Assert.Equal( "font", dxfs.ChildNodes[ 0 ].FirstChild.LocalName );
			Assert.Equal( "alignment", dxfs.ChildNodes[ 1 ].FirstChild.LocalName );
		}

		[Fact]
		public void FormulaEvaluatesThroughWorksheetFunctionsAndFollowsChanges()
		{
			Workbook workbook = new Workbook();
			Worksheet sheet = workbook.Worksheets.Add( "Sheet1" );
			sheet.Rows[ 0 ].Cells[ 0 ].Value = 2;
			sheet.Rows[ 1 ].Cells[ 0 ].Value = 3;
			WorksheetCell result = sheet.Rows[ 2 ].Cells[ 0 ];
			// With A1 = 2 and A2 = 3 the sum is 5, which is over 4, so the result is the average
			// 2.5 times 2, or 5.
			result.ApplyFormula( "=IF(SUM(A1:A2)>4,AVERAGE(A1:A2)*2,-1)" );
			Assert.Equal( 5.0, result.Value );

			// Now the sum is 3, so the IF takes its else branch and Value gives -1 without the
			// formula being applied again.
			sheet.Rows[ 1 ].Cells[ 0 ].Value = 1;
			Assert.Equal( -1.0, result.Value );
		}

		[Fact]
		public void DivisionByZeroGivesDivErrorValue()
		{
			Workbook workbook = new Workbook();
			Worksheet sheet = workbook.Worksheets.Add( "Sheet1" );
			sheet.Rows[ 0 ].Cells[ 0 ].Value = 7;
			WorksheetCell cell = sheet.Rows[ 0 ].Cells[ 1 ];
			cell.ApplyFormula( "=A1/0" );
			Assert.Same( ErrorValue.DivisionByZero, cell.Value );
			Assert.Equal( "#DIV/0!", cell.Value.ToString() );
		}

		[Fact]
		public void ReadingFormulasOverEmptyCellsCreatesNoRows()
		{
			Workbook workbook = new Workbook();
			Worksheet sheet = workbook.Worksheets.Add( "Sheet1" );
			// Empty B5 and empty C7, reached through INDIRECT, both read as 0, so the formula
			// gives 1.
			sheet.Rows[ 0 ].Cells[ 0 ].ApplyFormula( "=B5+INDIRECT(\"C7\")+1" );
			foreach ( WorksheetRow row in sheet.Rows )
				foreach ( WorksheetCell cell in row.Cells )
					Assert.Equal( 1.0, cell.Value );
			// Reading the empty cells must not have created rows, so only the formula's row
			// exists.
			Assert.Equal( 1, sheet.Rows.Count );
		}

		[Fact]
		public void WorksheetFunctionsGiveExcelResults()
		{
			Workbook workbook = new Workbook();
			Worksheet sheet = workbook.Worksheets.Add( "Sheet1" );
			WorksheetCell cell = sheet.Rows[ 0 ].Cells[ 0 ];
			cell.ApplyFormula( "=MOD(-7,3)" );
			// MOD takes the divisor's sign: -7 = 3 * -3 + 2.
			Assert.Equal( 2.0, cell.Value );
			cell.ApplyFormula( "=AVERAGE(B1:B3)" );
			// An average over three empty cells divides by a count of zero.
			Assert.Same( ErrorValue.DivisionByZero, cell.Value );
			cell.ApplyFormula( "=DATE(2024,13,0)" );
			// Month 13 rolls over into January 2025, and day 0 steps back to the last day of
			// December 2024.
			Assert.Equal( new DateTime( 2024, 12, 31 ), cell.Value );
			cell.ApplyFormula( "=(-8)^0.5" );
			Assert.Same( ErrorValue.ValueRangeOverflow, cell.Value );
		}

		[Fact]
		public void AddingTwoDatesSumsTheirSerialNumbers()
		{
			Workbook workbook = new Workbook();
			WorksheetCell cell = workbook.Worksheets.Add( "Sheet1" ).Rows[ 0 ].Cells[ 0 ];
			cell.ApplyFormula( "=DATE(2024,3,15)+DATE(1900,3,1)" );
			// The result lies 61 days after 2024-03-15, so DATE(1900,3,1) adds its serial number,
			// 61, and the sum is again shown as a date.
			Assert.Equal( new DateTime( 2024, 5, 15 ), cell.Value );
		}

		[Fact]
		public void SubtractingTwoDatesGivesTheDaysBetween()
		{
			Workbook workbook = new Workbook();
			WorksheetCell cell = workbook.Worksheets.Add( "Sheet1" ).Rows[ 0 ].Cells[ 0 ];
			cell.ApplyFormula( "=DATE(2024,3,13)-DATE(2024,3,15)" );
			Assert.Equal( -2.0, cell.Value );
			cell.ApplyFormula( "=DATE(2024,3,15)-DATE(2024,3,13)" );
			Assert.Equal( 2.0, cell.Value );
			// The difference is a plain day count, not a date, and it keeps the value 2.0 through
			// an xls save and load.
			Assert.Equal( 2.0, SaveAndLoad( workbook, ".xls" ).Worksheets[ 0 ].Rows[ 0 ].Cells[ 0 ].Value );
		}

		[Fact]
		public void RateTakesFutureValueBeforePaymentType()
		{
			// RATE is not in the formula table, so its engine function is called directly.
			ExcelCalcFunction rate = (ExcelCalcFunction)Activator.CreateInstance( typeof( Workbook ).Assembly.GetType( "Infragistics.Excel.CalcEngine.UltraCalcFunctionRate" ), true );
			// Arguments are pushed in order, the function is told how many there are, and it
			// leaves its result on the stack for Pop.
			Func<double[], object> evaluate = arguments =>
			{
				ExcelCalcNumberStack stack = (ExcelCalcNumberStack)Activator.CreateInstance( typeof( ExcelCalcNumberStack ), true );
				foreach ( double argument in arguments )
					stack.Push( new ExcelCalcValue( argument ) );
				rate.PerformEvaluation( stack, arguments.Length );
				return stack.Pop().Value;
			};
			// Paying 100 at the end of each of two periods: 100 * 1.1 + 100 = 210, so the rate is
			// 0.1.
			Assert.Equal( 0.1, (double)evaluate( new double[] { 2, -100, 0, 210 } ), 6 );
			// With payment type 1, payments fall at the start: 100 * 1.1^2 + 100 * 1.1 = 231,
			// which gives 0.1 only if the future value is read before the type.
			Assert.Equal( 0.1, (double)evaluate( new double[] { 2, -100, 0, 231, 1 } ), 6 );
		}

		[Fact]
		public void ShapeBoundsStartingInsideAWideColumnAndTallRowAreKept()
		{
			Worksheet sheet = new Workbook().Worksheets.Add( "Sheet1" );
			sheet.Columns[ 0 ].Width = 40 * 256;
			sheet.Columns[ 5 ].Width = 10 * 256;
			sheet.Rows[ 0 ].Height = 3000;
			sheet.Rows[ 5 ].Height = 400;
			WorksheetShapeGroup shape = new WorksheetShapeGroup();
			System.Drawing.Rectangle bounds = new System.Drawing.Rectangle( 3000, 2500, 17000, 6000 );
			// The bounds start at 3000, 2500, inside the widened first column and the 3000-high
			// first row, so A1 must be the top-left cell and the bounds must read back unchanged.
			shape.SetBoundsInTwips( sheet, bounds );
			Assert.Equal( "A1", shape.TopLeftCornerCell.ToString() );
			Assert.Equal( bounds, shape.GetBoundsInTwips() );
		}

		[Fact]
		public void XlsKeepsStringsSplitAcrossContinueRecords()
		{
			// About 200 KB of shared strings: the SST record runs over many CONTINUE records.
			Workbook workbook = new Workbook();
			Worksheet sheet = workbook.Worksheets.Add( "Strings" );
			for ( int i = 0; i < 2000; i++ )
				sheet.Rows[ i ].Cells[ 0 ].Value = "Account " + i + " with a long description ü中 " + new string( (char)( 'a' + i % 26 ), i % 40 );

			Worksheet loaded = SaveAndLoad( workbook, ".xls" ).Worksheets[ 0 ];
			for ( int i = 0; i < 2000; i++ )
				Assert.Equal( sheet.Rows[ i ].Cells[ 0 ].Value, loaded.Rows[ i ].Cells[ 0 ].Value );
		}

		[Fact]
		public void FormulaWithUnknownFunctionIsRejected()
		{
			Workbook workbook = new Workbook();
			WorksheetCell cell = workbook.Worksheets.Add( "Sheet1" ).Rows[ 0 ].Cells[ 0 ];
			// The unknown function name makes ApplyFormula throw, and the cell must be left with
			// no formula.
			Assert.Throws<Infragistics.Excel.FormulaUtilities.FormulaParseException>( () => cell.ApplyFormula( "=NOSUCHFUNCTION(A2)" ) );
			Assert.Null( cell.Formula );
		}

		[Fact]
		public void LoadRejectsAStreamThatIsNoExcelFile()
		{
			// Nine arbitrary bytes match no Excel format, and Load must reject them with an
			// ArgumentException.
			using ( MemoryStream stream = new MemoryStream( new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 } ) )
				Assert.Throws<ArgumentException>( () => Workbook.Load( stream ) );
		}
	}
}
