namespace Infragistics.Win.UltraWinEditors
{
    using System.ComponentModel.Design;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    using Infragistics.Win;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.Design;

    /// <summary>
    /// Custom designer for <see cref="UltraTrackBar"/>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    [PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
    public class UltraTrackBarDesigner : Infragistics.Win.Design.UltraControlDesigner
	{
        #region Nested Types

		/// <summary>
		/// Declarative list of <see cref="DesignerActionItem"/> instances
		/// </summary>
		[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
		public class UltraTrackBarActionList : UltraActionListBase<UltraTrackBar>
        {
            #region Constructors

			/// <summary>
			/// Initializes a new <see cref="UltraTrackBarActionList"/> instance
			/// </summary>
			/// <param name="product">The track bar being designed.</param>
			public UltraTrackBarActionList( UltraTrackBar product )
				: base( product )
            {
            }

            #endregion Constructors

            #region Base Overrides

            /// <summary>
            /// Creates designer action items
            /// </summary>
            /// <param name="actionItems">Collection to add action items to</param>
            protected override void CreateActionItems( DesignerActionItemCollection actionItems )
            {
                // The first string names a property on this action list, so renaming a property
                // below means changing its name here too. Items show in this order: AutoSize,
                // MaxValue, MinValue, then Orientation.
                this.AddActionPropertyItem( actionItems, "AutoSize", Shared.SR.GetString( "UltraTrackBarActionList_P_AutoSize_DisplayName" ), "AutoSize" );
                this.AddActionPropertyItem( actionItems, "MaxValue", Shared.SR.GetString( "UltraTrackBarActionList_P_MaxValue_DisplayName" ), "MaxValue" );
                this.AddActionPropertyItem( actionItems, "MinValue", Shared.SR.GetString( "UltraTrackBarActionList_P_MinValue_DisplayName" ), "MinValue" );
                this.AddActionPropertyItem( actionItems, "Orientation", Shared.SR.GetString( "UltraTrackBarActionList_P_Orientation_DisplayName" ), "Orientation" );
            }

            #endregion Base Overrides

            #region Properties

			/// <summary>
			/// Gets/sets the <see cref="UltraTrackBar.AutoSize"/> property
			/// </summary>
			public bool AutoSize
			{
				// Reads the track bar's current AutoSize through the base class rather than
				// caching it, so the panel always shows the live setting.
				get { return this.GetValueTypeValue<bool>( "AutoSize" ); }

				set { this.SetValue( "AutoSize", value, true ); }
			}

			/// <summary>
			/// Gets/sets the <see cref="UltraTrackBar.MaxValue"/> property
			/// </summary>
			public int MaxValue
			{
				get { return this.GetValueTypeValue<int>( "MaxValue" ); }

				// MaxValue and MinValue are written as separate property changes; setting them
				// here does not reorder them or check one against the other.
				set { this.SetValue( "MaxValue", value, true ); }
			}

			/// <summary>
			/// Gets/sets the <see cref="UltraTrackBar.MinValue"/> property
			/// </summary>
			public int MinValue
			{
				get { return this.GetValueTypeValue<int>( "MinValue" ); }

				set { this.SetValue( "MinValue", value, true ); }
			}

			/// <summary>
			/// Gets/sets the <see cref="UltraTrackBar.Orientation"/> property
			/// </summary>
			public Orientation Orientation
			{
				get { return this.GetValueTypeValue<Orientation>( "Orientation" ); }

				set { this.SetValue( "Orientation", value, true ); }
			}

            #endregion Properties
        }
        #endregion Nested Types 	

        #region Private Variables
        /// <summary>
        /// Built on the first read of ActionLists and reused after that, so the panel is always
        /// bound to one action list.
        /// </summary>
        private DesignerActionListCollection actionLists;
        #endregion Private Variables

        #region Constructor
		/// <summary>
		/// Creates an instance of <see cref="UltraTrackBarDesigner"/>
		/// </summary>
		public UltraTrackBarDesigner() { }
        #endregion Constructor

        #region Base Class Overrides

        #region ActionLists

		/// <summary>
		/// Returns the collection of <see cref="DesignerActionList"/> objects for this designer.
		/// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                if (this.actionLists == null)
                {
                    this.actionLists = new DesignerActionListCollection();
                    // If the designed control is not an UltraTrackBar, the cast gives null and the
                    // action list is created with null.
                    this.actionLists.Add(new UltraTrackBarActionList(Control as UltraTrackBar));
                }
                return this.actionLists;
            }
        }
        #endregion ActionLists

		#region SelectionRules

		/// <summary>
		/// Gets the <see cref="SelectionRules"/> which combine to define the allowable behavior of the designed control at design time.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When the <see cref="UltraTrackBar.AutoSize"/> property is true, the <see cref="UltraTrackBar"/> doesn't support sizing across the axis given by the <see cref="UltraTrackBar.Orientation"/>.
		/// </p>
		/// </remarks>
		public override System.Windows.Forms.Design.SelectionRules SelectionRules
		{
			get
			{
				UltraTrackBar trackBar = this.Control as UltraTrackBar;

				// Any other control, or one with AutoSize off, keeps the base rules unchanged.
				if ( trackBar != null &&  trackBar.AutoSize )
				{
					// Horizontal with AutoSize: the height follows the control, so the top and
					// bottom handles are dropped and only the width can be dragged. Vertical works
					// the other way, keeping only height sizing.
					if ( trackBar.Orientation == Orientation.Horizontal )
						return base.SelectionRules ^ ( System.Windows.Forms.Design.SelectionRules.TopSizeable | System.Windows.Forms.Design.SelectionRules.BottomSizeable );
					else
						return base.SelectionRules ^ ( System.Windows.Forms.Design.SelectionRules.LeftSizeable | System.Windows.Forms.Design.SelectionRules.RightSizeable );
				}

				return base.SelectionRules;
			}
		}

		#endregion SelectionRules 

        #endregion Base Class Overrides
    }
}
