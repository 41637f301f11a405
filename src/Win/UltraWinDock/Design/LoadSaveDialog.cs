/*
 * Presents a modal dialog that writes an UltraDockManager's layout to a file, or reads one back
 * into it, in XML or binary form. The user picks an action and a format, then chooses a file
 * through the "..." button, which opens a save or an open file dialog depending on the action. The
 * text box is read-only, so only the FileOk handlers fill it. Every selection change runs
 * UpdateEnabledState, which keeps OK disabled until all three choices are made. Clicking OK opens
 * a FileStream and hands it to the manager's load or save method; if that throws, the dialog stays
 * open and shows a message box.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDock.Design
{
	/// <summary>
	/// Dialog used to save or load the layout of an <see cref="UltraDockManager"/>.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class LoadSaveDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton radioActionLoad;
		private System.Windows.Forms.RadioButton radioActionSave;
		private System.Windows.Forms.TextBox textBoxFileName;
		private System.Windows.Forms.Button buttonFileName;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Label labelSummary;
		private System.Windows.Forms.GroupBox groupBoxFormat;
		private System.Windows.Forms.RadioButton radioFormatXML;
		private System.Windows.Forms.RadioButton radioFormatBinary;
		private System.Windows.Forms.SaveFileDialog saveFileDockManager;
		private System.Windows.Forms.OpenFileDialog openFileDockManager;
		private System.Windows.Forms.Label labelFileName;
		private System.Windows.Forms.Label labelAction;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Target of the load or save. The constructor supplies it and only buttonOk_Click reads
		/// it.
		/// </summary>
		private UltraDockManager manager;

		#region Constructor
		/// <summary>
        /// Initializes a new <see cref="LoadSaveDialog"/>
		/// </summary>
		/// <param name="manager"><see cref="UltraDockManager"/> control to save or load.</param>
		public LoadSaveDialog(UltraDockManager manager)
		{
			// Must run first, because InitializeDialogStrings and PositionDialogButtons work on
			// the controls that InitializeComponent creates.
			InitializeComponent();

			// Initialize resource strings
			this.InitializeDialogStrings();

			// Store manager attribute
			this.manager = manager;

			// Position buttons created with managed code
            Utilities.PositionDialogButtons("LoadSaveDialogButtonSize", new Button[] { this.buttonCancel, this.buttonOk });
		}
		#endregion //Constructor

		// Initializes dialog strings
		//
		private void InitializeDialogStrings()
		{
			// Replaces the designer's literal texts with resource strings, so the dialog shows
			// localized text at run time.
			this.radioActionLoad.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgLoad");
			this.radioActionSave.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgSave");
			this.buttonCancel.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgCancel");
			this.buttonOk.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgOK");
			this.labelSummary.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgSummary");
			this.groupBoxFormat.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgFormat");
			this.radioFormatBinary.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgBinary");
			this.radioFormatXML.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgXML");
			this.saveFileDockManager.Title = Infragistics.Shared.SR.GetString("LoadSaveDlgSaveLayout");
			this.openFileDockManager.Title = Infragistics.Shared.SR.GetString("LoadSaveDlgLoadLayout");
			this.labelFileName.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgFilename");
			this.labelAction.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgAction");
			this.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgTitle");

			// The open and save dialogs share one extension and one filter, so both offer the same
			// file types.
			this.openFileDockManager.DefaultExt = this.saveFileDockManager.DefaultExt = Infragistics.Shared.SR.GetString("LoadSaveDlgFileDialogDefaultExt"); 
			this.openFileDockManager.Filter = this.saveFileDockManager.Filter = Infragistics.Shared.SR.GetString("LoadSaveDlgFileDialogFilter");
			this.saveFileDockManager.Title = Infragistics.Shared.SR.GetString("LoadSaveDlgFileDialogSaveTitle");
			this.openFileDockManager.Title = Infragistics.Shared.SR.GetString("LoadSaveDlgFileDialogLoadTitle");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose; a finalizer call skips
			// them.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.radioActionLoad = new System.Windows.Forms.RadioButton();
			this.radioActionSave = new System.Windows.Forms.RadioButton();
			this.textBoxFileName = new System.Windows.Forms.TextBox();
			this.buttonFileName = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.labelSummary = new System.Windows.Forms.Label();
			this.groupBoxFormat = new System.Windows.Forms.GroupBox();
			this.radioFormatBinary = new System.Windows.Forms.RadioButton();
			this.radioFormatXML = new System.Windows.Forms.RadioButton();
			this.saveFileDockManager = new System.Windows.Forms.SaveFileDialog();
			this.openFileDockManager = new System.Windows.Forms.OpenFileDialog();
			this.labelFileName = new System.Windows.Forms.Label();
			this.labelAction = new System.Windows.Forms.Label();
			this.groupBoxFormat.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioActionLoad
			// 
			this.radioActionLoad.Location = new System.Drawing.Point(72, 48);
			this.radioActionLoad.Name = "radioActionLoad";
			this.radioActionLoad.Size = new System.Drawing.Size(72, 16);
			this.radioActionLoad.TabIndex = 2;
			this.radioActionLoad.Text = "&Load";
			this.radioActionLoad.CheckedChanged += new System.EventHandler(this.ActionChanged);
			// 
			// radioActionSave
			// 
			this.radioActionSave.Location = new System.Drawing.Point(160, 48);
			this.radioActionSave.Name = "radioActionSave";
			this.radioActionSave.Size = new System.Drawing.Size(72, 16);
			this.radioActionSave.TabIndex = 3;
			this.radioActionSave.Text = "&Save";
			this.radioActionSave.CheckedChanged += new System.EventHandler(this.ActionChanged);
			// 
			// textBoxFileName
			// 
			this.textBoxFileName.Anchor = ((System.Windows.Forms.AnchorStyles.Top   | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.textBoxFileName.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxFileName.Location = new System.Drawing.Point(72, 72);
			this.textBoxFileName.Name = "textBoxFileName";
			this.textBoxFileName.ReadOnly = true;
			this.textBoxFileName.Size = new System.Drawing.Size(280, 20);
			this.textBoxFileName.TabIndex = 5;
			this.textBoxFileName.Text = "";
			// 
			// buttonFileName
			// 
			this.buttonFileName.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonFileName.Enabled = false;
			this.buttonFileName.Location = new System.Drawing.Point(352, 72);
			this.buttonFileName.Name = "buttonFileName";
			this.buttonFileName.Size = new System.Drawing.Size(24, 20);
			this.buttonFileName.TabIndex = 6;
			this.buttonFileName.Text = "...";
			this.buttonFileName.Click += new System.EventHandler(this.buttonFileName_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(296, 138);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 9;
			this.buttonCancel.Text = "&Cancel";
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Enabled = false;
            this.buttonOk.Location = new System.Drawing.Point(216, 138);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(80, 24);
			this.buttonOk.TabIndex = 8;
			this.buttonOk.Text = "&OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// labelSummary
			// 
			this.labelSummary.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelSummary.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.labelSummary.Location = new System.Drawing.Point(8, 8);
			this.labelSummary.Name = "labelSummary";
			this.labelSummary.Size = new System.Drawing.Size(368, 32);
			this.labelSummary.TabIndex = 0;
            this.labelSummary.Text = "Use this dialog to save or load the UltraDockManager settings. The information ca" +
                "n be saved as Binary or XML (SOAP).";
			// 
			// groupBoxFormat
			// 
			this.groupBoxFormat.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.groupBoxFormat.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.radioFormatBinary,
																						 this.radioFormatXML});
			this.groupBoxFormat.Location = new System.Drawing.Point(8, 96);
			this.groupBoxFormat.Name = "groupBoxFormat";
			this.groupBoxFormat.Size = new System.Drawing.Size(368, 40);
			this.groupBoxFormat.TabIndex = 7;
			this.groupBoxFormat.TabStop = false;
			this.groupBoxFormat.Text = "F&ormat";
			// 
			// radioFormatBinary
			// 
			this.radioFormatBinary.Location = new System.Drawing.Point(120, 16);
			this.radioFormatBinary.Name = "radioFormatBinary";
			this.radioFormatBinary.Size = new System.Drawing.Size(88, 16);
			this.radioFormatBinary.TabIndex = 1;
			this.radioFormatBinary.Text = "&Binary";
			this.radioFormatBinary.CheckedChanged += new System.EventHandler(this.FormatChanged);
			// 
			// radioFormatXML
			// 
			this.radioFormatXML.Location = new System.Drawing.Point(16, 16);
			this.radioFormatXML.Name = "radioFormatXML";
			this.radioFormatXML.Size = new System.Drawing.Size(88, 16);
			this.radioFormatXML.TabIndex = 0;
			this.radioFormatXML.Text = "&XML";
			this.radioFormatXML.CheckedChanged += new System.EventHandler(this.FormatChanged);
			// 
			// saveFileDockManager
			// 
			this.saveFileDockManager.DefaultExt = "udm";
			this.saveFileDockManager.Filter = "UltraDockManager Files (*.udm)|*.udm|All Files (*.*)|*.*";
			this.saveFileDockManager.Title = "Save UltraDockManager Layout";
			this.saveFileDockManager.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDockManager_FileOk);
			// 
			// openFileDockManager
			// 
			this.openFileDockManager.DefaultExt = "udm";
			this.openFileDockManager.Filter = "UltraDockManager Files (*.udm)|*.udm|All Files (*.*)|*.*";
			this.openFileDockManager.Title = "Load UltraDockManager Layout";
			this.openFileDockManager.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDockManager_FileOk);
			// 
			// labelFileName
			// 
			this.labelFileName.AutoSize = true;
			this.labelFileName.Location = new System.Drawing.Point(8, 75);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Size = new System.Drawing.Size(56, 13);
			this.labelFileName.TabIndex = 4;
			this.labelFileName.Text = "&FileName:";
			// 
			// labelAction
			// 
			this.labelAction.AutoSize = true;
			this.labelAction.Location = new System.Drawing.Point(8, 48);
			this.labelAction.Name = "labelAction";
			this.labelAction.Size = new System.Drawing.Size(39, 13);
			this.labelAction.TabIndex = 1;
			this.labelAction.Text = "&Action:";
			// 
			// LoadSaveDialog
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 168);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.labelAction,
																		  this.labelFileName,
																		  this.groupBoxFormat,
																		  this.labelSummary,
																		  this.buttonCancel,
																		  this.buttonOk,
																		  this.buttonFileName,
																		  this.textBoxFileName,
																		  this.radioActionSave,
																		  this.radioActionLoad});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoadSaveDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Load/Save UltraDockManager Layout";
			this.Load += new System.EventHandler(this.LoadSaveDialog_Load);
			this.groupBoxFormat.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		#region Event handling methods
		// UI actions
		private void ActionChanged(object sender, System.EventArgs e)
		{
			// Fires for both the newly checked and the newly unchecked radio button, so the state
			// is recomputed twice per switch, with the same result.
			this.UpdateEnabledState();
		}

		// Show 'Save as'/'Open file' dialog box
		private void buttonFileName_Click(object sender, System.EventArgs e)
		{
			// Tests Load rather than Save, so any state other than Load checked shows the save
			// dialog. The button is enabled only once an action is chosen, so in practice this
			// follows the selected action.
			if (this.radioActionLoad.Checked == false)
			{
				// The returned DialogResult is ignored. The file name is taken in the FileOk
				// handler, which runs only when the user confirms a file.
				this.saveFileDockManager.ShowDialog(this);
			}
			else
			{
				this.openFileDockManager.ShowDialog(this);
			}
		}
		#endregion


		#region Utility methods
		// Updates the enabled state of buttonFileName & buttonOk
		//
		private void UpdateEnabledState()
		{
			// Example: with Save and XML checked but no file chosen yet, this gives true and true
			// with empty text, so only the "..." button is enabled.
			bool bIsActionSelected = (this.radioActionLoad.Checked == true) || (this.radioActionSave.Checked == true);
			bool bIsFormatSelected = (this.radioFormatBinary.Checked == true) || (this.radioFormatXML.Checked == true);

			this.buttonFileName.Enabled = bIsActionSelected;
			this.buttonOk.Enabled = bIsActionSelected && bIsFormatSelected && this.textBoxFileName.Text.Length > 0;
		}
		#endregion


		#region Events handling
		private void LoadSaveDialog_Load(object sender, System.EventArgs e)
		{
			// A read-only TextBox would otherwise paint with the control color; forcing Window
			// keeps it looking like an input field.
			this.textBoxFileName.BackColor = System.Drawing.SystemColors.Window;
		}

		private void FormatChanged(object sender, System.EventArgs e)
		{
			this.UpdateEnabledState();
		}

		private void saveFileDockManager_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Because the text box is read-only, this is the only way the file name gets filled.
			// Re-evaluating afterward lets OK become enabled.
			this.textBoxFileName.Text = this.saveFileDockManager.FileName;
			this.UpdateEnabledState();
		}

		private void openFileDockManager_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.textBoxFileName.Text = this.openFileDockManager.FileName;
			this.UpdateEnabledState();
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			// Declared outside the try so the finally block can close whatever stream was opened,
			// even when the load or save throws.
			System.IO.FileStream fs = null;
			string strFileName = this.textBoxFileName.Text;
			bool bIsLoad = this.radioActionLoad.Checked;

			try
			{
                bool bIsXml = this.radioFormatXML.Checked;
				if (bIsLoad)
				{
					// FileMode.Open fails if the file does not exist; other processes may still
					// read the file while it loads.
					fs = new System.IO.FileStream( strFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read );				
					if (bIsXml)
						this.manager.LoadFromXML(fs);
					else
						this.manager.LoadFromBinary(fs);
				}
				else
				{
					// FileMode.Create truncates an existing file or makes a new one, and
					// FileShare.None locks it while the layout is written.
					fs = new System.IO.FileStream( strFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None );				
					if (bIsXml)
						this.manager.SaveAsXML(fs);
					else
					this.manager.SaveAsBinary(fs);
				}
			}
			catch (System.Exception ex)
			{
				// The OK button's DialogResult would otherwise close the form. Resetting it to
				// None keeps the dialog open so the user can pick another file.
				this.DialogResult = DialogResult.None;

				string strMessage;
				string strCaption;
				if (bIsLoad)
				{
					strMessage = string.Format("An error occured while attempting to load the layout file ({0}). Exception Details:\n{1}", strFileName, ex.Message);
					strCaption = Infragistics.Shared.SR.GetString("MsgLoadLayout");
				}
				else
				{
                    strMessage = string.Format("An error occured while attempting to save the UltraDockManager layout to the specified file ({0}). Exception Details:\n{1}", strFileName, ex.Message);
					strCaption = Infragistics.Shared.SR.GetString("MsgSaveLayout");
				}
				MessageBox.Show(this, strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (fs != null)
					fs.Close();
			}
		}
		#endregion //Events handling
	}
}
