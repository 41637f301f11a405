/*
 * Implements the worksheet COMPLEX function and the ComplexNumber type that the IM functions in
 * this engine (ImSum, ImDiv, ImLn and the rest) use to parse, compute and format complex values.
 * COMPLEX pops an optional suffix, then the imaginary part, then the real part from the number
 * stack, and writes them out as text such as "3-4i". ComplexNumber turns such text into a real
 * part, an imaginary part and an "i" or "j" suffix. Its operators and math methods return new
 * instances, and Complex writes an instance back to text. Validity travels with each value: a
 * failed parse sets a flag, the binary operators return one shared invalid instance when suffixes
 * differ, and IsValid also turns false whenever a part is NaN or infinite. Callers check IsValid
 * before formatting a result.
 */
using System;
using System.Globalization;
using System.Collections.Generic;




namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFunctionComplex : BuiltInFunctionBase
    {
        /// <summary>
        /// Arguments come off the stack last-first. With three arguments the suffix is on top, so
        /// it is popped before the two parts. With two arguments the suffix defaults to "i".
        /// </summary>
        protected override ExcelCalcValue Evaluate(
            ExcelCalcNumberStack numberStack, 
            int argumentCount)
        {
            string suffix;
            if (argumentCount != 3)
            {
                suffix = "i";
            }
            else
            {
                suffix = numberStack.Pop().ToString();
            }

            // The comparison is case-sensitive, so a suffix of "I" or "J" gives #VALUE!, the same
            // rule the Suffix setter enforces.
            if (string.Compare(suffix, "i", false)!= 0 && string.Compare(suffix, "j", false) != 0)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Value));
            }


            // An error in either part is passed on unchanged. The imaginary part is popped and
            // checked first, so when both parts are errors the imaginary part's error is the one
            // returned.
            ExcelCalcValue imaginaryPart = numberStack.Pop();
            if (imaginaryPart.IsError)
            {
                return new ExcelCalcValue(imaginaryPart.ToErrorValue());
            }
            double imaginaryNumber = imaginaryPart.ToDouble();

            ExcelCalcValue realPart = numberStack.Pop();
            if (realPart.IsError)
            {
                return new ExcelCalcValue(realPart.ToErrorValue());
            }
            double realNumber = realPart.ToDouble();

            // For example, COMPLEX(3, -4) builds (3, -4, "i") and ToString writes "3-4i", while
            // COMPLEX(0, 1, "j") writes "j". If a part is NaN or infinite, IsValid is false and
            // ToString writes "#NUM".
            ComplexNumber complexNumber = new ComplexNumber(realNumber, imaginaryNumber, suffix);

            string ret = complexNumber.ToString();
            return new ExcelCalcValue(ret);
        }

        public override string Name
        {
            get { return "complex"; }
        }

        /// <summary>
        /// Evaluate tells the two- and three-argument forms apart only by whether argumentCount is
        /// 3.
        /// </summary>
        public override int MinArgs
        {
            get { return 2; }
        }

        public override int MaxArgs
        {
            get { return 3; }
        }

        /// <summary>
        /// An immutable-in-practice pair of doubles plus a suffix. Every operation builds a new
        /// instance and leaves its operands untouched, and the suffix of the left or only operand
        /// is carried into the result.
        /// </summary>
        internal class ComplexNumber
        {
            /// <summary>
            /// Created lazily by InvalidComplexNumber and then shared by every caller that gets it.
            /// </summary>
            private static ComplexNumber invalidComplexNumber = null;
            private static char[] signs = { '+', '-' };

            private double realNumber;
            private double imaginaryNumber;
            private string suffix;
            /// <summary>
            /// Holds only parse success, or false for the shared invalid instance. The IsValid
            /// property adds the finiteness test on top of it.
            /// </summary>
            private bool isValid;

            /// <summary>
            /// log10(e) ≈ 0.4343. Because log10 x = ln x / ln 10, multiplying a natural log by this
            /// value gives the base-10 log.
            /// </summary>
            static readonly double log10Multiplier = Math.Log10(Math.E);
            /// <summary>
            /// Math.Log(e, 2) is ln e / ln 2 = 1/ln 2 ≈ 1.4427, the factor that turns a natural log
            /// into a base-2 log.
            /// </summary>
            static readonly double log2Multiplier = Math.Log(Math.E, 2.0);

            /// <summary>
            /// Always marks the value as parsed. Non-finite parts are still caught later by
            /// IsValid.
            /// </summary>
            internal ComplexNumber(double realNumber, double imaginaryNumber, string suffix) : this(realNumber, imaginaryNumber, suffix, true)
            {
            }

            /// <summary>
            /// On a failed parse the parts hold whatever TryParseComplexNumber left in them, and
            /// IsValid reports false.
            /// </summary>
            internal ComplexNumber(string complexNumber)
            {
                this.isValid = TryParseComplexNumber(complexNumber, out this.realNumber, out this.imaginaryNumber, out this.suffix);
            }

            /// <summary>
            /// The only way to build an instance flagged invalid, which InvalidComplexNumber uses.
            /// </summary>
            private ComplexNumber(double realNumber, double imaginaryNumber, string suffix, bool isValid)
            {
                this.realNumber = realNumber;
                this.imaginaryNumber = imaginaryNumber;
                this.suffix = suffix;
                this.isValid = isValid;
            }

            public double RealNumber
            {
                get
                {
                    return this.realNumber;
                }
                set
                {
                    this.realNumber = value;
                }
            }

            public double ImaginaryNumber
            {
                get
                {
                    return this.imaginaryNumber;
                }
            }

            /// <summary>
            /// The setter accepts only lowercase "i" or "j" and throws ArgumentOutOfRangeException
            /// for anything else. The constructors assign the field directly and do not run this
            /// check.
            /// </summary>
            public string Suffix
            {
                get
                {
                    return this.suffix;
                }
                set
                {
                    if (value != "i" && value != "j")
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    this.suffix = value;
                }
            }

            /// <summary>
            /// A value is valid only if both parts are finite and the stored flag is set. This is
            /// how an overflow or a 0/0 produced by arithmetic shows up as invalid without any
            /// explicit checks in the operators.
            /// </summary>
            public bool IsValid
            {
                get
                {
                    if (Double.IsInfinity(this.RealNumber) || Double.IsNaN(this.RealNumber))
                    {
                        return false;
                    }
                    if (Double.IsInfinity(this.ImaginaryNumber) || Double.IsNaN(this.ImaginaryNumber))
                    {
                        return false;
                    }
                    return this.isValid;
                }
            }

            /// <summary>
            /// Multiplies by the divisor's conjugate: (a+bi)/(c+di) = ((ac+bd) + (bc-ad)i)/(c²+d²).
            /// For example, (1+2i)/(3+4i) has a denominator of 25, a real part of (3+8)/25 = 0.44
            /// and an imaginary part of (6-4)/25 = 0.08.
            /// </summary>
            public static ComplexNumber operator /(ComplexNumber dividend, ComplexNumber divisor)
            {
                if (String.Compare(divisor.Suffix, dividend.Suffix) != 0)
                {
                    return ComplexNumber.InvalidComplexNumber;
                }
                // A zero divisor makes both numerators 0 for a finite dividend, so each part
                // becomes 0/0 = NaN and the quotient reports IsValid false.
                double denominator = Math.Pow(divisor.RealNumber, 2) + Math.Pow(divisor.ImaginaryNumber, 2);
                double realQuotient = (dividend.RealNumber * divisor.RealNumber + dividend.ImaginaryNumber * divisor.ImaginaryNumber) / denominator;
                double imaginaryQuotient = (dividend.ImaginaryNumber * divisor.RealNumber - dividend.RealNumber * divisor.ImaginaryNumber) / denominator;
                ComplexNumber quotient = new ComplexNumber(realQuotient, imaginaryQuotient, dividend.Suffix);
                return quotient;
            }

            /// <summary>
            /// Computes (a+bi)(c+di) = (ac-bd) + (ad+bc)i. For example, (1+2i)(3+4i) gives 3-8 = -5
            /// and 4+6 = 10, so -5+10i.
            /// </summary>
            public static ComplexNumber operator *(ComplexNumber complexNumber1, ComplexNumber complexNumber2)
            {
                if (String.Compare(complexNumber1.Suffix, complexNumber2.Suffix) != 0)
                {
                    return ComplexNumber.InvalidComplexNumber;
                }
                double realProduct = complexNumber1.RealNumber * complexNumber2.RealNumber - complexNumber1.ImaginaryNumber * complexNumber2.ImaginaryNumber;
                double imaginaryProduct = complexNumber1.RealNumber * complexNumber2.ImaginaryNumber + complexNumber1.ImaginaryNumber * complexNumber2.RealNumber;
                ComplexNumber product = new ComplexNumber(realProduct, imaginaryProduct, complexNumber1.Suffix);
                return product;
            }

            /// <summary>
            /// Scales both parts by a real factor. There is no suffix to compare, so this never
            /// returns the invalid instance. Log10 and Log2 rely on it.
            /// </summary>
            public static ComplexNumber operator *(ComplexNumber complexNumber1, double d)
            {
                string suffix = complexNumber1.Suffix;
                double realProduct = complexNumber1.RealNumber * d;
                double imaginaryProduct = complexNumber1.ImaginaryNumber * d;
                return new ComplexNumber(realProduct, imaginaryProduct, suffix);
            }
            

            /// <summary>
            /// Adds the parts componentwise. Operands with different suffixes produce the shared
            /// invalid instance rather than a sum.
            /// </summary>
            public static ComplexNumber operator +(ComplexNumber complexNumber1, ComplexNumber complexNumber2)
            {
                if(String.Compare(complexNumber1.Suffix, complexNumber2.Suffix) != 0)
                {
                    return ComplexNumber.InvalidComplexNumber;
                }
                double realSum = complexNumber1.RealNumber + complexNumber2.RealNumber;
                double imaginarySum = complexNumber1.ImaginaryNumber + complexNumber2.ImaginaryNumber;
                ComplexNumber sum = new ComplexNumber(realSum, imaginarySum, complexNumber1.Suffix);
                return sum;
            }

            /// <summary>
            /// Subtracts componentwise, right from left, with the same suffix rule as addition.
            /// </summary>
            public static ComplexNumber operator -(ComplexNumber complexNumber1, ComplexNumber complexNumber2)
            {
                if (String.Compare(complexNumber1.Suffix, complexNumber2.Suffix) != 0)
                {
                    return ComplexNumber.InvalidComplexNumber;
                }
                double realDifference = complexNumber1.RealNumber - complexNumber2.RealNumber;
                double imaginaryDifference = complexNumber1.ImaginaryNumber - complexNumber2.ImaginaryNumber;
                ComplexNumber difference = new ComplexNumber(realDifference, imaginaryDifference, complexNumber1.Suffix);
                return difference;
            }

            /// <summary>
            /// Non-finite or failed values write the text "#NUM". Everything else goes through
            /// Complex.
            /// </summary>
            public override string ToString()
            {
                if (!this.IsValid)
                {
                    return "#NUM";
                }
                return ComplexNumber.Complex(this.RealNumber, this.ImaginaryNumber, this.Suffix);
            }

            /// <summary>
            /// Computes the modulus sqrt(re² + im²), the same computation as Hypotenuse. For
            /// example, 3+4i gives 5.
            /// </summary>
            internal double Abs()
            {
                return Math.Sqrt(Math.Pow(this.RealNumber, 2) + Math.Pow(this.ImaginaryNumber, 2));
            }

            /// <summary>
            /// The angle of 0+0i is undefined here, so that case throws instead of returning the 0
            /// that Atan2 would give. ImArgument turns the exception into #DIV/0!.
            /// </summary>
            internal double Argument()
            {
                if (this.ImaginaryNumber == 0 && this.RealNumber == 0)
                {
                    throw new DivideByZeroException();
                }
                return Math.Atan2(this.ImaginaryNumber, this.RealNumber);
            }

            internal ComplexNumber Conjugate()
            {
                return new ComplexNumber(this.realNumber, -this.imaginaryNumber, this.suffix);
            }

            /// <summary>
            /// Uses cos(a+bi) = cos a·cosh b − i·sin a·sinh b.
            /// </summary>
            internal ComplexNumber Cos()
            {
                double realCosinus = Math.Cos(this.RealNumber) * Math.Cosh(this.ImaginaryNumber);
                double imaginaryCosinus = -(Math.Sin(this.RealNumber) * Math.Sinh(this.ImaginaryNumber));
                return new ComplexNumber(realCosinus, imaginaryCosinus, this.Suffix);
            }

            /// <summary>
            /// Uses e^(a+bi) = e^a(cos b + i·sin b). A real part above about 709.78 makes e^a
            /// overflow to infinity, which IsValid then reports.
            /// </summary>
            internal ComplexNumber Exponential()
            {
                double powerOfE = Math.Pow(Math.E, this.RealNumber);
                double realExponential = Math.Cos(this.ImaginaryNumber) * powerOfE;
                double imaginaryExponential = Math.Sin(this.ImaginaryNumber) * powerOfE;
                ComplexNumber exponential = new ComplexNumber(realExponential, imaginaryExponential, this.Suffix);
                return exponential;
            }

            /// <summary>
            /// Squares both parts before taking the root, so a part larger than about 1.34e154
            /// squares to infinity and the result is infinite.
            /// </summary>
            internal double Hypotenuse()
            {
                double realDigitPower = Math.Pow(this.RealNumber, 2);
                double imaginaryDigitPower = Math.Pow(this.ImaginaryNumber, 2);
                double sumPower = realDigitPower + imaginaryDigitPower;
                double ret = Math.Sqrt(sumPower);
                return ret;
            }

            /// <summary>
            /// Uses ln z = ln|z| + i·θ. For 0 the modulus is 0 and Math.Log gives negative
            /// infinity, making the result invalid. For -1 it gives 0 + πi.
            /// </summary>
            internal ComplexNumber LN()
            {
                double hypotenuse = this.Hypotenuse();
                double realLn = Math.Log(hypotenuse);
                double imaginaryLn = this.Theta();
                ComplexNumber ln = new ComplexNumber(realLn, imaginaryLn, this.Suffix);
                return ln;
            }


            /// <summary>
            /// Computes ln z scaled by log10(e). For example, 10 gives ln 10 · 0.4343 = 1.
            /// </summary>
            internal ComplexNumber Log10()
            {
                return this.LN() * ComplexNumber.log10Multiplier;
            }

            internal ComplexNumber Log2()
            {
                return this.LN() * ComplexNumber.log2Multiplier;
            }

            /// <summary>
            /// Works in polar form: r^p(cos pθ + i·sin pθ). For example, (1+i)^2 has r = √2 and θ =
            /// π/4, so r² = 2 and 2θ = π/2, which gives about 0+2i.
            /// </summary>
            internal ComplexNumber Power(double power)
            {
                double hypotenuse = this.Hypotenuse();
                double theta = this.Theta();
                double powerHypotenus = Math.Pow(hypotenuse, power);
                double thetaPower = theta * power;
                double power_REAL = powerHypotenus * Math.Cos(thetaPower);
                double power_IMAGINARY = powerHypotenus * Math.Sin(thetaPower);
                return new ComplexNumber(power_REAL, power_IMAGINARY, this.Suffix);
            }

            /// <summary>
            /// Uses sin(a+bi) = sin a·cosh b + i·cos a·sinh b.
            /// </summary>
            internal ComplexNumber Sin()
            {
                double realSinus = Math.Sin(this.RealNumber) * Math.Cosh(this.ImaginaryNumber);
                double imaginarySinus = Math.Cos(this.RealNumber) * Math.Sinh(this.ImaginaryNumber);
                ComplexNumber sinus = new ComplexNumber(realSinus, imaginarySinus, this.Suffix);
                return sinus;
            }

            /// <summary>
            /// Halves the angle from Theta, which lies in (-π, π], so the result is the root with a
            /// non-negative real part. For example, -4 has r = 4 and θ = π, which gives 2·(cos π/2
            /// + i·sin π/2), about 0+2i.
            /// </summary>
            internal ComplexNumber Sqrt()
            {
                double hypotenuse = this.Hypotenuse();
                double theta = this.Theta();
                double hypotenuseRadix = Math.Sqrt(hypotenuse);
                double thetaRadix = theta / 2.0;
                double realSqrt = hypotenuseRadix * Math.Cos(thetaRadix);
                double imaginarySqrt = hypotenuseRadix * Math.Sin(thetaRadix);
                return new ComplexNumber(realSqrt, imaginarySqrt, this.Suffix);
            }

            /// <summary>
            /// The same angle as Argument, but without the zero check: Atan2(0, 0) returns 0 here.
            /// </summary>
            internal double Theta()
            {
                return Math.Atan2(this.ImaginaryNumber, this.RealNumber);
            }

            /// <summary>
            /// All spaces are removed before splitting. More than two sign-separated pieces fail,
            /// and so do empty strings. For example, "1e-5+2i" splits into two pieces, because a
            /// sign after an exponent marker does not split.
            /// </summary>
            internal static bool TryParseComplexNumber(string complexNumber, out double realNumber, out double imaginaryNumber, out string suffix)
            {
                // Removing spaces first lets "3 + 4i" split like "3+4i".
                complexNumber = complexNumber.Replace(" ", "");
                string[] splittedComplexNumber = ComplexNumber.SplitComplexNumber(complexNumber);
                int arrayLength = splittedComplexNumber.Length;
                // No pieces means empty text. Three or more means extra signs, as in "1+2i+3".
                // Both cases fail with zero parts and suffix "i".
                if (arrayLength > 2 || arrayLength <= 0)
                {
                    realNumber = 0;
                    imaginaryNumber = 0;
                    suffix = "i";
                    return false;
                }
                string imaginaryPart;
                bool tryParse;
                // A single piece is tried as an imaginary number first, so "3i" becomes 0+3i and
                // only text without i or j, such as "-2.5", falls through to the real parse.
                if (arrayLength == 1)
                {
                    imaginaryPart = complexNumber;
                    tryParse = TryParseImaginaryNumber(complexNumber, out imaginaryNumber, out suffix);
                    if (tryParse)
                    {
                        realNumber = 0;
                    }
                    else
                    {
                        imaginaryNumber = 0;
                        tryParse = Double.TryParse(
                            complexNumber,
                            NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent | NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowThousands | NumberStyles.AllowTrailingWhite,
                            CultureInfo.InvariantCulture,
                            out realNumber);
                        if (!tryParse)
                        {
                            // Invalid.
                            return false;
                        }
                    }
                }
                else
                {
                    // With two pieces, the first must be the real part and the second the
                    // imaginary part. "3+4" fails because "+4" has no i or j, and "3i+4" fails
                    // because "3i" is not a plain number.
                    string realPartString = splittedComplexNumber[0];
                    imaginaryPart = splittedComplexNumber[1];
                    tryParse = Double.TryParse(
                        realPartString,
                        NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent | NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowThousands | NumberStyles.AllowTrailingWhite,
                        CultureInfo.InvariantCulture,
                        out realNumber);
                    if (!tryParse)
                    {
                        imaginaryNumber = 0;
                        suffix = "i";
                        return false;
                    }
                    tryParse = TryParseImaginaryNumber(imaginaryPart, out imaginaryNumber, out suffix);
                    if (!tryParse)
                    {
                        // Invalid.
                        return false;
                    }
                }
                return true;
            }

            private static bool TryParseImaginaryNumber(string imaginaryNumberString, out double imaginaryNumber, out string suffix)
            {
                // If the text contains any "j", the suffix is "j"; otherwise it is "i".
                // String.Contains is case-sensitive, so "4I" is rejected below.
                suffix = imaginaryNumberString.Contains("j") ? "j" : "i";
                if (!(imaginaryNumberString.Contains("i") || imaginaryNumberString.Contains("j")))
                {
                    // Invalid.
                    imaginaryNumber = 0;
                    return false;
                }
                // A bare unit has no digits left to parse once the letter is removed, so these
                // forms are mapped to ±1 directly.
                switch(imaginaryNumberString)
                {
                    case "i":
                    case "j":
                    case "+i":
                    case "+j":
                        imaginaryNumber = 1;
                        return true;
                    case "-i":
                    case "-j":
                        imaginaryNumber = -1;
                        return true;
                }
                // Removing the letters leaves the signed coefficient. For example, "+4i" becomes
                // "+4", which the leading-sign style accepts as 4.
                imaginaryNumberString = imaginaryNumberString.Replace("i", String.Empty);
                imaginaryNumberString = imaginaryNumberString.Replace("j", String.Empty);
                bool tryParse = Double.TryParse(
                    imaginaryNumberString,
                    NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent | NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowThousands | NumberStyles.AllowTrailingWhite,
                    CultureInfo.InvariantCulture,
                    out imaginaryNumber);
                return tryParse;
            }

            /// <summary>
            /// Splits the text at each '+' or '-' after the first character, except one following an
            /// exponent marker, and keeps the sign with
            /// the piece that follows it. For example, "-3+4i" gives ["-3", "+4i"].
            /// </summary>
            private static string[] SplitComplexNumber(string complexNumber)
            {
                // Empty text returns no pieces, which TryParseComplexNumber treats as a failure.
                if (complexNumber.Length == 0)
                {
                    return new string[0];
                }
                List<string> items = new List<string>(1);
                // The first character always starts the first piece, so a leading sign stays
                // attached to the real part.
                string item = complexNumber.Substring(0, 1);
                char[] characters = complexNumber.ToCharArray();
                for (int i = 1; i < characters.Length; i++)
                {
                    char currentChar = characters[i];
                    // Skipping a sign after e or E lets the "G" output of large values round-trip.
                    // For example, "1E+20+i" splits into "1E+20" and "+i", not three pieces.
                    if ((currentChar == '-' || currentChar == '+') && characters[i - 1] != 'e' && characters[i - 1] != 'E')
                    {
                        items.Add(item);
                        item = String.Empty;
                    }
                    item += currentChar;
                }
                // The last piece is added after the loop because a piece is only flushed when the
                // next sign arrives.
                items.Add(item);
                return items.ToArray();
            }

            /// <summary>
            /// Writes parts in the form the parser reads back. Examples: (0, 0) gives "0", (2.5, 0)
            /// gives "2.5", (3, -1, "i") gives "3-i", (0, 2, "j") gives "2j", (0, -1, "i") gives
            /// "-i".
            /// </summary>
            internal static string Complex(double realNumber, double imaginaryNumber, string suffix)
            {
                string ret;
                // -0.0 compares equal to 0, so a negative-zero part is treated as zero in these
                // branches.
                if (realNumber == 0 && imaginaryNumber == 0)
                {
                    ret = "0";
                }
                else if (realNumber != 0 && imaginaryNumber == 0)
                {
                    // The "G" format uses the invariant culture, the same as parsing.
                    ret = realNumber.ToString("G", CultureInfo.InvariantCulture);
                }
                else
                {
                    string sign = imaginaryNumber > 0 ? "+" : "-";
                    string realSring;
                    if (realNumber != 0)
                    {
                        realSring = realNumber.ToString("G", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // With no real part, a leading "+" is dropped, so the output starts with
                        // the coefficient or the bare suffix. A "-" is kept.
                        realSring = String.Empty;
                        if(sign == "+")
                        {
                            sign = String.Empty;
                        }
                    }
                    // The sign was captured above, so the magnitude is written unsigned. A
                    // magnitude of exactly 1 is omitted, leaving just the sign and suffix.
                    imaginaryNumber = Math.Abs(imaginaryNumber);
                    string imaginaryPart = String.Format(
                        "{0}{1}",
                        sign,
                        imaginaryNumber != 1 
                            ? imaginaryNumber.ToString("G", CultureInfo.InvariantCulture) 
                            : String.Empty);
                    ret = String.Format(
                        "{0}{1}{2}",
                        realSring,
                        imaginaryPart,
                        suffix);
                }
                return ret;
            }

            /// <summary>
            /// Returned by the binary operators when suffixes differ. It is the same instance for
            /// every caller, so a change through its RealNumber or Suffix setters would be seen by
            /// all of them.
            /// </summary>
            public static ComplexNumber InvalidComplexNumber
            {
                get
                {
                    if(ComplexNumber.invalidComplexNumber == null)
                    {
                        ComplexNumber.invalidComplexNumber = new ComplexNumber(0, 0, "i", false);
                    }
                    return ComplexNumber.invalidComplexNumber;
                }
            }
        }
    }
}
