#region Using directives

using System;
using System.Data;
using System.Runtime.InteropServices;

#endregion // Using directives

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Provides demo data for the UltraChart controls.
	/// </summary>
	[ComVisible(true)]
	public class DemoTable
	{
		#region Methods

		/// <summary>
		/// Returns a pie chart demo DataTable
		/// </summary>
		/// <returns>A DataTable of demo data</returns>
		public static System.Data.DataTable Table()
		{
			// Type 0 is not a named case, so it falls to the default random table.
			return Table( 0 );
		}

		/// <summary>
		/// Returns a demo DataTable of positive random values.
		/// </summary>
		/// <returns>A DataTable of demo data</returns>
		public static System.Data.DataTable AllPositive()
		{
			System.Data.DataTable table = new System.Data.DataTable("DemoData");

			// create demo table
			for(int i = 0; i < 3; i++)
				table.Columns.Add( new System.Data.DataColumn( "COL" + i, typeof(double)) );

			// create 3 rows of demo data (random)
			for(int i = 0; i < 3; i++)
			{
				System.Data.DataRow row = table.NewRow();
				// Next(0,100) excludes 100, so values fall between 0 and 99 inclusive. The ints
				// are stored in double columns.
				row.ItemArray = new object[]{ 
					 UltraChart.Core.ChartCore.RANDOM.Next( 0, 100 ), 
					 UltraChart.Core.ChartCore.RANDOM.Next( 0, 100 ), 
					 UltraChart.Core.ChartCore.RANDOM.Next( 0, 100 )};
				table.Rows.Add( row );
			}
			return table;
		}

		/// <summary>
		/// Gets the table of boxchart samples data.
		/// </summary>
		public static double[,] BoxChartData
		{
			get
			{
				return new double[,]{{30,35,40,50,70},{10,15,20,30,50},{50,55,60,70,90},{10,15,20,30,50}};
			}
		}
		/// <summary>
		/// Returns different types of DataTables to use as demo data.
		/// </summary>
		/// <param name="type">An integer specifying the table type to return.
		/// 1 is a stock price table (date, open, high, low, close, volume).
		/// 3 is a normal 3d table.
		/// 4 is a Gantt demo table.
		/// 5 is an Axis demo table.
		/// 6 is a vertical series demo table.
		/// 7 is a horizontal series demo table.
		/// 8 is a three column X/Y/Z table.
		/// 9 is a table to demo two column grouping.
		/// Any other value returns a random three column table.
		/// </param>
		/// <returns>A demo DataTable</returns>
		public static System.Data.DataTable Table( int type )
		{
			DateTime now = DateTime.Now;
			int year = now.Year;

			#region Data
			object[] oT = 
				(
				new object[]{ 
								 new object[]{ new DateTime( year, 9, 24 ), 6.95, 7.1, 5.44, 5.9, 377200 },
								 new object[]{ new DateTime( year, 9, 17 ), 7.50, 7.75, 6.51, 6.92, 461800},
								 new object[]{ new DateTime( year, 9, 10 ), 8.10, 8.11, 7.78, 7.88, 150200},
								 new object[]{ new DateTime( year, 9, 3 ), 7.55, 8.12, 7.51, 8, 120600},
								 new object[]{ new DateTime( year, 8, 27 ), 8.15, 8.23, 7.42, 7.50, 89200},
								 new object[]{ new DateTime( year, 8, 20 ), 7.98, 8.25, 7.91, 8.15, 174000},
								 new object[]{ new DateTime( year, 8, 13 ), 7.90, 8.07, 7.70, 7.93, 272800},
								 new object[]{ new DateTime( year, 8, 6 ), 7.93, 8.0, 7.52, 7.85, 132400},
								 new object[]{ new DateTime( year, 7, 30 ), 8.50, 8.96, 7.73, 7.78, 184500},
								 new object[]{ new DateTime( year, 7, 23 ), 8.95, 8.96, 8.10, 8.45, 218700},
								 new object[]{ new DateTime( year, 7, 16 ), 8.08, 8.85, 7.95, 8.85, 212300},
								 new object[]{ new DateTime( year, 7, 9 ), 8.0, 8.5, 7.6, 8.08, 288000},
								 new object[]{ new DateTime( year, 7, 2 ), 7.9, 8.2, 7.4, 7.96, 415400},
								 new object[]{ new DateTime( year, 6, 25 ), 9.1, 10.2, 7.75, 7.9, 448800},
								 new object[]{ new DateTime( year, 6, 18 ), 10.6, 10.79, 8.9, 9.09, 207800},
								 new object[]{ new DateTime( year, 6, 11 ), 11.77, 11.9, 10.58, 11.0, 151000},
								 new object[]{ new DateTime( year, 6, 4 ), 12.85, 13.2, 11.36, 11.67, 139200},
								 new object[]{ new DateTime( year, 5, 28 ), 12.9, 13.2, 12.50, 12.75, 174200},
								 new object[]{ new DateTime( year, 5, 21 ), 13.5, 14.1, 12.45, 12.55, 321200},
								 new object[]{ new DateTime( year, 5, 14 ), 12.9, 13.52, 12.9, 13.5, 644900},
							 });

			// Cases 1, 4, 6, 7, 8 and 9 add their columns to this instance. Cases 3, 5 and the
			// default replace it with a new table of the same name.
			System.Data.DataTable table = new System.Data.DataTable("DemoData");
			#endregion Data

			#region Build tables

			switch ( type )
			{
					// create a stock price table
				case 1:
				{
					// define the table layout
					table.Columns.Add( new System.Data.DataColumn( "Date", typeof(DateTime) ) );
					table.Columns.Add( new System.Data.DataColumn( "Open", typeof(double) ) );
					table.Columns.Add( new System.Data.DataColumn( "High", typeof(double) ) );
					table.Columns.Add( new System.Data.DataColumn( "Low", typeof(double) ) );
					table.Columns.Add( new System.Data.DataColumn( "Close", typeof(double) ) );
					table.Columns.Add( new System.Data.DataColumn( "Volume", typeof(double) ) );

					// create rows of demo data (double array)
					for(int i = 0, count=oT.Length; i < count; i++)
					{
						System.Data.DataRow row = table.NewRow();
						
						// change the dates to a more current year
						((object[])oT[i])[0] = DateTime.Now.Subtract(new TimeSpan(count-i,0,0,0));

						row.ItemArray = (object[])oT[i];
						table.Rows.Add( row );
					}
					break;
				}
				
					// create a normal three column table for 3d charts
				case 3:
				{
					// create demo table
					table = new System.Data.DataTable("DemoData");
					for(int i = 0; i < 3; i++)
					{
						System.Data.DataColumn column = new System.Data.DataColumn( "COL" + i, typeof(double));
						table.Columns.Add( column );
					}

					// create 3 rows of demo data (random)
					for(int i = 0; i < 3; i++)
					{
						System.Data.DataRow row = table.NewRow();
						// Values fall between -100 and 99, so 3d charts get negative values too.
						row.ItemArray = new object[]{ 
														 UltraChart.Core.ChartCore.RANDOM.Next( -100, 100 ), 
														 UltraChart.Core.ChartCore.RANDOM.Next( -100, 100 ), 
														 UltraChart.Core.ChartCore.RANDOM.Next( -100, 100 )};
						table.Rows.Add( row );
					}
					break;
				}
					// Gantt demo table
				case 4:
				{
					table.Columns.AddRange(new DataColumn[]{
															   new DataColumn("Series", typeof(String)),
															   new DataColumn("Task", typeof(String)),
															   new DataColumn("Start", typeof(DateTime)),
															   new DataColumn("End", typeof(DateTime)),
															   new DataColumn("ID", typeof(int)),
															   new DataColumn("LinkTo", typeof(int)),
															   new DataColumn("PercentComplete", typeof(double)),
															   new DataColumn("Owner", typeof(String))});

					DateTime dtNow = DateTime.Now;

					// LinkTo holds the ID of the next task, and -1 ends a chain. Every ID used in
					// LinkTo belongs to a row in this table.
					table.Rows.Add( new object[]{ "Series A", "Task 1", dtNow, dtNow.AddDays(2), 0, 1, 100, "Worker A"} );
					table.Rows.Add( new object[]{ "Series A", "Task 2", dtNow.AddDays(2), dtNow.AddDays(4), 1, 4, 25, "Worker A"} );
					// The repeated task name in the same series adds a second time span to "Task
					// 2", this time with a different owner.
					table.Rows.Add( new object[]{ "Series A", "Task 2", dtNow.AddDays(8), dtNow.AddDays(12), 2, -1, 0, "Worker B"} );
					table.Rows.Add( new object[]{ "Series A", "Task 3", dtNow, dtNow.AddDays(6), 3, 2, 0, "Worker B"} );
					table.Rows.Add( new object[]{ "Series B", "Task 4", dtNow.AddDays(6), dtNow.AddDays(12), 4, 5, 100, "Worker A"} );
					table.Rows.Add( new object[]{ "Series B", "Task 5", dtNow.AddDays(12), dtNow.AddDays(20), 5, -1, 33, "Worker A"} );
					table.Rows.Add( new object[]{ "Series C", "Task 6", dtNow.AddDays(1), dtNow.AddDays(5), 6, 7, 100, "Worker C"} );
					table.Rows.Add( new object[]{ "Series C", "Task 7", dtNow.AddDays(5), dtNow.AddDays(7), 7, 8, 25, "Worker C"} );
					table.Rows.Add( new object[]{ "Series C", "Task 7", dtNow.AddDays(8), dtNow.AddDays(10), 8, 9, 0, "Worker C"} );
					table.Rows.Add( new object[]{ "Series C", "Task 7", dtNow.AddDays(12), dtNow.AddDays(15), 9, -1, 0, "Worker C"} );

					break;
				}

					// Axis-demo table
				case 5:
				{
					table = new System.Data.DataTable("DemoData");
					for(int i = 0; i < 3; i++)
					{
						System.Data.DataColumn column = new System.Data.DataColumn( "COL" + i, typeof(double));
						table.Columns.Add( column );
					}

					for(int i = 0; i < 50; i++)
					{
						System.Data.DataRow row = table.NewRow();
						row.ItemArray = new object[]{ 
														UltraChart.Core.ChartCore.RANDOM.Next( 1, 5 ), 
														(int) (i * 360d / 50 ), 
														30 + ( 50 * Math.Abs( Math.Sin( i * 360d / 50 * 2 * Math.PI / 40 ))) + 0.01};
						table.Rows.Add( row );
					}
					break;
				}

					// Series-Label columns
				case 6:
				{
					table.Columns.Add("Series Label", typeof(string));
					
					// One column per stock entry except the last, which gives 19 value columns.
					// Their headers are the entries' dates as text, taken before case 1 could
					// rewrite them.
					for(int i = 0; i < oT.Length - 1; i++)
					{
						table.Columns.Add(((object[])oT[i])[0].ToString(), typeof(Double));
					}

					object[] first = ((object[])oT[0]);
					// first.Length is 6, so this adds 4 rows, one each for open, high, low and
					// close. The date at index 0 and the volume at index 5 are left out.
					for(int i = 1; i < first.Length - 1; i++)
					{
						table.Rows.Add(table.NewRow());
					}

					for(int i = 0; i< table.Rows.Count; i++)
					{
						table.Rows[i][0] = "Series " + i.ToString();

						for(int j = 1; j < table.Columns.Count; j++)
						{
							object[] items = (object[])oT[j-1];
							// Columns are filled from the right. Column Count-1 takes oT[0], so
							// column headers and values line up by the same index j-1. Row i takes
							// element i+1, which is one of open, high, low or close.
							table.Rows[i][table.Columns.Count - j] = items[i+1];
						}
					}
					break;
				}
					// Series-Label Rows
				case 7:
				{
					object[] first = oT[0] as object[];

					if (first == null)
						break;

					table.Columns.Add("DateTime", typeof(DateTime));
					for(int i = 1; i < first.Length - 1; i++)
					{
						table.Columns.Add("Series " + i.ToString(), typeof(double));
					}

					// Walks the entries from last to first, so each value row uses the prices of
					// oT[i].
					for(int i = oT.Length - 1; i>=0; i--)
					{
						object[] value = oT[i] as object[];
						if (value != null)
						{
							object[] items = new object[value.Length - 1];  // the last element (volume) is left out
							// The date comes from the mirrored entry, oT.Length-1-i. Since the
							// loop runs from the last entry back to the first, dates still come
							// out in the array's own newest-first order while the prices come out
							// oldest first.
							items[0] = ((object[])oT[oT.Length - 1 - i])[0];

							for(int j = 1; j<value.Length - 1; j++)
							{
								items[j] = (value[j]);
							}

							table.Rows.Add(items);
						}
					}
					break;
				}
					// X/Y/Z table
				case 8:
				{
					table.Columns.Add("X", typeof(int));
					table.Columns.Add("Y", typeof(int));
					table.Columns.Add("Z", typeof(int));

					for(int i = 0; i < 50; i++)
					{
						int x = UltraChart.Core.ChartCore.RANDOM.Next( 1, 5 );
						// Next's upper bound is exclusive, so y falls in i+1..i+4. This makes y
						// climb roughly with the row index.
						int y = UltraChart.Core.ChartCore.RANDOM.Next( i+1, i+5 ); 

						// The result is a double written into an int column. For x=2 and y=10,
						// sin(π/2)=1, which gives 10+100+0.01=110.01 before the conversion.
						table.Rows.Add( new object[] { x , y , 10 + ( x * 50 * Math.Abs( Math.Sin( y * 2 * Math.PI / 40 ))) + 0.01 });
					}
					break;
				}
					//Demo table for ColumnGrouping
				case 9:
				{
					table.Columns.Add("COL1", typeof(String));
					table.Columns.Add("COL2", typeof(String));
					table.Columns.Add("COL3", typeof(String));
					table.Columns.Add("Cost ($)", typeof(double));
					table.Columns.Add("COL5", typeof(double));
                    
					// The first three columns form a category hierarchy, from broad to narrow.
					// COL5 values may be zero or negative.
					table.Rows.Add(new object[]{"Food","Crunchies","Crackers",15.00,9.0});
					table.Rows.Add(new object[]{"Food","Crunchies","Biscuits",1.5,0.9});
					table.Rows.Add(new object[]{"Food","Fruit","Bananas",11.2,0.8});
					table.Rows.Add(new object[]{"Food","Fruit","Apples",14.3,0.7});
					// An empty third level marks a category that has only two grouping levels.
					table.Rows.Add(new object[]{"Candy","CandyBars","",9.40,0.5});
					table.Rows.Add(new object[]{"Food","Fruit","Oranges",10.90,0.2});
					table.Rows.Add(new object[]{"Drink","Coke","",2.40,0.1});
					table.Rows.Add(new object[]{"Drink","Milk","",15.90,0.00});
					table.Rows.Add(new object[]{"Drink","OJ Soda","",3.00,-0.1});
					table.Rows.Add(new object[]{"Drink","Water","",8.10,-0.3});
					table.Rows.Add(new object[]{"Drink","Cran-Ras","",8.00,-0.5});
					table.Rows.Add(new object[]{"Drink","Gatorade","",8.00,-0.7});
					table.Rows.Add(new object[]{"Candy","Skittles","",20.00,-1.0});

					break;
				}

				default:
				{
					// create demo table
					table = new System.Data.DataTable("DemoData");
					for(int i = 0; i < 3; i++)
					{
						System.Data.DataColumn column = new System.Data.DataColumn( "COL" + i, typeof(double));
						table.Columns.Add( column );
					}

					// create 3 rows of demo data (random)
					for(int i = 0; i < 3; i++)
					{
						System.Data.DataRow row = table.NewRow();
						row.ItemArray = new object[]{ 
														 UltraChart.Core.ChartCore.RANDOM.Next( -100, 100 ), 
														 UltraChart.Core.ChartCore.RANDOM.Next( -100, 100 ), 
														 UltraChart.Core.ChartCore.RANDOM.Next( -100, 100 )};
						table.Rows.Add( row );
					}
					break;
				}
			}
			#endregion Build tables

			return table;
		}

		/// <summary>
		/// Returns different types of DemoTables (double arrays) to use through the use of the BindTable method.
		/// </summary>
		/// <param name="number">An integer specifying the array type to return.
		/// 0 are demo rows for a normal 2d/pie chart.
		/// 1 are demo rows for a 200% test.
		/// 2 are demo rows for a three column pie chart.</param>
		/// <returns>A demo array.</returns>
		internal static double[,] DemoArray( int number )
		{
			switch( number )
			{
					// return rows for a normal 2d/pie chart
				case 0:
					// Each of the three arrays has three rows of four values.
					return new double[,]{{45d,50d,38d,18d},{60d,80d,35d,4d},{45d,50d,67d,7d}};

					// return rows for a 200% test
				case 1:
					return new double[,]{{60d,90d,46d,2d},{65d,50d,74d,25d},{70d,30d,26d,7d}};

					// return rows for a three column pie chart
				default:
					return new double[,]{{20d, 34d, 67d, 3d}, {70d, 30d, 26d, 7d}, {45d,50d,38d,18d}};
			}
		}

		#endregion Methods

        
	}
}
