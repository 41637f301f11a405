/*
 * Holds four access flags for the document, each allowed by default; IsRestricted reports true as
 * soon as any one of add, copy, modify or print is turned off.
 */
namespace Infragistics.Documents.PDF
{
	#region Permissions class

	internal class Permissions : IPermissions
	{
		private bool				_add;
		private bool				_copy;
		private bool				_modify;
		private bool				_print;

		/// <summary>
		/// Constructor.
		/// </summary>
		public Permissions()
		{
			_add = true;
			_copy = true;
			_modify = true;
			_print = true;
		}

		#region IPermissions Members

		public bool Add
		{
			get
			{
				return _add;
			}
			set
			{
				_add = value;
			}
		}

		public bool Copy
		{
			get
			{
				return _copy;
			}
			set
			{
				_copy = value;
			}
		}

		/// <summary>
		/// True when any flag is false; with all four left true the document counts as
		/// unrestricted.
		/// </summary>
		public bool IsRestricted
		{
			get
			{
				if (!_add || !_copy || !_modify || !_print)
					return true;

				return false;
			}
		}

		public bool Modify
		{
			get
			{
				return _modify;
			}
			set
			{
				_modify = value;
			}
		}

		public bool Print
		{
			get
			{
				return _print;
			}
			set
			{
				_print = value;
			}
		}

		#endregion IPermissions Members
	}

	#endregion Permissions class
}
