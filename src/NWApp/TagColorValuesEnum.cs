/*
 * Defines the tag colors as static Color fields and maps a tag number to its matching bitmap
 * resource. MapColor accepts 0 to 7 in the same order as the fields, None through Gray.
 */
using System.Drawing;

using NWApp.Properties;

namespace NWApp
{
	public class TagColorValuesEnum
	{
		public static Color None = Color.White;
		public static Color Red = Color.Red;
		public static Color Orange = Color.Orange;
		public static Color Yellow = Color.Yellow;
		public static Color Green = Color.GreenYellow;
		public static Color Blue = Color.LightSkyBlue;
		public static Color Pink = Color.Fuchsia;
		public static Color Gray = Color.DarkGray;

        public static Bitmap MapColor(int tagColor)
        {
            Bitmap rw = null;

            // For example, 5 selects blue_r, which matches Blue, the sixth field.
            switch (tagColor)
            {
                case 0:
                    rw = Properties.Resources.empty_r;
                    break;
                case 1:
                    rw = Properties.Resources.red_r;
                    break;
                case 2:
                    rw = Properties.Resources.orange_r;
                    break;
                case 3:
                    rw = Properties.Resources.yellow_r;
                    break;
                case 4:
                    rw = Properties.Resources.green_r;
                    break;
                case 5:
                    rw = Properties.Resources.blue_r;
                    break;
                case 6:
                    rw = Properties.Resources.pink_r;
                    break;
                case 7:
                    rw = Properties.Resources.gray_r;
                    break;
                default:
                    rw = null;
                    break;
            }

            // Builds a new Bitmap from the resource, so the caller gets its own instance that it
            // can dispose or change.
            return new Bitmap(rw);

        }
	}
}
