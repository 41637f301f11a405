using System;
using System.Collections.Generic;
using Infragistics.Documents.Report.Text;
namespace Infragistics.Documents.Report.List {
	
	/// <summary>
	/// Represents the configuration of bullets of a list.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Bullets {
		
		/// <summary>
		/// Repository for bullets.
		/// </summary>
		private readonly static Dictionary<string, Bullets> _bullets;
		
		/// <summary>
		/// Black circle bullet.
		/// </summary>
		private readonly static Bullets _bulletsBlackCircle;
		
		/// <summary>
		/// While circle bullet.
		/// </summary>
		private readonly static Bullets _bulletsWhiteCircle;
		
		/// <summary>
		/// Block square bullet.
		/// </summary>
		private readonly static Bullets _bulletsBlackSquare;
		
		/// <summary>
		/// White square bullet.
		/// </summary>
		private readonly static Bullets _bulletsWhiteSquare;
		
		/// <summary>
		/// Asterisk bullet.
		/// </summary>
		private readonly static Bullets _bulletsAsterisk;
		
		/// <summary>
		/// Decimal numbering bullet.
		/// </summary>
		private readonly static Bullets _bulletsDecimal;
		
		/// <summary>
		/// Small letter numbering bullet.
		/// </summary>
		private readonly static Bullets _bulletsSmallLetters;
		
		/// <summary>
		/// Large letter numbering bullet.
		/// </summary>
		private readonly static Bullets _bulletsBigLetters;
		
		/// <summary>
		/// Small Roman numbers bullet.
		/// </summary>
		private readonly static Bullets _bulletsSmallRoman;
		
		/// <summary>
		/// Large Roman numbers bullet.
		/// </summary>
		private readonly static Bullets _bulletsBigRoman;
		
		/// <summary>
		/// Type of the bullets.
		/// </summary>
		private BulletType _type;
		
		/// <summary>
		/// Style of the bullets.
		/// </summary>
		private Infragistics.Documents.Report.Text.Style _style;
		
		/// <summary>
		/// Template of the bullets.
		/// </summary>
		private string _template;
		
		/// <summary>
		/// Glyph for custom bullets.
		/// </summary>
		private int _glyph;
		
		/// <summary>
		/// Indent from the left edge of the list.
		/// </summary>
		private float _indent;
		
		/// <summary>
		/// The horizontal difference between bullet glyph anchor point and reference point.
		/// </summary>
		private float _offsetX;
		
		/// <summary>
		/// The vertical difference between bullet glyph anchor point and reference point.
		/// </summary>
		private float _offsetY;
		
		/// <summary>
		/// Constructs static representative bullets.
		/// </summary>
		static Bullets() {
			// Shared named instances found by GetBullets; the keys are the names of the BulletType
			// members and are case sensitive.
			_bullets = new System.Collections.Generic.Dictionary<string, Bullets>(25);
			_bulletsBlackCircle = new Bullets(BulletType.BlackCircle);
			_bulletsWhiteCircle = new Bullets(BulletType.WhiteCircle);
			_bulletsBlackSquare = new Bullets(BulletType.BlackSquare);
			_bulletsWhiteSquare = new Bullets(BulletType.WhiteSquare);
			_bulletsAsterisk = new Bullets(BulletType.Asterisk);
			_bulletsDecimal = new Bullets(BulletType.Decimal);
			_bulletsSmallLetters = new Bullets(BulletType.SmallLetters);
			_bulletsBigLetters = new Bullets(BulletType.BigLetters);
			_bulletsSmallRoman = new Bullets(BulletType.SmallRoman);
			_bulletsBigRoman = new Bullets(BulletType.BigRoman);
			// Add throws on a duplicate key, so every name must be unique or the type initializer
			// fails.
			_bullets.Add("BlackCircle", _bulletsBlackCircle);
			_bullets.Add("WhiteCircle", _bulletsWhiteCircle);
			_bullets.Add("BlackSquare", _bulletsBlackSquare);
			_bullets.Add("WhiteSquare", _bulletsWhiteSquare);
			_bullets.Add("Asterisk", _bulletsAsterisk);
			_bullets.Add("Decimal", _bulletsDecimal);
			_bullets.Add("SmallLetters", _bulletsSmallLetters);
			_bullets.Add("BigLetters", _bulletsBigLetters);
			_bullets.Add("SmallRoman", _bulletsSmallRoman);
			_bullets.Add("BigRoman", _bulletsBigRoman);
		}
		
		/// <summary>
		/// Constructs a new bullets.
		/// </summary>
		public Bullets() : 
				this(BulletType.BlackCircle, 15, Infragistics.Documents.Report.Text.Text.DefaultStyle) {
		}
		
		/// <summary>
		/// Constructs a new bullets.
		/// </summary>
		public Bullets(BulletType type) : 
				this(type, 15, Infragistics.Documents.Report.Text.Text.DefaultStyle) {
		}
		
		/// <summary>
		/// Constructs a new bullets.
		/// </summary>
		public Bullets(BulletType type, Infragistics.Documents.Report.Text.Style style) : 
				this(type, 15, style) {
		}
		
		/// <summary>
		/// Constructs a new bullets.
		/// </summary>
		public Bullets(int glyph) : 
				this(BulletType.Custom, 15, Infragistics.Documents.Report.Text.Text.DefaultStyle) {
			// The chained constructor sets the type to Custom; the glyph is filled in only
			// afterwards.
			this._glyph = glyph;
		}
		
		/// <summary>
		/// Constructs a new bullets.
		/// </summary>
		public Bullets(int glyph, Infragistics.Documents.Report.Text.Style style) : 
				this(BulletType.Custom, 15, style) {
			this._glyph = glyph;
		}
		
		/// <summary>
		/// Constructs a new bullets.
		/// </summary>
		public Bullets(BulletType type, float indent, Infragistics.Documents.Report.Text.Style style) {
			if (style == null) {
				throw new System.ArgumentNullException("style");
			}
			this._type = type;
			// Decimal numbering gets "{0}." (e.g. "3."); every other type gets "{0})" (e.g. "c)"),
			// including symbol bullets that never use it.
			if (this._type == BulletType.Decimal) {
				this._template = "{0}.";
			}
			else {
				this._template = "{0})";
			}
			this._indent = indent;
			this._style = style;
		}
		
		/// <summary>
		/// Gets the bullets by name. Returns null if the bullets were not found.
		/// </summary>
		public static Bullets GetBullets(string name) {
			// A missing name and an unknown name both give null instead of throwing.
			if (name == null) {
				return null;
			}
			if (_bullets.ContainsKey(name)) {
				return _bullets[name];
			}
			return null;
		}
		
		/// <summary>
		/// Gets asterisk bullets.
		/// </summary>
		public static Bullets Asterisk {
			get {
				// The static properties hand out shared instances, so changing one, for example
				// its Indent, changes it for every list that uses it.
				return _bulletsAsterisk;
			}
		}
		
		/// <summary>
		/// Gets big letters bullets.
		/// </summary>
		public static Bullets BigLetters {
			get {
				return _bulletsBigLetters;
			}
		}
		
		/// <summary>
		/// Gets big roman bullets.
		/// </summary>
		public static Bullets BigRoman {
			get {
				return _bulletsBigRoman;
			}
		}
		
		/// <summary>
		/// Gets numeric bullets.
		/// </summary>
		public static Bullets Decimal {
			get {
				return _bulletsDecimal;
			}
		}
		
		/// <summary>
		/// Gets black circle bullets.
		/// </summary>
		public static Bullets BlackCircle {
			get {
				return _bulletsBlackCircle;
			}
		}
		
		/// <summary>
		/// Gets black square bullets.
		/// </summary>
		public static Bullets BlackSquare {
			get {
				return _bulletsBlackSquare;
			}
		}
		
		/// <summary>
		/// Gets small letters bullets.
		/// </summary>
		public static Bullets SmallLetters {
			get {
				return _bulletsSmallLetters;
			}
		}
		
		/// <summary>
		/// Gets small roman bullets.
		/// </summary>
		public static Bullets SmallRoman {
			get {
				return _bulletsSmallRoman;
			}
		}
		
		/// <summary>
		/// Gets white circle bullets.
		/// </summary>
		public static Bullets WhiteCircle {
			get {
				return _bulletsWhiteCircle;
			}
		}
		
		/// <summary>
		/// Gets while square bullets.
		/// </summary>
		public static Bullets WhiteSquare {
			get {
				return _bulletsWhiteSquare;
			}
		}
		
		/// <summary>
		/// Gets or sets the glyph for Wingdings font describing bullets.
		/// </summary>
		public int Glyph {
			// Used when Type is Custom; other types keep the default of 0.
			get {
				return this._glyph;
			}
			set {
				this._glyph = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the indent from the left edge of the list.
		/// </summary>
		public float Indent {
			get {
				return this._indent;
			}
			set {
				this._indent = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the horizontal offset of the bullets.
		/// </summary>
		public float OffsetX {
			get {
				return this._offsetX;
			}
			set {
				this._offsetX = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the vertical offset of the bullets.
		/// </summary>
		public float OffsetY {
			get {
				return this._offsetY;
			}
			set {
				this._offsetY = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the style of the bullets.
		/// </summary>
		public Infragistics.Documents.Report.Text.Style Style {
			get {
				return this._style;
			}
			set {
				if (value == null) {
					throw new System.ArgumentNullException();
				}
				this._style = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the template of the bullets.
		/// </summary>
		public string Template {
			get {
				return this._template;
			}
			set {
				// Null is refused, so the template always has a value to format the item number
				// into.
				if (value == null) {
					throw new System.ArgumentNullException();
				}
				this._template = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the type of the bullets.
		/// </summary>
		public BulletType Type {
			get {
				return this._type;
			}
			set {
				// Changing the type later does not update the template chosen in the constructor.
				this._type = value;
			}
		}
	}
}
