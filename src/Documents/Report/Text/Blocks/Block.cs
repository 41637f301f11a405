/*
 * Plain mutable holder for a laid-out block's width, height and ascent; the fields are protected,
 * so subclasses such as Unit write them directly.
 */
namespace Infragistics.Documents.Report.Text.Blocks
{
	class Block
	{
		#region Protected Members

		protected float _width;
		protected float _height;
		protected float _ascent;

		#endregion

		#region Public Properties

		#region Ascent

		public float Ascent
		{
			get { return _ascent; }
			set { _ascent = value; }
		}

		#endregion

		#region Height

		public float Height
		{
			get { return _height; }
			set { _height = value; }
		}

		#endregion

		#region Width

		public float Width
		{
			get { return _width; }
			set { _width = value; }
		}

		#endregion

		#endregion
	}
}
