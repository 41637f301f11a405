namespace Examples
{
	internal static partial class Program
	{
		/// <summary>A line each part: Parts["part"] = PartExample;</summary>
		static partial void Register()
		{
			// Assigning by key means a repeated key replaces the earlier example.
			Parts["norvavio"] = NorvaVioExample;
			Parts["documents"] = DocumentsExample;
			Parts["win"] = WinExample;
			Parts["excel"] = ExcelExample;
			Parts["grid"] = GridExample;
			Parts["chart"] = ChartExample;
			Parts["dock"] = DockExample;
		}
	}
}
