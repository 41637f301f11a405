using System;
using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Summary description for MiscFunctions.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible( true )]
    public sealed class MiscFunctions
	{

		/// <summary>
		/// A private constructor keeps this holder of static helpers from being created.
		/// </summary>
		private MiscFunctions()
		{
		}

		/// <summary>
		/// This method will darken a color a percent
		/// </summary>
		/// <param name="color">The specified color to darken</param>
		/// <param name="percent">The percent to darken the color by</param>
		/// <returns>A new darkened color</returns>
		public static Color DarkenColor (Color color, double percent)
		{
			// Each channel is scaled by (1 - percent) and truncated; R=200 with 0.25 gives 150. A
			// negative percent lightens, so results are clamped to 0..255.
			int red = (int) (color.R - (color.R * percent));
			int green = (int) (color.G - (color.G * percent));
			int blue = (int) (color.B - (color.B * percent));

			if (red < 0)
				red = 0;
			if (red > 255)
				red = 255;
			if (green < 0)
				green = 0;
			if (green > 255)
				green = 255;
			if (blue < 0)
				blue = 0;
			if (blue > 255)
				blue = 255;

			// Alpha is kept from the input colour; only the colour channels change.
			return Color.FromArgb (color.A, red, green, blue);
		}

		/// <summary>
		/// This method will lighten a color a percent
		/// </summary>
		/// <param name="color">The specified color to lighten</param>
		/// <param name="percent">The percent to lighten the color by</param>
		/// <returns>A new lightened color</returns>
		public static Color LightenColor (Color color, double percent)
		{
			// Each channel is scaled by (1 + percent); R=200 with 0.5 gives 300, which is clamped
			// to 255. A black channel stays 0 whatever the percent.
			int red = (int) (color.R + (color.R * percent));
			int green = (int) (color.G + (color.G * percent));
			int blue = (int) (color.B + (color.B * percent));

			if (red < 0)
				red = 0;
			if (red > 255)
				red = 255;
			if (green < 0)
				green = 0;
			if (green > 255)
				green = 255;
			if (blue < 0)
				blue = 0;
			if (blue > 255)
				blue = 255;

			return Color.FromArgb (color.A, red, green, blue);
		}

		/// <summary>
		/// This method will brighten or darken a color an absolute amnount
		/// </summary>
		/// <param name="color">The specified color to darken</param>
		/// <param name="factor">The absolute amount to brighten or darken the color by</param>
		/// <returns>A new lightened or darkened color</returns>

		public static Color BrightenColor (Color color, int factor)
		{
			// The same amount is added to every channel, so a negative factor darkens; G=10 with
			// -30 clamps to 0.
			int red = (int) (color.R+factor);
			int green = (int) (color.G+factor);
			int blue = (int) (color.B+factor);

			if (red < 0)
				red = 0;
			if (red > 255)
				red = 255;
			if (green < 0)
				green = 0;
			if (green > 255)
				green = 255;
			if (blue < 0)
				blue = 0;
			if (blue > 255)
				blue = 255;
        
			return Color.FromArgb (color.A, red, green, blue);
		}

        /// <summary>
        /// Get Sorted Index Array of the orderParam array.
        /// The index array contains indexes from [0] representing the order parameter list largest
        /// to [Length-1] with the order parameter list smallest.
        /// </summary>
        /// <param name="orderParam">The input to determine the sort order</param>
        /// <returns>Index list describing new orders</returns>
        public static int[] GetSortedOrderDateTime( DateTime[] orderParam)
        {
            // An empty array would give right = -1, which the sort cannot take, so it yields an empty index list.
            if (orderParam.Length == 0)
                return new int[0];
            return GetSortedOrderDateTime(orderParam, 0, orderParam.Length - 1);
        }

        /// <summary>
        /// Get Sorted Index Array of the orderParam array.
        /// The index array contains indexes from [0] representing the order parameter list largest
        /// to [Length-1] with the order parameter list smallest.
        /// </summary>
        /// <param name="orderParam">The input to determine the sort order</param>
        /// <returns>Index list describing new orders</returns>
        public static int[] GetSortedOrderDateTime( DateTime[] orderParam, int left, int right)
        {
            // Every slot starts as its own index; slots outside left..right keep that identity
            // order.
            int[] indexer = new int[orderParam.Length];
            for (int i = 0; i < indexer.Length; i++)
            {
                indexer[i] = i;
            }

            RecursiveSortDateTime(indexer, orderParam, left, right);

            return indexer;
        }


        /// <summary>
        /// sorts in descending order using pointers to source values
        /// </summary>
        /// <param name="indexer">integer index array to use as pointers and to receive the sort</param>
        /// <param name="orderParam">source values</param>
        /// <param name="left"></param>
        /// <param name="right"></param>
        public static void RecursiveSortDateTime(int[] indexer, DateTime[] orderParam, int left, int right)
        {
            int i = left, j = right;
            // The pivot is read through the index array, so the source values are never moved.
            DateTime pivot = orderParam[indexer[(left + right) / 2]];

            do
            {
                // Larger values stay on the left, which gives descending order; the bound check
                // keeps i inside the range.
                while (orderParam[indexer[i]].CompareTo(pivot) > 0 && i < right)
                    i++;	// descending order

                while (pivot.CompareTo(orderParam[indexer[j]]) > 0 && j > left)
                    j--;	// descending order

                // Equal values are swapped too, which keeps both scans moving on runs of
                // duplicates; the sort is not stable.
                if (i <= j)
                {
                    int temp = indexer[i];
                    indexer[i] = indexer[j];
                    indexer[j] = temp;
                    i++;
                    j--;
                }
            } while (i <= j);

            // recursive calls to sort left and right parts of partitioned array
            if (left < j)
                RecursiveSortDateTime(indexer, orderParam, left, j);

            // After partitioning, left..j and i..right are sorted on their own; each call recurses
            // only when its part holds more than one slot.
            if (i < right)
                RecursiveSortDateTime(indexer, orderParam, i, right);
        }



        /// <summary>
        /// Get Sorted Index Array of the orderParam array.
        /// The index array contains indexes from [0] representing the order parameter list largest
        /// to [Length-1] with the order parameter list smallest.
        /// </summary>
        /// <param name="orderParam">The input to determine the sort order</param>
        /// <returns>Index list describing new orders</returns>
        public static int[] GetSortedOrderDouble( double[] orderParam)
        {
            if (orderParam.Length == 0)
                return new int[0];
            return GetSortedOrderDouble(orderParam, 0, orderParam.Length - 1);
        }

        /// <summary>
        /// Get Sorted Index Array of the orderParam array.
        /// The index array contains indexes from [0] representing the order parameter list largest
        /// to [Length-1] with the order parameter list smallest.
        /// </summary>
        /// <param name="orderParam">The input to determine the sort order</param>
        /// <returns>Index list describing new orders</returns>
        public static int[] GetSortedOrderDouble( double[] orderParam, int left, int right)
        {
            // Every slot starts as its own index; slots outside left..right keep that identity
            // order.
            int[] indexer = new int[orderParam.Length];
            for (int i = 0; i < indexer.Length; i++)
            {
                indexer[i] = i;
            }

            RecursiveSortDouble(indexer, orderParam, left, right);

            return indexer;
        }


        /// <summary>
        /// sorts in descending order using pointers to source values
        /// </summary>
        /// <param name="indexer">integer index array to use as pointers and to receive the sort</param>
        /// <param name="orderParam">source values</param>
        /// <param name="left"></param>
        /// <param name="right"></param>
        public static void RecursiveSortDouble(int[] indexer, double[] orderParam, int left, int right)
        {
            int i = left, j = right;
            double pivot = orderParam[indexer[(left + right) / 2]];

            do
            {
                // Comparisons with NaN are false, so NaN entries neither pass the pivot nor stop
                // the scans in a defined place.
                while (orderParam[indexer[i]] > pivot && i < right)
                    i++;	// descending order

                while (pivot > orderParam[indexer[j]] && j > left)
                    j--;	// descending order

                if (i <= j)
                {
                    int temp = indexer[i];
                    indexer[i] = indexer[j];
                    indexer[j] = temp;
                    i++;
                    j--;
                }
            } while (i <= j);

            // recursive calls to sort left and right parts of partitioned array
            if (left < j)
                RecursiveSortDouble(indexer, orderParam, left, j);

            if (i < right)
                RecursiveSortDouble(indexer, orderParam, i, right);
        }




        /// <summary>
        /// Get Sorted Index Array of the orderParam array.
        /// The index array contains indexes from [0] representing the order parameter list largest
        /// to [Length-1] with the order parameter list smallest.
        /// </summary>
        /// <param name="orderParam">The input to determine the sort order</param>
        /// <returns>Index list describing new orders</returns>
        public static int[] GetSortedOrderFloat( float[] orderParam)
        {
            if (orderParam.Length == 0)
                return new int[0];
            return GetSortedOrderFloat(orderParam, 0, orderParam.Length - 1);
        }

        /// <summary>
        /// Get Sorted Index Array of the orderParam array.
        /// The index array contains indexes from [0] representing the order parameter list largest
        /// to [Length-1] with the order parameter list smallest.
        /// </summary>
        /// <param name="orderParam">The input to determine the sort order</param>
        /// <returns>Index list describing new orders</returns>
        public static int[] GetSortedOrderFloat( float[] orderParam, int left, int right)
        {
            // Every slot starts as its own index; slots outside left..right keep that identity
            // order.
            int[] indexer = new int[orderParam.Length];
            for (int i = 0; i < indexer.Length; i++)
            {
                indexer[i] = i;
            }

            RecursiveSortFloat(indexer, orderParam, left, right);

            return indexer;
        }


        /// <summary>
        /// sorts in descending order using pointers to source values
        /// </summary>
        /// <param name="indexer">integer index array to use as pointers and to receive the sort</param>
        /// <param name="orderParam">source values</param>
        /// <param name="left"></param>
        /// <param name="right"></param>
        public static void RecursiveSortFloat(int[] indexer, float[] orderParam, int left, int right)
        {
            int i = left, j = right;
            float pivot = orderParam[indexer[(left + right) / 2]];

            do
            {
                // Strict greater-than with descending scans; NaN values compare false and end up
                // at no defined position.
                while (orderParam[indexer[i]] > pivot && i < right)
                    i++;	// descending order

                while (pivot > orderParam[indexer[j]] && j > left)
                    j--;	// descending order

                if (i <= j)
                {
                    int temp = indexer[i];
                    indexer[i] = indexer[j];
                    indexer[j] = temp;
                    i++;
                    j--;
                }
            } while (i <= j);

            // recursive calls to sort left and right parts of partitioned array
            if (left < j)
                RecursiveSortFloat(indexer, orderParam, left, j);

            if (i < right)
                RecursiveSortFloat(indexer, orderParam, i, right);
        }

	}
}
