/*
 * A borderless splash window centered on the screen, filled by the Loading resource image. Its
 * Thistle background is also its transparency key, so any uncovered background is see-through.
 */
#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 0219
#pragma warning disable 0414

using System.Drawing;
using Microsoft.CSharp;
using System.Resources;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.Permissions;
namespace NWApp
{
	public class LoadingForm : System.Windows.Forms.Form
	{
		
		#region Control Defines

		private System.Windows.Forms.PictureBox pictureBox1;

		#endregion
		
		public LoadingForm()
		{
			InitializeComponent();
		}

		System.ComponentModel.IContainer components;
		/// <summary>
		/// Docks the picture box to fill the 325x86 client area, so the image sets the window's
		/// visible shape.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadingForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Image = global::NWApp.Properties.Resources.Loading;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(325, 86);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// LoadingForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Thistle;
			this.ClientSize = new System.Drawing.Size(325, 86);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "LoadingForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "...";
			this.TransparencyKey = System.Drawing.Color.Thistle;
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		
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

	}
}
