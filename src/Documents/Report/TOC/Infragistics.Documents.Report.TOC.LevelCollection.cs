/*
 * Plain ordered list of table-of-contents levels, appended to by AddLevel.
 */
using System.Collections.Generic;
namespace Infragistics.Documents.Report.TOC {
internal class LevelCollection : List<Level> {

#region Constructor

public LevelCollection() {
}
#endregion Constructor
}
}
