/*
 * Declares a color model: outline color, fill color, fill pattern and PaintElement are each looked
 * up from a row, a column and that cell's numeric value, next to a shared alpha, a settable
 * palette and bound chart data.
 */
namespace Infragistics.UltraChart.Core.ColorModel
{
	using Infragistics.UltraChart.Data;
	using System.Drawing;
	using Infragistics.UltraChart.Resources.Appearance;

	/// <summary>
	/// Interface representing a ColorModel
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IColorModel
	{
		Color getOutlineColor(int row, int column, double datavalue);
		Color getFillColor(int row, int column, double dataValue);
		int getFillPattern(int row, int column, double dataValue);
		byte GetAlpha();
		void ResetColorModel();
		void SetData(IChartData dataModel);
		IChartData GetData();
		void SetPalette(Color[] palette);
		Color[] GetPalette();
		PaintElement GetPE(int row, int column, double dataValue);
	}
}
