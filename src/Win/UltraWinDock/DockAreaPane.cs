using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization ;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Pane that is used to instantiate an individual dock area. 
	/// </summary>
	/// <seealso cref="UltraDockManager"/>
	/// <seealso cref="WindowDockingArea"/>
	/// <seealso cref="DockAreasCollection"/>
	/// <seealso cref="DockableWindow"/>
	/// <seealso cref="DockableControlPane"/>
	/// <seealso cref="AutoHideControl"/>
	[ ComVisible(true) ]
    [Serializable ]
	[ TypeConverter(typeof(DockAreaPaneConverter)) ]
	public class DockAreaPane : DockableGroupPane, ISerializable
	{
		/// <summary>
		/// Left unwritten when serializing, so a restored pane without this entry falls back to
		/// docked top.
		/// </summary>
		private const DockedLocation	DockedLocationDefault = DockedLocation.DockedTop;
		/// <summary>
		/// (-1,-1) means no floating position was set, and the pane works out its own.
		/// </summary>
		internal static readonly Point	FloatingLocationDefault = new Point(-1,-1);
		private static readonly Size	UnfilledSizeDefault = new Size(-1,-1);

		private WindowDockingArea containerWindowDockingArea;
		private DockedLocation  dockedLocation	= DockedLocationDefault;

		private Point			floatingLocation = DockAreaPane.FloatingLocationDefault;

		private GroupSettingsResolved	parentGroupSettingsResolved = null;
		private Size					unfilledSize = DockAreaPane.UnfilledSizeDefault;
		private System.Guid				dockedBefore = System.Guid.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="DockAreaPane"/> class.
		/// </summary>
		/// <param name="location"><see cref="DockedLocation"/> used to initialize the 
		/// <see cref="DockAreaPane"/>.</param>
		/// <param name="internalId">Unique identifier of the <see cref="DockAreaPane"/>.</param>
		public DockAreaPane(DockedLocation location, System.Guid internalId) : base(internalId, System.Guid.Empty, -1, System.Guid.Empty, -1)
		{
			// Only this constructor rejects undefined locations; the key-based constructors take
			// the value as given.
			if (!Enum.IsDefined(typeof(DockedLocation), location))
				throw new InvalidEnumArgumentException("location", (int)location,typeof(DockedLocation));

			this.dockedLocation = location;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockAreaPane"/> class.
		/// </summary>
		/// <param name="location"><see cref="DockedLocation"/> used to initialize the 
		/// <see cref="DockAreaPane"/>.</param>
		/// <param name="key">Unique key of the <see cref="DockAreaPane"/>.</param>
		public DockAreaPane(DockedLocation location, string key) : base(key)
		{
			this.dockedLocation = location;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockAreaPane"/> class.
		/// </summary>
		/// <param name="location"><see cref="DockedLocation"/> used to initialize the 
		/// <see cref="DockAreaPane"/>.</param>
		public DockAreaPane(DockedLocation location) : this(location, string.Empty)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockAreaPane"/> class
		/// that is loading its configuration from the specified <see cref="SerializationInfo"/>.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/> contains 
		/// the information necessary to create a new instance of this object.</param>
		/// <param name="context"><see cref="StreamingContext"/> contains the source 
		/// and destination of the serialized stream associated with the object.</param>
		protected DockAreaPane(SerializationInfo info, StreamingContext context) : base (info , context)
		{
			// Entries are read by name in any order; unknown names are ignored and missing ones
			// keep their field defaults.
			System.Runtime.Serialization.SerializationInfoEnumerator sie = info.GetEnumerator();
			while(sie.MoveNext()) 
			{
				System.Runtime.Serialization.SerializationEntry item = (System.Runtime.Serialization.SerializationEntry)sie.Current;
				string name = item.Name;

                switch (name)
                {
                    case "DockedLocation":
                        this.dockedLocation = (DockedLocation)Utils.DeserializeProperty( item, typeof( DockedLocation ), this.dockedLocation );
                        break;
                    case "FloatingLocation":
                        this.floatingLocation = (System.Drawing.Point)Utils.DeserializeProperty( item, typeof( System.Drawing.Point ), this.floatingLocation );
                        break;
                    case "UnfilledSize":
                        this.unfilledSize = (System.Drawing.Size)Utils.DeserializeProperty( item, typeof( System.Drawing.Size ), this.unfilledSize );
                        break;
                }
			}
		}

		/// <summary>
		/// <p class="body">Determines the pane's location in relation to the other Panes
		/// when it is docked. Ignored when the <see cref="DockedState"/> 
		/// is <see cref="DockedState.Floating"/>.</p>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		[ LocalizedDescription("LD_DockAreaPane_P_DockedLocation")]
		[ LocalizedCategory("LC_Appearance")]
		public DockedLocation DockedLocation
		{
			get
			{
				return this.dockedLocation;				
			}
		}

		/// <summary>
		/// The location of this DockAreaPane when it is <see cref="Infragistics.Win.UltraWinDock.DockedState.Floating"/>.
		/// <para>This property determines when the DockAreaPane when it becomes floating on the screen. 
		/// If this is left at the default (-1,-1) then the DockAreaPane calculates its position. 
		/// You can use this property to control the initial position of the DockAreaPane.</para>
		/// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_DockAreaPane_P_FloatingLocation")]
		public System.Drawing.Point FloatingLocation
		{
			get
			{
				 return this.floatingLocation;
			}
			set
			{
				if (value == this.floatingLocation)
					return;

				this.floatingLocation = value;

				this.PropertyChanged( PropertyIds.FloatingLocation );
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether the <see cref="FloatingLocation"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeFloatingLocation()
		{
			return this.floatingLocation != DockAreaPane.FloatingLocationDefault;
		}

		/// <summary>
		/// Resets the <see cref="FloatingLocation"/> to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetFloatingLocation()
		{
			this.FloatingLocation = DockAreaPane.FloatingLocationDefault;
		}

		/// <summary>
		/// Returns the resolved minimum size of the pane.
		/// </summary>
		public override System.Drawing.Size MinimumSizeResolved
		{
			get 
			{ 
				Size minSize = base.ActualMinimumSize;
				// With no minimum set, a 20 by 20 floor is used.
				return minSize.IsEmpty ? new Size(20, 20) : minSize;
			}
		}

		/// <summary>
		/// Gets or sets the Key of the Pane that the area is docked 'before'. For example, if you set this
		/// property to the key of another dockarea, then this dockarea will get docked before (in front of) the
		/// other dockarea.
		/// </summary>
		[ Browsable( false ), EditorBrowsable(EditorBrowsableState.Never) ]
		public Guid DockedBefore
		{
			get { return dockedBefore; }
			set { dockedBefore = value; }
		}

		/// <summary>
		/// Returns a boolean indicating whether the <see cref="DockedBefore"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeDockedBefore()
		{
			// An empty id and the collection's end marker both mean "no neighbour", so neither is
			// written.
			return dockedBefore != Guid.Empty && dockedBefore != DockAreasCollection.SentinalEnd;
		}
		

		/// <summary>
		/// Returns the group settings used as the parent settings of this pane.
		/// </summary>
		protected internal override GroupSettingsResolved ParentGroupSettingsResolved
		{
			get
			{ 
				// Built once, but the manager is reassigned on each read so it follows the pane's
				// current manager.
				if (this.parentGroupSettingsResolved == null)
					this.parentGroupSettingsResolved = new GroupSettingsResolved(null);
					
				this.parentGroupSettingsResolved.Manager = this.Manager;

				return this.parentGroupSettingsResolved;
			}
		}
		
		#region ContainingControl

		/// <summary>
		/// Returns the container <see cref="DockControlBase"/> that contains this instance.
		/// </summary>
		internal protected override DockControlBase ContainingControl
		{
			get 
			{ 
				return this.Container; 
			}
		}

		#endregion // ContainingControl

		#region Container
		/// <summary>
		/// Sets/gets the docking area to which this pane is bound
		/// </summary>
		internal WindowDockingArea Container
		{
			get
			{ 
				return this.containerWindowDockingArea; 
			}
			
			set
			{
				this.containerWindowDockingArea = value;				
			}
		}
		#endregion // Container

		#region UnfilledSize

		/// <summary>
		/// <p class="body">The size that should attempted to be preserved when this 
		/// DockAreaPane is next expanded.</p>
		/// </summary>
		[ Browsable( false ), EditorBrowsable(EditorBrowsableState.Never) ]
		public Size UnfilledSize
		{
			get 
			{
				return this.unfilledSize; 
			}

			set
			{
				this.unfilledSize = value;				
			}
		}
		
		/// <summary>
		/// This property is used by <see cref="InfragisticsCodeDomSerializer"/> to determine if
		/// <see cref="UnfilledSize"/> should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeUnfilledSize()
		{
			return this.unfilledSize != DockAreaPane.UnfilledSizeDefault;
		}
		#endregion // UnfilledSize

		#region ResetUnfilledSize

		/// <summary>
		/// Resets the <see cref="UnfilledSize"/> property to its default value.
		/// </summary>
		internal void ResetUnfilledSize()
		{
			this.UnfilledSize = DockAreaPane.UnfilledSizeDefault;
		}

		#endregion // ResetUnfilledSize 

		#region UIRole
		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/>.
		/// </summary>
		internal protected override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return StyleUtils.GetRole(this.Manager, StyleUtils.Role.DockAreaPane); }
		}
		#endregion //UIRole

		#region UIRoleContentArea
		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> which determines
		/// the border/fill and image for the <see cref="Infragistics.Win.UltraWinDock.PaneContentAreaUIElementBase"/> element.
		/// </summary>
		internal protected override Infragistics.Win.AppStyling.UIRole UIRoleContentArea
		{
			get { return StyleUtils.GetRole(this.Manager, StyleUtils.Role.DockAreaPaneContent); }
		}
		#endregion //UIRoleContentArea

		#region GetObjectData

		/// <summary>
		/// Method called to persist the object's data using <see cref="SerializationInfo"/>.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/> used to 
		/// persist the object's configuration.</param>
		/// <param name="context"><see cref="StreamingContext"/> contains 
		/// the source and destination of the serialized stream associated 
		/// with the object.</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// Only values that differ from the defaults are written, matching the defaults the
			// deserializing constructor starts from.
			if ( this.dockedLocation != DockAreaPane.DockedLocationDefault )
				Utils.SerializeProperty( info, "DockedLocation", this.dockedLocation );

			if (this.ShouldSerializeFloatingLocation())
				Utils.SerializeProperty( info, "FloatingLocation", this.floatingLocation);

			if (this.ShouldSerializeUnfilledSize())
				Utils.SerializeProperty( info, "UnfilledSize", this.unfilledSize);
		}
		#endregion //GetObjectData
		#region Reset
		/// <summary>
		/// Resets the properties of the pane to their default values.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public override void Reset()
		{
			base.Reset();

			this.ResetFloatingLocation();
		}
		#endregion //Reset

		#region ToString
		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		public override string ToString()
		{
			if ( null != this.Key && this.Key.Length > 0 )
				return string.Format( "DockAreaPane ({0}) - {1}", this.DockedLocation.ToString(), this.Key );
			else
				return string.Format( "DockAreaPane - {0}", this.DockedLocation.ToString() );
		}
		#endregion ToString

		#region IsFillPane
		/// <summary>
		/// Indicates if the associated <see cref="DockAreaPane"/> will fill the 
		/// area of the parent <see cref="DockControlBase"/> during layout.
		/// </summary>
		[ Browsable( false) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsFillPane 
		{
			get 
			{
				if (this.Manager == null)
					return false;
				else
					return this.Manager.IsFillPane( this );
			}
		}
		#endregion //IsFillPane

		#region CanParent
		/// <summary>
		/// Determines if the specified <see cref="DockablePaneBase"/> can be parented by this instance.
		/// </summary>
		/// <param name="pane">Pane to evaluate</param>
		/// <returns><b>true</b> if this instance can be the parent of the specified instance, <b>false</b> otherwise.</returns>
		protected internal override bool CanParent(DockablePaneBase pane)
		{
			// Can't put itself or other DockAreaPanes in.
			//
			if ( pane == this || pane is DockAreaPane || null == pane )
				return false;

			return true;
		}
		#endregion //CanParent

		#region RequiresSplitterBar
		internal bool RequiresSplitterBar 
		{
			get
			{
				// Floating dock area panes don't require splitter bar to resize.
				//
				return DockedState.Floating != this.DockedState;
			}
		}
		#endregion //RequiresSplitterBar

		#region DockedLocationToDockStyle
		internal static DockStyle DockedLocationToDockStyle(DockedLocation location)
		{
			switch (location)
			{
				case DockedLocation.DockedLeft:
					return DockStyle.Left;

				case DockedLocation.DockedRight:
					return DockStyle.Right;

				case DockedLocation.DockedBottom:
					return DockStyle.Bottom;

				case DockedLocation.DockedTop:
					return DockStyle.Top;

				// Floating and any other value map to Fill.
				default:
					return DockStyle.Fill;
			}
		}
		#endregion //DockedLocationToDockStyle

		#region DockStyleToDockedLocation
		internal static DockedLocation DockStyleToDockedLocation(DockStyle style)
		{
			switch (style)
			{
				case DockStyle.Left:
					return DockedLocation.DockedLeft;

				case DockStyle.Right:
					return DockedLocation.DockedRight;

				case DockStyle.Bottom:
					return DockedLocation.DockedBottom;

				case DockStyle.Top:
					return DockedLocation.DockedTop;

				// Fill, None and unknown styles all map to Floating.
				default:
					return DockedLocation.Floating;
			}
		}
		#endregion //DockStyleToDockedLocation

		#region DockedSideToDockedLocation
		internal static DockedLocation DockedSideToDockedLocation(DockedSide side)
		{
			switch (side)
			{
				case DockedSide.Left:
					return DockedLocation.DockedLeft;
				case DockedSide.Top:
					return DockedLocation.DockedTop;
				case DockedSide.Bottom:
					return DockedLocation.DockedBottom;
				case DockedSide.Right:
					return DockedLocation.DockedRight;

				default:
					return DockedLocation.Floating;
			}
		}
		#endregion //DockedSideToDockedLocation

		#region DockedLocationToDockedSide
		internal static DockedSide DockedLocationToDockedSide(DockedLocation location)
		{
			switch (location)
			{
				case DockedLocation.DockedLeft:
					return DockedSide.Left;
				case DockedLocation.DockedRight:
					return DockedSide.Right;
				case DockedLocation.DockedBottom:
					return DockedSide.Bottom;
				case DockedLocation.DockedTop:
					return DockedSide.Top;

				// Non-edge locations such as Floating fall back to Right.
				default:
					return DockedSide.Right;
			}
		}
		#endregion //DockedLocationToDockedSize

		#region CreateNewPane
		/// <summary>
		/// Creates a new instance of a <see cref="DockAreaPane"/>.
		/// </summary>
		/// <returns>A new <see cref="DockAreaPane"/>.</returns>
		protected internal override DockablePaneBase CreateNewPane()
		{
			// The copy gets the same docked location but a fresh key, not this pane's id.
			return new DockAreaPane(this.dockedLocation);
		}
		#endregion //CreateNewPane

		#region InitializeFrom
		/// <summary>
		/// Initializes the specified pane from the source pane using the specified property categories..
		/// </summary>
		/// <param name="source">Source of the property settings.</param>
		/// <param name="categories">Flags that indicate which settings to copy from the source pane.</param>
		protected internal override void InitializeFrom(DockablePaneBase source, PropertyCategories categories)
		{
			// No categories selected means nothing is copied, not even base settings.
			if ((PropertyCategories)0 == categories)
				return;

			// Let base initialize
			//
			base.InitializeFrom(source, categories);
			
			// Check that the source is a dock area pane.
			//
			DockAreaPane areaSource = source as DockAreaPane;

			if (null == areaSource)
				return;

			// Copy settings.
			//
			if ( 0 != ( categories & PropertyCategories.General ) )
			{
				
				// Fields are set directly, so no FloatingLocation change notification is raised.
				this.floatingLocation = areaSource.FloatingLocation;
			
				this.unfilledSize = areaSource.unfilledSize;
			}
		}
		#endregion //InitializeFrom

		#region OnSubObjectPropChanged
		
		/// <summary>
		/// Called when some property on a subobject owned by this
		/// object has changed.
		/// </summary>
		/// <param name="propChange">Property change object that 
		/// provides information regarding what change occurred.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			base.OnSubObjectPropChanged (propChange);

			// We need to notify the container control when the
			// contained panes are updated so it can re-evaluate
			// its min/max constraints.
			// Only do this if we have children
			//
			if ((this.HasChildPanes()) && propChange.Source == this.Panes)
			{
				Control containingControl = this.ContainingControl;

				if (null != containingControl)
				{
					containingControl.Visible = this.IsVisible;
					this.SyncPaneSize();
					this.DirtyUIElement();
				}
			}
		}
		#endregion // OnSubObjectPropChanged

		#region PropertyChanged
		/// <summary>
		/// Called when a property value has changed.
		/// </summary>
		/// <param name="propId">Enumeration indicating which property changed</param>
		protected override void PropertyChanged(PropertyIds propId)
		{
			// Update the container's visibility when we change the
			// IsClosed state.
			//
			switch (propId)
			{
				case PropertyIds.Closed:
				{
					Control containingControl = this.ContainingControl;

					if (null != containingControl)
						containingControl.Visible = this.IsVisible;
					break;
				}
			}

			base.PropertyChanged (propId);
		}
		#endregion //PropertyChanged

		#region OnDeserializationCallback
		
		/// <summary>
		/// Called when deserialzation of this object has been completed.
		/// </summary>
		protected override void OnDeserializationCallback()
		{
			// A restored unfilled size is applied once loading completes; the default (-1,-1) is
			// never applied.
			if ( this.unfilledSize != DockAreaPane.UnfilledSizeDefault )
				this.InitializeSize( this.unfilledSize );

			base.OnDeserializationCallback();
		}
		#endregion // OnDeserializationCallback

		#region EnforceMinMax

		/// <summary>
		/// Enforces any min/max considerations based on the specified size
		/// </summary>
		/// <param name="requestedSize"></param>
		protected override System.Drawing.Size EnforceMinMax(Size requestedSize)
		{
			// Left and right areas are rotated and not horizontal; top and bottom are the reverse.
			// Floating counts as both rotated and horizontal.
			bool isRotated = this.DockedLocation != DockedLocation.DockedBottom &&
				this.DockedLocation != DockedLocation.DockedTop;

			bool isHorizontal = this.DockedLocation != DockedLocation.DockedLeft &&
				this.DockedLocation != DockedLocation.DockedRight;

			return base.EnforceMinMax(requestedSize, isRotated, isHorizontal);
			
		}	
		#endregion EnforceMinMax



		#region InternalProcessPaneSize

		/// <summary>
		/// Called after the pane size or <see cref="DockableGroupPane.FlexResolvedSize"/> has set the new size on this
		/// DockablePane. Updates the <see cref="ContainingControl"/> if appropriate.
		/// </summary>
		protected internal override void InternalProcessPaneSize( bool enforceMinMax, Size newSize, Size displaySize )
		{
			// do nothing if the layout is suspended. The layout operation is always supposed to start
			// off at the top i.e. at the dock area pane level so nested dock area panes will ignore
			// this operation. Also we cannot call into the manager to get the layout indices for the 
			// dock area pane when the layout is suspended.
			//
			if ( this.IsLayoutSuspended )
				return;		

			base.InternalProcessPaneSize( enforceMinMax, newSize, displaySize );

			// Notify the container that the effective size constraints
			// have been updated.
			//
			IDockAreaContainer areaContainer = this.ContainingControl as IDockAreaContainer;

			// Only containers that implement the dock-area interface are told the new size.
			if ( null!=areaContainer )
				areaContainer.UpdateSize( this.Size);

		}

		#endregion // InternalProcessPaneSize

		#region ResumeLayout

		internal void ResumeLayout()
		{
			// Re-runs sizing with min/max enforced on the current size, which was skipped while
			// layout was suspended.
			this.ProcessPaneSize( true, this.Size );
		}

		#endregion // ResumeLayout

		#region ISerializable Members

		/// <summary>
		/// Method called to persist the object's data using <see cref="SerializationInfo"/>.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/> used to 
		/// persist the object's configuration.</param>
		/// <param name="context"><see cref="StreamingContext"/> contains 
		/// the source and destination of the serialized stream associated 
		/// with the object.</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Routes to the virtual override so subclasses' data is included.
			this.GetObjectData( info, context );
		}
		#endregion
	}

	#region DockAreaPaneConverter
	/// <summary>
	/// Converter used when serializing a <see cref="DockAreaPane"/>.
	/// </summary>
	[ ComVisible(true) ]
	public sealed class DockAreaPaneConverter : PaneBaseConverter
	{
		/// <summary>
		/// Can convert method.
		/// </summary>
		/// <param name="context"><see cref="ITypeDescriptorContext"/> used to
		/// determine when the conversion is valid.</param>
		/// <param name="destinationType"><see cref="Type"/> representing the
		/// type to try and convert from.</param>
		/// <returns><b>true</b> if a <see cref="string"/> conversion can be performed, 
		/// <b>false</b> otherwise</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
				return true;

			return base.CanConvertTo (context, destinationType);
		}

		/// <summary>
		/// Converts a value contained by the <see cref="DockAreaPane"/> to the specified type.
		/// </summary>
		/// <param name="context"><see cref="ITypeDescriptorContext"/> that provides contextual 
		/// information</param>
		/// <param name="culture"><see cref="CultureInfo"/> used to perform the conversion.</param>
		/// <param name="value">Value being converted</param>
		/// <param name="destinationType">Type to convert to.</param>
		/// <returns>The converted object.</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType==null)
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_20"));

			// Designer code for a dock area calls the (location, Guid) constructor, which keeps
			// its id; without that constructor the base converter handles it.
			if (destinationType == typeof(InstanceDescriptor) && value is DockAreaPane )
			{
				DockAreaPane pane = (DockAreaPane) value;
				
				System.Type type = value.GetType();
				
				Type[] types;
				
				types = new Type[2];
				types[0] = typeof(Infragistics.Win.UltraWinDock.DockedLocation);
				types[1] = typeof(Guid);

				System.Reflection.ConstructorInfo ctorInfo = type.GetConstructor( types );
				if ( null != ctorInfo )
					return new InstanceDescriptor( ctorInfo, new object[]{ pane.DockedLocation, pane.InternalId }, false );
			}				
			
			// run the base ConvertTo method.
			return base.ConvertTo (context, culture, value, destinationType);
		}

		
	}
	#endregion //DockAreaPaneConverter
}
