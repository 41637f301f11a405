using System;
using System.Collections;
using Infragistics.UltraChart.Core.Primitives;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// Represents a collection that is a list of Primitives.
	/// </summary>
	/// <remarks><P>
	/// The <b>SceneGraph</b> class is a collection that contains primitive items that the chart engine draws.  
	/// The chart drawing algorithm goes through all the elements of the collection and calls their paint methods.  
	/// It just makes a list and <b>CollectionBase</b> does the rest including all the interface implementations.
	/// </P></remarks>
	[ComVisible(true)]
	public class SceneGraph : CollectionBase, IDisposable, IProvidePrimitives
	{
		//Dispose
		/// <summary>
		/// Clears the list
		/// </summary>
		public void Dispose()
		{
			// Dispose only empties the list. The primitives themselves are not disposed here.
			Clear();
		}

		/// <summary></summary>
		/// <param name="index"></param>
		public Primitive this[int index]
		{
			get { return ((Primitive)List[index]); }
			set { List[index] = value; }
		}

		/// <summary></summary>
		/// <param name="value"></param>
		public int Add(Primitive value)
		{
			return List.Add(value);
		}

		//AddRange
		/// <summary>
		/// See base
		/// </summary>
		/// <param name="values">An array of Primitive</param>
		public void AddRange(Primitive[] values)
		{
			for (int i = 0; i < values.Length; i++)
			{
				// Null entries are skipped, so AddRange can add fewer items than values.Length.
				if (null != values[i])
					List.Add(values[i]);
			}
		}

		/// <summary></summary>
		/// <param name="value"></param>
		public int IndexOf(Primitive value)
		{
			return List.IndexOf(value);
		}

		/// <summary></summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void Insert(int index, Primitive value)
		{
			List.Insert(index, value);
		}

		/// <summary></summary>
		/// <param name="value"></param>
		public void Remove(Primitive value)
		{
			List.Remove(value);
		}

		/// <summary></summary>
		/// <param name="value"></param>
		public bool Contains(Primitive value)
		{
			return List.Contains(value);
		}

		#region InsertBefore

		/// <summary></summary>
		/// <param name="primitivesToInsert"></param>
		/// <param name="beforePrimitive"></param>
		public virtual void InsertBefore(Primitive[] primitivesToInsert, Primitive beforePrimitive)
		{
			// Each item goes in front of the same target, so the inserted items keep their array
			// order.
			foreach (Primitive primitiveToInsert in primitivesToInsert)
			{
				InsertBefore(primitiveToInsert, beforePrimitive);
			}
		}

		/// <summary></summary>
		/// <param name="primitiveToInsert"></param>
		/// <param name="beforePrimitive"></param>
		public virtual void InsertBefore(Primitive primitiveToInsert, Primitive beforePrimitive)
		{
			// If beforePrimitive is missing, IndexOf returns -1 and Insert throws.
			int index = IndexOf(beforePrimitive);
			Insert(index, primitiveToInsert);
		}
		#endregion InsertBefore

		#region GetPrimitive

		/// <summary>
		/// Gets a primitive from row and column
		/// </summary>
		/// <param name="row">The row index</param>
		/// <param name="column">The column index</param>
		/// <returns>A primitive or null</returns>
		public Primitive GetPrimitiveFromRowColumn(int row, int column)
		{
			return RecursePrimitivesRowColumn(this, row, column);
		}

		/// <summary>
		/// Gets a primitive from row and column with an expected return type
		/// </summary>
		/// <param name="row">The row index</param>
		/// <param name="column">The column index</param>
		/// <param name="primitiveType">The type representing the expected return type of the primitive.</param>
		/// <returns>A primitive of type primitiveType or null</returns>
		public Primitive GetPrimitiveFromRowColumn(int row, int column, Type primitiveType)
		{

			// Only this overload checks for negative indexes; the two-argument form searches with
			// them as given.
			if (row < 0 || column < 0)
				throw new ArgumentException(string.Format(SR.GetString("SR_1029"),
					                                     (row < 0) ? row : column,
					                                     (row < 0) ? "row" : "column"));

			Primitive o = RecursePrimitivesRowColumn(this, row, column);

			// If there is a found primitive and a type expectation, test for it
			if (o != null && primitiveType != null)
			{
				// The type filter applies after the search, so a first match of the wrong type
				// gives null even if a later primitive has the right type.
				return (primitiveType.IsAssignableFrom(o.GetType())) ? o : null;
			}

			return o;
		}

		/// <summary>
		/// Recursively searches the primitives for one flagged with the given row and column
		/// </summary>
		/// <param name="primitives"></param>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <returns></returns>
		private Primitive RecursePrimitivesRowColumn(IList primitives, int row, int column)
		{
			for (int i = 0; i < primitives.Count; i++)
			{
				Primitive p = primitives[i] as Primitive;
				if (p != null)
				{
					// Child lists are searched before the parent itself, so a nested primitive
					// wins over its container.
					if (p.GetPrimitives() != null)
					{
						Primitive ptest = RecursePrimitivesRowColumn(p.GetPrimitives(), row, column);
						if (ptest != null)
							return ptest;
					}

					// Caps bit 1 marks a primitive that carries a data cell. Unflagged primitives
					// are never matched, even when Row and Column agree.
					if (((int)p.Caps & 1) > 0)
						if (p.Row == row && p.Column == column)
							return p;
				}
			}

			// If not found, return null;
			return null;
		}
		#endregion GetPrimitive

		#region GetHit
		/// <summary>
		/// Get a primitive from a point
		/// </summary>
		/// <param name="point">The point to test for primitives</param>
		/// <returns>A primitive from the scene graph at the point otherwise null</returns>
		public Primitive GetPrimitiveFromPoint(Point point)
		{
			return RecursePrimitivesHitTest(this, point);
		}

		//RecursePrimitives
		/// <summary>
		/// Recurses all the primitives and returns any from a point
		/// </summary>
		/// <param name="primitives">A list of primitives</param>
		/// <param name="point">The point to test or get</param>
		/// <returns>A primitive</returns>
		private Primitive RecursePrimitivesHitTest(IList primitives, Point point)
		{
			//Dishes go first
			for (int i = 0; i < primitives.Count; i++)
			{
				// Primitives with Caps above 1023 are tested first in list order, and the Caps bit
				// 1 check is skipped for them. This lets them take a hit ahead of anything drawn
				// later on top.
				if (primitives[i] != null && (int)((Primitive)primitives[i]).Caps > 1023)
				{
					Primitive p = (Primitive)primitives[i];
					if (p.HitTest(point))
						return (Primitive)primitives[i];
				}
			}

			//Go in reverse order to get the most recent primitive added
			for (int i = primitives.Count - 1; i > -1; i--)
			{
				if (primitives[i] != null)
				{
					if (((Primitive)primitives[i]).GetPrimitives() != null)
					{
						Primitive p = RecursePrimitivesHitTest(((Primitive)primitives[i]).GetPrimitives(), point);
						if (p != null)
							return p;
					}

					//If the primitive is a hit then get it if its flagged as such otherwise ignore it.
					if (((Primitive)primitives[i]).HitTest(point))
						if (((int)((Primitive)primitives[i]).Caps & 1) > 0)
							return (Primitive)primitives[i];
				}
			}

			//If nothing is found
			return null;
		}

		#endregion GetHit

		#region Rotation

		//AddRotatedPrimitive
		/// <summary>
		/// Adds a Primitive to the collection
		/// </summary>
		/// <param name="rotationAngle">The int value representing the angle of rotation for the specified primitive</param>
		/// <param name="renderPoint">The point about which the graphic should be rotated (not reflective of where the primitive is placed)</param>
		/// <param name="primitive">The Primitive to be rotated</param>
		internal void AddRotatedPrimitive(int rotationAngle, Point renderPoint, Primitive primitive)
		{
			AddRotatedPrimitives(rotationAngle, renderPoint, new Primitive[] { primitive });
		}

		//AddRotatedPrimitives
		/// <summary>
		/// Adds a set of rotated Primitives to the collection
		/// </summary>
		/// <param name="rotationAngle">The int value representing the angle of rotation for the specified primitive</param>
		/// <param name="renderPoint">The point about which the graphic should be rotated (not reflective of where the primitive is placed)</param>
		/// <param name="primitives">An array of primitives matrixed to the rotation transform</param>
		internal void AddRotatedPrimitives(int rotationAngle, Point renderPoint, Primitive[] primitives)
		{
			GraphicsContext gc = new GraphicsContext();
			gc.Transform = new Matrix();
			// The rotation context comes first and a reset context comes after the primitives, so
			// only the primitives in between are drawn rotated. Painting must keep this order.
			gc.Transform.RotateAt(rotationAngle, renderPoint, MatrixOrder.Append);
			Add(gc);

			foreach (Primitive p in primitives)
				Add(p);

			gc = new GraphicsContext();
			gc.ResetTransform = true;
			Add(gc);
		}

		#endregion Rotation

		#region System.Collections.IList Members

		/// <summary>
		/// Copies this instance to an array.
		/// </summary>
		public void CopyTo(Array array)
		{
			List.CopyTo(array, 0);
		}

		/// <summary>
		/// Copies this instance to an array at a specified index.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo(Array array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Converts this instance to an array of the specified type
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public Array ToArray(Type type)
		{
			// type must be assignable from every stored primitive, or CopyTo throws.
			Array arr = Array.CreateInstance(type, this.Count);
			this.CopyTo(arr);

			return arr;
		}
		#endregion
	}
}
