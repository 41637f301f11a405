namespace Infragistics.Shared
{
	/// <summary>
	/// Interface to allow designer change notfications to be switched off for an object.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IUltraComponent
	{
		/// <summary>
		/// Specifies whether change notifications will be fired to the designer.
		/// </summary>
		bool DesignerChangeNotificationsEnabled
		{
			// Lets a caller switch off designer change notifications during a batch of edits and
			// switch them back on afterwards.
			get;
			set;
		}
	}
}
