/*
 * A user control that lists the tags of the shared account settings data set in a grid and lets
 * the user add, edit or delete them. On load, loadData rebinds the binding source to
 * DataStore.AccountSettings2 and the first row is made active. For each row, GRID_InitializeRow
 * turns the hidden TagColor value into a swatch bitmap in the COLOR column. Adding and editing go
 * through TagEntryForm; deleting removes the row from the store, then accepts changes and saves.
 * After an accepted add, edit or delete, MainForm.Instance.DataDefinitionsChanged_UpdateUI is
 * called, and double-clicking a row takes the same path as the edit button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NWApp.Forms.Preferences
{
	public partial class TagsPrefUC : UserControl
	{
		private BindingSource tagsBindingSource;
		/// <summary>
		/// Designer-created data set that tagsBindingSource points to at first; loadData swaps the
		/// DataSource for the shared store.
		/// </summary>
		private NWApp.DataDef.AccountDefs2 accountDefs2;
		
		public TagsPrefUC()
		{
			InitializeComponent();

			// Button images for the normal, pressed and hot-track states are set here; the
			// designer only gives the buttons transparent, centered appearances.
			deleteBtn.Appearance.ImageBackground = NWApp.Properties.Resources.BlackDelN;
			deleteBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.BlackDelP;
			deleteBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.BlackDelH;

			addBtn.Appearance.ImageBackground = NWApp.Properties.Resources.BlackAddN;
			addBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.BlackAddP;
			addBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.BlackAddH;

			editBtn.Appearance.ImageBackground = NWApp.Properties.Resources.BlackEditN;
			editBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.BlackEditP;
            editBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.BlackEditH;
		}

        /// <summary>
        /// Refreshes each row in GRID.Rows with FireInitializeRow, so GRID_InitializeRow runs again
        /// and each swatch matches the current TagColor.
        /// </summary>
        public void UpdateGrid()
        {
            for (int i = 0; i < GRID.Rows.Count; i++)
            {
                GRID.Rows[i].Refresh( Infragistics.Win.UltraWinGrid.RefreshRow.FireInitializeRow );
                if (GRID.Rows[i].IsGroupByRow)
                {
                    updateGrid(GRID.Rows[i]);
                }
            }
        }

        private void updateGrid(Infragistics.Win.UltraWinGrid.UltraGridRow row)
        {
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            int tagId = -1;
            
            if( GRID.ActiveRow == null )
            {
                MessageBox.Show("Nothing to delete - please select a row in the table first!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            // TagID is a hidden grid column but is still read here as the key into the store.
            tagId = (int) GRID.ActiveRow.Cells["TagID"].Value;
            // The row is looked up in the shared store, so the delete acts on DataStore data. If
            // no row is found, no dialog is shown and nothing changes.
            NWApp.DataDef.AccountDefs2.TAGSRow tagRow = NWApp.DataDef.DataStore.AccountSettings2.TAGS.FindByTagID(tagId);
            if (tagRow != null)
            {
                DialogResult result = MessageBox.Show("Please confirm that you want to delete the selected tag (" + tagRow.TagName + ")", "Delete Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.OK)
                {
                    NWApp.DataDef.DataStore.AccountSettings2.TAGS.Rows.Remove(tagRow);
                    // AcceptChanges runs on the whole AccountSettings2 data set, so any other
                    // pending changes are committed along with this removal before Save.
                    NWApp.DataDef.DataStore.AccountSettings2.AcceptChanges();
                    NWApp.DataDef.DataStore.Save();
                    MainForm.Instance.DataDefinitionsChanged_UpdateUI();
                }
            }          
        }
        
        private void addBtn_Click(object sender, EventArgs e)
        {
            // The one-argument constructor is for a new tag; editBtn_Click passes the tag id as
            // well.
            TagEntryForm f = new TagEntryForm("New Tag"  );
            DialogResult result = f.ShowDialog();
            if (result == DialogResult.OK)
            {
                // No data is written in this method; on OK the grid is repainted and MainForm is
                // asked to update its UI.
                GRID.Update();
                MainForm.Instance.DataDefinitionsChanged_UpdateUI();
            }
        }

        private void editBtn_Click(object sender, EventArgs e)
        {
            int TagId = -1;

            if (GRID.ActiveRow == null)
            {
                MessageBox.Show("Nothing to edit - please select a row in the table first!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            TagId = (int)GRID.ActiveRow.Cells["TagID"].Value;

            TagEntryForm f = new TagEntryForm( "Edit Tags", TagId );
            DialogResult result = f.ShowDialog();
            if (result == DialogResult.OK)
            {
                GRID.Update();
                MainForm.Instance.DataDefinitionsChanged_UpdateUI();
            }

        }

        private void TagsPrefUC_Load(object sender, EventArgs e)
        {
            loadData();

            // Activates the first row when none is active. On an empty grid nothing is selected,
            // so edit and delete show their warnings.
            if( GRID.ActiveRow == null && GRID.Rows.Count > 0 )
                GRID.ActiveRow = GRID.Rows[0];
            if( GRID.ActiveRow != null )
                GRID.ActiveRow.Selected = true;                

        }
        
        private void loadData()
        {
            GRID.BeginUpdate();
            // The DataMember "TAGS" set by the designer is kept, so the grid shows that table of
            // the store. BeginUpdate and EndUpdate hold back painting while it rebinds.
            tagsBindingSource.DataSource = NWApp.DataDef.DataStore.AccountSettings2;
            GRID.EndUpdate();
        }

        private void GRID_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
        }

        private void GRID_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.UltraGridCell gridCellColor = e.Row.Cells["COLOR"];
            Infragistics.Win.UltraWinGrid.UltraGridCell gridCellTagColor = e.Row.Cells["TagColor"];
            // The TagColor value is cast to TagColorEnum and matched against the known colors to
            // pick a resource image.
            TagColorEnum colorEnum = (TagColorEnum)gridCellTagColor.Value;
            Bitmap bmp = null;
            switch (colorEnum)
            {
                case TagColorEnum.None:
                    bmp = NWApp.Properties.Resources.empty_r;
                    break;
                case TagColorEnum.Red:
                    bmp = NWApp.Properties.Resources.red_r;
                    break;
                case TagColorEnum.Orange:
                    bmp = NWApp.Properties.Resources.orange_r;
                    break;
                case TagColorEnum.Yellow:
                    bmp = NWApp.Properties.Resources.yellow_r;
                    break;
                case TagColorEnum.Green:
                    bmp = NWApp.Properties.Resources.green_r;
                    break;
                case TagColorEnum.Blue:
                    bmp = NWApp.Properties.Resources.blue_r;
                    break;
                case TagColorEnum.Pink:
                    bmp = NWApp.Properties.Resources.pink_r;
                    break;
                case TagColorEnum.Gray:
                    bmp = NWApp.Properties.Resources.gray_r;
                    break;
                default:
                    bmp = null;
                    break;
            }
            // A new Bitmap is made from the resource image for each row, so no row's cell holds
            // the shared resource object.
            gridCellColor.Value = new Bitmap( bmp );
        }

        private void GRID_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            // editBtn_Click uses neither sender nor its event args, so passing null is harmless.
            editBtn_Click( null, null );
        }
    }
}
