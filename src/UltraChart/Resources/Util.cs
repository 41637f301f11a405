/*
 * Util holds static helpers for chart components. ValidDateTime clamps a tick count into the range
 * DateTime accepts. DemoSetup prepares a component for display in order: it applies an embedded
 * XML style, reads the ChartType, then sets sample data, a six-colour palette, a gradient skin,
 * the skin direction, and axis or spline settings. Each of those later steps branches on the
 * ChartType read after the XML was applied.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Resources
{
	[System.Runtime.InteropServices.ComVisible(true)]
	public sealed class Util
	{
		/// <summary>
		/// The constructor is private, so Util cannot be created and only its static members are
		/// used.
		/// </summary>
		private Util()
		{
		}
		/// <summary>
		/// Clamps ticks between DateTime.MinValue.Ticks (0) and DateTime.MaxValue.Ticks, so the
		/// constructor never throws for out-of-range input. For example, -5 becomes MinValue and
		/// long.MaxValue becomes MaxValue.
		/// </summary>
		internal static DateTime ValidDateTime(long ticks)
		{
			return new DateTime(Math.Min(Math.Max(DateTime.MinValue.Ticks, ticks), DateTime.MaxValue.Ticks));
		}



		public static void DemoSetup(IChartComponent component)
		{
			// A null component is rejected before any resource is read, with the localized message
			// SR_245.
			if (component == null)
			{
				throw new System.ArgumentException(SR.GetString("SR_245"));
			}
			System.Reflection.Assembly executingAssembly = typeof(Infragistics.UltraChart.Resources.Util).Assembly;
            string namespaceName = "";
            // The resource prefix depends on whether the assembly's full name contains
            // "UltraWebChart", so one Util type serves both the web and the WinForms builds.
            if (executingAssembly.FullName.IndexOf("UltraWebChart") >= 0)
            {
                namespaceName = "Infragistics.WebUI.UltraWebChart";
            }
            else
            {
                namespaceName = "Infragistics.Win.UltraWinChart";
            }
            string name = namespaceName + ".ChartCore.Resources.DemoStyle.xml";
            // If no resource has this exact name, GetManifestResourceStream returns null, and
            // constructing the StreamReader then throws ArgumentNullException.
            Stream st = executingAssembly.GetManifestResourceStream(name);
            
			Infragistics.UltraChart.Resources.XmlPersist.UnPersist(component, new StreamReader(st));

			// ChartType is read only after UnPersist, so every switch below sees the type as it
			// stands once the XML style has been applied.
			Infragistics.UltraChart.Shared.Styles.ChartType cType = (Infragistics.UltraChart.Shared.Styles.ChartType)component.GetProperty("ChartType");

			// The invariant culture keeps the table's number handling independent of the machine's
			// locale. The table has six rows, each with four double columns and a string Name
			// column.
			System.Data.DataTable dt = new System.Data.DataTable("Monthly Expense");
			dt.Locale = System.Globalization.CultureInfo.InvariantCulture;
			dt.Columns.AddRange(new System.Data.DataColumn[] { new System.Data.DataColumn("Clothes", typeof(double)), new System.Data.DataColumn("Food", typeof(double)), new System.Data.DataColumn("Travel", typeof(double)), new System.Data.DataColumn("Other", typeof(double)), new System.Data.DataColumn("Name", typeof(string)) });
			dt.Rows.Add(new object[] { 100.0, 150.0, 320.0, 52.0, "Andy " });
			dt.Rows.Add(new object[] { 52.0, 200.0, 250.0, 90.0, "Alice " });
			dt.Rows.Add(new object[] { 5.0, 130.0, 200.0, 22.0, "Arnold " });
			dt.Rows.Add(new object[] { 19.0, 225.0, 150.0, 45.0, "Bob " });
			dt.Rows.Add(new object[] { 134.0, 156.0, 45.0, 92.0, "Charlie " });
			dt.Rows.Add(new object[] { 400.0, 300.0, 100.0, 50.0, "Davis " });

			// Candle, step area and step line charts get DemoTable.Table(1) instead of the expense
			// table.
			switch (cType)
			{
				case Infragistics.UltraChart.Shared.Styles.ChartType.CandleChart:
				case Infragistics.UltraChart.Shared.Styles.ChartType.StepAreaChart:
				case Infragistics.UltraChart.Shared.Styles.ChartType.StepLineChart:	
					component.SetProperty("Data.DataSource", Infragistics.UltraChart.Data.DemoTable.Table(1));
					break;
				default:
					component.SetProperty("Data.DataSource", dt);
					break;
			}

			// The palette has six colours, and pes is sized to match, so PaintElement i always
			// pairs with model[i].
			Color[] model = new Color[] { Color.Red, Color.Green, Color.Yellow, Color.Blue, Color.Magenta, Color.Purple };			
			component.SetProperty("ColorModel.CustomPalette", model);

            Infragistics.UltraChart.Resources.Appearance.PaintElement[] pes = 
                new Infragistics.UltraChart.Resources.Appearance.PaintElement[model.Length];
			switch (cType)
			{
				case Infragistics.UltraChart.Shared.Styles.ChartType.BarChart:
				case Infragistics.UltraChart.Shared.Styles.ChartType.StackBarChart:
				case Infragistics.UltraChart.Shared.Styles.ChartType.BubbleChart:
				case Infragistics.UltraChart.Shared.Styles.ChartType.ColumnChart:                
				case Infragistics.UltraChart.Shared.Styles.ChartType.StackColumnChart:
				case Infragistics.UltraChart.Shared.Styles.ChartType.StepAreaChart:
					// Bubble charts fade from white to the colour in a circle. Bar and stack bar
					// charts run from the colour to white with a vertical bump. All other types in
					// this group use a horizontal bump.
					for (int i = 0; i < pes.Length; i++)
					{
						if (cType == Infragistics.UltraChart.Shared.Styles.ChartType.BubbleChart)
						{
							pes[i] = new PaintElement(Color.White, model[i], Infragistics.UltraChart.Shared.Styles.GradientStyle.Circular);
						}
						else if (cType == Infragistics.UltraChart.Shared.Styles.ChartType.BarChart || cType == Infragistics.UltraChart.Shared.Styles.ChartType.StackBarChart)
						{
							pes[i] = new PaintElement(model[i], Color.White, Infragistics.UltraChart.Shared.Styles.GradientStyle.VerticalBump);
						}
						else
						{
							pes[i] = new PaintElement(model[i], Color.White, Infragistics.UltraChart.Shared.Styles.GradientStyle.HorizontalBump);
						}
						pes[i].ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
					}

					// CustomSkin makes the component use the skin's PaintElements, which are
					// filled in below.
					component.SetProperty("ColorModel.ModelStyle", Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin);

					break;
				case Infragistics.UltraChart.Shared.Styles.ChartType.ColumnLineChart:
				case Infragistics.UltraChart.Shared.Styles.ChartType.DoughnutChart:
					// Doughnut charts get a forward-diagonal gradient from white. Column-line
					// charts get a horizontal bump with a stroke width of 2.
					for (int i = 0; i < pes.Length; i++)
					{
						if (cType == Infragistics.UltraChart.Shared.Styles.ChartType.DoughnutChart)
						{
							pes[i] = new PaintElement(Color.White, model[i], Infragistics.UltraChart.Shared.Styles.GradientStyle.ForwardDiagonal);
							pes[i].ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
						}
						else
						{
							pes[i] = new PaintElement(model[i], Color.White, Infragistics.UltraChart.Shared.Styles.GradientStyle.HorizontalBump); 
							pes[i].ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;                            
							pes[i].StrokeWidth = 2;
						}
					}
					component.SetProperty("ColorModel.ModelStyle", Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin);
					break;
				default:
					// Other chart types build no skin elements and fall back to the CustomLinear
					// palette model.
					pes = null;
					component.SetProperty("ColorModel.ModelStyle", Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear);	
					break;
			}

			// The `as` cast yields null when the property is not a PaintElementCollection, and in
			// that case the skin is left untouched.
			Infragistics.UltraChart.Resources.Appearance.PaintElementCollection pec = component.GetProperty("ColorModel.Skin.PEs") as Infragistics.UltraChart.Resources.Appearance.PaintElementCollection;
			if (pec != null)
			{
                pec.Clear();
				pec.AddRange(pes);
			}

			switch (cType)
			{
				// The stacked bar and column types apply skin elements per column. Every other
				// type applies them per row.
				case Infragistics.UltraChart.Shared.Styles.ChartType.StackBarChart:
				case Infragistics.UltraChart.Shared.Styles.ChartType.StackColumnChart:
					component.SetProperty("ColorModel.Skin.ApplyRowWise", false);
					break;
				default:
					component.SetProperty("ColorModel.Skin.ApplyRowWise", true);
					break;
			}
			
			// There is no default case, so chart types not listed here keep whatever settings the
			// XML gave them.
			switch (cType)
			{
				case Infragistics.UltraChart.Shared.Styles.ChartType.ColumnChart:
				case Infragistics.UltraChart.Shared.Styles.ChartType.ColumnLineChart:
				case Infragistics.UltraChart.Shared.Styles.ChartType.ParetoChart:
					component.SetProperty("Axis.X.Labels.ItemFormatString", "<ITEM_LABEL:d>");
					break;
				case Infragistics.UltraChart.Shared.Styles.ChartType.SplineChart:
				case Infragistics.UltraChart.Shared.Styles.ChartType.SplineAreaChart:
					component.SetProperty("SplineChart.SplineTension", 0.3f);
					component.SetProperty("SplineAreaChart.SplineTension", 0.3f);
					break;
				case Infragistics.UltraChart.Shared.Styles.ChartType.BarChart:
				case Infragistics.UltraChart.Shared.Styles.ChartType.StackBarChart:
				case Infragistics.UltraChart.Shared.Styles.ChartType.CandleChart:
                case Infragistics.UltraChart.Shared.Styles.ChartType.ProbabilityChart:
                case Infragistics.UltraChart.Shared.Styles.ChartType.StepAreaChart:
				case Infragistics.UltraChart.Shared.Styles.ChartType.StepLineChart:            
					// With the format "00.##", a value of 5 renders as "05" and 3.456 renders as
					// "03.46".
					component.SetProperty("Axis.X.Labels.ItemFormatString", "<DATA_VALUE:00.##>");                    
					break;
				case Infragistics.UltraChart.Shared.Styles.ChartType.RadarChart:
				{
					// Swapping rows and columns makes each of the six people a radar series, with
					// the expense columns as its axes.
					component.SetProperty("Data.SwapRowsAndColumns", true);					
					component.SetProperty("RadarChart.SplineTension", 0.4f);
					break;
				}
			}
		}
	}
}
