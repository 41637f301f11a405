/*
 * Declares the public enums, interfaces and delegates exposed by the masked editor, progress bar,
 * scroll bar, spell checker and tab control, plus a few internal enums. Choice enums map one value
 * to one setting. Enums marked with FlagsAttribute use distinct powers of two that are combined
 * with | and tested with &. Property-id and event-id enums give each property or event a fixed
 * integer. The interfaces are contracts an implementer fills in: a progress bar's display data, a
 * spell-check target's text, selection and coordinate services, and the spell checker's edit-mode
 * and dialog hooks.
 */
namespace Infragistics.Win.UltraWinMaskedEdit {
	using System;
	
	
	/// <summary>
	/// None is 0, so an uninitialized field of this type reads as None.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum AutoFillDate : int {
		
		None = 0,
		
		Year = 1,
		
		MonthAndYear = 2,
	}
	
	/// <summary>
	/// Default (0) is its own value, distinct from Always (1) and Never (2), and it is what an
	/// uninitialized field holds.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum DisplayCharIncludeMethod : int {
		
		Default = 0,
		
		Always = 1,
		
		Never = 2,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum FilterType : int {
		
		Unchanged = 0,
		
		LowerCase = 1,
		
		UpperCase = 2,
	}
	
	/// <summary>
	/// This is not a flags enum, but the first four values read as bits: IncludeBoth (3) =
	/// IncludeLiterals (1) | IncludePromptChars (2). IncludeLiteralsWithPadding (4) breaks that
	/// pattern, so an &amp; test for IncludeLiterals misses it, since 4 &amp; 1 = 0; modes have to
	/// be compared with ==.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum MaskMode : int {
		
		Raw = 0,
		
		IncludeLiterals = 1,
		
		IncludePromptChars = 2,
		
		IncludeBoth = 3,
		
		IncludeLiteralsWithPadding = 4,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum MaskSelectAllBehavior : int {
		
		SelectAllCharacters = 0,
		
		SelectEnteredCharacters = 1,
	}
	
	/// <summary>
	/// Numbering starts at 1, so 0, which is default(MaskedEditAction), names no action and matches
	/// no case in a switch over the members.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum MaskedEditAction : int {
		
		NextCharacter = 1,
		
		PrevCharacter = 2,
		
		FirstCharacter = 3,
		
		AfterLastCharacter = 4,
		
		NextSection = 5,
		
		PrevSection = 6,
		
		Delete = 7,
		
		Backspace = 8,
		
		Copy = 9,
		
		Cut = 10,
		
		Paste = 11,
		
		ToggleInsertionMode = 12,
		
		SetPivot = 13,
		
		SelectSection = 14,
		
		UpKeyAction = 15,
		
		DownKeyAction = 16,
		
		NextControl = 17,
		
		PrevControl = 18,
	}
	
	/// <summary>
	/// Each member is one bit, and 128 is skipped between LastCharacterInSection (64) and
	/// AfterLastCharacter (256). For example, the first character of the first section combines
	/// Character|FirstCharacter|FirstSection|FirstCharacterInSection = 1+2+8+32 = 43.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.FlagsAttribute()]
	public enum MaskedEditState : int {
		
		Character = 1,
		
		FirstCharacter = 2,
		
		LastCharacter = 4,
		
		FirstSection = 8,
		
		LastSection = 16,
		
		FirstCharacterInSection = 32,
		
		LastCharacterInSection = 64,
		
		AfterLastCharacter = 256,
		
		Selected = 512,
		
		UnInitialized = 1024,
		
		FirstEditSection = 2048,
		
		LastEditSection = 4096,
		
		NotInEditMode = 8192,
		
		TabBySections = 16384,
		
		NextSectionFraction = 32768,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum MaskedEditTabNavigation : int {
		
		NextControl = 0,
		
		NextSection = 1,
	}
	
	/// <summary>
	/// This Orientation is a different type from System.Windows.Forms.Orientation, which
	/// IProgressBarInfo names in full. LeftToRight is 0.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum Orientation : int {
		
		LeftToRight = 0,
		
		RightToLeft = 1,
	}
	
	/// <summary>
	/// Ids run from 1 to 41 without gaps, so 0 names no property.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum PropertyIds : int {
		
		Appearance = 1,
		
		Appearances = 2,
		
		DisplayChar = 3,
		
		DisplayChars = 4,
		
		Section = 5,
		
		Sections = 6,
		
		PadChar = 7,
		
		PromptChar = 8,
		
		AutoSize = 9,
		
		InsertMode = 10,
		
		InputMask = 11,
		
		Nullable = 12,
		
		SelectedTextBackColor = 13,
		
		SelectedTextForeColor = 14,
		
		BorderStyle = 15,
		
		ClipMode = 16,
		
		DataMode = 17,
		
		DisplayMode = 18,
		
		EditAs = 19,
		
		Padding = 20,
		
		Text = 21,
		
		Value = 22,
		
		SelectedText = 23,
		
		SelectionStart = 24,
		
		SelectionLength = 25,
		
		MaskLiteralsAppearance = 26,
		
		PromptCharacterAppearance = 27,
		
		SpinButtonDisplayStyle = 28,
		
		SpinButtonStyle = 29,
		
		DisplayStyle = 30,
		
		MaxValue = 31,
		
		MinValue = 32,
		
		ReadOnly = 33,
		
		NullText = 34,
		
		ImageTransparentColor = 35,
		
		TabNavigation = 36,
		
		SpinWrap = 37,
		
		AllowShiftingAcrossSections = 38,
		
		FormatString = 39,
		
		SelectAllBehavior = 40,
		
		SpinIncrement = 41,
	}
	
	internal enum SignDisplayType : int {
		
		None = 0,
		
		ShowWhenNegative = 1,
		
		ShowAlways = 2,
	}
	
	/// <summary>
	/// Internal enum in which Initial is 0, so a fresh variable of this type starts at Initial.
	/// </summary>
	internal enum State : int {
		
		Initial = 0,
		
		LiteralEscape = 1,
		
		Date = 2,
		
		Time = 3,
		
		Number = 4,
		
		FractionPart = 5,
	}
}

namespace Infragistics.Win.UltraWinProgressBar {
	using System;
	
	/// <summary>
	/// Read-only contract for a progress bar's data and look: every property is get-only, so the
	/// implementer owns the values. The two Resolve methods take AppearanceData and
	/// AppearancePropFlags by ref, so the implementer updates the caller's variables in place
	/// instead of returning new ones.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public interface IProgressBarInfo {
		
		AppearanceBase Appearance {
			
			get;
		}
		
		AppearanceBase FillAppearance {
			
			get;
		}
		
		/// <summary>
		/// Minimum, Maximum and Value are plain ints, and the interface itself states no range rule
		/// among them.
		/// </summary>
		int Minimum {
			
			get;
		}
		
		int Maximum {
			
			get;
		}
		
		int Value {
			
			get;
		}
		
		string Label {
			
			get;
		}
		
		string PercentFormat {
			
			get;
		}
		
		bool ShowLabel {
			
			get;
		}
		
		System.Windows.Forms.Orientation Orientation {
			
			get;
		}
		
		UIElementBorderStyle BorderStyle {
			
			get;
		}
		
		ProgressBarStyle Style {
			
			get;
		}
		
		void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) ;
		
		void ResolveFillAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) ;

		IFormatProvider FormatInfo { get; }

		int SegmentWidth { get; }

		Infragistics.Win.AppStyling.UIRole UIRole { get;  }
		Infragistics.Win.AppStyling.UIRole UIRoleFillArea { get;  }
		Infragistics.Win.AppStyling.ResolutionOrder ResolutionOrder { get; }
	}
	
	/// <summary>
	/// Adds PercentSettings to the base contract. Code holding only an IProgressBarInfo has to test
	/// for this interface before it can read them.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public interface IProgressBarInfoEx : IProgressBarInfo {
		
		PercentSettingsCollection PercentSettings {
			
			get;
		}
	}

	/// <summary>
	/// Starts at 0 with BorderStyle, unlike the 1-based id enums earlier in this file, and runs to
	/// 17 without gaps.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum ProgressBarPropertyIds : int {
		
		BorderStyle = 0,
		
		TextVisible = 1,
		
		Orientation = 2,
		
		Minimum = 3,
		
		Maximum = 4,
		
		Value = 5,
		
		Appearance = 6,
		
		FillAppearance = 7,
		
		Appearances = 8,
		
		Text = 9,
		
		Step = 10,
		
		PercentFormat = 11,
		
		Style = 12,
		
		FormatInfo = 13,
		
		SegmentWidth = 14,
		
		PercentSetting = 15,
		
		Percent = 16,
		
		PercentSettings = 17,
	}
	
	/// <summary>
	/// Default is -1, so default(ProgressBarStyle), which is 0, is Continuous rather than Default.
	/// The Default value has to be assigned explicitly.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum ProgressBarStyle : int {
		
		Default = -1,
		
		Continuous = 0,
		
		Segmented = 1,
		
		SegmentedPartial = 2,
		
		Office2007Continuous = 3,
	}
}

namespace Infragistics.Win.UltraWinScrollBar {
	using System;
	
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum ScrollBarAction : int {
		
		First = 0,
		
		Last = 1,
		
		SmallIncrement = 2,
		
		SmallDecrement = 3,
		
		LargeIncrement = 4,
		
		LargeDecrement = 5,
	}
	
	/// <summary>
	/// Values 0 to 5 are all used, but OneAtEachEnd (5) is declared second, so declaration order is
	/// not numeric order.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum ScrollBarArrowStyle : int {
		
		Default = 0,
		
		OneAtEachEnd = 5,
		
		BothAtLeftTop = 1,
		
		BothAtRightBottom = 2,
		
		BothAtEachEnd = 3,
		
		None = 4,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum ScrollBarDisplayStyle : int {
		
		Automatic = 0,
		
		Always = 1,
		
		Never = 2,
	}
	
	/// <summary>
	/// ScrollBarButton and Max share 15, the highest value, so every item lies in 0..Max. Because
	/// the two names are equal, ToString on 15 may return either name, and a switch cannot have a
	/// separate case for each.
	/// </summary>
	internal enum ScrollBarItem : int {
		
		ScrollBar = 0,
		
		Thumb = 1,
		
		Track = 2,
		
		SubTrackUp = 3,
		
		SubTrackDown = 4,
		
		SubTrackLeft = 5,
		
		SubTrackRight = 6,
		
		ArrowUp = 7,
		
		ArrowDown = 8,
		
		ArrowLeft = 9,
		
		ArrowRight = 10,
		
		MinMaxUp = 11,
		
		MinMaxDown = 12,
		
		MinMaxLeft = 13,
		
		MinMaxRight = 14,
		
		ScrollBarButton = 15,
		
		Max = 15,
	}
	
	/// <summary>
	/// Ids are 0-based and run from 0 to 42 without gaps.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum ScrollBarPropertyIds : int {
		
		MinMaxButtonsVisible = 0,
		
		Orientation = 1,
		
		ScrollBarArrowStyle = 2,
		
		Minimum = 3,
		
		Maximum = 4,
		
		Value = 5,
		
		SmallChange = 6,
		
		LargeChange = 7,
		
		Appearance = 8,
		
		NonAutoSize = 9,
		
		AutoSize = 10,
		
		ThumbAppearance = 11,
		
		ButtonAppearance = 12,
		
		TrackAppearance = 13,
		
		ButtonStyle = 14,
		
		UseDefaultContextMenu = 15,
		
		Owner = 16,
		
		ScrollBarLook = 17,
		
		ScrollBarInfo = 18,
		
		ScrollButtonSize = 19,
		
		RightToLeft = 20,
		
		Appearances = 21,
		
		Enabled = 22,
		
		ShowsFocus = 23,
		
		Visible = 24,
		
		ThumbReposition = 25,
		
		AutoDisable = 26,
		
		CancelScroll = 27,
		
		AutoRepeatDelay = 28,
		
		PriorityScrolling = 29,
		
		ThumbRect = 30,
		
		AppearanceHorizontal = 31,
		
		AppearanceVertical = 32,
		
		ThumbAppearanceHorizontal = 33,
		
		ThumbAppearanceVertical = 34,
		
		ButtonAppearanceHorizontal = 35,
		
		ButtonAppearanceVertical = 36,
		
		TrackAppearanceHorizontal = 37,
		
		TrackAppearanceVertical = 38,
		
		ShowMinMaxButtons = 39,
		
		MinimumThumbWidth = 40,
		
		MinimumThumbHeight = 41,
		
		ViewStyle = 42,
	}
	
	/// <summary>
	/// Vertical (2) and Horizontal (4) are separate bits, so the type alone allows both or neither
	/// to be set. A thumb drag on a vertical bar is ThumbDrag|Vertical = 3.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.FlagsAttribute()]
	public enum ScrollBarState : int {
		
		ThumbDrag = 1,
		
		Vertical = 2,
		
		Horizontal = 4,
	}
	
	/// <summary>
	/// Default (0) is its own member here and in the next two enums, separate from the concrete
	/// choices, and it is what an unset field holds.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum ScrollBarViewStyle : int {
		
		Default = 0,
		
		Standard = 1,
		
		Office2007 = 2,
		
		Outlook2007 = 3,
		
		WindowsVista = 4,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum ScrollMode : int {
		
		Default = 0,
		
		Immediate = 1,
		
		Deferred = 2,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum ScrollTipStyle : int {
		
		Default = 0,
		
		Show = 1,
		
		Hide = 2,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum UltraScrollBarEventGroups : int {
		
		AllEvents = 0,
		
		BeforeEvents = 1,
		
		AfterEvents = 2,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum UltraScrollBarEventIds : int {
		
		MouseEnterElement = 0,
		
		MouseLeaveElement = 1,
		
		ValueChanged = 2,
		
		Scroll = 3,
	}
}

namespace Infragistics.Win.UltraWinSpellChecker {
	using System;
	using System.Windows.Forms;
	
	
	/// <summary>
	/// Single-member contract exposing a TextBoxBase, the shared Windows Forms base of TextBox and
	/// RichTextBox.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public interface IProvideTextBox {
		
		TextBoxBase TextBox {
			get;
		}
	}
	
	/// <summary>
	/// Collects what a spell checker needs from an edited control. This covers read access to the
	/// text, a settable selection, and mapping between character indices and client points. It also
	/// includes a Replace that swaps a range, undo, and events for repaint, scrolling and text
	/// change.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public interface ISpellCheckTarget {
		
		event System.EventHandler ControlPaint;
		
		event Infragistics.Win.UltraWinSpellChecker.ScrolledEventHandler Scrolled;
		
		event System.EventHandler TextChanged;
		
		/// <summary>
		/// BeginUpdate and EndUpdate form a pair, and IsUpdating below exposes the target's update
		/// state.
		/// </summary>
		void BeginUpdate() ;
		
		void EndUpdate() ;
		
		void EnsureCharacterInView(int characterPosition) ;
		
		int GetBaselineOffsetAtCharIndex(int characterPosition) ;
		
		int GetCharIndexFromPoint(System.Drawing.Point location) ;
		
		int GetCharWidth(int characterPosition) ;
		
		int GetFirstVisibleCharIndex() ;

		System.Drawing.Point GetPointFromCharIndex(int characterPosition);

		void Replace(int startIndex, int length, string newText) ;
		
		void Undo() ;
		
		bool CanUndo {
			get;
		}
		
		System.Windows.Forms.Control Control {
			get;
		}
		
		bool IsUpdating {
			get;
		}
		
		System.Drawing.Point Offset {
			get;
		}
		
		string SelectedText {
			get;
			set;
		}
		
		int SelectionLength {
			get;
			set;
		}
		
		int SelectionStart {
			get;
			set;
		}
		
		System.Drawing.Size Size {
			get;
		}
		
		string Text {
			get;
		}
		
		bool DrawsErrors { get;  }
	}
	
	/// <summary>
	/// The TypeConverterAttribute on the interface routes conversion of properties of this
	/// interface type through IUltraSpellCheckerConverter. Targets are passed as object, so the
	/// compiler checks nothing about what is passed.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.ComponentModel.TypeConverterAttribute(typeof(Infragistics.Win.UltraWinSpellChecker.IUltraSpellCheckerConverter))]
	public interface IUltraSpellChecker {
		
		/// <summary>
		/// OnEnterEditMode and OnExitEditMode bracket an editor's edit session. The exit call also
		/// carries whether the exit is forced and whether changes are applied.
		/// </summary>
		void OnEnterEditMode(EmbeddableEditorBase editor) ;
		
		void OnExitEditMode(EmbeddableEditorBase editor, bool forceExit, bool applyChanges) ;
		
		/// <summary>
		/// ShowSpellCheck returns a Form, while the ShowSpellCheckDialog overloads return a
		/// DialogResult; the second overload also takes an owner window.
		/// </summary>
		System.Windows.Forms.Form ShowSpellCheck(object spellCheckTarget) ;
		
		System.Windows.Forms.DialogResult ShowSpellCheckDialog(object spellCheckTarget) ;
		
		System.Windows.Forms.DialogResult ShowSpellCheckDialog(System.Windows.Forms.IWin32Window owner, object spellCheckTarget) ;
		
		void DrawErrors(object spellCheckTarget, ref UIElementDrawParams drawParams) ;
		
		MenuItemDefinition[] GetContextMenuItemsAt(object spellCheckTarget, System.Drawing.Point location) ;
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void ScrolledEventHandler(object sender, Infragistics.Win.UltraWinSpellChecker.ScrolledEventArgs e);
}

namespace Infragistics.Win.UltraWinTabControl {
	using System;
	
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void ActiveTabChangedEventHandler(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void ActiveTabChangingEventHandler(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum NavigationStyle : int {
		
		Default = 0,
		
		Activate = 1,
		
		AutoSelect = 2,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void PerformedActionEventHandler(object sender, Infragistics.Win.UltraWinTabControl.PerformedActionEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void PerformingActionEventHandler(object sender, Infragistics.Win.UltraWinTabControl.PerformingActionEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void SelectedTabChangedEventHandler(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void SelectedTabChangingEventHandler(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs e);
	
	/// <summary>
	/// Descending is 2, not 1, so no member has the value 1. A cast integer is not checked against
	/// the names.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum SortDirection : int {
		
		Ascending = 0,
		
		Descending = 2,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void TabClosedEventHandler(object sender, Infragistics.Win.UltraWinTabControl.TabClosedEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void TabClosingEventHandler(object sender, Infragistics.Win.UltraWinTabControl.TabClosingEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void TabDataInitializedEventHandler(object sender, Infragistics.Win.UltraWinTabControl.TabDataInitializedEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void TabMovedEventHandler(object sender, Infragistics.Win.UltraWinTabControl.TabMovedEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void TabMovingEventHandler(object sender, Infragistics.Win.UltraWinTabControl.TabMovingEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void TabPageResizedEventHandler(object sender, Infragistics.Win.UltraWinTabControl.TabPageResizedEventArgs e);
	
	/// <summary>
	/// Actions are numbered 1 to 30 without gaps, so 0 names no action.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum UltraTabControlAction : int {
		
		ActivateTabNextPage = 1,
		
		ActivateTabPreviousPage = 2,
		
		ActivateFirstTab = 3,
		
		ActivateLastTab = 4,
		
		ActivateNextTab = 5,
		
		ActivatePreviousTab = 6,
		
		ActivateTabNextRow = 7,
		
		ActivateTabPreviousRow = 8,
		
		SelectTabNextPage = 9,
		
		SelectTabPreviousPage = 10,
		
		SelectFirstTab = 11,
		
		SelectLastTab = 12,
		
		SelectNextTab = 13,
		
		SelectPreviousTab = 14,
		
		SelectTabNextRow = 15,
		
		SelectTabPreviousRow = 16,
		
		SelectActiveTab = 17,
		
		NavigateLeft = 18,
		
		NavigateRight = 19,
		
		NavigateUp = 20,
		
		NavigateDown = 21,
		
		NavigateToLastTab = 22,
		
		NavigateToFirstTab = 23,
		
		NavigatePageDown = 24,
		
		NavigatePageUp = 25,
		
		NavigateNextRow = 26,
		
		NavigatePreviousRow = 27,
		
		NavigateNextTab = 28,
		
		NavigatePreviousTab = 29,
		
		CloseActiveTab = 30,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum UltraTabControlEventGroup : int {
		
		AllEvents = 0,
		
		BeforeEvents = 1,
		
		AfterEvents = 2,
	}
	
	/// <summary>
	/// Ids 0 to 15 name sixteen events. NextEventId (16) equals their count, marks the first id
	/// past them, and is hidden from IntelliSense by EditorBrowsableState.Never.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum UltraTabControlEventId : int {
		
		MouseEnterElement = 0,
		
		MouseLeaveElement = 1,
		
		SelectedTabChanging = 2,
		
		SelectedTabChanged = 3,
		
		TabDataInitialized = 4,
		
		TabMoving = 5,
		
		TabMoved = 6,
		
		TabPageResized = 7,
		
		TabScrolling = 8,
		
		TabScrolled = 9,
		
		PerformingAction = 10,
		
		PerformedAction = 11,
		
		ActiveTabChanging = 12,
		
		ActiveTabChanged = 13,
		
		TabClosing = 14,
		
		TabClosed = 15,
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		NextEventId = 16,
	}
	
	/// <summary>
	/// Ids run from 1 to 78 without gaps.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum UltraTabControlPropertyId : int {
		
		AllowMoving = 1,
		
		AllowTabMoving = 2,
		
		Appearance = 3,
		
		Appearances = 4,
		
		DataMember = 5,
		
		DataSource = 6,
		
		Enabled = 7,
		
		ExcludedSharedControls = 8,
		
		HotTrack = 9,
		
		HotTrackAppearance = 10,
		
		Key = 11,
		
		ImageList = 12,
		
		ImageSize = 13,
		
		ImageTransparentColor = 14,
		
		MaxVisibleTabRows = 15,
		
		MultiRowSelectionStyle = 16,
		
		ScrollTrackExtent = 17,
		
		ScrollButtonTypes = 18,
		
		SelectedAppearance = 19,
		
		SelectedTabAppearance = 20,
		
		SharedControls = 21,
		
		ShowToolTips = 22,
		
		Style = 23,
		
		TabKeyMember = 24,
		
		TabLayoutStyle = 25,
		
		TabOrientation = 26,
		
		TabPadding = 27,
		
		TabPageMargins = 28,
		
		Tabs = 29,
		
		TabPageSize = 30,
		
		TabSize = 31,
		
		TabTextMember = 32,
		
		Text = 33,
		
		TextOrientation = 34,
		
		ToolTipText = 35,
		
		ToolTipTextMember = 36,
		
		UseMnemonics = 37,
		
		Visible = 38,
		
		SortDirection = 39,
		
		SortMember = 40,
		
		FixedWidth = 41,
		
		MaxTabWidth = 42,
		
		AutoSelect = 43,
		
		AutoSelectDelay = 44,
		
		ScrollButtons = 45,
		
		TabsPerRow = 46,
		
		InterRowSpacing = 47,
		
		InterTabSpacing = 48,
		
		ScaleImages = 49,
		
		ScrollButtonStyle = 50,
		
		ShowButtonSeparators = 51,
		
		TabButtonStyle = 52,
		
		NavigationStyle = 53,
		
		ActiveAppearance = 54,
		
		ActiveTabAppearance = 55,
		
		ScrollArrowStyle = 56,
		
		MinTabWidth = 57,
		
		ScrollButtonAppearance = 58,
		
		ScrollTrackAppearance = 59,
		
		TabHeaderAreaAppearance = 60,
		
		ClientAreaAppearance = 61,
		
		ViewStyle = 62,
		
		ShowPartialTabs = 63,
		
		ShowTabListButton = 64,
		
		TabListButtonAppearance = 65,
		
		SpaceAfterTabs = 66,
		
		SpaceBeforeTabs = 67,
		
		UseHotTracking = 68,
		
		AllowTabClosing = 69,
		
		TabCloseButtonAlignment = 70,
		
		CloseButtonAlignment = 71,
		
		CloseButtonLocation = 72,
		
		AllowClosing = 73,
		
		CloseButtonVisibility = 74,
		
		TabCloseButtonVisibility = 75,
		
		CloseButtonAppearance = 76,
		
		HotTrackCloseButtonAppearance = 77,
		
		PressedCloseButtonAppearance = 78,
	}
	
	/// <summary>
	/// Flags run from 1 to 1024. For example, a lone tab in a single row is
	/// FirstTab|LastTab|FirstTabRow|LastTabRow = 1+2+4+8 = 15, with IsMultiRow clear.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.FlagsAttribute()]
	public enum UltraTabControlStates : int {
		
		FirstTab = 1,
		
		LastTab = 2,
		
		FirstTabRow = 4,
		
		LastTabRow = 8,
		
		IsMultiRow = 16,
		
		TabControl = 32,
		
		TabStripControl = 64,
		
		TabOrientationVertiical = 128,
		
		TabsDisplayed = 256,
		
		ActiveTabIsSelected = 512,
		
		ActiveTabCanBeClosed = 1024,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum UltraTabControlStyle : int {
		
		Default = 0,
		
		PropertyPage = 1,
		
		PropertyPageSelected = 2,
		
		PropertyPageFlat = 3,
		
		PropertyPage2003 = 4,
		
		StateButtons = 5,
		
		VisualStudio = 6,
		
		Flat = 7,
		
		Wizard = 8,
		
		Excel = 9,
		
		NotePage = 10,
		
		NotePageFlat = 11,
		
		VisualStudio2005 = 12,
		
		Office2007Ribbon = 13,
	}
	
	/// <summary>
	/// Distinct from the grid's ViewStyle enum despite the shared name; inside this namespace the
	/// bare name means this one.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum ViewStyle : int {
		
		Default = 0,
		
		Office2003 = 1,
		
		VisualStudio2005 = 2,
		
		Standard = 3,
		
		Office2007 = 4,
	}
}
