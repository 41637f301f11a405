/*
 * Lets the user enter or edit one month's snapshot of account amounts and saves it as a
 * PERIODIC_LOGS row with one LOG_RECORDS row per account. The constructor picks the mode: only the
 * title-only overload marks the record as new, while the overloads taking an ID edit that log. On
 * Load the form clips itself to a rounded region and calls loadData, which binds the grid to
 * DataDef.DataStore.AccountSettings2, fills the period, note and current amounts, then
 * loadLastNetWorthState fills previous amounts before updateAmounts totals them. okBtn_Click
 * writes the rows back and saves. The form starts at 10% opacity and fades in from a timer started
 * on first activation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using System.Drawing.Drawing2D;
using Infragistics.Win.Misc;
using Infragistics.Win;

namespace NWApp {
  internal partial class StateInputForm : Form {
    float roundRadius = 7.0F;
    /// <summary>
    /// Inset in pixels that sizeUpdate applies to each side of the rounded region.
    /// </summary>
    int extent = 2;
    /// <summary>
    /// Title text that OnPaint draws by hand, since the form has no border or caption bar.
    /// </summary>
    string formTitle = "";
    /// <summary>
    /// ID of the log being edited; -1 means none, and after a new record is saved it holds the new
    /// row's ID.
    /// </summary>
    public int periodicLogID = -1;
    bool isNewPeriodicRecord;
    /// <summary>
    /// Row found for periodicLogID in loadData; stays null for new records or when the ID is not
    /// found.
    /// </summary>
    NWApp.DataDef.AccountDefs2.PERIODIC_LOGSRow editPeriodicRecord;
    private static StateInputForm thisInstance;
    double totalPrevAmount = 0;
    double totalCurrentAmount = 0;
    List<int> reportTagList = new List<int>();
    /// <summary>
    /// Account type to preselect and sort by; -1 leaves the default AccountName sort and selects
    /// the first row.
    /// </summary>
    int typeID = -1;

    public StateInputForm() {
      // Every constructor starts nearly transparent; timer_Tick raises Opacity to full after the
      // first activation.
      Opacity = 0.1;
      // radius is a field initialised to 7.0F, so roundRadius copies that value; the Load handler
      // later sets radius to 9.5F.
      roundRadius = radius;
      InitializeComponent();
      setUI();
    }

    public StateInputForm(string formTitle) {
      Opacity = 0.1;
      // Only this overload sets the new-record flag; the ID overloads leave it false so loadData
      // looks the log up for editing.
      isNewPeriodicRecord = true;
      this.formTitle = formTitle;
      roundRadius = radius;
      InitializeComponent();
      setUI();
    }
    public StateInputForm(string formTitle, int periodicLogID) {
      Opacity = 0.1;
      this.formTitle = formTitle;
      roundRadius = radius;
      this.periodicLogID = periodicLogID;
      InitializeComponent();
      setUI();
    }
    public StateInputForm(string formTitle, int periodicLogID, int typeID) {
      Opacity = 0.1;
      this.formTitle = formTitle;
      roundRadius = radius;
      this.periodicLogID = periodicLogID;
      this.typeID = typeID;
      InitializeComponent();
      setUI();
    }
    /// <summary>
    /// Puts the state images on the OK, Cancel and close buttons, which the designer leaves with
    /// transparent appearances.
    /// </summary>
    void setUI() {
      //UI - Background Images
      //cancelBtn
      cancelBtn.Appearance.ImageBackground = Properties.Resources.CancelN;
      cancelBtn.PressedAppearance.ImageBackground = Properties.Resources.CancelP;
      cancelBtn.HotTrackAppearance.ImageBackground = Properties.Resources.CancelH;
      //okBtn
      okBtn.Appearance.ImageBackground = Properties.Resources.OkN;
      okBtn.PressedAppearance.ImageBackground = Properties.Resources.OkP;
      okBtn.HotTrackAppearance.ImageBackground = Properties.Resources.OkH;

      //closeBtn
      closeBtn.PressedAppearance.Image = Properties.Resources.ClosePressed;
      closeBtn.HotTrackAppearance.Image = Properties.Resources.CloseHot;
      closeBtn.Appearance.Image = Properties.Resources.Close;

      unregLabel.Visible = false;
      // On an unregistered copy the warning is shown and OK is disabled with its pressed image, so
      // the dialog can only be cancelled or closed.
      if (!MainForm.IsRegistered) {
        unregLabel.Visible = true;
        unregLabel.Text = "Warning: Only a registered copy of the software can save record changes!";
        okBtn.Appearance.ImageBackground = Properties.Resources.OkP;
        okBtn.Enabled = false;
      }
    }
    protected override void OnPaint(PaintEventArgs e) {
      e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
      // Fixed position of the title within the drag strip; the black copy one pixel down and right
      // gives a drop shadow under the WhiteSmoke text.
      int x = 332;
      int y = 12;
      SolidBrush shadowBrush = new SolidBrush(Color.Black);
      SolidBrush myBrush = new SolidBrush(Color.WhiteSmoke);
      e.Graphics.DrawString(formTitle, lblDrag.Font, shadowBrush, x + 1, y + 1);
      e.Graphics.DrawString(formTitle, lblDrag.Font, myBrush, x, y);
    }
    public string FormTitle {
      get { return formTitle; }
      set { formTitle = value; }
    }
    public int ReportID {
      // Read after the dialog closes; on an OK for a new record it returns the ID assigned by
      // AddPERIODIC_LOGSRow.
      get { return periodicLogID; }
    }

    private void IrregularlyShapedForms_Load(object sender, EventArgs e) {
      radius = 9.5F;
      // FormBorderStyle is None, so Width and Height equal the client size; for the 799 x 509 form
      // the region rectangle is 797 x 507 at (1,1).
      RectangleF r = new RectangleF(1, 1, this.Width - 2,
            this.Height - 2);
      // With radius 9.5 each corner is an arc of diameter 19, well under half the 507 height, so
      // GetRoundedRect does not fall back to a capsule.
      GraphicsPath path = GetRoundedRect(r, radius);
      this.Region = new Region(path);
      noteCtl.Focus();
      thisInstance = this;
      // Runs after the region and focus are set; thisInstance stores this form in the static field
      // at the same point.
      loadData();
    }

    /// <summary>
    /// Builds a closed path from four quarter arcs, starting at the top-left corner (180 to 270
    /// degrees) and going clockwise through the top-right, bottom-right and bottom-left corners.
    /// </summary>
    private GraphicsPath GetRoundedRect(RectangleF baseRect,
    float radius) {
      // A zero or negative radius gives a plain rectangle.
      if (radius <= 0.0F) {
        GraphicsPath mPath = new GraphicsPath();
        mPath.AddRectangle(baseRect);
        mPath.CloseFigure();
        return mPath;
      }
      // When the corners would meet, for example radius 30 on a 50-pixel-high rectangle, the shape
      // becomes a capsule instead.
      if (radius >= (Math.Min(baseRect.Width, baseRect.Height)) / 2.0)
        return GetCapsule(baseRect);

      float diameter = radius * 2.0F;
      SizeF sizeF = new SizeF(diameter, diameter);
      RectangleF arc = new RectangleF(baseRect.Location, sizeF);
      GraphicsPath path = new GraphicsPath();

      path.AddArc(arc, 180, 90);
      arc.X = baseRect.Right - diameter;
      path.AddArc(arc, 270, 90);
      arc.Y = baseRect.Bottom - diameter;
      path.AddArc(arc, 0, 90);
      arc.X = baseRect.Left;
      path.AddArc(arc, 90, 90);
      path.CloseFigure();
      return path;
    }

    /// <summary>
    /// Makes a pill shape whose round ends have a diameter equal to the shorter side; a square
    /// becomes a circle.
    /// </summary>
    private GraphicsPath GetCapsule(RectangleF baseRect) {
      GraphicsPath path = new GraphicsPath();
      try {
        float diameter;
        RectangleF arc;
        if (baseRect.Width > baseRect.Height) {
          // Horizontal capsule 
          diameter = baseRect.Height;
          SizeF sizeF = new SizeF(diameter, diameter);
          arc = new RectangleF(baseRect.Location, sizeF);
          // Left half-circle from 90 to 270 degrees, then the right one from 270 round to 90; the
          // figure closes with straight top and bottom edges.
          path.AddArc(arc, 90, 180);
          arc.X = baseRect.Right - diameter;
          path.AddArc(arc, 270, 180);
        } else if (baseRect.Width < baseRect.Height) {
          // Vertical capsule 
          diameter = baseRect.Width;
          SizeF sizeF = new SizeF(diameter, diameter);
          arc = new RectangleF(baseRect.Location, sizeF);
          path.AddArc(arc, 180, 180);
          arc.Y = baseRect.Bottom - diameter;
          path.AddArc(arc, 0, 180);
        } else // Circle 
        {
          path.AddEllipse(baseRect);
        }
      } catch (Exception ex) {
        ex = ex;
        path.AddEllipse(baseRect);
      } finally {
        // Runs on both the normal and the ellipse fallback path, so the returned figure is always
        // closed.
        path.CloseFigure();
      }
      return path;
    }
    Point pointClicked;
    bool formDragging = false;
    private void lblDrag_MouseDown(object sender, MouseEventArgs e) {
      formDragging = true;
      // Stores the press point in label coordinates; MouseMove subtracts it so the form keeps the
      // same offset under the cursor.
      pointClicked = new Point(e.X, e.Y);
    }

    private void lblDrag_MouseMove(object sender, MouseEventArgs e) {
      if (formDragging) {
        Point pointMoveTo;
        // Because the form has no border its client origin is its location, so the form moves by
        // the cursor's change: press at (100,10) and move to (105,12) shifts it 5 right and 2
        // down.
        pointMoveTo = this.PointToScreen(new Point(e.X, e.Y));
        pointMoveTo.Offset(-pointClicked.X, -pointClicked.Y);
        this.Location = pointMoveTo;
      }
    }

    private void lblDrag_MouseUp(object sender, MouseEventArgs e) {
      formDragging = false;
    }

    private void sizeUpdate() {
      // Rebuilds the region inset by extent on the top and left and by extent plus one on the
      // right and bottom, using the current radius.
      RectangleF r = new RectangleF(extent, extent, this.Width - (extent + 1),
                this.Height - (extent + 1));
      GraphicsPath path = GetRoundedRect(r, radius);
      this.Region = new Region(path);
      this.UpdateBounds();
      this.Update();
    }
    private void AccountEntryForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
      // Stores the closing opacity as a whole percentage, for example 1.0 becomes 100.
      Globals.AccountEntryFormOpacity = (int)(Opacity * 100);
    }
    private void AccountEntryForm_FormClosing(object sender, FormClosingEventArgs e) {
    }
    void loadData() {
      GRID.BeginUpdate();
      // Replaces the designer's empty AccountDefs2 instance with the shared store, so the grid
      // shows its ACCOUNTS table and edits go to it directly.
      accountsBindingSource.DataSource = DataDef.DataStore.AccountSettings2;
      GRID.EndUpdate();
      if (typeID >= 0) {
        try {
          // Selects the first account whose TypeID matches; if none match, no row is selected on
          // this path.
          foreach (UltraGridRow ar in GRID.Rows) {
            int rowTypeID = (int)ar.Cells["TypeID"].Value;
            if (rowTypeID == typeID) {
              GRID.ActiveRow = ar;
              GRID.ActiveRow.Selected = true;
              break;
            }
          }
        } catch {
          if (GRID.Rows.Count > 0) {
            GRID.ActiveRow = GRID.Rows[0];
            GRID.ActiveRow.Selected = true;
          }
        }
      } else {
        if (GRID.Rows.Count > 0) {
          GRID.ActiveRow = GRID.Rows[0];
          GRID.ActiveRow.Selected = true;
        }
      }
      DateTime currentTime = DateTime.Now;
      // Defaults the period to the current month and year; SelectedIndex is zero-based, so month 3
      // becomes index 2.
      monthSelectpnCtl.SelectedIndex = currentTime.Month - 1;
      yearUpDnCtl.Value = currentTime.Year;

      if (!isNewPeriodicRecord) {
        // Returns null when no log has this ID, which leaves the current-date defaults and empty
        // amounts in place.
        editPeriodicRecord = DataDef.DataStore.AccountSettings2.PERIODIC_LOGS.FindByPeriodicLogID(periodicLogID);
        if (editPeriodicRecord != null) {
          monthSelectpnCtl.SelectedIndex = editPeriodicRecord.LogDate.Month - 1;
          yearUpDnCtl.Value = editPeriodicRecord.LogDate.Year;
          noteCtl.Text = editPeriodicRecord.Note;
          foreach (UltraGridRow ar in GRID.Rows) {
            if (ar.IsGroupByRow == false) {
              int accountID = (int)ar.Cells["AccountID"].Value;
              DataDef.AccountDefs2.LOG_RECORDSRow currentRecord = DataDef.DataStore.AccountSettings2.LOG_RECORDS.FindByAccountIDPeriodicLogID(accountID, periodicLogID);
              if (currentRecord != null) {
                // Accounts without a record for this log keep an empty CurrentAmount, which
                // updateAmounts skips and okBtn_Click saves as 0.
                ar.Cells["CurrentAmount"].Value = currentRecord.Amount;
              }
            }
          }
        }
      }
      loadLastNetWorthState();
      // Must follow loadLastNetWorthState, because the change label is the current total minus
      // totalPrevAmount.
      updateAmounts(null);
    }
    /// <summary>
    /// Fills PreviousAmount and the previous total from the most recent log before the one being
    /// edited, or from the latest log of all when creating a new one.
    /// </summary>
    void loadLastNetWorthState() {
      totalPrevAmount = 0;
      try {
        GRID.BeginUpdate();
        NWApp.DataDef.AccountDefs2.PERIODIC_LOGSRow[] periodicLogs = null;
        //if we are editing, we need periodic logs before this one.
        if (!isNewPeriodicRecord && editPeriodicRecord != null) {
          // DataTable filter expressions need date literals inside # signs; the invariant culture
          // keeps the literal parseable under any local date format.
          string filterString = "PeriodicLogID <> " + editPeriodicRecord.PeriodicLogID + " AND LogDate < #" + editPeriodicRecord.LogDate.ToString(System.Globalization.DateTimeFormatInfo.InvariantInfo) + "#";
          periodicLogs = (NWApp.DataDef.AccountDefs2.PERIODIC_LOGSRow[])DataDef.DataStore.AccountSettings2.PERIODIC_LOGS.Select(filterString, "LogDate DESC");
        } else {
          periodicLogs = (NWApp.DataDef.AccountDefs2.PERIODIC_LOGSRow[])DataDef.DataStore.AccountSettings2.PERIODIC_LOGS.Select("", "LogDate DESC");
        }

        if (periodicLogs != null && periodicLogs.Length > 0) {
          // The rows are sorted by LogDate descending, so index 0 is the latest qualifying period.
          DataDef.AccountDefs2.PERIODIC_LOGSRow lastPeriodicLogRow = periodicLogs[0];
          DataDef.AccountDefs2.LOG_RECORDSRow[] lastNetWorthState = (DataDef.AccountDefs2.LOG_RECORDSRow[])DataDef.DataStore.AccountSettings2.LOG_RECORDS.Select("PeriodicLogID=" + lastPeriodicLogRow.PeriodicLogID);
          if (lastPeriodicLogRow != null) {
            // Shows the compared period next to the previous total, as an abbreviated month and
            // four-digit year in brackets.
            prevDescLbl.Text = "(" + lastPeriodicLogRow.LogDate.ToString("MMM. yyyy") + ")";
          }
          if (lastNetWorthState != null) {
            foreach (DataDef.AccountDefs2.LOG_RECORDSRow lr in lastNetWorthState) {
              foreach (UltraGridRow ar in GRID.Rows) {
                if (ar.IsGroupByRow == false) {
                  int accountID = (int)ar.Cells["AccountID"].Value;
                  // Each log record goes to at most one grid row; records for accounts not in the
                  // grid are left out of the total.
                  if (accountID == lr.AccountID) {
                    totalPrevAmount += lr.Amount;
                    ar.Cells["PreviousAmount"].Value = lr.Amount;
                    if (lr.Amount < 0) {
                      ar.Cells["PreviousAmount"].Appearance.ForeColor = Color.Red;
                    }
                    break;
                  }
                }
              }
            }
          }
        }
        // With no earlier logs the total stays 0 and the label shows zero in the local currency
        // format.
        prevAmountLbl.Text = totalPrevAmount.ToString("C2");
      } catch (Exception ex) {
        ex = ex;
      } finally {
        // EndUpdate runs even when an exception is swallowed, so the grid always resumes painting.
        GRID.EndUpdate();
      }
    }

    /// <summary>
    /// Fires when the grid is bound; with a type filter it sorts the top band by TypeID instead of
    /// AccountName, so accounts of one type sit together.
    /// </summary>
    private void GRID_InitializeLayout(object sender, InitializeLayoutEventArgs e) {
      if (typeID >= 0) {
        try {
          GRID.DisplayLayout.Bands[0].Columns["AccountName"].SortIndicator = SortIndicator.None;
          GRID.DisplayLayout.Bands[0].Columns["TypeID"].SortIndicator = SortIndicator.Ascending;
          GRID.DisplayLayout.Bands[0].SortedColumns.Add("TypeID", false);
          GRID.Update();
        } catch { }
      }
    }
    /// <summary>
    /// Fills the unbound AccountType and ASSET cells of each account row from its TypeID lookup and
    /// IsAsset flag, with liabilities shown in red.
    /// </summary>
    private void GRID_InitializeRow(object sender, InitializeRowEventArgs e) {
      try {
        if (e.Row.Band.Key.Equals("ACCOUNTS")) {
          int typeID = (int)e.Row.Cells["TypeID"].Value;
          NWApp.DataDef.AccountDefs2.TYPESRow acctType = DataDef.DataStore.AccountSettings2.TYPES.FindByTypeID(typeID);
          if (acctType != null) {
            e.Row.Cells["AccountType"].Value = acctType.TypeName;
          } else {
            e.Row.Cells["AccountType"].Value = "";
          }
          if ((bool)e.Row.Cells["IsAsset"].Value) {
            e.Row.Cells["ASSET"].Value = "Asset";
            e.Row.Cells["ASSET"].Appearance.ForeColor = Color.Black;
          } else {
            e.Row.Cells["ASSET"].Value = "Liability";
            e.Row.Cells["ASSET"].Appearance.ForeColor = Color.Red;
          }
        }
      } catch {
        // If the lookup or a cast fails, the type cell is blanked rather than left unset.
        if (e.Row.Band.Key.Equals("ACCOUNTS")) {
          e.Row.Cells["AccountType"].Value = "";
        }
      }
    }

    private void GRID_AfterCellUpdate(object sender, CellEventArgs e) {
    }

    private void GRID_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e) {
    }

    private void GRID_Enter(object sender, EventArgs e) {
      toolTipManager.SetUltraToolTip(GRID, new UltraToolTipInfo());
    }

    private void nameCtl_Enter(object sender, EventArgs e) {
      toolTipManager.SetUltraToolTip(noteCtl, new UltraToolTipInfo());
    }

    private void GRID_AfterRowUpdate(object sender, RowEventArgs e) {
      updateAmounts(e);
    }
    /// <summary>
    /// Recomputes the current total from every non-empty CurrentAmount cell and shows the change
    /// against totalPrevAmount; it runs once at load and after each row edit.
    /// </summary>
    void updateAmounts(RowEventArgs e) {
      try {
        totalCurrentAmount = 0;
        foreach (UltraGridRow ar in GRID.Rows) {
          if (ar.IsGroupByRow == false) {
            double amount = 0;
            if (ar.Cells["CurrentAmount"].Value != null) {
              amount = (double)(decimal)ar.Cells["CurrentAmount"].Value;
              totalCurrentAmount += amount;
              if (amount >= 0) {
                ar.Cells["CurrentAmount"].Appearance.ForeColor = Color.Black;
              } else {
                ar.Cells["CurrentAmount"].Appearance.ForeColor = Color.Red;
              }
            }
          }
        }
        curentNWLbl.Text = totalCurrentAmount.ToString("C2");
        // For example a current total of 1200 against a previous 1500 gives -300, shown in red;
        // zero or more is shown in light green.
        double diff = totalCurrentAmount - totalPrevAmount;
        if (diff >= 0) {
          changeLbl.ForeColor = Color.LightGreen;
          changeLbl.Text = diff.ToString("C2");
        } else {
          changeLbl.ForeColor = Color.Red;
          changeLbl.Text = diff.ToString("C2");
        }
      } catch (Exception ex) {
        ex = ex;
      }
    }

    private void okBtn_Click(object sender, EventArgs e) {
      // Marks the store as changed before either branch; CurrentState.Reset is only called after a
      // successful save.
      NWApp.DataDef.CurrentState.IsDirty = true;
      if (isNewPeriodicRecord) {
        int year = (int)yearUpDnCtl.Value;
        int month = monthSelectpnCtl.SelectedIndex + 1;
        bool exists = false;
        foreach (DataDef.AccountDefs2.PERIODIC_LOGSRow pl in DataDef.DataStore.AccountSettings2.PERIODIC_LOGS.Rows) {
          // Log dates are always the first of the month, so comparing to day 1 finds a period
          // already used.
          DateTime compareTime = new DateTime(year, month, 1);
          if (pl.LogDate.Equals(compareTime)) {
            exists = true;
            break;
          }
        }
        if (exists) {
          MessageBox.Show("A record for the given period already exists. Please select another period.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          // okBtn has DialogResult OK, which would close the modal form; setting None here keeps
          // it open so the user can pick another period.
          DialogResult = System.Windows.Forms.DialogResult.None;
          return;
        }
        // The new log's ID comes from the table and is copied into periodicLogID, so ReportID
        // returns it after the dialog closes.
        DataDef.AccountDefs2.PERIODIC_LOGSRow br = DataDef.DataStore.AccountSettings2.PERIODIC_LOGS.AddPERIODIC_LOGSRow(noteCtl.Text, new DateTime(year, month, 1));
        periodicLogID = br.PeriodicLogID;
        foreach (UltraGridRow ar in GRID.Rows) {
          if (ar.IsGroupByRow == false) {
            int accountID = (int)ar.Cells["AccountID"].Value;
            double amount = 0;
            try {
              if (ar.Cells["CurrentAmount"].Value != null) {
                amount = (double)(decimal)ar.Cells["CurrentAmount"].Value;
              }
            } catch { amount = 0; }
            NWApp.DataDef.AccountDefs2.ACCOUNTSRow account1 = DataDef.DataStore.AccountSettings2.ACCOUNTS.FindByAccountID(accountID);
            DataDef.DataStore.AccountSettings2.LOG_RECORDS.NewLOG_RECORDSRow();
            DataDef.DataStore.AccountSettings2.LOG_RECORDS.AddLOG_RECORDSRow(account1, br, amount, "");
          }
        }
      } else if(editPeriodicRecord != null) {
        DateTime editTime = new DateTime((int)yearUpDnCtl.Value, monthSelectpnCtl.SelectedIndex + 1, 1);
        foreach (DataDef.AccountDefs2.PERIODIC_LOGSRow pl in DataDef.DataStore.AccountSettings2.PERIODIC_LOGS.Rows) {
          // The record being edited is excluded, so keeping its own period does not count as a
          // clash.
          if (pl.PeriodicLogID != editPeriodicRecord.PeriodicLogID && pl.LogDate.Equals(editTime)) {
            MessageBox.Show("A record for the given period already exists. Please select another period.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            DialogResult = System.Windows.Forms.DialogResult.None;
            return;
          }
        }
        editPeriodicRecord.LogDate = new DateTime((int)yearUpDnCtl.Value, monthSelectpnCtl.SelectedIndex + 1, 1);
        editPeriodicRecord.Note = noteCtl.Text;
        foreach (UltraGridRow ar in GRID.Rows) {
          if (ar.IsGroupByRow == false) {
            int accountID = (int)ar.Cells["AccountID"].Value;
            DataDef.AccountDefs2.LOG_RECORDSRow rec = DataDef.DataStore.AccountSettings2.LOG_RECORDS.FindByAccountIDPeriodicLogID(accountID, periodicLogID);
            double amount = 0;
            try {
              if (ar.Cells["CurrentAmount"].Value != null) {
                amount = (double)(decimal)ar.Cells["CurrentAmount"].Value;
              }
            } catch { }
            if (rec != null) {
              rec.Amount = amount;
            } else {
              DataDef.AccountDefs2.ACCOUNTSRow account = DataDef.DataStore.AccountSettings2.ACCOUNTS.FindByAccountID(accountID);
              // Accounts added after this log was first saved get a new record instead of an
              // update.
              rec = DataDef.DataStore.AccountSettings2.LOG_RECORDS.AddLOG_RECORDSRow(account, editPeriodicRecord, amount, "");
            }
          }
        }
      }
      try {
        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        // A failed save is reported in a message box, yet the code below still refreshes the main
        // form and closes with OK.
        DataDef.DataStore.Save();
        DataDef.CurrentState.Reset();
      } catch (Exception ex) {
        MessageBox.Show("The changes could not be saved: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      } finally {
        this.Cursor = System.Windows.Forms.Cursors.Default;
      }
      MainForm.Instance.LogUpdateMethod.Invoke();
      DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// Clicking any cell in a row moves activation to that row's CurrentAmount cell, starts editing
    /// it with all text selected, and cancels activation of the clicked cell.
    /// </summary>
    private void GRID_BeforeCellActivate(object sender, CancelableCellEventArgs e) {
      if (e != null) {
        if (!e.Cell.Column.Key.Equals("CurrentAmount")) {
          GRID.ActiveCell = e.Cell.Row.Cells["CurrentAmount"];
          GRID.Selected.Cells.Add(GRID.ActiveCell);
          if (GRID.ActiveCell.CanEnterEditMode && !GRID.ActiveCell.IsInEditMode) {
            GRID.PerformAction(UltraGridAction.EnterEditMode);
            if (GRID.ActiveCell.IsInEditMode) {
              EmbeddableEditorBase editor = GRID.ActiveCell.EditorResolved;
              if (editor.SupportsSelectableText) {
                editor.SelectionStart = 0;
                editor.SelectionLength = editor.TextLength;
                if (editor is EditorWithMask) {
                  // When an editor with a mask gets the SelectableText it will automatically
                  // select all the text.  This will have the effect of removing all the literals
                  // even if HidePromptOnLeave is disabled.  Therefore, only set the SelectedText
                  // to String.Empty.  This will preserve the literals.
                  editor.SelectedText = String.Empty;
                }
              }
            }
          }
          e.Cancel = true;
        }
      }
    }

    private void ultraButton1_Click(object sender, EventArgs e) {
      // The close button has no DialogResult, so a modal caller gets Cancel, the same as the
      // Cancel button.
      this.Close();
    }

    private void timer_Tick(object sender, EventArgs e) {
      if (Opacity >= 1) {
        timer.Stop();
      } else {
        // Starting at 0.1, about nine ticks of the 50 ms timer bring the form to full opacity,
        // after which the timer stops.
        Opacity += 0.1;
      }
    }

    bool acivationDone = false;

    private void InputForm_Activated(object sender, EventArgs e) {
      if (!lblDrag.Visible) {
        lblDrag.Visible = true;
      }
      // Activated fires each time the form regains focus; the flag limits the fade-in to the first
      // activation.
      if (!acivationDone) {
        acivationDone = true;
        timer.Start();
      }
    }
  }
}
