// Stand-in for the tooltip component of the absent Infragistics.Win.UltraWinToolTip library: UltraToolTipManager
// keeps an UltraToolTipInfo per control and shows it (title and text) when the mouse rests on the control or
// when ShowToolTip is called.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
	/// <summary>The tooltip of one control.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UltraToolTipInfo
	{
		private Infragistics.Win.Appearance appearance, titleAppearance;

		public UltraToolTipInfo() { Enabled = DefaultableBoolean.Default; }
		public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
		{ ToolTipText = toolTipText; ToolTipImage = toolTipImage; ToolTipTitle = toolTipTitle; Enabled = enabled; }

		public string ToolTipText { get; set; }
		public string ToolTipTitle { get; set; }
		public ToolTipImage ToolTipImage { get; set; }
		public ToolTipTextStyle ToolTipTextStyle { get; set; }
		public DefaultableBoolean Enabled { get; set; }
		public Image ToolTipImageCustom { get; set; }
		public Infragistics.Win.Appearance Appearance { get { if (appearance == null) appearance = new Infragistics.Win.Appearance(); return appearance; } set { appearance = value; } }
		public Infragistics.Win.Appearance ToolTipTitleAppearance { get { if (titleAppearance == null) titleAppearance = new Infragistics.Win.Appearance(); return titleAppearance; } set { titleAppearance = value; } }
	}

	/// <summary>Shows the tooltips set on controls.</summary>
	[ProvideProperty("UltraToolTip", typeof(Control))]
	[ToolboxItem(true)]
	public class UltraToolTipManager : Component, IExtenderProvider
	{
		private readonly Dictionary<Control, UltraToolTipInfo> infos = new Dictionary<Control, UltraToolTipInfo>();
		private readonly System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
		private Infragistics.Win.Appearance appearance, titleAppearance;

		public UltraToolTipManager() { toolTip.ShowAlways = true; }
		public UltraToolTipManager(IContainer container) : this() { if (container != null) container.Add(this); }

		public Control ContainingControl { get; set; }
		public Infragistics.Win.Appearance Appearance { get { if (appearance == null) appearance = new Infragistics.Win.Appearance(); return appearance; } set { appearance = value; } }
		public Infragistics.Win.Appearance ToolTipTitleAppearance { get { if (titleAppearance == null) titleAppearance = new Infragistics.Win.Appearance(); return titleAppearance; } set { titleAppearance = value; } }
		public ToolTipDisplayStyle DisplayStyle { get; set; }
		public ToolTipImage ToolTipImage { get; set; }
		public int InitialDelay { get { return toolTip.InitialDelay; } set { toolTip.InitialDelay = value; } }
		public int AutoPopDelay { get { return toolTip.AutoPopDelay; } set { toolTip.AutoPopDelay = value; } }
		public bool Enabled { get { return toolTip.Active; } set { toolTip.Active = value; } }

		bool IExtenderProvider.CanExtend(object extendee) { return extendee is Control; }

		/// <summary>The tooltip info of a control (created on first use).</summary>
		public UltraToolTipInfo GetUltraToolTip(Control control)
		{
			UltraToolTipInfo info;
			if (!infos.TryGetValue(control, out info)) { info = new UltraToolTipInfo(); infos[control] = info; }
			return info;
		}

		/// <summary>Sets the tooltip a control shows when the mouse rests on it.</summary>
		public void SetUltraToolTip(Control control, UltraToolTipInfo info)
		{
			if (control == null) return;
			infos[control] = info;
			Apply(control, info);
		}

		private void Apply(Control control, UltraToolTipInfo info)
		{
			bool enabled = info != null && info.Enabled != DefaultableBoolean.False && !string.IsNullOrEmpty(info.ToolTipText);
			toolTip.SetToolTip(control, enabled ? info.ToolTipText : null);
			// The title, balloon style and icon are properties of the one shared WinForms ToolTip,
			// so whichever control was applied last decides them for every control, unlike the
			// library, where each control's tooltip shows its own title and image.
			if (enabled && !string.IsNullOrEmpty(info.ToolTipTitle)) toolTip.ToolTipTitle = info.ToolTipTitle;
			toolTip.IsBalloon = this.DisplayStyle == ToolTipDisplayStyle.BalloonTip;
			toolTip.ToolTipIcon = IconOf(info == null ? ToolTipImage.None : (info.ToolTipImage == ToolTipImage.Default ? this.ToolTipImage : info.ToolTipImage));
		}

		private static ToolTipIcon IconOf(ToolTipImage image)
		{
			switch (image) { case ToolTipImage.Info: return ToolTipIcon.Info; case ToolTipImage.Warning: return ToolTipIcon.Warning; case ToolTipImage.Error: return ToolTipIcon.Error; default: return ToolTipIcon.None; }
		}

		/// <summary>The text of the tooltip now shown, or null.</summary>
		public string ShownText { get; private set; }
		public Control ShownControl { get; private set; }

		/// <summary>Shows the control's tooltip at once, under the control.</summary>
		public void ShowToolTip(Control control)
		{
			UltraToolTipInfo info;
			if (control == null || !infos.TryGetValue(control, out info) || info.Enabled == DefaultableBoolean.False) return;
			Apply(control, info);
			ShownText = info.ToolTipText; ShownControl = control;
			if (control.IsHandleCreated && control.Visible) toolTip.Show(info.ToolTipText ?? string.Empty, control, 0, control.Height, this.AutoPopDelay > 0 ? this.AutoPopDelay : 5000);
		}

		public void HideToolTip()
		{
			if (ShownControl != null && !ShownControl.IsDisposed) toolTip.Hide(ShownControl);
			ShownText = null; ShownControl = null;
		}

		protected override void Dispose(bool disposing) { if (disposing) toolTip.Dispose(); base.Dispose(disposing); }
	}
}
