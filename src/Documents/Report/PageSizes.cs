using System.Collections.Generic;

using System.Runtime.InteropServices;

namespace Infragistics.Documents.Report
{
	#region PageSizes
	/// <summary>Defines popular <see cref="PageSize"/> instances.</summary>
	/// <remarks>
	/// 	<para class="body">All pre-defined page sizes are instantiated during the class construction. New instances are not created.</para>
	/// </remarks>
	/// <seealso cref="PageSize"/>
	[ComVisible(true)]
	public static class PageSizes
	{
		#region Fields
		/// <summary>
		/// Both maps are filled once by the static constructor and never changed afterwards.
		/// </summary>
		private static Dictionary<string, PageSize> _pageSizes = new Dictionary<string, PageSize>(25);
		/// <summary>
		/// Maps PageSize.ToString() text ("width, height") back to a name; two sizes with equal
		/// dimensions would collide here and Add would throw.
		/// </summary>
		private static Dictionary<string, string> _names = new Dictionary<string, string>(25);

		private static readonly PageSize _pageSizeLetter;
		private static readonly PageSize _pageSizeLegal;
		private static readonly PageSize _pageSizeTabloid;
		private static readonly PageSize _pageSizeLedger;
		private static readonly PageSize _pageSizeStatement;
		private static readonly PageSize _pageSizeExecutive;
		private static readonly PageSize _pageSizeFolio;
		private static readonly PageSize _pageSizeQuarto;
		private static readonly PageSize _pageSizeA5;
		private static readonly PageSize _pageSizeA4;
		private static readonly PageSize _pageSizeA3;
		#endregion

		#region Constructor
		/// <summary>
		/// Dimensions are in points, 72 per inch: Letter 612 x 792 is 8.5 x 11 inches.
		/// </summary>
		static PageSizes()
		{
			_pageSizeLetter		= new PageSize(612f, 792f);
			_pageSizeLegal		= new PageSize(612f, 1008f);
			_pageSizeTabloid	= new PageSize(792f, 1224f);
			// Ledger is Tabloid rotated, so the two keys differ ("1224, 792" versus "792, 1224")
			// and both fit in the name map.
			_pageSizeLedger		= new PageSize(1224f, 792f);
			_pageSizeStatement	= new PageSize(396f, 612f);
			_pageSizeExecutive	= new PageSize(540f, 720f);
			_pageSizeFolio		= new PageSize(612f, 936f);
			_pageSizeQuarto		= new PageSize(610f, 780f);
			_pageSizeA5			= new PageSize(420f, 595f);
			_pageSizeA4			= new PageSize(595f, 842f);
			_pageSizeA3			= new PageSize(842f, 1190f);

			_pageSizes.Add("Letter",	_pageSizeLetter);
			_pageSizes.Add("Legal",		_pageSizeLegal);
			_pageSizes.Add("Tabloid",	_pageSizeTabloid);
			_pageSizes.Add("Ledger",	_pageSizeLedger);
			_pageSizes.Add("Statement",	_pageSizeStatement);
			_pageSizes.Add("Executive", _pageSizeExecutive);
			_pageSizes.Add("Folio",		_pageSizeFolio);
			_pageSizes.Add("Quarto",	_pageSizeQuarto);
			_pageSizes.Add("A5",		_pageSizeA5);
			_pageSizes.Add("A4",		_pageSizeA4);
			_pageSizes.Add("A3",		_pageSizeA3);

			// Keys are built with the invariant number format from PageSize.ToString, so lookups
			// do not depend on the current culture.
			_names.Add(_pageSizeLetter.ToString(),		"Letter");
			_names.Add(_pageSizeLegal.ToString(),		"Legal");
			_names.Add(_pageSizeTabloid.ToString(),		"Tabloid");
			_names.Add(_pageSizeLedger.ToString(),		"Ledger");
			_names.Add(_pageSizeStatement.ToString(),	"Statement");
			_names.Add(_pageSizeExecutive.ToString(),	"Executive");
			_names.Add(_pageSizeFolio.ToString(),		"Folio");
			_names.Add(_pageSizeQuarto.ToString(),		"Quarto");
			_names.Add(_pageSizeA5.ToString(),			"A5");
			_names.Add(_pageSizeA4.ToString(),			"A4");
			_names.Add(_pageSizeA3.ToString(),			"A3");
		}
		#endregion

		#region Static Properties
		/// <summary>Gets a <see cref="PageSize"/> instance that represents standard A3 paper size.</summary>
		public static PageSize A3
		{
			get { return _pageSizeA3; }
		}

		/// <summary>Gets a <see cref="PageSize"/> instance that represents standard A4 paper size.</summary>
		public static PageSize A4
		{
			get { return _pageSizeA4; }
		}

		/// <summary>Gets a <see cref="PageSize"/> instance that represents standard A5 paper size.</summary>
		public static PageSize A5
		{
			get { return _pageSizeA5;}
		}

		/// <summary>Gets a <see cref="PageSize"/> instance that represents standard Executive paper size.</summary>
		public static PageSize Executive
		{
			get { return _pageSizeExecutive;}
		}

		/// <summary>Gets a <see cref="PageSize"/> instance that represents standard Folio paper size.</summary>
		public static PageSize Folio
		{
			get { return _pageSizeFolio; }
		}

		/// <summary>Gets a <see cref="PageSize"/> instance that represents standard Ledger paper size.</summary>
		public static PageSize Ledger
		{
			get { return _pageSizeLedger; }
		}

		/// <summary>Gets a <see cref="PageSize"/> instance that represents standard Legal paper size.</summary>
		public static PageSize Legal
		{
			get { return _pageSizeLegal; }
		}

		/// <summary>Gets a <see cref="PageSize"/> instance that represents standard Letter paper size.</summary>
		public static PageSize Letter
		{
			get { return _pageSizeLetter; }
		}

		/// <summary>Gets a <see cref="PageSize"/> instance that represents standard Quarto paper size.</summary>
		public static PageSize Quarto
		{
			get { return _pageSizeQuarto; }
		}

		/// <summary>Gets a <see cref="PageSize"/> instance that represents standard Statement paper size.</summary>
		public static PageSize Statement
		{
			get { return _pageSizeStatement; }
		}

		/// <summary>Gets a <see cref="PageSize"/> instance that represents standard Tabloid paper size.</summary>
		public static PageSize Tabloid
		{
			get { return _pageSizeTabloid;}
		}
		#endregion
		#region Methods
		/// <summary>Gets a <see cref="PageSize"/> by the specified name.</summary>
		/// <param name="name">A string that is a name of this <see cref="PageSize"/></param>
		/// <remarks>
		/// 	<para class="body">If a <see cref="PageSize"/> with the specified name is not found null is returned.</para>
		/// </remarks>
		/// <seealso cref="A3"/>
		/// <seealso cref="A4"/>
		/// <seealso cref="A5"/>
		/// <seealso cref="Executive"/>
		/// <seealso cref="Folio"/>
		/// <seealso cref="Ledger"/>
		/// <seealso cref="Legal"/>
		/// <seealso cref="Letter"/>
		/// <seealso cref="Quarto"/>
		/// <seealso cref="Statement"/>
		/// <seealso cref="Tabloid"/>
		public static PageSize GetPageSize(string name)
		{
			// Dictionary lookups throw on a null key, so null is answered first. Name matching is
			// case-sensitive: "a4" is not found.
			if (name == null) return null;
			if (_pageSizes.ContainsKey(name))
				return _pageSizes[name];
			return null;
		}

		/// <summary>
		/// Matches by dimensions, not by instance, so any new PageSize(595, 842) reports the name
		/// "A4".
		/// </summary>
		public static string GetName(PageSize pageSize)
		{
			if (pageSize == null) return null;
			string s = pageSize.ToString();
			return (_names.ContainsKey(s)) ? _names[s] : null;
		}
		#endregion
	}
	#endregion
}
