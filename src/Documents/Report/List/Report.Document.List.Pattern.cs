/*
 * Holds a reusable set of list formatting values and copies them onto any IList through Apply. The
 * constructor fills in defaults (new bullets and borders, start number 1, interval 5), while
 * margins, paddings and background stay null until their getters first create them or a setter
 * assigns them. The Background, Borders and Bullets setters reject null, but the Margins and
 * Paddings setters accept it.
 */
namespace Infragistics.Documents.Report.List {
	using System;
	using System.Runtime.InteropServices;
		
	// Provides an interface for manipulating the ListPattern object through COM.
	/// <exclude/>
	[ComVisible(true)]
	public class ListPattern {
		private Bullets _bullets;		
		private int _startNumber;
		private float _interval;
		private Borders _borders;
		private Margins _margins;
		private Paddings _paddings;
		private Background _background;

		public ListPattern() {
			this._bullets = new Bullets();
			this._startNumber = 1;
			this._interval = 5;
			this._borders = new Borders();
		}

		public Background Background {
			get {
				if ( this._background == null ) {
					this._background = new Background();
				}

				return this._background;
			}
			set {
				if ( value == null ) {
					throw new ArgumentNullException();
				}

				this._background = value;
			}
		}

		public Borders Borders {
			get { return this._borders; }
			set {
				if ( value == null ) {
					throw new ArgumentNullException();
				}

				this._borders = value;
			}
		}

		public Bullets Bullets {
			get { return this._bullets; }
			set {
				if ( value == null ) {
					throw new ArgumentNullException();
				}

				this._bullets = value;
			}
		}

		public float Interval {
			get { return this._interval; }
			set { this._interval = value; } 
		}

		public Paddings Paddings {
			get {
				if ( this._paddings == null ) {
					this._paddings = new Paddings();
				}
				return this._paddings;
			}
			set { this._paddings = value; }
		}

		public Margins Margins {
			get {
				if ( this._margins == null ) {
					this._margins = new Margins();
				}

				return this._margins;
			}
			set { this._margins = value; }
		}
		
		public int StartNumber {
			get { return this._startNumber; }
			set { this._startNumber = value; }
		}
	
		/// <summary>
		/// Copies the backing fields rather than the properties, so margins, paddings or background
		/// never read through a getter or set reach the list as null. Throws ArgumentNullException
		/// when list is null.
		/// </summary>
		public void Apply(IList list) {
			if ( list == null ) {
				throw new ArgumentNullException("list");
			}

			list.Bullets = this._bullets;
			list.StartNumber = this._startNumber;
			list.Interval = this._interval;					
			list.Borders = this._borders;			
			list.Margins = this._margins;
			list.Paddings = this._paddings;
			list.Background = this._background;
		}

	} 
}
