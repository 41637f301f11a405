/*
 * Transform for a shape group that also carries the offset and extent of the group's child
 * coordinate space.
 */
using Microsoft.VisualBasic;
using System.Drawing;

namespace Infragistics.Excel.Serialization.Excel2007
{
	internal class GroupTransform : Transform
	{
		private Extent chExt = new Extent();
		private Offset chOff = new Offset();

		#region API

		public Extent ChExt
		{
			get
			{
				return chExt;
			}
		}

		public Offset ChOff
		{
			get
			{
				return chOff;
			}
		}

		/// <summary>
		/// Makes the child space identical to the group's own bounds, so child offsets map one to
		/// one onto the group's EMU coordinates.
		/// </summary>
		public override void FromBoundsInTwips(Rectangle boundsInTwips)
		{
			base.FromBoundsInTwips(boundsInTwips);
			this.ChOff.x = this.Off.x;
			this.ChOff.y = this.Off.y;
			this.ChExt.cx = this.Ext.cx;
			this.ChExt.cy = this.Ext.cy;
		}

		#endregion
	}
}
