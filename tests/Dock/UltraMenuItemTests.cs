/*
 * Checks that a separator item takes its height from the style of the manager whose menu holds it.
 * It calls the item's protected measuring handler with a graphics drawn on a small bitmap.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock.Menus;
using Infragistics.Win.UltraWinDock.Menus.UltraContextMenu;
using Xunit;

namespace Tests.Dock
{
#pragma warning disable 618 // UltraMenuItem is marked obsolete
	public class UltraMenuItemTests
	{
		[Fact]
		public void AnItemMeasuresItselfInTheStyleOfItsMenusManager()
		{
			UltraContextMenuManager manager = new UltraContextMenuManager { Style = MenuStyle.StandardMenu };
			UltraMenuItem separator = new UltraMenuItem("-");
			// Adding the item to a menu built on the manager is what ties it to that manager's
			// style.
			new UltraContextMenuManager.UltraContextMenu(manager).MenuItems.Add(separator);

			using (Bitmap bitmap = new Bitmap(10, 10))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				MeasureItemEventArgs e = new MeasureItemEventArgs(graphics, 0);
				// OnMeasureItem is protected, so it is reached by reflection on MenuItem.
				typeof(MenuItem).GetMethod("OnMeasureItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(separator, new object[] { e });

				// A standard menu's separator is 8 high; Office XP's, the style without a manager, 3.
				Assert.Equal(8, e.ItemHeight);
			}
		}
	}
}
