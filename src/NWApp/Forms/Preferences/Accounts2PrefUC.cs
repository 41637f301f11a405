/*
 * Shows the accounts from DataStore.AccountSettings2 in a grid, with buttons to add, edit and
 * delete them. The grid is bound through accountsBindingSource, and GRID_InitializeRow fills the
 * unbound columns (type name, Asset/Liability, three tag colour cells) for each account row from
 * the TYPES, ACCOUNT_TAGS and TAGS tables. Add and edit open AccountEntryForm2 modally. On OK they
 * recolour that account's tag cells and call MainForm.Instance.DataDefinitionsChanged_UpdateUI.
 * Delete removes the account from the shared dataset, accepts changes, saves to disk and notifies
 * the main form. UpdateGrid re-runs row initialisation across the grid and then re-sorts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NWApp.DataDef;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;


namespace NWApp.Forms.Preferences
{
    public partial class Accounts2PrefUC : System.Windows.Forms.UserControl
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public Accounts2PrefUC()
        {
            // InitializeComponent must run first, because it creates the button appearance objects
            // whose images are set below.
            InitializeComponent();


            //Setup buttons
            delReportBtn.Appearance.ImageBackground = Properties.Resources.BlackDelN;
            // Each button gets three images: normal, pressed and hot-track.
            delReportBtn.PressedAppearance.ImageBackground = Properties.Resources.BlackDelP;
            delReportBtn.HotTrackAppearance.ImageBackground = Properties.Resources.BlackDelH;

            addReportBtn.Appearance.ImageBackground = Properties.Resources.BlackAddN;
            addReportBtn.PressedAppearance.ImageBackground = Properties.Resources.BlackAddP;
            addReportBtn.HotTrackAppearance.ImageBackground = Properties.Resources.BlackAddH;

            editReportBtn.Appearance.ImageBackground = Properties.Resources.BlackEditN;
            editReportBtn.PressedAppearance.ImageBackground = Properties.Resources.BlackEditP;
            editReportBtn.HotTrackAppearance.ImageBackground = Properties.Resources.BlackEditH;

        }
        #endregion Constructors


        #region Methods: public

        /// <summary>
        /// Display the Grid.. this assumes that the app data has been loaded
        /// </summary>
        public void SetVisible()
        {
            // The designer starts the grid hidden. The first call shows it and reloads the data;
            // later calls while it is visible do nothing.
            if (!GRID.Visible)
            {
                GRID.Visible = true;

                loadData();

            }

        }



        /// <summary>
        /// Re-fires InitializeRow for every top-level row so the computed columns match the current
        /// data. It reaches grouped rows through updateGrid, then re-sorts each band so changed
        /// values move rows into order.
        /// </summary>
        public void UpdateGrid()
        {
            //update each of the rows with the correct totals
            for (int i = 0; i < GRID.Rows.Count; i++)
            {
                // Refreshing with FireInitializeRow calls GRID_InitializeRow again for this row.
                GRID.Rows[i].Refresh(RefreshRow.FireInitializeRow);

                // A group-by row holds no account data itself; its child rows are refreshed by the
                // recursive helper.
                if (GRID.Rows[i].IsGroupByRow)
                {
                    updateGrid(GRID.Rows[i]);
                }
            }

            for (int i = 0; i < GRID.DisplayLayout.Bands.Count; i++)
            {
                GRID.DisplayLayout.Bands[i].SortedColumns.RefreshSort(true);
            }
        }

        /// <summary>
        /// Refreshes every row in every child band of the given row, and recurses when a child is
        /// itself a group-by row, so nested grouping of any depth is covered.
        /// </summary>
        private void updateGrid(UltraGridRow row)
        {
            if (row.HasChild())
            {
                for (int k = 0; k < row.ChildBands.Count; k++)
                {
                    for (int j = 0; j < row.ChildBands[k].Rows.Count; j++)
                    {
                        row.ChildBands[k].Rows[j].Refresh(RefreshRow.FireInitializeRow);


                        if (row.ChildBands[k].Rows[j].IsGroupByRow)
                        {
                            updateGrid(row.ChildBands[k].Rows[j]);
                        }
                    }
                }
            }
        }
        #endregion Methods: public


        #region Methods: private
        //*****************************************************************
        //
        // EVENT HANDLING FUNCTIONS
        //
        //*****************************************************************
        private void addBtn_Click(object sender, EventArgs e)
        {

            //Open dialog
            AccountEntryForm2 form = new AccountEntryForm2("New Account");


            // ShowDialog blocks until the dialog closes. Only OK refreshes anything; Cancel leaves
            // the grid and the main form untouched.
            DialogResult result = form.ShowDialog();

            //was a row added? If so, update the grid
            if (result == DialogResult.OK)
            {
                //Update the grid to show changed
                GRID.Update();
            
                // AccountID is read from the form after it closes. If no grid row has that ID,
                // updateColorColumns changes nothing.
                updateColorColumns(form.AccountID); //the range may have change
                MainForm.Instance.DataDefinitionsChanged_UpdateUI();
            }


        }

        /// <summary>
        /// Also called by a double-click with null arguments; neither argument is used.
        /// </summary>
        private void editBtn_Click(object sender, EventArgs e)
        {
            int accountID = -1;

            //Make sure there is an active row
            if (GRID.ActiveRow == null)
            {
                // With no active row, edit returns silently, while delete shows a message.
                return;
            }

            //Get the rowunit under edit
            accountID = (int) GRID.ActiveRow.Cells["AccountID"].Value;

            // The ID comes from the hidden AccountID column of the active row.
            AccountEntryForm2 form = new AccountEntryForm2("Edit Account", accountID);

            DialogResult result = form.ShowDialog();

            //was the account changed? If so, update the grid
            if (result == DialogResult.OK)
            {
                GRID.Update();

                updateColorColumns(form.AccountID); //the range may have change
                MainForm.Instance.DataDefinitionsChanged_UpdateUI();
            }
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            int accountID = -1;

            //Make sure there is an active row
            if (GRID.ActiveRow == null)
            {
                MessageBox.Show("Nothing to delete - please select a row in the table first!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            //Get the data unit under edit
            accountID = (int) GRID.ActiveRow.Cells["AccountID"].Value; 


            // The account is looked up in the shared dataset, not the grid, and its name goes into
            // the prompt. If the ID is not found, nothing is deleted and no message is shown.
            AccountDefs2.ACCOUNTSRow acctRow = DataStore.AccountSettings2.ACCOUNTS.FindByAccountID(accountID);

            if (acctRow != null)
            {
                DialogResult result = MessageBox.Show("Please confirm that you want to delete the selected account (" + acctRow.AccountName + ")", "Delete Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

                
                //Only delete on OK
                if (result == DialogResult.OK)
                {
                    //Delete from the settings DB
                    DataStore.AccountSettings2.ACCOUNTS.Rows.Remove(acctRow);
                    // Removal, AcceptChanges and Save run in that order, so the saved data no
                    // longer holds the account. The grid, bound to the same table, drops the row
                    // through the binding.
                    DataStore.AccountSettings2.AcceptChanges();

                    //Write data to disk
                    DataStore.Save();

                    // Other views are refreshed only after the data is on disk.
                    MainForm.Instance.DataDefinitionsChanged_UpdateUI();

                }
            }
        }


        //Called to setup the view once it's loaded
        private void AccountsPrefUC_Load(object sender, EventArgs e)
        {
            loadData();
        }


        /// <summary>
        /// Rebinds the binding source from the designer's empty AccountDefs2 to the shared dataset;
        /// the designer's ACCOUNTS DataMember selects the table.
        /// </summary>
        private void loadData()
        {

            // Painting is suspended while rebinding, and rows are initialised as the binding fills
            // the grid.
            GRID.BeginUpdate();

            //Reinitialize information
            accountsBindingSource.DataSource = DataStore.AccountSettings2;

            GRID.EndUpdate();


            //Setup the selected row
            if (GRID.Rows.Count > 0)
            {
                // The first row becomes active and selected, so edit and delete have a target
                // without a click. With no accounts, no row is active.
                GRID.ActiveRow = GRID.Rows[0];
                GRID.ActiveRow.Selected = true;
            }
        }


        /// <summary>
        /// Runs when the layout is initialised and sets the header style; the designer already
        /// turns row selectors off.
        /// </summary>
        private void GRID_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            //Show the command header
            GRID.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            GRID.DisplayLayout.Override.RowSelectorStyle = HeaderStyle.Default;
        }




        /// <summary>
        /// Recomputes TAG1 to TAG3 for one account, in the same way as GRID_InitializeRow but with
        /// a DataTable.Select filter such as "AccountID=7". Tags are taken in the order Select
        /// returns them.
        /// </summary>
        private void updateColorColumns(int accountID)
        {

            //Find the row in the grid for the account
            UltraGridRow row = null;
            // Only data rows of the top band are searched. If no row matches, nothing is updated.
            foreach(UltraGridRow aRow in GRID.Rows.GetAllNonGroupByRows())
            {
                if (accountID == (int)aRow.Cells["AccountID"].Value)
                {
                    row = aRow;
                    break;
                }
            }


            // Only top-band data rows are searched; group-by rows are skipped by
            // GetAllNonGroupByRows.
            if (row != null) //Update the columns
            {

                //Get any tags associated with the account
                AccountDefs2.ACCOUNT_TAGSRow[] tagRows = (AccountDefs2.ACCOUNT_TAGSRow[])DataStore.AccountSettings2.ACCOUNT_TAGS.Select("AccountID=" +  accountID);


                //initalize the colos first
                row.Cells["TAG1"].Value = new Bitmap(NWApp.Properties.Resources.Empty);
                // Every slot first gets a fresh copy of the Empty image, so a tag removed since
                // the last update leaves no old colour.
                row.Cells["TAG2"].Value = new Bitmap(NWApp.Properties.Resources.Empty);
                row.Cells["TAG3"].Value = new Bitmap(NWApp.Properties.Resources.Empty);

              

                //Get the colors for the tag values
                int count = 0;
                foreach (AccountDefs2.ACCOUNT_TAGSRow lRow in tagRows)
                {
                    // Only three tag slots exist; further links are ignored.
                    if (count >= 3)
                    {
                        break;
                    }


                    // A link to a missing tag still uses a slot. For links A, B, missing X, D: A
                    // goes to TAG1 and B to TAG2, TAG3 stays empty, and D is dropped because count
                    // has reached 3.
                    AccountDefs2.TAGSRow tRow = DataStore.AccountSettings2.TAGS.FindByTagID(lRow.TagID);

                    if (tRow != null)
                    {
                        if (count == 0)
                        {
                            // MapColor turns the stored TagColor into the cell value.
                            row.Cells["TAG1"].Value = NWApp.TagColorValuesEnum.MapColor(tRow.TagColor);
                        }
                        else if  (count == 1)
                        {
                            row.Cells["TAG2"].Value = NWApp.TagColorValuesEnum.MapColor(tRow.TagColor);
                        }
                        else if (count == 2)
                        {
                            row.Cells["TAG3"].Value = NWApp.TagColorValuesEnum.MapColor(tRow.TagColor);
                        }

                    }
                    
                    count++;
                }


            }

        }

        /// <summary>
        /// Fires for each row when it is bound, and again on Refresh with FireInitializeRow. Only
        /// rows of the ACCOUNTS band get computed values; the two child bands are hidden in the
        /// designer.
        /// </summary>
        private void GRID_InitializeRow(object sender, InitializeRowEventArgs e)
        {


            try
            {

                // The band key tells which table the row belongs to.
                if (e.Row.Band.Key.Equals("ACCOUNTS"))
                {

                    //Get the account type
                    int typeID = (int) e.Row.Cells["TypeID"].Value;


                    // An unknown TypeID shows an empty type name instead of failing.
                    AccountDefs2.TYPESRow typeRow = DataStore.AccountSettings2.TYPES.FindByTypeID(typeID);

                    if (typeRow != null)
                    {
                        e.Row.Cells["AccountType"].Value = typeRow.TypeName;
                    }
                    else
                    {
                        e.Row.Cells["AccountType"].Value = "";
                    }


                    //Asset/Liability
                    if ((bool)e.Row.Cells["IsAsset"].Value)
                    {
                        // Assets are shown in black and liabilities in red.
                        e.Row.Cells["ASSET"].Value = "Asset";
                        e.Row.Cells["ASSET"].Appearance.ForeColor = Color.Black;
                    }
                    else
                    {
                        e.Row.Cells["ASSET"].Value = "Liability";
                        e.Row.Cells["ASSET"].Appearance.ForeColor = Color.Red;
                    }




                    //Tags (up to  3)
                    int acctID = (int)e.Row.Cells["AccountID"].Value;
                    // count counts matching links, including those whose tag is missing, so the
                    // slot rule is the same as in updateColorColumns.
                    int count = 0;


                    //Reset all to empty
                    e.Row.Cells["TAG1"].Value = new Bitmap(NWApp.Properties.Resources.Empty);
                    e.Row.Cells["TAG2"].Value = new Bitmap(NWApp.Properties.Resources.Empty);
                    e.Row.Cells["TAG3"].Value = new Bitmap(NWApp.Properties.Resources.Empty);


                    // The whole ACCOUNT_TAGS table is scanned for each account row, and matches
                    // are taken in table order.
                    foreach (AccountDefs2.ACCOUNT_TAGSRow lRow in DataStore.AccountSettings2.ACCOUNT_TAGS.Rows)
                    {
                        if (lRow.AccountID == acctID)
                        {
                            //Max out at three tags
                            if (count >= 3)
                            {
                                break;
                            }

                            AccountDefs2.TAGSRow tRow = DataStore.AccountSettings2.TAGS.FindByTagID(lRow.TagID);

                            if (tRow != null)
                            {
                                if (count == 0)
                                {
                                    e.Row.Cells["TAG1"].Value = NWApp.TagColorValuesEnum.MapColor(tRow.TagColor);
                                }
                                else if  (count == 1)
                                {
                                    e.Row.Cells["TAG2"].Value = NWApp.TagColorValuesEnum.MapColor(tRow.TagColor);
                                }
                                else if (count == 2)
                                {
                                    e.Row.Cells["TAG3"].Value = NWApp.TagColorValuesEnum.MapColor(tRow.TagColor);
                                }

                            }

                            count++;
                        }
                    }


                }
                else if (e.Row.Band.Key.Equals("FK_ACCOUNTS_ACCOUNT_TAGS"))
                {
                    //Do nothing here
                }
            }
            catch
            {
                // Any exception blanks the type name of an account row. Cells set before the
                // exception keep their values.
                if (e.Row.Band.Key.Equals("FK_ACCOUNTS_ACCOUNT_TAGS"))
                {
                }
                else if (e.Row.Band.Key.Equals("ACCOUNTS"))
                {
                    e.Row.Cells["AccountType"].Value = "";
                }
            }
        }

        private void GRID_InitializeGroupByRow(object sender, InitializeGroupByRowEventArgs e)
        {



        }

        /// <summary>
        /// A double-click edits the active row, which the click has just selected, as the edit
        /// button does.
        /// </summary>
        private void GRID_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            editBtn_Click(null, null);
        }

        private void GRID_AfterCellUpdate(object sender, CellEventArgs e)
        {

        }


        #endregion Methods: private
    }
}
