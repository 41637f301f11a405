namespace Infragistics.Shared
{
	/// <summary>
	/// The <see cref="SubObjectPropChangeEventHandler"/> delegate represents a method called when a property on the object changes.
	/// </summary>
	/// <param name="propChange">An instance of a <see cref="PropChangeInfo"/> object containing information about the change.</param>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void SubObjectPropChangeEventHandler ( PropChangeInfo propChange );
}
