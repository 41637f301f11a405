/*
 * A preferences control that shows the account types of the shared DataStore.AccountSettings2 data
 * set in a read-only, single-select grid and lets the user add, edit or delete them. Load binds
 * the grid to that shared data set and selects a row; add and edit open a modal entry dialog and,
 * on OK, ask MainForm to rebuild its UI; delete removes the row, commits and saves the data set,
 * then flags the state dirty. Double-clicking a row takes the same path as the edit button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using NWApp.DataDef;
using Infragistics.Win;

namespace NWApp.Forms.Preferences
{
    public partial class AccTypes2PrefUC : UserControl
    {        
        public AccTypes2PrefUC()
        {
            InitializeComponent();

            // The designer gives each button only transparent appearances, so the normal, pressed
            // and hot-track images are set here.
            deleteBtn.Appearance.ImageBackground = Properties.Resources.BlackDelN;
            deleteBtn.PressedAppearance.ImageBackground = Properties.Resources.BlackDelP;
            deleteBtn.HotTrackAppearance.ImageBackground = Properties.Resources.BlackDelH;

            addBtn.Appearance.ImageBackground = Properties.Resources.BlackAddN;
            addBtn.PressedAppearance.ImageBackground = Properties.Resources.BlackAddP;
            addBtn.HotTrackAppearance.ImageBackground = Properties.Resources.BlackAddH;

            editBtn.Appearance.ImageBackground = Properties.Resources.BlackEditN;
            editBtn.PressedAppearance.ImageBackground = Properties.Resources.BlackEditP;
            editBtn.HotTrackAppearance.ImageBackground = Properties.Resources.BlackEditH;
        }

        public void UpdateGrid()
        {
            // Re-fires InitializeRow on every row in GRID.Rows so row-level formatting is
            // reapplied; group-by rows are also handed to updateGrid.
            for (int rowIndex = 0; rowIndex < this.GRID.Rows.Count; rowIndex++)
            {
                this.GRID.Rows[rowIndex].Refresh(RefreshRow.FireInitializeRow);

                if ((this.GRID.Rows[rowIndex].IsGroupByRow))
                {
                    updateGrid(this.GRID.Rows[rowIndex]);
                }
            }
        }

        private void updateGrid(UltraGridRow row)
        {

        }

        private void AccTypesPrefUC_Load(object sender, EventArgs e)
        {
            loadData();

            // Activating the first row gives edit and delete a target right after load; an empty
            // table leaves ActiveRow null and nothing is selected.
            if(GRID.ActiveRow == null && GRID.Rows.Count>0)
                GRID.ActiveRow = GRID.Rows[0];

            if(GRID.ActiveRow != null)
                GRID.ActiveRow.Selected = true;
        }

        private void loadData()
        {
            GRID.BeginUpdate();
            // Rebinds from the designer's own AccountDefs2 instance to the shared store, so the
            // grid shows the application's live data; Begin/EndUpdate hold off repainting during
            // the swap.
            accountTypesBindingSource.DataSource = DataStore.AccountSettings2;
            GRID.EndUpdate();
        }
        private void addBtn_Click(object sender, EventArgs e)
        {
            AccountType2EntryForm atef = new AccountType2EntryForm("New Account Type");
            DialogResult res = atef.ShowDialog();

            // Only an OK result refreshes the grid and the main UI; a cancelled dialog changes
            // nothing here.
            if (res == DialogResult.OK)
            {
                GRID.Update();
                MainForm.Instance.DataDefinitionsChanged_UpdateUI(true); // update the UI in a major way
            }
        }

        private void editBtn_Click(object sender, EventArgs e)
        {
            int typeId = -1;

            if (GRID.ActiveRow == null)
            {
                return;
            }

            // The value is unboxed as Int32, so the hidden TypeID cell of the active row must hold
            // an int.
            typeId = (Int32)GRID.ActiveRow.Cells["TypeID"].Value;

            AccountType2EntryForm atef = new AccountType2EntryForm("Edit Account Type", typeId);
            DialogResult res = atef.ShowDialog();

            if (res == DialogResult.OK)
            {
                GRID.Update();
                MainForm.Instance.DataDefinitionsChanged_UpdateUI(true); // update the UI in a major way
            }
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            int typeId = -1;

            if (GRID.ActiveRow == null)
            {
                MessageBox.Show("Nothing to delete - please select a row in the table first!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            typeId = (Int32)GRID.ActiveRow.Cells["TypeID"].Value;

            // The row is looked up again in the shared store by key; if none matches, the click
            // does nothing and shows no message.
            AccountDefs2.TYPESRow type_row = DataStore.AccountSettings2.TYPES.FindByTypeID(typeId);

            if (type_row != null)
            {
                DialogResult res = MessageBox.Show("Please confirm that you want to delete the selected type (" + type_row.TypeName + ")", "Delete Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

                if (res == DialogResult.OK)
                {
                    // Rows.Remove followed by AcceptChanges commits the removal at once rather
                    // than leaving a pending deleted row, and the committed state is what Save
                    // then stores.
                    DataStore.AccountSettings2.TYPES.Rows.Remove(type_row);
                    DataStore.AccountSettings2.AcceptChanges();
                    DataStore.Save();
                    CurrentState.IsDirty = true;

                    MainForm.Instance.DataDefinitionsChanged_UpdateUI(true); // update the UI in a major way
                }
            }
        }

        private void GRID_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {

        }

        private void GRID_InitializeRow(object sender, InitializeRowEventArgs e)
        {
        }

        private void GRID_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Passing nulls works because editBtn_Click reads neither the sender nor the event
            // arguments.
            editBtn_Click(null, null);
        }
    }
}
