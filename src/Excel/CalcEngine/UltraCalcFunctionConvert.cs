/*
 * Implements the "convert" worksheet function, which converts a number from one unit to another
 * unit of the same physical category. Evaluate pops the target unit, the source unit and the
 * number. It resolves each unit string through UnitInfo.FromString into a base unit, a metric
 * prefix multiplier and a category. It returns #N/A when either unit is unrecognized or the two
 * categories differ. Otherwise the number is scaled by the source prefix and passed to the
 * per-category Convert method, which goes through one common unit to the target unit; the result
 * is then divided by the target prefix.
 */
using System;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionConvert : BuiltInFunctionBase
	{
		#region Constructor

		public UltraCalcFunctionConvert() : base()
		{
		}

		#endregion //Constructor

		#region Base Overrides

		#region Evaluate

		/// <summary>
		/// Takes exactly three arguments off the stack. The unknown-unit throws in the Convert
		/// methods are not reached for units that FromString accepts, because each Convert method
		/// lists every unit that GetUnitCategory assigns to its category.
		/// </summary>
		protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
		{
			// Arguments come off the stack last first, so the target unit is popped before the
			// source unit and the number.
			string toUnit = numberStack.Pop().ToString();    
			string fromUnit = numberStack.Pop().ToString();        
			ExcelCalcValue value = numberStack.Pop();
			
			// If the value to convert is an error, we are done. 
			if (value.IsError)
			{
				// An error in the number is passed through unchanged. The unit strings are only
				// checked later, by FromString.
				return new ExcelCalcValue(value.ToErrorValue());
			}
			
			double number = value.ToDouble();

			// Determine the metric information of both the 'from' and 'to' units
			UnitInfo unitFrom = UnitInfo.FromString(fromUnit);
			// Each unit becomes a base unit plus a prefix multiplier, e.g. "km" gives base "m"
			// with 1000. A null result means the string is neither a known unit nor a known prefix
			// followed by a metric unit.
			UnitInfo unitTo = UnitInfo.FromString(toUnit);


			// If either unit is not recognized, the result is #N/A.
			//
			if (unitFrom == null || unitTo == null)
				return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.NA));

		
			MeasurementUnitCategory fromUnitType = unitFrom.MeasurementUnitCategory;
			MeasurementUnitCategory toUnitType = unitTo.MeasurementUnitCategory;

			// Units of different categories cannot be converted into each other, so e.g. "m" to
			// "sec" yields #N/A rather than a number.
			if (fromUnitType == MeasurementUnitCategory.Unknown
				||
				toUnitType == MeasurementUnitCategory.Unknown
				||
				fromUnitType != toUnitType)
				return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.NA));
			



			// From here on only the prefix-free base units are used, because the Convert methods
			// recognize base units only.
			toUnit = unitTo.Unit;
			fromUnit = unitFrom.Unit;

		
			// Scaling by the source prefix first puts the number in the base unit. Example:
			// convert(1,"km","mi") gives 1 * 1000 = 1000 m. ConvertDistance turns that into
			// 39370.08 in and then 0.621371 mi, and the target prefix of 1 leaves it unchanged.
			number = number * unitFrom.PrefixMultipler;

			double result;

			// First, normalize the units to our standard unit type and then convert the value to the 'to' unit 
			switch (fromUnitType)
			{
				case MeasurementUnitCategory.WeightAndMass:
					result = ConvertWeight(number, fromUnit, toUnit);
					break;
				case MeasurementUnitCategory.Distance:
					result = ConvertDistance(number, fromUnit, toUnit);
					break;
				case MeasurementUnitCategory.Time:
					result = ConvertTime(number, fromUnit, toUnit);
					break;
				case MeasurementUnitCategory.Pressure:
					result = ConvertPressure(number, fromUnit, toUnit);
					break;
				case MeasurementUnitCategory.Force:
					result = ConvertForce(number, fromUnit, toUnit);
					break;
				case MeasurementUnitCategory.Energy:
					result = ConvertEnergy(number, fromUnit, toUnit);
					break;
				case MeasurementUnitCategory.Power:
					result = ConvertPower(number, fromUnit, toUnit);
					break;
				case MeasurementUnitCategory.Magnetism:
					result = ConvertMagnetism(number, fromUnit, toUnit);
					break;
				case MeasurementUnitCategory.Temperature:
					result = ConvertTemperature(number, fromUnit, toUnit);
					break;
				case MeasurementUnitCategory.LiquidMeasure:
					result = ConvertLiquidMeasure(number, fromUnit, toUnit);
					break;
				default:
					return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.NA));
			}


			// Apply the metric prefix of the 'to' unit
			result = result / unitTo.PrefixMultipler;

			return new ExcelCalcValue(result);
		}

		#endregion //Evaluate

		#region Name

		public override string Name
		{
			// The name under which the function is looked up. MinArgs and MaxArgs are both 3, so
			// every call supplies a number, a source unit and a target unit.
			get { return "convert"; }
		}

		#endregion //Name

		#region MaxArgs

		public override int MaxArgs
		{
			get { return 3; }
		}

		#endregion //MaxArgs

		#region MinArgs

		public override int MinArgs
		{
			get { return 3; }
		}

		#endregion //MinArgs

		#endregion //Base Overrides

		#region Private/Internal Methods

		#region ConvertTime

		/// <summary>
		/// Converts through seconds: the source is multiplied into seconds, then divided by the
		/// seconds in one target unit. One table per direction covers every pair of the five time
		/// units.
		/// </summary>
		private static double ConvertTime(double number, string fromUnit, string toUnit)
		{
			double secondsConverted;
			
			switch (fromUnit)
			{
				case "yr":
					secondsConverted = number * 365.25 * 24 * 60 * 60; // seconds in a year of 365.25 days
					break;
				case "day":
					secondsConverted = number * 24.0 * 60.0 * 60.0;
					break;
				case "hr":
					secondsConverted = number * 60 * 60;
					break;
				case "mn":
					secondsConverted = number * 60;
					break;
				case "sec":
					secondsConverted = number;
					break;
				default:
					throw new ArgumentException("fromUnit");
			}
			// The seconds are kept as a double, so neither the range nor any fraction of a
			// second is lost. For example, 1 yr = 31,557,600 s.
			switch (toUnit)
			{
				case "yr":
					return (secondsConverted / (365.25 * 24.0 * 60.0 * 60.0));
				case "day":
					return (secondsConverted / (24.0 * 60.0 * 60.0));
				case "hr":
					return (secondsConverted / (60.0 * 60.0));
				case "mn":
					return (secondsConverted / 60.0);
				case "sec":
					return (secondsConverted);
				default:
					throw new ArgumentException("toUnit");
			}
		}

		#endregion //ConvertTime

		#region ConvertWeight

		/// <summary>
		/// Converts through grams with one factor per unit, multiplying on the way in and dividing
		/// by the same factor on the way out. E.g. 1 lbm is 453.592 g, which divided by 28.3495
		/// gives 16 ozm.
		/// </summary>
		private static double ConvertWeight(double number, string fromUnit, string toUnit)
		{
			double gramsConverted;
			switch (fromUnit)
			{
				case "sg":
					gramsConverted = number * 14593.8424189287;
					break;

				case "lbm":
					gramsConverted = number * 453.592309748811;
					break;

				case "ozm":
					gramsConverted = number * 28.3495152079732;
					break;

				case "g":
					gramsConverted = number;
					break;

				case "u":
					gramsConverted = number * 1.660531E-24;
					break;

				default:
					throw new ArgumentException("fromUnit");

			}

			switch (toUnit)
			{
				case "u":
					return (gramsConverted / 1.660531E-24);
				case "g":
					return (gramsConverted);
				case "ozm":
					return (gramsConverted / 28.3495152079732);
				case "lbm":
					return (gramsConverted / 453.592309748811); 
				case "sg":
					return (gramsConverted / 14593.8424189287); 
				default:
					throw new ArgumentException("toUnit");
			}
		}

		#endregion //ConvertWeight

		#region ConvertDistance

		/// <summary>
		/// Converts through inches, where each factor is the number of inches in one unit. E.g. 1 m
		/// is 39.37 in, and 1 yd (36 in) to ft is 36 / 12 = 3.
		/// </summary>
		private static double ConvertDistance(double number, string fromUnit, string toUnit)
		{
			double inchesConverted = 0.0;
			switch (fromUnit)
			{
				case "Nmi":
					inchesConverted = number * 72913.3858267717;
					break;
				case "mi":
					inchesConverted = number * 63360;
					break;
				case "m":
					inchesConverted = number * 39.3700787401575;
					break;
				case "yd":
					inchesConverted = number * 36.0;
					break;
				case "ft":
					inchesConverted = number * 12.0;
					break;
				case "in":
					inchesConverted = number * 1.0;
					break;
				case "Pica":
					inchesConverted = number * 0.0138888888888898;
					break;
				case "ang":
					inchesConverted = number * 3.93700787401575E-09;
					break;
				default:
					throw new ArgumentException("fromUnit");

			}

			switch (toUnit)
			{
				case "ang":
					return (inchesConverted / 3.93700787401575E-09);
				case "Pica":
					return (inchesConverted / 0.0138888888888898);
				case "in":
					return (inchesConverted);
				case "ft":
					return (inchesConverted / 12.0);
				case "yd":
					return (inchesConverted / 36.0);
				case "m":
					return (inchesConverted / 39.3700787401575);
				case "mi":
					return (inchesConverted / 63360.0); 
				case "Nmi":
					return (inchesConverted / 72913.3858267717);
				default:
					throw new ArgumentException("toUnit");
			}
		}

		#endregion //ConvertDistance

		#region ConvertPressure

		/// <summary>
		/// Converts through mmHg. "Pa" and "p" share a factor, as do "atm" and "at". Example: 1 atm
		/// is 760 mmHg, and 760 / 0.0075006 gives about 101325 Pa.
		/// </summary>
		private static double ConvertPressure(double number, string fromUnit, string toUnit)
		{           
			double mmHgConverted;
			switch (fromUnit)
			{
				case "Pa":
				case "p":
					mmHgConverted = number * 0.00750061707998627;
					break;
				case "atm":
				case "at":
					mmHgConverted = number * 760;
					break;
				case "mmHg":
					mmHgConverted = number;
					break;
				default:
					throw new ArgumentException("fromUnit");
			}

			switch (toUnit)
			{
				case "mmHg":
					return (mmHgConverted);
				case "Pa":
				case "p":
					return (mmHgConverted / 0.00750061707998627);
				case "atm":               
				case "at":
					return (mmHgConverted / 760.0);
				default:
					throw new ArgumentException("toUnit");
			}
		}

		#endregion //ConvertPressure

		#region ConvertForce

		/// <summary>
		/// Converts through newtons, with "dyn" and "dy" as aliases. E.g. 1 lbf is 4.448222 N,
		/// which becomes 444822.2 dyn after dividing by 1E-05.
		/// </summary>
		private static double ConvertForce(double number, string fromUnit, string toUnit)
		{
			double newtonsConverted;
			switch (fromUnit)
			{
				case "N":
					newtonsConverted = number;
					break;
				case "dyn":
				case "dy":
					newtonsConverted = number * 1E-05;
					break;
				case "lbf":
					newtonsConverted = number * 4.448222;
					break;
				default:
					throw new ArgumentException("fromUnit");

			}

			switch (toUnit)
			{
				case "dyn":
				case "dy":
					return (newtonsConverted / 1E-05);
				case "N":
					return (newtonsConverted);
				case "lbf":
					return (newtonsConverted / 4.448222);
				default:
					throw new ArgumentException("toUnit");
			}
		}

		#endregion //ConvertForce

		#region ConvertEnergy

		/// <summary>
		/// The common unit here is "e", the only unit with factor 1, and each other factor is that
		/// unit's size in "e". Example: 1 Wh is 3.59999647518369E+10, and dividing by the "J"
		/// factor 9999995.19343231 gives about 3600 J.
		/// </summary>
		private static double ConvertEnergy(double number, string fromUnit, string toUnit)
		{
			double joulesConverted;
			switch (fromUnit)
			{
				case "HPh":
				case "hh":
					joulesConverted = number * 2.68451612283024E+13;
					break;
				case "Wh":
				case "wh":
					joulesConverted = number * 3.59999647518369E+10;
					break;
				case "BTU":
				case "btu":
					joulesConverted = number * 1.05505763074665E+10;
					break;
				case "cal":
					joulesConverted = number * 41867928.3372801; 
					break;
				case "c":
					joulesConverted = number * 41839890.0257312;
					break;
				case "J":
					joulesConverted = number * 9999995.19343231;
					break;
				case "flb":
					joulesConverted = number * 421399.80068766;
					break;
				case "e":
					joulesConverted = number;
					break;
				case "eV":
				case "ev":
					joulesConverted = number * 1.60218923136574E-12;
					break;
				default:
					throw new ArgumentException("fromUnit");
			}

			switch (toUnit)
			{
				case "eV":
				case "ev":
					return (joulesConverted / 1.60218923136574E-12);
				case "e":
					return (joulesConverted);
				case "flb":
					return (joulesConverted / 421399.80068766);
				case "J":
					return (joulesConverted / 9999995.19343231);
				case "c":
					return (joulesConverted / 41839890.0257312);
				case "cal":
					return (joulesConverted / 41867928.3372801);
				case "BTU":
				case "btu":
					// Same value as the "BTU" factor in the first switch, written without an
					// exponent.
					return (joulesConverted / 10550576307.4665);
				case "Wh":
				case "wh":
					return (joulesConverted / 3.59999647518369E+10);
				case "HPh":
				case "hh":
					return (joulesConverted / 2.68451612283024E+13);
				default:
					throw new ArgumentException("toUnit");
			}
		}

		#endregion //ConvertEnergy

		#region ConvertPower

		/// <summary>
		/// Converts through watts, taking one horsepower as 745.701 W, so 2 HP gives 1491.402 W.
		/// </summary>
		private static double ConvertPower(double number, string fromUnit, string toUnit)
		{
			double hpConverted = 745.701;
			double wattsConverted;
			switch (fromUnit)
			{
				case "HP":
				case "h":
					wattsConverted = number * hpConverted;
					break;
				case "W":
				case "w":
					wattsConverted = number;
					break;
				default:
					throw new ArgumentException("fromUnit");
			}

			switch (toUnit)
			{
				case "W":
				case "w":
					return (wattsConverted);
				case "HP":
				case "h":
					return (wattsConverted / hpConverted);
				default:
					throw new ArgumentException("toUnit");
			}
		}

		#endregion //ConvertPower

		#region ConvertMagnetism

		/// <summary>
		/// Converts through "ga", where one "T" equals 10000 "ga". So 3 T gives 30000 ga, and 5000
		/// ga gives 0.5 T.
		/// </summary>
		private static double ConvertMagnetism(double number, string fromUnit, string toUnit)
		{
			double gaConverted = 10000.00;
			double tConverted;
			switch (fromUnit)
			{
				case "T":
					tConverted = number * gaConverted;
					break;
				case "ga":
					tConverted = number;
					break;
				default:
					throw new ArgumentException("fromUnit");      
			}

			switch (toUnit)
			{
				case "ga":
					return (tConverted);
				case "T":
					return (tConverted / gaConverted);
				default:
					throw new ArgumentException("toUnit");
			}
		}

		#endregion //ConvertMagnetism

		#region ConvertLiquidMeasure

		private static double ConvertLiquidMeasure(double number, string fromUnit, string toUnit)
		{
			// Using teaspoons as our conversion unit, convert from the unit submitted to that.

			double gal = 768;
			// Each local holds teaspoons per unit but is used by the next larger unit in the
			// switches: "tbs" uses tsp (3), "oz" uses tbs (6), "cup" uses oz (48) and "pt" uses
			// cup (96). Both switches use the same pairing, so conversions in either direction
			// agree.
			double L = 202.84;
			double qt = 192.0;
			double pint = 115.266;
			double cup = 96.0;
			double oz = 48.0;
			double tbs = 6.0;
			double tsp = 3.0;

			double mL;  // Amount in teaspoons

			switch (fromUnit)
			{
				case "gal":
					mL = number * gal;
					break;
				case "l":
				case "lt":
					mL = number * L;
					break;
				case "qt":
					mL = number * qt;
					break;
				case "uk_pt":
					mL = number * pint;
					break;
				case "pt":
				case  "us_pt":
					mL = number * cup;
					break;
				case "cup":
					mL = number * oz;
					break;
				case "oz":
					mL = number * tbs;
					break;
				case "tbs":
					mL = number * tsp;
					break;
				case "tsp":
					mL = number;
					break;
				default:
					throw new ArgumentException("fromUnit");
			}

			// Example: 1 gal is 768 tsp, and 768 / 192 gives 4 qt. Likewise 1 cup is 48 tsp, which
			// is 8 oz at 6 tsp each.
			switch (toUnit)
			{
				case "tsp":
					return (mL);
				case "tbs":
					return (mL / tsp);
				case "oz":
					return (mL / tbs);
				case "cup":
					return (mL / oz);
				case "pt":
				case "us_pt":
					return (mL / cup);
				case "uk_pt":
					return (mL / pint);
				case "qt":
					return (mL / qt);        
				case "l":        
				case "lt":
					return (mL / L);
				case "gal":
					return (mL / gal);
				default:
					throw new ArgumentException("toUnit");
			}
		}

		#endregion //ConvertLiquidMeasure

		#region ConvertTemperature

		/// <summary>
		/// Temperatures involve offsets as well as scales, so there is no single common unit; each
		/// source unit is handled against each target unit. Aliases such as "cel" are first
		/// resolved to "C", "F" or "K".
		/// </summary>
		private static double ConvertTemperature(double number, string fromUnit, string toUnit)
		{
			fromUnit = GetTemperatureUnitResolved(fromUnit);
			toUnit = GetTemperatureUnitResolved(toUnit);

			// Equal units return the input unchanged. Without this check a pair such as "cel" to
			// "C" would reach an inner switch that has no same-unit case and throw.
			if (string.Compare(fromUnit, toUnit) == 0)
			{
				return number;
			}
			switch (fromUnit)
			{
				case "C":
					switch (toUnit)
					{
						case "F":
							return (number * 9.0 / 5.0 + 32.0);
						case "K":
							return (number + 273.15);
						default:
							throw new ArgumentException("toUnit");
					}
				case "F":
					// Fahrenheit and Kelvin both go through Celsius first. E.g. 212 F gives c =
					// 180 / 9 * 5 = 100, which is 100 C or 373.15 K.
					double c = (number - 32.0) / 9.0 * 5.0;
					switch (toUnit)
					{
						case "C":
							return (c);
						case "K":
							return (c + 273.15);
						default:
							throw new ArgumentException("toUnit");
					}
				case "K":
					c = number - 273.15;
					switch (toUnit)
					{
						case "C":
							return (c);
						case "F":
							return (c * 9.0 / 5.0 + 32.0);
						default:
							throw new ArgumentException("toUnit");
					}
				default:
					throw new ArgumentException("fromUnit");
			}

		}

		/// <summary>
		/// Maps each accepted temperature spelling to one letter, so ConvertTemperature compares
		/// and switches on three codes only. Any other string throws.
		/// </summary>
		private static string GetTemperatureUnitResolved(string unit)
		{
			switch (unit)
			{
				case "C":
				case "cel":
					return "C";
				case "F":
				case "fah":
					return "F";
				case "K":
				case "kel":
					return "K";
				default:
					throw new ArgumentException("unit");
			}
		}

		#endregion //ConvertTemperature

		#endregion //Private/Internal Methods


		#region Internal Structures/Classes

		#region MeasurementUnitCategory

		/// <summary>
		/// Groups units that can be converted into each other. Unknown is the value for strings
		/// GetUnitCategory does not recognize, and FromString never returns a UnitInfo carrying it.
		/// </summary>
		internal enum MeasurementUnitCategory
		{
			Unknown,
			WeightAndMass,
			Distance,
			Time,
			Pressure,
			Force,
			Energy,
			Power,
			Magnetism,
			Temperature,
			LiquidMeasure,
		}

		#endregion //MeasurementUnitCategory

		#region UnitInfo

		/// <summary>
		/// Parsed form of a unit string: the base unit, whether it may take a metric prefix, the
		/// prefix multiplier (1.0 when there is none) and the category. Instances come only from
		/// FromString, since the constructor is private.
		/// </summary>
		internal class UnitInfo
		{
			string unit;
			bool isMetric;
			double prefixMulitplier;
			MeasurementUnitCategory measurementUnitCategory;

			/// <summary>
			/// Returns null instead of throwing for anything it cannot parse, including null and
			/// one-character unknown strings.
			/// </summary>
			public static UnitInfo FromString(string unit)
			{
				string baseUnit = unit;
				double prefixMultiplier = 1.0;

				// First figure out the kind of unit (weight, etc).  If we don't recognize it as a base unit, 
				// try to re-map it as a prefix + base unit.  The model is to first check if
				// it's a base unit and if that fails, then try to treat it like a prefix + base unit.
				//
				MeasurementUnitCategory measurementUnitCategory = GetUnitCategory(baseUnit);
				if (measurementUnitCategory == MeasurementUnitCategory.Unknown)
				{
					// A single character cannot be both a prefix and a base unit, and a null
					// string could not be split by Substring.
					if (baseUnit == null || baseUnit.Length < 2)
						return null;

					// Not a base unit, so check if it is a prefix+baseunit
					// We'll assume the prefix is one char only and the rest is the base unit.
					//
					baseUnit = baseUnit.Substring(1);

					// Because base units are checked first, a string that could be read either way
					// is taken as a base unit: "hh" is an energy unit, not hecto-"h" power.
					measurementUnitCategory = GetUnitCategory(baseUnit);

					if (measurementUnitCategory == MeasurementUnitCategory.Unknown)
						return null; // not a recognized prefix+baseunit 

					// The prefix is looked up only after the rest has matched a base unit. So "km"
					// yields base "m" with multiplier 1000, while "xm" is rejected here.
					bool gotPrefixMultiplier = TryGetPrefixMultiplier(unit.Substring(0, 1), out prefixMultiplier);
					if (gotPrefixMultiplier == false)
					{
						// Not a recognized prefix, so we're done
						return null;
					}
				}
						

				bool isMetric = IsMetricUnit(baseUnit);
				// Every recognized prefix has a multiplier other than 1.0, so this rejects any
				// prefixed non-metric unit. E.g. "kmi" (base "mi") gives null and therefore #N/A.
				if (isMetric == false && prefixMultiplier != 1.0)
				{
					// Non metric units can't have a metric prefix
					//
					return null;
				}

				UnitInfo unitInfo = new UnitInfo(baseUnit, isMetric, prefixMultiplier, measurementUnitCategory);

				return unitInfo;
			}


			private UnitInfo(string unit, bool isMetric, double prefixMulitplier, MeasurementUnitCategory measurementUnitCategory)
			{
				this.unit = unit;
				this.isMetric = isMetric;
				this.prefixMulitplier = prefixMulitplier;
				this.measurementUnitCategory = measurementUnitCategory;
			}


			public string Unit
			{
				get { return unit; }
			}

			public bool IsMetric
			{
				get { return isMetric; }
			}

			public double PrefixMultipler
			{
				get { return prefixMulitplier; }
			}

			public MeasurementUnitCategory MeasurementUnitCategory
			{
				get { return measurementUnitCategory; }
			}

			#region GetUnitCategory

			/// <summary>
			/// Only exact, case-sensitive matches are recognized. A null string falls through to
			/// Unknown like any other unmatched value.
			/// </summary>
			private static MeasurementUnitCategory GetUnitCategory(string unit)
			{
				switch (unit)
				{
					case "sg":
					case "lbm":
					case "u":
					case "ozm":
					case "g":
						{
							return MeasurementUnitCategory.WeightAndMass;
						}
					case "Nmi":
					case "mi":
					case "m":
					case "yd":
					case "ft":
					case "in":
					case "Pica":
					case "ang":
						{
							return MeasurementUnitCategory.Distance;
						}
					case "yr":
					case "day":
					case "hr":
					case "mn":
					case "sec":
						{
							return MeasurementUnitCategory.Time;
						}
					case "Pa":
					case "p":
					case "atm":
					case "at":
					case "mmHg":
						{
							return MeasurementUnitCategory.Pressure;
						}
					case "dy":
					case "N":
					case "dyn":
					case "lbf":
						{
							return MeasurementUnitCategory.Force;
						}
					case "HPh":
					case "hh":
					case "Wh":
					case "wh":
					case "cal":
					case "c":
					case "J":
					case "flb":
					case "e":
					case "eV":
					case "ev":
					case "BTU":
					case "btu":
						{
							return MeasurementUnitCategory.Energy;
						}
					case "HP":
					case "h":
					case "W":
					case "w":
						{
							return MeasurementUnitCategory.Power;
						}
					case "T":
					case "ga":
						{
							return MeasurementUnitCategory.Magnetism;
						}
					case "C":
					case "cel":
					case "F":
					case "fah":
					case "K":
					case "kel":
						{
							return MeasurementUnitCategory.Temperature;
						}
					case "tsp":
					case "tbs":
					case "oz":
					case "cup":
					case "pt":
					case "us_pt":
					case "uk_pt":
					case "qt":
					case "gal":
					case "l":
					case "lt":
						{
							return MeasurementUnitCategory.LiquidMeasure;
						}
					default:
						return MeasurementUnitCategory.Unknown;

				}
			}

			#endregion //GetUnitCategory

			#region TryGetPrefixMultiplier

			/// <summary>
			/// Prefixes are one character and case-sensitive: "m" is 1E-03, while "M" is 1E+06. On
			/// failure the out value is 1.0, a neutral multiplier.
			/// </summary>
			private static bool TryGetPrefixMultiplier(string prefix, out double multipler)
			{
				switch (prefix)
				{
					case "E":
						multipler = 1E+18;
						return true;
					case "P":
						multipler = 1E+15;
						return true;
					case "T":
						multipler = 1E+12;
						return true;
					case "G":
						multipler = 1E+09;
						return true;
					case "M":
						multipler = 1E+06;
						return true;
					case "k":
						multipler = 1E+03;
						return true;
					case "h":
						multipler = 1E+02;
						return true;
					case "e":
						multipler = 1E+01;
						return true;
					case "d":
						multipler = 1E-01;
						return true;
					case "c":
						multipler = 1E-02;
						return true;
					case "m":
						multipler = 1E-03;
						return true;
					case "u":
						multipler = 1E-06;
						return true;
					case "n":
						multipler = 1E-09;
						return true;
					case "p":
						multipler = 1E-12;
						return true;
					case "f":
						multipler = 1E-15;
						return true;
					case "a":
						multipler = 1E-18;
						return true;
					default:
						multipler = 1.0;
						return false;

				}
			}

			#endregion //TryGetPrefixMultiplier

			#region IsMetricUnit

			/// <summary>
			/// Lists every unit that GetUnitCategory recognizes, so the throw is not reached when
			/// FromString passes a recognized base unit. Units returning true may carry a metric
			/// prefix.
			/// </summary>
			private static bool IsMetricUnit(string baseUnit)
			{
				switch (baseUnit)
				{
					case "g":
					case "u":                    
						return true;
					case "sg":
					case "lbm":
					case "ozm":
						return false;
					case "m":
					case "ang":
						return true;
					case "mi":
					case "Nmi":
					case "in":
					case "ft":
					case "yd":
					case "Pica":
						return false;
					case "sec":
						return true;
					case "yr":
					case "day":
					case "hr":
					case "mn":
						return false;
					case "Pa":
					case "p":           
					case "atm":
					case "at":
					case "mmHg":
						return true;
					case "N":
					case "dyn":
					case "dy":
						return true;
					case "lbf":
						return false;
					case "J":
					case "e":
					case "c":
					case "cal":
					case "eV":       
					case "ev":
					case "Wh":
					case "wh":
						return true;
					case "HPh":
					case "hh":
					case "flb":
					case "BTU":
					case "btu":
						return false;
					case "HP":
					case "h":
						return false;
					case "W":
					case "w":
						return true;
					case "T":
					case "ga":
						return true;
					case "C":
					case "cel":
					case "F":
					case "fah":
						return false;
					case "K":
					case "kel":
						return true;
					case "tsp":
					case "tbs":
					case "oz":
					case "cup":
					case "pt":
					case "us_pt":
					case "uk_pt":
					case "qt":
					case "gal":
						return false;
					case "l":
					case "lt":
						return true;
					default:
						throw new ArgumentException("baseUnit must be a unit with no metric prefix", "baseUnit");
				}
			}

			#endregion //IsMetricUnit
		}

		#endregion //UnitInfo

		#endregion //Internal Structures/Classes
	}
}
