using System;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Tree
{
	/// <summary>
	/// Tree block: a root node whose nodes each hold a caption and child nodes.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ITree
	{
		Width Width { get; set; }
		Height Height { get; set; }
		Borders Borders { get; set; }
		Margins Margins { get; set; }
		Paddings Paddings { get; set; }
		Background Background { get; set; }
		bool KeepSolid { get; set; }
		object Parent { get; }
		TreePattern Pattern { get; }
		INode Root { get; }
		void ApplyPattern( TreePattern pattern );
	}

	/// <summary>
	/// One node of a tree: its caption and its child nodes.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface INode
	{
		ICaption Caption { get; }
		float Indent { get; set; }
		float Interval { get; set; }
		bool KeepSolid { get; set; }
		Lines Lines { get; set; }
		object Parent { get; }
		INode AddNode();
	}

	/// <summary>
	/// The caption of a tree node, laid out like a group.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ICaption : IGroup
	{
	}
}
