/*
 * Holds a reusable set of caption formatting values and copies them onto a caption through Apply.
 * Alignment and borders are created up front and refuse null, while margins, paddings and
 * background are created only when their getters are first read.
 */
using System;
using System.Runtime.InteropServices;
namespace Infragistics.Documents.Report.Tree {
[ComVisible(true)]
public class TreeCaptionPattern {
#region Member Variables

private Layout _layout;
private ContentAlignment _alignment;
private Borders _borders;
private Margins _margins;
private Paddings _paddings;
private Background _background;

#endregion Member Variables
#region Constructor

public TreeCaptionPattern() {
	this._layout = Layout.Vertical;
	this._alignment = new ContentAlignment();
	this._borders = new Borders();
}
#endregion Constructor
#region Properties

public ContentAlignment Alignment {
	get { return this._alignment; }
	set {
		if(value == null) {
			throw new ArgumentNullException();
		}
		this._alignment = value;
	}
}
public Background Background {
	get {
		// Created on the first read, so reading the property is enough to give Apply a value to
		// copy.
		if(this._background == null) {
			this._background = new Background();
		}
		return this._background;
	}
	set { this._background = value; }
}
public Borders Borders {
	get { return this._borders; }
	set {
		if(value == null) {
			throw new ArgumentNullException();
		}
		this._borders = value;
	}
}
public Layout Layout {
	get { return this._layout; }
	set { this._layout = value; }
}
public Paddings Paddings {
	get {
		if(this._paddings == null) {
			this._paddings = new Paddings();
		}
		return this._paddings;
	}
	set { this._paddings = value; }
}
public Margins Margins {
	get {
		if(this._margins == null) {
			this._margins = new Margins();
		}
		return this._margins;
	}
	set { this._margins = value; }
}
#endregion Properties
#region Methods

public void Apply(
ICaption caption) {
	// Apply reads the fields directly, so margins, paddings or background that were never read or
	// set reach the caption as null.
	if(caption == null) {
		throw new ArgumentNullException("caption");
	}
	caption.Layout = this._layout;
	caption.Alignment = this._alignment;
	caption.Borders = this._borders;
	caption.Margins = this._margins;
	caption.Paddings = this._paddings;
	caption.Background = this._background;
}
#endregion Methods
}
}
