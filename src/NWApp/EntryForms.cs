/*
 * Three borderless dialogs built on EmptyForm. The type and tag forms work the same way. Given an
 * ID, the constructor loads that row for editing; without one, the ID stays -1 and OK adds a row.
 * OK trims the name, rejects it if empty or if another row already has it ignoring case, writes
 * the row, accepts the changes in the shared DataSet and saves the document through
 * DataStore.Save. The register form only shows state read from LInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Misc;

using NWApp.DataDef;

namespace NWApp
{
    /// <summary>
    /// Adds or renames an account type. OK saves the document and returns DialogResult.OK.
    /// </summary>
    public class AccountType2EntryForm : EmptyForm
    {
        /// <summary>
        /// -1 means add a new type. Any ID passed to the constructor means rename that type.
        /// </summary>
        private int typeID = -1;
        private Label nameLbl;
        private TextBox nameCtl;
        private Label errorLbl;
        private UltraButton okBtn;

        public AccountType2EntryForm(string title)
        {
            InitializeComponent();
            FormTitle = title;
        }

        public AccountType2EntryForm(string title, int typeID)
        {
            InitializeComponent();
            FormTitle = title;
            this.typeID = typeID;
            AccountDefs2.TYPESRow row = DataStore.AccountSettings2.TYPES.FindByTypeID(typeID);
            if (row != null && !row.IsTypeNameNull())
                nameCtl.Text = row.TypeName;
        }

        private void InitializeComponent()
        {
            nameLbl = new Label();
            nameCtl = new TextBox();
            errorLbl = new Label();
            okBtn = new UltraButton();
            SuspendLayout();

            // EmptyForm paints its own frame and title and cuts its window shape to its size when
            // it loads, so the window has no system border and keeps its size.
            AutoScale = false;
            FormBorderStyle = FormBorderStyle.None;
            ClientSize = new Size(419, 150);
            StartPosition = FormStartPosition.CenterParent;

            nameLbl.BackColor = Color.Transparent;
            nameLbl.ForeColor = Color.WhiteSmoke;
            nameLbl.Location = new Point(20, 40);
            nameLbl.Size = new Size(90, 20);
            nameLbl.Text = "Type name:";

            nameCtl.Location = new Point(115, 38);
            nameCtl.Size = new Size(280, 20);
            nameCtl.MaxLength = 64;
            nameCtl.Name = "nameCtl";

            errorLbl.BackColor = Color.Transparent;
            errorLbl.ForeColor = Color.Orange;
            errorLbl.Location = new Point(115, 66);
            errorLbl.Size = new Size(280, 30);

            okBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okBtn.Location = new Point(280, 125);
            okBtn.Size = new Size(60, 18);
            okBtn.Text = "&OK";
            okBtn.Name = "okBtn";
            okBtn.Click += new EventHandler(okBtn_Click);

            Controls.Add(nameLbl);
            Controls.Add(nameCtl);
            Controls.Add(errorLbl);
            Controls.Add(okBtn);
            AcceptButton = okBtn;
            Name = "AccountType2EntryForm";
            ResumeLayout(true);
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            string name = nameCtl.Text.Trim();
            if (name.Length == 0)
            {
                errorLbl.Text = "The type name cannot be empty!";
                return;
            }
            foreach (AccountDefs2.TYPESRow row in DataStore.AccountSettings2.TYPES.Rows)
            {
                // The row being edited is skipped, so changing only the case of its own name, for
                // example "cash" to "Cash", is allowed.
                if (row.TypeID != typeID && !row.IsTypeNameNull() && String.Compare(row.TypeName, name, true) == 0)
                {
                    errorLbl.Text = "A type with this name already exists!";
                    return;
                }
            }

            if (typeID < 0)
            {
                // The new row's ID is kept in typeID.
                typeID = DataStore.AccountSettings2.TYPES.AddTYPESRow(name).TypeID;
            }
            else
            {
                AccountDefs2.TYPESRow row = DataStore.AccountSettings2.TYPES.FindByTypeID(typeID);
                // If the type was removed while the form was open, nothing is written, but the
                // document is still saved and OK returned.
                if (row != null)
                    row.TypeName = name;
            }
            // Commits the edit in the shared DataSet before DataStore.Save writes it out.
            DataStore.AccountSettings2.AcceptChanges();
            DataStore.Save();
            CurrentState.IsDirty = true;

            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>
    /// Adds or edits a tag: its name and colour. OK saves the document and returns
    /// DialogResult.OK.
    /// </summary>
    public class TagEntryForm : EmptyForm
    {
        private int tagID = -1;
        private Label nameLbl;
        private TextBox nameCtl;
        private Label colorLbl;
        private TagColorSelection colorCtl;
        private Label errorLbl;
        private UltraButton okBtn;

        public TagEntryForm(string title)
        {
            InitializeComponent();
            FormTitle = title;
        }

        public TagEntryForm(string title, int tagID)
        {
            InitializeComponent();
            FormTitle = title;
            this.tagID = tagID;
            AccountDefs2.TAGSRow row = DataStore.AccountSettings2.TAGS.FindByTagID(tagID);
            if (row != null)
            {
                if (!row.IsTagNameNull())
                    nameCtl.Text = row.TagName;
                if (!row.IsTagColorNull())
                    colorCtl.TagColor = (TagColorEnum)row.TagColor;
            }
        }

        private void InitializeComponent()
        {
            nameLbl = new Label();
            nameCtl = new TextBox();
            colorLbl = new Label();
            colorCtl = new TagColorSelection();
            errorLbl = new Label();
            okBtn = new UltraButton();
            SuspendLayout();

            // EmptyForm paints its own frame and title and cuts its window shape to its size when
            // it loads, so the window has no system border and keeps its size.
            AutoScale = false;
            FormBorderStyle = FormBorderStyle.None;
            ClientSize = new Size(419, 200);
            StartPosition = FormStartPosition.CenterParent;

            nameLbl.BackColor = Color.Transparent;
            nameLbl.ForeColor = Color.WhiteSmoke;
            nameLbl.Location = new Point(20, 40);
            nameLbl.Size = new Size(90, 20);
            nameLbl.Text = "Tag name:";

            nameCtl.Location = new Point(115, 38);
            nameCtl.Size = new Size(280, 20);
            nameCtl.MaxLength = 64;
            nameCtl.Name = "nameCtl";

            colorLbl.BackColor = Color.Transparent;
            colorLbl.ForeColor = Color.WhiteSmoke;
            colorLbl.Location = new Point(20, 74);
            colorLbl.Size = new Size(90, 20);
            colorLbl.Text = "Colour:";

            colorCtl.Location = new Point(115, 70);
            colorCtl.Name = "colorCtl";

            errorLbl.BackColor = Color.Transparent;
            errorLbl.ForeColor = Color.Orange;
            errorLbl.Location = new Point(115, 140);
            errorLbl.Size = new Size(280, 30);

            okBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okBtn.Location = new Point(280, 175);
            okBtn.Size = new Size(60, 18);
            okBtn.Text = "&OK";
            okBtn.Name = "okBtn";
            okBtn.Click += new EventHandler(okBtn_Click);

            Controls.Add(nameLbl);
            Controls.Add(nameCtl);
            Controls.Add(colorLbl);
            Controls.Add(colorCtl);
            Controls.Add(errorLbl);
            Controls.Add(okBtn);
            AcceptButton = okBtn;
            Name = "TagEntryForm";
            ResumeLayout(true);
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            string name = nameCtl.Text.Trim();
            if (name.Length == 0)
            {
                errorLbl.Text = "The tag name cannot be empty!";
                return;
            }
            foreach (AccountDefs2.TAGSRow row in DataStore.AccountSettings2.TAGS.Rows)
            {
                // Same duplicate rule as for types: other tags only, compared ignoring case.
                if (row.TagID != tagID && !row.IsTagNameNull() && String.Compare(row.TagName, name, true) == 0)
                {
                    errorLbl.Text = "A tag with this name already exists!";
                    return;
                }
            }

            if (tagID < 0)
            {
                // The colour is stored as the enum's integer, so Blue is saved as 5.
                tagID = DataStore.AccountSettings2.TAGS.AddTAGSRow(name, (int)colorCtl.TagColor).TagID;
            }
            else
            {
                AccountDefs2.TAGSRow row = DataStore.AccountSettings2.TAGS.FindByTagID(tagID);
                if (row != null)
                {
                    row.TagName = name;
                    row.TagColor = (int)colorCtl.TagColor;
                }
            }
            DataStore.AccountSettings2.AcceptChanges();
            DataStore.Save();

            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>
    /// Shows whether this copy is registered: the registered name, or that it is not and what an
    /// unregistered copy can't do.
    /// </summary>
    public class RegisterForm : EmptyForm
    {
        private Label stateLbl;
        private Label infoLbl;
        private UltraButton okBtn;

        public RegisterForm(string title, bool registered)
        {
            InitializeComponent();
            FormTitle = title;

            string version = "";
            // If the assembly version can't be read, the title just goes without it.
            try
            {
                Version v = typeof(RegisterForm).Assembly.GetName().Version;
                // Only major and minor are shown, for example " v2.3".
                version = " v" + v.Major + "." + v.Minor;
            }
            catch
            {
            }

            LInfo info = new LInfo();
            // The registered flag alone is not enough. LInfo.Restore must also succeed, otherwise
            // the unregistered text is shown.
            if (registered && info.Restore())
            {
                stateLbl.Text = Globals.APPLICATION_NAME + version + " - registered copy";
                infoLbl.Text = "Registered to: " + info.Name;
            }
            else
            {
                stateLbl.Text = Globals.APPLICATION_NAME + version + " - unregistered copy";
                infoLbl.Text = "This copy is not registered. Only a registered copy of the software can save " +
                               "financial state records. The registration is read from " + LInfo.StorePath + ".";
            }
        }

        private void InitializeComponent()
        {
            stateLbl = new Label();
            infoLbl = new Label();
            okBtn = new UltraButton();
            SuspendLayout();

            // EmptyForm paints its own frame and title and cuts its window shape to its size when
            // it loads, so the window has no system border and keeps its size.
            AutoScale = false;
            FormBorderStyle = FormBorderStyle.None;
            ClientSize = new Size(419, 180);
            StartPosition = FormStartPosition.CenterScreen;

            stateLbl.BackColor = Color.Transparent;
            stateLbl.ForeColor = Color.WhiteSmoke;
            stateLbl.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            stateLbl.Location = new Point(20, 36);
            stateLbl.Size = new Size(380, 22);
            stateLbl.Name = "stateLbl";

            infoLbl.BackColor = Color.Transparent;
            infoLbl.ForeColor = Color.LightGray;
            infoLbl.Location = new Point(20, 66);
            infoLbl.Size = new Size(380, 80);
            infoLbl.Name = "infoLbl";

            okBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okBtn.Location = new Point(280, 155);
            okBtn.Size = new Size(60, 18);
            okBtn.Text = "&OK";
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Name = "okBtn";

            Controls.Add(stateLbl);
            Controls.Add(infoLbl);
            Controls.Add(okBtn);
            AcceptButton = okBtn;
            Name = "RegisterForm";
            ResumeLayout(true);
        }
    }
}
