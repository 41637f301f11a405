/*
 * Defines tab stops, each with a positive Offset and a leader format. Tabs keeps a default stop at
 * 35 with a Spaces leader plus a list of explicit stops. GetTab finds the stop that follows a
 * given x position.
 */
using System;

using Infragistics.Documents.Report;

namespace Infragistics.Documents.Report.Text
{
	#region Tab Class
	[ System.Runtime.InteropServices.ComVisible( true ) ]
	public class Tab
	{
		#region Member Vars
		private float _offset;
		private LeaderFormat _leader;
		#endregion Member Vars

		#region Constructors
		public Tab( float offset )
			: this( offset, LeaderFormat.Spaces )
		{}

		public Tab( float offset, LeaderFormat leader )
		{
			// Zero or negative offsets throw, both here and in the Offset setter.
			if ( offset <= 0.0F )
			{
				throw new ArgumentOutOfRangeException( "offset", "(0.0, ...]" );
			}

			_offset = offset;
			_leader = leader;
		}
		#endregion Constructors

		#region Properties
		public LeaderFormat Leader
		{
			get
			{
				return _leader;
			}
			set
			{
				_leader = value;
			}
		}

		public float Offset
		{
			get
			{
				return _offset;
			}
			set
			{
				if ( value <= 0.0F )
				{
					throw new ArgumentOutOfRangeException( "offset", "(0.0, ...]" );
				}

				_offset = value;
			}
		}
		#endregion Properties
	}
	#endregion Tab Class

	#region Tabs Class
	[ System.Runtime.InteropServices.ComVisible( true ) ]
	public class Tabs
	{
		#region Member Vars
		private Tab _default;
		private TabCollection _content;
		#endregion Member Vars

		#region Constructors
		public Tabs()
		{
			_default = new Tab( 35.0F );
			_content = new TabCollection();
		}

		#endregion Constructors

		#region Properties
		internal TabCollection Content
		{
			get
			{
				return _content;
			}
		}

		public Tab Default
		{
			get
			{
				return _default;
			}
		}

		#endregion Properties

		#region Methods
		/// <summary>
		/// The offset is validated by the Tab constructor.
		/// </summary>
		public Tab AddTab( float offset )
		{
			Tab tab = new Tab( offset );
			_content.Add( tab );
			return tab;
		}

		public Tab AddTab( float offset, LeaderFormat leader )
		{
			if ( offset <= 0.0F )
			{
				throw new ArgumentOutOfRangeException( "offset", "(0.0, ...]" );
			}

			Tab tab = new Tab( offset, leader );
			_content.Add( tab );
			return tab;
		}

		/// <summary>
		/// Scans the explicit stops in insertion order and returns the first whose offset exceeds
		/// x, so the order of Content matters. Otherwise it steps by the default offset to the
		/// first multiple above x and returns a new Tab that is not kept in Content. Examples with
		/// the default 35: x 70 gives 105, and x 0 gives 35. The loop ends because offsets are
		/// positive.
		/// </summary>
		internal Tab GetTab( float x )
		{
			foreach ( Tab tab in _content )
			{
				if ( x < tab.Offset )
				{
					return tab;
				}
			}

			float xDefault = _default.Offset;
			while ( x >= xDefault )
			{
				xDefault += _default.Offset;
			}

			return new Tab( xDefault, _default.Leader );
		}
		#endregion Methods
	}
	#endregion Tabs Class
}
