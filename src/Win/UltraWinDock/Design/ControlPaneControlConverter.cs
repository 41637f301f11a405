using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinDock.Design
{
	#region ControlPaneControlConverter Class

	/// <summary>
	/// ControlPaneControlConverter
	/// </summary>
	[ComVisible(true)]
	public class ControlPaneControlConverter : ReferenceConverter
	{
		#region Class Members

		#region Constructors

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="type">System type</param>
		public ControlPaneControlConverter(Type type) : base(type)
		{
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Evaluates whether a given value is allowable for the converter
		/// </summary>
		/// <param name="context">Type descriptor context</param>
		/// <param name="value">Object to be evaluated</param>
		/// <returns>true or false depending on whether the evaluation yeilds valid results.</returns>
		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
		{
			// make sure it's not null
			if (value == null)
				return false;

			// make sure that the value is a Control
		    var control = value as Control;
			// Non-controls, docking areas, dock control bases and forms are never offered as pane
			// content.
			if (control == null)
				return false;

			// do not allow showing intances of dock control base or dock area
            if (value is IDockingArea || value is DockControlBase || value is Form)
                return false;

			// make sure that the context is valid
			if (context == null)
				return false;

			// make sure the instance of context is our type and make it so
            var pane = context.Instance as DockableControlPane;
            if ( pane == null )
                return false;

            // if the control requested is the control in the pane, then
            // treat that as a valid entity. This would exclude it from having
            // the check of whether the entity is already in another dockable 
            // control pane through this UI being invoked from a designer
            if ( pane.Control == value )
                return true;

            // if the control pane is not valid, do not allow
            // deferencing the manager below - return false
            if ( pane.Manager == null )
                return false;

            // if the control is already in some pane, then do not allow
            // selecting the control again for the pane
            if (pane.Manager.ControlPanes.Contains(control))
                return false;

			// disable the docked complete controls
			if (control.Dock == DockStyle.Fill)
				return false;

			// return true if all criteria pass
			return true;
		}

		#endregion Methods
		#endregion Class Members

		#region Methods

		/// <summary>
		/// GetStandardValues
		/// </summary>
		/// <param name="context">Type descriptor context</param>
		/// <returns>The standard values without null entries.</returns>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// get the standard values
			StandardValuesCollection collection = base.GetStandardValues( context );

			// create an array to contain the valid controls
			object[] valid = new object[ collection.Count - 1 ];

			// initialize an index
			int index = 0;

			// enumerate the standard values
			foreach ( object item in collection )
			{
				// see if the item is null
				if ( item != null )
				{
					// add the item to the collection of values
					valid[ index ] = item;

					// increment the counter
					index++;
				}
			}

			// return a new standard values collection
			return new StandardValuesCollection( valid );
		}
		#endregion Methods
	}

	#endregion ControlPaneControlConverter Class
}
