/*
 * A tag colour picker: a row of eight small round buttons, a "none" button and seven colours, each
 * sitting over a square highlight panel. The current choice lives in selectedColor. A button click
 * or the TagColor setter changes it in three steps: preRefresh hides the old panel and lightens
 * the old border, the new value is stored, then refreshColors shows the new panel and darkens its
 * border. The designer leaves only pCtl1 visible. On Load, the row is laid out again on a fixed
 * grid that replaces the designer positions and sizes.
 */
#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 0219
#pragma warning disable 0414

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NWApp
{
	/// <summary>
	/// Summary description for TagColorSelection.
	/// </summary>
	public class TagColorSelection : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Owns the tooltip manager, so Dispose releases it together with the control.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
		private Infragistics.Win.Misc.UltraButton redCtl;
		private Infragistics.Win.Misc.UltraButton noneCtl;
		private Infragistics.Win.Misc.UltraButton grayCtl;
		private Infragistics.Win.Misc.UltraButton pinkCtl;
		private Infragistics.Win.Misc.UltraButton blueCtl;
		private Infragistics.Win.Misc.UltraButton greenCtl;
		private Infragistics.Win.Misc.UltraButton yellowCtl;
		private Infragistics.Win.Misc.UltraButton orangeCtl;
		private Infragistics.Win.Misc.UltraPanel pCtl8;
		private Infragistics.Win.Misc.UltraPanel pCtl7;
		private Infragistics.Win.Misc.UltraPanel pCtl6;
		private Infragistics.Win.Misc.UltraPanel pCtl5;
		private Infragistics.Win.Misc.UltraPanel pCtl4;
		private Infragistics.Win.Misc.UltraPanel pCtl3;
		private Infragistics.Win.Misc.UltraPanel pCtl2;
		private Infragistics.Win.Misc.UltraPanel pCtl1;

		/// <summary>
		/// The current selection. If it is assigned without the preRefresh/refreshColors pair
		/// around it, the old highlight panel stays visible next to the new one.
		/// </summary>
		private TagColorEnum		selectedColor;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this.redCtl = new Infragistics.Win.Misc.UltraButton();
			this.orangeCtl = new Infragistics.Win.Misc.UltraButton();
			this.yellowCtl = new Infragistics.Win.Misc.UltraButton();
			this.greenCtl = new Infragistics.Win.Misc.UltraButton();
			this.blueCtl = new Infragistics.Win.Misc.UltraButton();
			this.pinkCtl = new Infragistics.Win.Misc.UltraButton();
			this.grayCtl = new Infragistics.Win.Misc.UltraButton();
			this.noneCtl = new Infragistics.Win.Misc.UltraButton();
			this.pCtl1 = new Infragistics.Win.Misc.UltraPanel();
			this.pCtl2 = new Infragistics.Win.Misc.UltraPanel();
			this.pCtl3 = new Infragistics.Win.Misc.UltraPanel();
			this.pCtl4 = new Infragistics.Win.Misc.UltraPanel();
			this.pCtl5 = new Infragistics.Win.Misc.UltraPanel();
			this.pCtl6 = new Infragistics.Win.Misc.UltraPanel();
			this.pCtl7 = new Infragistics.Win.Misc.UltraPanel();
			this.pCtl8 = new Infragistics.Win.Misc.UltraPanel();
			this.pCtl1.SuspendLayout();
			this.pCtl2.SuspendLayout();
			this.pCtl3.SuspendLayout();
			this.pCtl4.SuspendLayout();
			this.pCtl5.SuspendLayout();
			this.pCtl6.SuspendLayout();
			this.pCtl7.SuspendLayout();
			this.pCtl8.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraToolTipManager1
			// 
			this.ultraToolTipManager1.ContainingControl = this;
			this.ultraToolTipManager1.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
			// 
			// redCtl
			// 
			appearance1.BackColor = System.Drawing.Color.Red;
			appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Circular;
			appearance1.BorderColor = System.Drawing.Color.Red;
			this.redCtl.Appearance = appearance1;
			this.redCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.redCtl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.redCtl.Location = new System.Drawing.Point(39, 9);
			this.redCtl.Name = "redCtl";
			this.redCtl.ShowFocusRect = false;
			this.redCtl.ShowOutline = false;
			this.redCtl.Size = new System.Drawing.Size(13, 13);
			this.redCtl.TabIndex = 3;
			this.redCtl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.redCtl.Click += new System.EventHandler(this.redCtl_Click);
			// 
			// orangeCtl
			// 
			appearance2.BackColor = System.Drawing.Color.Orange;
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Circular;
			appearance2.BorderColor = System.Drawing.Color.Orange;
			this.orangeCtl.Appearance = appearance2;
			this.orangeCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.orangeCtl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.orangeCtl.Location = new System.Drawing.Point(70, 9);
			this.orangeCtl.Name = "orangeCtl";
			this.orangeCtl.ShowFocusRect = false;
			this.orangeCtl.ShowOutline = false;
			this.orangeCtl.Size = new System.Drawing.Size(13, 13);
			this.orangeCtl.TabIndex = 4;
			this.orangeCtl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.orangeCtl.Click += new System.EventHandler(this.orangeCtl_Click);
			// 
			// yellowCtl
			// 
			appearance3.BackColor = System.Drawing.Color.Yellow;
			appearance3.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Circular;
			appearance3.BorderColor = System.Drawing.Color.Gold;
			appearance3.BorderColor3DBase = System.Drawing.Color.Silver;
			this.yellowCtl.Appearance = appearance3;
			this.yellowCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.yellowCtl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.yellowCtl.Location = new System.Drawing.Point(101, 9);
			this.yellowCtl.Name = "yellowCtl";
			this.yellowCtl.ShowFocusRect = false;
			this.yellowCtl.ShowOutline = false;
			this.yellowCtl.Size = new System.Drawing.Size(13, 13);
			this.yellowCtl.TabIndex = 5;
			this.yellowCtl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.yellowCtl.Click += new System.EventHandler(this.yellowCtl_Click);
			// 
			// greenCtl
			// 
			appearance4.BackColor = System.Drawing.Color.GreenYellow;
			appearance4.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Circular;
			appearance4.BorderColor = System.Drawing.Color.LawnGreen;
			this.greenCtl.Appearance = appearance4;
			this.greenCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.greenCtl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.greenCtl.Location = new System.Drawing.Point(132, 9);
			this.greenCtl.Name = "greenCtl";
			this.greenCtl.ShowFocusRect = false;
			this.greenCtl.ShowOutline = false;
			this.greenCtl.Size = new System.Drawing.Size(13, 13);
			this.greenCtl.TabIndex = 6;
			this.greenCtl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.greenCtl.Click += new System.EventHandler(this.greenCtl_Click);
			// 
			// blueCtl
			// 
			appearance5.BackColor = System.Drawing.Color.LightSkyBlue;
			appearance5.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Circular;
			appearance5.BorderColor = System.Drawing.Color.DeepSkyBlue;
			this.blueCtl.Appearance = appearance5;
			this.blueCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.blueCtl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.blueCtl.Location = new System.Drawing.Point(163, 9);
			this.blueCtl.Name = "blueCtl";
			this.blueCtl.ShowFocusRect = false;
			this.blueCtl.ShowOutline = false;
			this.blueCtl.Size = new System.Drawing.Size(13, 13);
			this.blueCtl.TabIndex = 7;
			this.blueCtl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.blueCtl.Click += new System.EventHandler(this.blueCtl_Click);
			// 
			// pinkCtl
			// 
			appearance6.BackColor = System.Drawing.Color.Fuchsia;
			appearance6.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(255)));
			appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Circular;
			appearance6.BorderColor = System.Drawing.Color.Fuchsia;
			this.pinkCtl.Appearance = appearance6;
			this.pinkCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.pinkCtl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pinkCtl.Location = new System.Drawing.Point(194, 9);
			this.pinkCtl.Name = "pinkCtl";
			this.pinkCtl.ShowFocusRect = false;
			this.pinkCtl.ShowOutline = false;
			this.pinkCtl.Size = new System.Drawing.Size(13, 13);
			this.pinkCtl.TabIndex = 8;
			this.pinkCtl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.pinkCtl.Click += new System.EventHandler(this.pinkCtl_Click);
			// 
			// grayCtl
			// 
			appearance7.BackColor = System.Drawing.Color.DarkGray;
			appearance7.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Circular;
			appearance7.BorderColor = System.Drawing.Color.DimGray;
			this.grayCtl.Appearance = appearance7;
			this.grayCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.grayCtl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.grayCtl.Location = new System.Drawing.Point(225, 9);
			this.grayCtl.Name = "grayCtl";
			this.grayCtl.ShowFocusRect = false;
			this.grayCtl.ShowOutline = false;
			this.grayCtl.Size = new System.Drawing.Size(13, 13);
			this.grayCtl.TabIndex = 9;
			this.grayCtl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.grayCtl.Click += new System.EventHandler(this.grayCtl_Click);
			// 
			// noneCtl
			// 
			appearance8.BackColor = System.Drawing.Color.Transparent;
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Circular;
			appearance8.BorderColor = System.Drawing.Color.White;
			appearance8.FontData.BoldAsString = "False";
			appearance8.FontData.Name = "Verdana";
			appearance8.ForeColor = System.Drawing.Color.White;
			this.noneCtl.Appearance = appearance8;
			this.noneCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.noneCtl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.noneCtl.Location = new System.Drawing.Point(8, 9);
			this.noneCtl.Name = "noneCtl";
			this.noneCtl.ShowFocusRect = false;
			this.noneCtl.ShowOutline = false;
			this.noneCtl.Size = new System.Drawing.Size(13, 13);
			this.noneCtl.TabIndex = 10;
			this.noneCtl.Text = "x";
			this.noneCtl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.noneCtl.Click += new System.EventHandler(this.noneCtl_Click);
			// 
			// pCtl1
			// 
			appearance9.BackColor = System.Drawing.Color.WhiteSmoke;
			appearance9.BackColor2 = System.Drawing.Color.Silver;
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
			appearance9.BorderColor = System.Drawing.Color.White;
			this.pCtl1.Appearance = appearance9;
			this.pCtl1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.pCtl1.Location = new System.Drawing.Point(2, 3);
			this.pCtl1.Name = "pCtl1";
			this.pCtl1.Size = new System.Drawing.Size(25, 25);
			this.pCtl1.TabIndex = 13;
			// 
			// pCtl2
			// 
			appearance10.BackColor = System.Drawing.Color.WhiteSmoke;
			appearance10.BackColor2 = System.Drawing.Color.Silver;
			appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
			appearance10.BorderColor = System.Drawing.Color.White;
			this.pCtl2.Appearance = appearance10;
			this.pCtl2.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.pCtl2.Location = new System.Drawing.Point(33, 3);
			this.pCtl2.Name = "pCtl2";
			this.pCtl2.Size = new System.Drawing.Size(25, 25);
			this.pCtl2.TabIndex = 14;
			this.pCtl2.Visible = false;
			// 
			// pCtl3
			// 
			appearance11.BackColor = System.Drawing.Color.WhiteSmoke;
			appearance11.BackColor2 = System.Drawing.Color.Silver;
			appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
			appearance11.BorderColor = System.Drawing.Color.White;
			this.pCtl3.Appearance = appearance11;
			this.pCtl3.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.pCtl3.Location = new System.Drawing.Point(64, 3);
			this.pCtl3.Name = "pCtl3";
			this.pCtl3.Size = new System.Drawing.Size(25, 25);
			this.pCtl3.TabIndex = 14;
			this.pCtl3.Visible = false;
			// 
			// pCtl4
			// 
			appearance12.BackColor = System.Drawing.Color.WhiteSmoke;
			appearance12.BackColor2 = System.Drawing.Color.Silver;
			appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
			appearance12.BorderColor = System.Drawing.Color.White;
			this.pCtl4.Appearance = appearance12;
			this.pCtl4.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.pCtl4.Location = new System.Drawing.Point(95, 3);
			this.pCtl4.Name = "pCtl4";
			this.pCtl4.Size = new System.Drawing.Size(25, 25);
			this.pCtl4.TabIndex = 14;
			this.pCtl4.Visible = false;
			// 
			// pCtl5
			// 
			appearance13.BackColor = System.Drawing.Color.WhiteSmoke;
			appearance13.BackColor2 = System.Drawing.Color.Silver;
			appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
			appearance13.BorderColor = System.Drawing.Color.White;
			this.pCtl5.Appearance = appearance13;
			this.pCtl5.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.pCtl5.Location = new System.Drawing.Point(126, 3);
			this.pCtl5.Name = "pCtl5";
			this.pCtl5.Size = new System.Drawing.Size(25, 25);
			this.pCtl5.TabIndex = 14;
			this.pCtl5.Visible = false;
			// 
			// pCtl6
			// 
			appearance14.BackColor = System.Drawing.Color.WhiteSmoke;
			appearance14.BackColor2 = System.Drawing.Color.Silver;
			appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
			appearance14.BorderColor = System.Drawing.Color.White;
			this.pCtl6.Appearance = appearance14;
			this.pCtl6.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.pCtl6.Location = new System.Drawing.Point(157, 3);
			this.pCtl6.Name = "pCtl6";
			this.pCtl6.Size = new System.Drawing.Size(25, 25);
			this.pCtl6.TabIndex = 14;
			this.pCtl6.Visible = false;
			// 
			// pCtl7
			// 
			appearance15.BackColor = System.Drawing.Color.WhiteSmoke;
			appearance15.BackColor2 = System.Drawing.Color.Silver;
			appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
			appearance15.BorderColor = System.Drawing.Color.White;
			this.pCtl7.Appearance = appearance15;
			this.pCtl7.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.pCtl7.Location = new System.Drawing.Point(188, 3);
			this.pCtl7.Name = "pCtl7";
			this.pCtl7.Size = new System.Drawing.Size(25, 25);
			this.pCtl7.TabIndex = 14;
			this.pCtl7.Visible = false;
			// 
			// pCtl8
			// 
			appearance16.BackColor = System.Drawing.Color.WhiteSmoke;
			appearance16.BackColor2 = System.Drawing.Color.Silver;
			appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
			appearance16.BorderColor = System.Drawing.Color.White;
			this.pCtl8.Appearance = appearance16;
			this.pCtl8.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.pCtl8.Location = new System.Drawing.Point(219, 3);
			this.pCtl8.Name = "pCtl8";
			this.pCtl8.Size = new System.Drawing.Size(25, 25);
			this.pCtl8.TabIndex = 14;
			this.pCtl8.Visible = false;
			// 
			// TagColorSelection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.grayCtl);
			this.Controls.Add(this.pinkCtl);
			this.Controls.Add(this.blueCtl);
			this.Controls.Add(this.yellowCtl);
			this.Controls.Add(this.orangeCtl);
			this.Controls.Add(this.redCtl);
			this.Controls.Add(this.noneCtl);
			this.Controls.Add(this.greenCtl);
			this.Controls.Add(this.pCtl8);
			this.Controls.Add(this.pCtl7);
			this.Controls.Add(this.pCtl6);
			this.Controls.Add(this.pCtl5);
			this.Controls.Add(this.pCtl4);
			this.Controls.Add(this.pCtl3);
			this.Controls.Add(this.pCtl2);
			this.Controls.Add(this.pCtl1);
			this.Name = "TagColorSelection";
			this.Size = new System.Drawing.Size(250, 33);
			this.Load += new System.EventHandler(this.TagColorSelection_Load);
			this.pCtl1.ResumeLayout(false);
			this.pCtl2.ResumeLayout(false);
			this.pCtl3.ResumeLayout(false);
			this.pCtl4.ResumeLayout(false);
			this.pCtl5.ResumeLayout(false);
			this.pCtl6.ResumeLayout(false);
			this.pCtl7.ResumeLayout(false);
			this.pCtl8.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	
		public TagColorSelection()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
		}

		/// <summary>
		/// Setting the current value again does nothing. Any other value goes through the same
		/// three steps as a click. No event is raised, so callers read the choice back from this
		/// property.
		/// </summary>
		public TagColorEnum TagColor
		{
			get
			{
				return selectedColor;
			}
			set
			{
				if (selectedColor != value)
				{
					// This must run before the assignment, because preRefresh reads selectedColor
					// to find the old button and panel.
					preRefresh();

					selectedColor = value;

					refreshColors();
				}
			}
		}
		
		/// <summary>
		/// Maps selectedColor to its button and panel in left-to-right order: None is noneCtl with
		/// pCtl1, Red is redCtl with pCtl2, and so on up to Gray with pCtl8. A value with no case
		/// leaves ctl null, and nothing changes.
		/// </summary>
		private void refreshColors()
		{
			Infragistics.Win.Misc.UltraButton		ctl = null;
			Infragistics.Win.Misc.UltraPanel		pnl = null;
			
			switch (selectedColor)
			{
				case TagColorEnum.None:
					ctl = noneCtl;
					pnl = pCtl1;
					break;
					
				case TagColorEnum.Red:
					ctl = redCtl;
					pnl = pCtl2;
					break;
					
				case TagColorEnum.Orange:
					ctl = orangeCtl;
					pnl = pCtl3;
					break;

				case TagColorEnum.Yellow:
					ctl = yellowCtl;
					pnl = pCtl4;
					break;

				case TagColorEnum.Green:
					ctl = greenCtl;
					pnl = pCtl5;
					break;

				case TagColorEnum.Blue:
					ctl = blueCtl;
					pnl = pCtl6;
					break;

				case TagColorEnum.Pink:
					ctl = pinkCtl;
					pnl = pCtl7;
					break;

				case TagColorEnum.Gray:
					ctl = grayCtl;
					pnl = pCtl8;
					break;
			}
			
			if (ctl != null)
			{
				pnl.Visible = true;
				
				// This changes the button's own Appearance object in place, so the dark border
				// stays until preRefresh resets it.
				ctl.Appearance.BorderColor	= System.Drawing.Color.DarkGray;
				ctl.Update();
			}
		}
		
		/// <summary>
		/// Mirrors refreshColors for the outgoing value. It resets the border to LightGray, not to
		/// each button's designer colour, so for example redCtl loses its red border after it has
		/// been selected once.
		/// </summary>
		private void preRefresh()
		{
			Infragistics.Win.Misc.UltraButton		ctl = null;
			Infragistics.Win.Misc.UltraPanel		pnl = null;
			
			switch (selectedColor)
			{
				case TagColorEnum.None:
					ctl = noneCtl;
					pnl = pCtl1;
					break;
					
				case TagColorEnum.Red:
					ctl = redCtl;
					pnl = pCtl2;
					break;
					
				case TagColorEnum.Orange:
					ctl = orangeCtl;
					pnl = pCtl3;
					break;

				case TagColorEnum.Yellow:
					ctl = yellowCtl;
					pnl = pCtl4;
					break;

				case TagColorEnum.Green:
					ctl = greenCtl;
					pnl = pCtl5;
					break;

				case TagColorEnum.Blue:
					ctl = blueCtl;
					pnl = pCtl6;
					break;

				case TagColorEnum.Pink:
					ctl = pinkCtl;
					pnl = pCtl7;
					break;

				case TagColorEnum.Gray:
					ctl = grayCtl;
					pnl = pCtl8;
					break;
			}
			
			if (ctl != null)
			{
				pnl.Visible = false;
				
				ctl.Appearance.BorderColor	= System.Drawing.Color.LightGray;
				ctl.Update();
			}
		}
		
		/// <summary>
		/// Clicking the colour already chosen returns early, so its highlight is not hidden and
		/// shown again. The seven handlers below follow the same pattern with their own value.
		/// </summary>
		private void grayCtl_Click(object sender, System.EventArgs e)
		{
			if (selectedColor == TagColorEnum.Gray)
				return;

			preRefresh();

			selectedColor = TagColorEnum.Gray;

			refreshColors();
		}

		private void pinkCtl_Click(object sender, System.EventArgs e)
		{
			if (selectedColor == TagColorEnum.Pink)
				return;

			preRefresh();

			selectedColor = TagColorEnum.Pink;

			refreshColors();
		}

		private void blueCtl_Click(object sender, System.EventArgs e)
		{
			if (selectedColor == TagColorEnum.Blue)
				return;

			preRefresh();

			selectedColor = TagColorEnum.Blue;

			refreshColors();
		}

		private void greenCtl_Click(object sender, System.EventArgs e)
		{
			if (selectedColor == TagColorEnum.Green)
				return;

			preRefresh();

			selectedColor = TagColorEnum.Green;

			refreshColors();
		}

		private void yellowCtl_Click(object sender, System.EventArgs e)
		{
			if (selectedColor == TagColorEnum.Yellow)
				return;

			preRefresh();

			selectedColor = TagColorEnum.Yellow;

			refreshColors();
		}

		private void orangeCtl_Click(object sender, System.EventArgs e)
		{
			if (selectedColor == TagColorEnum.Orange)
				return;

			preRefresh();

			selectedColor = TagColorEnum.Orange;

			refreshColors();
		}

		private void redCtl_Click(object sender, System.EventArgs e)
		{
			if (selectedColor == TagColorEnum.Red)
				return;

			preRefresh();

			selectedColor = TagColorEnum.Red;

			refreshColors();
		}

		private void noneCtl_Click(object sender, System.EventArgs e)
		{
			if (selectedColor == TagColorEnum.None)
				return;

			preRefresh();

			selectedColor = TagColorEnum.None;

			refreshColors();
		}

		/// <summary>
		/// Lays out panels and buttons on one step, nS = 19 + 4 = 23. Panels start at x=2, y=6, so
		/// the third panel is at 2 + 2*23 = 48. The last panel ends at 2 + 7*23 + 19 = 182, inside
		/// the control's width of 250.
		/// </summary>
		private void TagColorSelection_Load(object sender, System.EventArgs e)
		{
			int			nX = 2;
			int			nY = 6;
			int			pW = 19;
			int			pH = 19;
			int			nS = pW + 4;
			
			pCtl1.Location	= new System.Drawing.Point(nX, nY);		nX += nS;
			pCtl2.Location	= new System.Drawing.Point(nX, nY);		nX += nS;
			pCtl3.Location	= new System.Drawing.Point(nX, nY);		nX += nS;
			pCtl4.Location	= new System.Drawing.Point(nX, nY);		nX += nS;
			pCtl5.Location	= new System.Drawing.Point(nX, nY);		nX += nS;
			pCtl6.Location	= new System.Drawing.Point(nX, nY);		nX += nS;
			pCtl7.Location	= new System.Drawing.Point(nX, nY);		nX += nS;
			pCtl8.Location	= new System.Drawing.Point(nX, nY);		nX += nS;

			pCtl1.Size		= new System.Drawing.Size(pW, pH);
			pCtl2.Size		= new System.Drawing.Size(pW, pH);
			pCtl3.Size		= new System.Drawing.Size(pW, pH);
			pCtl4.Size		= new System.Drawing.Size(pW, pH);
			pCtl5.Size		= new System.Drawing.Size(pW, pH);
			pCtl6.Size		= new System.Drawing.Size(pW, pH);
			pCtl7.Size		= new System.Drawing.Size(pW, pH);
			pCtl8.Size		= new System.Drawing.Size(pW, pH);

			// Buttons start 3 pixels right of and below the panels, which centres each 13x13
			// button in its 19x19 panel, since (19-13)/2 = 3. The orange button, for example,
			// lands at 5 + 2*23 = 51, three past its panel at 48.
			nX = 5;
			nY = 9;

			noneCtl.Location	= new System.Drawing.Point(nX, nY);		nX += nS;
			redCtl.Location		= new System.Drawing.Point(nX, nY);		nX += nS;
			orangeCtl.Location	= new System.Drawing.Point(nX, nY);		nX += nS;
			yellowCtl.Location	= new System.Drawing.Point(nX, nY);		nX += nS;
			greenCtl.Location	= new System.Drawing.Point(nX, nY);		nX += nS;
			blueCtl.Location	= new System.Drawing.Point(nX, nY);		nX += nS;
			pinkCtl.Location	= new System.Drawing.Point(nX, nY);		nX += nS;
			grayCtl.Location	= new System.Drawing.Point(nX, nY);		nX += nS;

			// Restates the designer's 13x13 button size so that it matches the 3-pixel centring
			// offset above.
			int			bW = 13;
			int			bH = 13;
			
			noneCtl.Size		= new System.Drawing.Size(bW, bH);
			redCtl.Size			= new System.Drawing.Size(bW, bH);
			orangeCtl.Size		= new System.Drawing.Size(bW, bH);
			yellowCtl.Size		= new System.Drawing.Size(bW, bH);
			greenCtl.Size		= new System.Drawing.Size(bW, bH);
			blueCtl.Size		= new System.Drawing.Size(bW, bH);
			pinkCtl.Size		= new System.Drawing.Size(bW, bH);
			grayCtl.Size		= new System.Drawing.Size(bW, bH);
		}
	}
}
