namespace Infragistics.Win.UltraWinDock
{
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// The description the navigator shows for an item (kept in the item's Tag): a header and
	/// body lines, which InitializeNavigatorItemDescription may change once (HasFinalValues).
	/// </summary>
	internal class NavigatorItemDescriptionInfo
	{
		private string headerText;
		private string bodyText;
		private string bodyText2;
		private bool hasFinalValues;

		internal NavigatorItemDescriptionInfo(string headerText, string bodyText)
		{
			this.headerText = headerText;
			this.bodyText = bodyText;
		}

		internal string HeaderText { get { return this.headerText; } set { this.headerText = value; } }

		internal string BodyText { get { return this.bodyText; } set { this.bodyText = value; } }

		internal string BodyText2 { get { return this.bodyText2; } set { this.bodyText2 = value; } }

		/// <summary>Whether the description event already ran for the item.</summary>
		internal bool HasFinalValues { get { return this.hasFinalValues; } set { this.hasFinalValues = value; } }
	}

	/// <summary>The caption above a list of the navigator, in the list header appearance.</summary>
	internal class NavigatorLabel : Label
	{
		private readonly UltraDockManager dockManager;

		internal NavigatorLabel(UltraDockManager dockManager, string caption)
		{
			this.dockManager = dockManager;
			this.Text = caption;
			this.AutoSize = false;
			this.TextAlign = ContentAlignment.MiddleLeft;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.ForeColor | AppearancePropFlags.BackColor;
			this.ResolveAppearance(ref appearance, ref requestedProps);
			if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				this.ForeColor = appearance.ForeColor;
			if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				this.BackColor = appearance.BackColor;
		}

		/// <summary>Resolves the label's appearance: the list header appearance of the navigator settings, then its role.</summary>
		internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolutionOrderInfo orderInfo;
			UIRole role = StyleUtils.GetRole(this.dockManager, StyleUtils.Role.NavigatorHeader, out orderInfo);

			if (orderInfo.UseStyleBefore)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (orderInfo.UseControlInfo && this.dockManager != null && this.dockManager.NavigatorSettings.HasListHeaderAppearance)
				this.dockManager.NavigatorSettings.ListHeaderAppearance.MergeData(ref appearance, ref requestedProps);

			if (orderInfo.UseStyleAfter)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
		}
	}

	/// <summary>The main element of the navigator form: its background in the dialog appearance.</summary>
	internal class NavigatorFormUIElement : ControlUIElementBase
	{
		private readonly UltraDockManager dockManager;

		internal NavigatorFormUIElement(NavigatorForm form, UltraDockManager dockManager) : base(form, dockManager)
		{
			this.dockManager = dockManager;
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			NavigatorPanel.ResolveAppearance(ref appearance, ref requestedProps, this.dockManager, StyleUtils.Role.NavigatorDialog);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		public override UIRole UIRole
		{
			get { return StyleUtils.GetRole(this.dockManager, StyleUtils.Role.Navigator); }
		}
	}
}
