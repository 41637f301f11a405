/*
 * Wraps a Margins value in four pixel properties that a designer can edit one side at a time. Each
 * setter changes the private copy and then calls UpdateParentProperty, which depends on the parent
 * appearance and property name given to the base by the internal constructor. Serialization
 * compares each side with DefaultConstants.D_TitleMargins, not with the zeros the parameterless
 * constructor starts from. Each Reset method likewise restores that constant's side through the
 * setter.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Margins appearance
	/// </summary>
	[ComVisible(true)]
	public class MarginsAppearance : AppearanceHelper
	{

		// Private Member Variables
		private Infragistics.UltraChart.Shared.Styles.Margins margins;
		
		#region constructor
		
		/// <summary>
		/// DEPRECATED
		/// </summary>
		public MarginsAppearance() 
		{

			// Starts at zero on every side. Because serialization compares with D_TitleMargins,
			// any side whose default there is not zero will count as changed.
			this.margins = new Margins(0,0,0,0);
			
		}


		/// <summary>
		/// The parent and property name go to the base so that UpdateParentProperty can later
		/// report edits to that parent.
		/// </summary>
		internal MarginsAppearance(ChartAppearance parent, string property, Infragistics.UltraChart.Shared.Styles.Margins margins) : base(parent, property) 
		{
			// Make a copy of the margins.
			this.margins = new Margins( margins );

		}

		#endregion constructor
    

		#region public properties

		/// <summary>
		/// Property: top margins in pixels.
		/// </summary>
		[ NotifyParentProperty(true) ]
		[LocalizedDescription("SR_95")] // Localized SRID Value 95
		public int Top
		{
			get 
			{
				return this.margins.Top;
			}
			set 
			{
				this.margins.Top = value;
				// Every side setter ends this way, so each single-side edit notifies the parent.
				this.UpdateParentProperty();
			}
		}

		
		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeTop() 
		{
			// A side is persisted only when it differs from the same side of D_TitleMargins.
			return (this.margins.Top != DefaultConstants.D_TitleMargins.Top);
		}
		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetTop()
		{
			// Goes through the Top setter, so a reset also calls UpdateParentProperty; the other
			// Reset methods work the same way.
			this.Top = DefaultConstants.D_TitleMargins.Top;
		}

		/// <summary>
		/// Property: left margins in pixels.
		/// </summary>
		[ NotifyParentProperty(true) ]
		[LocalizedDescription("SR_96")] // Localized SRID Value 96
		public int Left
		{
			get 
			{
				return this.margins.Left;
			}
			set 
			{
				this.margins.Left = value;
				this.UpdateParentProperty();
			}
		}

		
		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeLeft() 
		{
			return (this.margins.Left != DefaultConstants.D_TitleMargins.Left);
		}
		
		
		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetLeft()
		{
			this.Left = DefaultConstants.D_TitleMargins.Left;
		}

		// right
		/// <summary>
		/// Property: right margins in pixels.
		/// </summary>
		[ NotifyParentProperty(true) ]
		[LocalizedDescription("SR_97")] 
		public int Right
		{
			get 
			{
				return this.margins.Right;
			}
			set 
			{
				this.margins.Right = value;
				this.UpdateParentProperty();
			}
		}

		
		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeRight() 
		{
			return (this.margins.Right != DefaultConstants.D_TitleMargins.Right);
		}
		
		

		
		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetRight()
		{
			this.Right = DefaultConstants.D_TitleMargins.Right;
		}

		// bottom
		/// <summary>
		/// Property: bottom margins in pixels.
		/// </summary>
		[ NotifyParentProperty(true) ]
		[LocalizedDescription("SR_98")]
		public int Bottom
		{
			get 
			{
				return this.margins.Bottom;
			}
			set 
			{
				this.margins.Bottom = value;
				this.UpdateParentProperty();
			}
		}

		
		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeBottom() 
		{
			return (this.margins.Bottom != DefaultConstants.D_TitleMargins.Bottom);
		}
		
		

		
		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetBottom()
		{
			this.Bottom = DefaultConstants.D_TitleMargins.Bottom;
		}

		#endregion public properties

        /// <summary>
        /// DEPRECATED
        /// </summary>
        public override string ToString()
        {
            // Sides appear in the order top, left, right, bottom. For example, top 5, left 10,
            // right 0 and bottom 2 give "(5 10 0 2)".
            string left = "(" + this.margins.Top.ToString()
                + " " + this.margins.Left.ToString()
                + " " + this.margins.Right.ToString()
                + " " + this.margins.Bottom.ToString() + ")";
            return left;
        }

	}
}
