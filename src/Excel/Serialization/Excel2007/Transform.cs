/*
 * Holds a shape's position (offset) and size (extent) in EMUs, filled from twip bounds. For a
 * shape inside a group, it also holds the shape's offset relative to the group's child origin.
 */
using Microsoft.VisualBasic;
using System.Drawing;

namespace Infragistics.Excel.Serialization.Excel2007
{
	internal class Transform
	{
		private bool hasBeenAssigned;

		private Extent ext = new Extent();
		private Offset off = new Offset();
		private Offset groupDelta;

		#region API

		public bool HasBeenAssigned
		{
			get
			{
				return hasBeenAssigned;
			}
			set
			{
				hasBeenAssigned = value;
			}
		}

		public Extent Ext
		{
			get
			{
				return ext;
			}
		}

		public Offset Off
		{
			get
			{
				return off;
			}
		}

		/// <summary>
		/// Converts each twip value separately, so the width and height are not derived from
		/// converted corners.
		/// </summary>
		public virtual void FromBoundsInTwips(Rectangle boundsInTwips)
		{
			int x = Utilities.TwipsToEMU(boundsInTwips.Left);
			int y = Utilities.TwipsToEMU(boundsInTwips.Top);
			int width = Utilities.TwipsToEMU(boundsInTwips.Width);
			int height = Utilities.TwipsToEMU(boundsInTwips.Height);

			Off.x = x;
			Off.y = y;
			Ext.cx = width;
			Ext.cy = height;
		}

		/// <summary>
		/// Both the group's transform and the shape's transform must already be filled before this
		/// runs. The group's transform must also be a GroupTransform, because ChOff is read from it
		/// directly. The result is stored on the shape's transform, not on this instance. Shapes
		/// with no group owner are left unchanged.
		/// </summary>
		public void SetGroupDelta(WorksheetShape shape)
		{
			WorksheetShapeGroup group = shape.Owner as WorksheetShapeGroup;
			if (group != null)
			{
				GroupTransform transform = group.Excel2007ShapeSerializationManager.Transform as GroupTransform;
				Offset off = transform.ChOff;
				Transform shapeTransform = shape.Excel2007ShapeSerializationManager.Transform;
				Offset shapeOffset = shapeTransform.Off;
				Offset groupDelta = new Offset();
				// For example, a shape at x = 2000 in a group whose child offset is x = 500 gets a
				// delta of 1500.
				groupDelta.x = shapeOffset.x - off.x;
				groupDelta.y = shapeOffset.y - off.y;
				shape.Excel2007ShapeSerializationManager.Transform.groupDelta = groupDelta;
			}
		}

		public Offset GroupDelta
		{
			get { return groupDelta; }
		}

		#endregion

		#region Nested Classes

		internal class Extent
		{
			public long cx;
			public long cy;
		}

		internal class Offset
		{
			public long x;
			public long y;
		}

		#endregion
	}
}
