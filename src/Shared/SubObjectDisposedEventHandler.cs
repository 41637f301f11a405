namespace Infragistics.Shared
{
	/// <summary>
	/// The <see cref="SubObjectDisposedEventHandler"/> delegate represents a method called when a subobject's <see cref="SubObjectBase.Dispose()"/> method is invoked.
	/// </summary>
	/// <param name="notifier">Instance of a <see cref="SubObjectBase"/> (or derived) object raising the event.</param>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void SubObjectDisposedEventHandler ( SubObjectBase notifier );
}
