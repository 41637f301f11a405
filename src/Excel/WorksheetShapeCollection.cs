using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel
{
	#region Enums

	/// <summary>How a shape moves and sizes with the cells under it.</summary>
	public enum ShapePositioningMode
	{
		/// <summary>Moves and sizes with cells.</summary>
		MoveAndSizeWithCells,
		/// <summary>Moves with cells, keeps its size.</summary>
		MoveWithCells,
		/// <summary>Neither moves nor sizes with cells.</summary>
		DontMoveOrSizeWithCells,
	}

	/// <summary>The kinds of shapes.</summary>
	internal enum ShapeType
	{
		NotPrimitive = 0,
		Rectangle = 1,
		Ellipse = 3,
		Line = 20,
		PictureFrame = 75,
		TextBox = 202,
		Comment = 202,
		Group = -1,
	}

	#endregion // Enums

	#region IWorksheetShapeOwner

	/// <summary>
	/// What owns a shapes collection: a worksheet, or a group shape.
	/// </summary>
	internal interface IWorksheetShapeOwner
	{
		void OnChildShapeBoundsChanged( WorksheetShape childShape );
		Worksheet Worksheet { get; }
	}

	#endregion // IWorksheetShapeOwner

	#region WorksheetShapeCollection

	/// <summary>
	/// The shapes of a worksheet or of a group shape.
	/// </summary>
	[ComVisible( true )]
	public class WorksheetShapeCollection : IEnumerable<WorksheetShape>, IEnumerable
	{
		private IWorksheetShapeOwner owner;
		private List<WorksheetShape> shapes = new List<WorksheetShape>();

		internal WorksheetShapeCollection( Worksheet worksheet )
			: this( new WorksheetShapeOwner( worksheet ) )
		{
		}

		internal WorksheetShapeCollection( IWorksheetShapeOwner owner )
		{
			this.owner = owner;
		}

		/// <summary>Adds a shape.</summary>
		public void Add( WorksheetShape shape )
		{
			if ( shape == null )
				throw new ArgumentNullException( "shape" );

			shape.OnAddingToCollection( this );
			this.shapes.Add( shape );
		}

		/// <summary>Removes a shape.</summary>
		public bool Remove( WorksheetShape shape )
		{
			if ( this.shapes.Remove( shape ) == false )
				return false;

			shape.OnRemovedFromCollection();
			return true;
		}

		/// <summary>Gets the number of shapes.</summary>
		public int Count
		{
			get { return this.shapes.Count; }
		}

		/// <summary>Gets the shape at an index.</summary>
		public WorksheetShape this[ int index ]
		{
			get { return this.shapes[ index ]; }
		}

		internal bool IsTopMost
		{
			get { return this.owner is WorksheetShapeOwner; }
		}

		internal IWorksheetShapeOwner Owner
		{
			get { return this.owner; }
		}

		internal Worksheet Worksheet
		{
			get { return this.owner.Worksheet; }
		}

		/// <summary>
		/// Removes the shapes that could not be anchored to cells when they were read.
		/// </summary>
		internal void RemoveInvalidShapes()
		{
			for ( int i = this.shapes.Count - 1; i >= 0; i-- )
			{
				WorksheetShape shape = this.shapes[ i ];
				if ( shape.TopLeftCornerCell == null || shape.BottomRightCornerCell == null )
					this.Remove( shape );
			}
		}

		/// <summary>Gets an enumerator over the shapes.</summary>
		public IEnumerator<WorksheetShape> GetEnumerator()
		{
			return this.shapes.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.shapes.GetEnumerator();
		}

		private class WorksheetShapeOwner : IWorksheetShapeOwner
		{
			private Worksheet worksheet;

			internal WorksheetShapeOwner( Worksheet worksheet )
			{
				this.worksheet = worksheet;
			}

			public void OnChildShapeBoundsChanged( WorksheetShape childShape )
			{
			}

			public Worksheet Worksheet
			{
				get { return this.worksheet; }
			}
		}
	}

	#endregion // WorksheetShapeCollection

	#region WorksheetShapeGroup

	/// <summary>
	/// A shape made of other shapes.
	/// </summary>
	[ComVisible( true )]
	public class WorksheetShapeGroup : WorksheetShape, IWorksheetShapeOwner
	{
		private WorksheetShapeCollection shapes;

		/// <summary>Creates an empty group.</summary>
		public WorksheetShapeGroup()
		{
			this.shapes = new WorksheetShapeCollection( this );
		}

		internal bool Loading { get; set; }

		/// <summary>Gets the shapes of the group.</summary>
		public WorksheetShapeCollection Shapes
		{
			get { return this.shapes; }
		}

		internal override ShapeType Type
		{
			get { return ShapeType.Group; }
		}

		void IWorksheetShapeOwner.OnChildShapeBoundsChanged( WorksheetShape childShape )
		{
		}

		Worksheet IWorksheetShapeOwner.Worksheet
		{
			get { return this.Worksheet; }
		}
	}

	#endregion // WorksheetShapeGroup
}

namespace Infragistics.Excel.Serialization.Excel2007
{
	/// <summary>
	/// The drawing elements of a shape read from an .xlsx file, kept so the shape can be written back.
	/// </summary>
	internal class WorksheetShapeSerializationManager
	{
		private List<object> elements = new List<object>();

		internal CellAnchor CellAnchor { get; set; }

		internal Transform Transform { get; set; }

		internal List<object> Elements
		{
			get { return this.elements; }
		}
	}
}
