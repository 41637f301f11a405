namespace Infragistics.Win.Misc.CommonControls
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Common controls classes.
	/// </summary>
	[Flags]
	[ComVisible(true)]
	public enum CommonControlClasses
	{
		/// <summary>
		/// List view classes.
		/// </summary>
		ListViewClasses = 0x01,

		/// <summary>
		/// Tree view classes.
		/// </summary>
		TreeViewClasses = 0x02,

		/// <summary>
		/// Toolbars.
		/// </summary>
		BarClasses = 0x04,

		/// <summary>
		/// Tab control.
		/// </summary>
		TabClasses = 0x08,

		/// <summary>
		/// Up down control.
		/// </summary>
		UpDownClass = 0x10,

		/// <summary>
		/// Progress class.
		/// </summary>
		ProgressClass = 0x20,

		/// <summary>
		/// Hot key control.
		/// </summary>
		HotKeyClass = 0x40,

		/// <summary>
		/// Animation control.
		/// </summary>
		AnimateClass = 0x80,

		/// <summary>
		/// Win95 common classes.
		/// </summary>
		Win95Classes = 0xFF,

		/// <summary>
		/// Date and time classes.
		/// </summary>
		DateClasses = 0x100,

		/// <summary>
		/// Extended common control classes.
		/// </summary>
		UserExClasses = 0x200,

		/// <summary>
		/// Cool classes.
		/// </summary>
		CoolClasses = 0x400,

		/// <summary>
		/// Internet classes.
		/// </summary>
		InternetClasses = 0x800,

		/// <summary>
		/// Page scroller.
		/// </summary>
		PageScrollClasses = 0x1000,

		/// <summary>
		/// Native font control.
		/// </summary>
		NativeFontControlClasses = 0x2000,

		/// <summary>
		/// Standard classes.
		/// </summary>
		StandardClasses = 0x4000,

		/// <summary>
		/// Link class.
		/// </summary>
		LinkClass = 0x8000,
	}

	/// <summary>
	/// The type of animation to display. Used by <see cref="CommonControlHelper.DisplayShellAnimation"/>.
	/// </summary>
	[ComVisible(true)]
	public enum AnimationType
	{
		/// <summary>
		/// Display the animation in an AVI file.
		/// </summary>
		AviFile = 0,

		/// <summary>
		/// Folder find animation.
		/// </summary>
		FindFolder = 150,

		/// <summary>
		/// File find animation.
		/// </summary>
		FindFile = 151,

		/// <summary>
		/// Computer find animation.
		/// </summary>
		FindComputer = 152,

		/// <summary>
		/// File copy animation.
		/// </summary>
		FileCopy = 161,

		/// <summary>
		/// File move animation.
		/// </summary>
		FileMove = 160,

		/// <summary>
		/// Delete file to recycle bin animation.
		/// </summary>
		FileDeleteToRecycle = 162,

		/// <summary>
		/// Empty recycle bin animation.
		/// </summary>
		EmptyRecycleBin = 163,

		/// <summary>
		/// File delete animation.
		/// </summary>
		FileDelete = 164,
	}
	
}
