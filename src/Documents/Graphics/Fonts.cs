namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Contains font objects.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public static class Fonts
	{
		/// <summary>
		/// Each of the five families has a regular, a bold and an italic instance. There is no
		/// bold-italic combination.
		/// </summary>
		private static Font _fontArial ; ///< Arial font.
		private static Font _fontArialBold ; ///< Arial Bold font.
		private static Font _fontArialItalic ; ///< Arial Italic font.
		
		private static Font _fontImpact ; ///< Impact font.
		private static Font _fontImpactBold ; ///< Impact Bold font.
		private static Font _fontImpactItalic ; ///< Impact Italic font.
		
		private static Font _fontTahoma ; ///< Tahoma font.
		private static Font _fontTahomaBold ; ///< Tahoma Bold font.
		private static Font _fontTahomaItalic ; ///< Tahoma Italic font.
		
		private static Font _fontTimesNewRoman ; ///< Times New Roman font.
		private static Font _fontTimesNewRomanBold ; ///< Times New Roman Bold font.
		private static Font _fontTimesNewRomanItalic ; ///< Times New Roman Italic font.
		
		private static Font _fontVerdana ; ///< Verdana font.
		private static Font _fontVerdanaBold ; ///< Verdana Bold font.
		private static Font _fontVerdanaItalic ; ///< Verdana Italic font.
		
		///	<summary>
		///	Static constructor for the Fonts class
		///	</summary>
		static Fonts()
		{
			// Create the fonts
			_fontArial = new Font( "Arial", 12 ) ;
			// All fifteen fonts are created at 12 points. Callers who need another size or style
			// must build their own Font rather than change these.
			_fontArialBold = new Font( "Arial", 12, FontStyle.Bold ) ;
			_fontArialItalic = new Font( "Arial", 12, FontStyle.Italic ) ;
			
			_fontImpact = new Font( "Impact", 12 ) ;
			_fontImpactBold = new Font( "Impact", 12, FontStyle.Bold ) ;
			_fontImpactItalic = new Font( "Impact", 12, FontStyle.Italic ) ;
			
			_fontTahoma = new Font( "Tahoma", 12 ) ;
			_fontTahomaBold = new Font( "Tahoma", 12, FontStyle.Bold ) ;
			_fontTahomaItalic = new Font( "Tahoma", 12, FontStyle.Italic ) ;
			
			_fontTimesNewRoman = new Font( "Times New Roman", 12 ) ;
			_fontTimesNewRomanBold = new Font( "Times New Roman", 12, FontStyle.Bold ) ;
			_fontTimesNewRomanItalic = new Font( "Times New Roman", 12, FontStyle.Italic ) ;
			
			_fontVerdana = new Font( "Verdana", 12 ) ;
			_fontVerdanaBold = new Font( "Verdana", 12, FontStyle.Bold ) ;
			_fontVerdanaItalic = new Font( "Verdana", 12, FontStyle.Italic ) ;
			
			// Seal the fonts, so that their property values cannot be changed once they are
			// created here
			_fontArial.Seal() ;
			// Every font created above must also be sealed here. One that is left out would be a
			// shared instance that any caller could change for every other user.
			_fontArialBold.Seal() ;
			_fontArialItalic.Seal() ;
			
			_fontImpact.Seal() ;
			_fontImpactBold.Seal() ;
			_fontImpactItalic.Seal() ;
			
			_fontTahoma.Seal() ;
			_fontTahomaBold.Seal() ;
			_fontTahomaItalic.Seal() ;
			
			_fontTimesNewRoman.Seal() ;
			_fontTimesNewRomanBold.Seal() ;
			_fontTimesNewRomanItalic.Seal() ;
			
			_fontVerdana.Seal() ;
			_fontVerdanaBold.Seal() ;
			_fontVerdanaItalic.Seal() ;
		}
		
		/// <summary>
		/// Gets the Arial font.
		/// </summary>
		public static Font Arial
		{
			// Each getter returns the one instance built in the static constructor, not a copy.
			// Every caller sees the same object, which is why the sealing matters.
			get { return _fontArial ; }
		}
		/// <summary>
		/// Gets the Arial Bold font.
		/// </summary>
		public static Font ArialBold
		{
			get { return _fontArialBold ; }
		}
		/// <summary>
		/// Gets the Arial Italic font.
		/// </summary>
		public static Font ArialItalic
		{
			get { return _fontArialItalic ; }
		}
		/// <summary>
		/// Gets the Impact font.
		/// </summary>
		public static Font Impact
		{
			get { return _fontImpact ; }
		}
		/// <summary>
		/// Gets the Impact Bold font.
		/// </summary>
		public static Font ImpactBold
		{
			get { return _fontImpactBold ; }
		}
		/// <summary>
		/// Gets the Impact Italic font.
		/// </summary>
		public static Font ImpactItalic
		{
			get { return _fontImpactItalic ; }
		}
		/// <summary>
		/// Gets the Tahoma font.
		/// </summary>
		public static Font Tahoma
		{
			get { return _fontTahoma ; }
		}
		/// <summary>
		/// Gets the Tahoma Bold font.
		/// </summary>
		public static Font TahomaBold
		{
			get { return _fontTahomaBold ; }
		}
		/// <summary>
		/// Gets the Tahoma Italic font.
		/// </summary>
		public static Font TahomaItalic
		{
			get { return _fontTahomaItalic ; }
		}
		/// <summary>
		/// Gets the Times New Roman font.
		/// </summary>
		public static Font TimesNewRoman
		{
			get { return _fontTimesNewRoman ; }
		}
		/// <summary>
		/// Gets the Times New Roman Bold font.
		/// </summary>
		public static Font TimesNewRomanBold
		{
			get { return _fontTimesNewRomanBold ; }
		}
		/// <summary>
		/// Gets the Times New Roman Italic font.
		/// </summary>
		public static Font TimesNewRomanItalic
		{
			get { return _fontTimesNewRomanItalic ; }
		}
		/// <summary>
		/// Gets the Verdana font.
		/// </summary>
		public static Font Verdana
		{
			get { return _fontVerdana ; }
		}
		/// <summary>
		/// Gets the Verdana Bold font.
		/// </summary>
		public static Font VerdanaBold
		{
			get { return _fontVerdanaBold ; }
		}
		/// <summary>
		/// Gets the Verdana Italic font.
		/// </summary>
		public static Font VerdanaItalic
		{
			get { return _fontVerdanaItalic ; }
		}
	}
}
