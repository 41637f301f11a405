/*
 * Wraps the relationship id given to the constructor; RelationshipId can read it, but nothing can
 * change it afterwards.
 */
namespace Infragistics.Excel.Serialization.Excel2007
{
	/// <summary>
	/// Stores a relationship id.
	/// </summary>
	internal class RelationshipIdHolder
	{
		string relationshipId;

		#region Constructor

		public RelationshipIdHolder(string relationshipId)
		{
			this.relationshipId = relationshipId;
		}

		#endregion // Constructor

		#region Properties

		#region RelationshipId

		public string RelationshipId
		{
			get { return this.relationshipId; }
		}

		#endregion // RelationshipId

		#endregion // Properties
	}
}
