using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007.XLSX;

namespace Infragistics.Excel.Serialization.Excel2007
{
	internal class BorderStyleInfo
	{
		private ColorInfo colorInfo;
		private CellBorderLineStyle style;

		#region API

		/// <summary>
		/// Gets or sets the information about the border color.
		/// </summary>
		public ColorInfo ColorInfo
		{
			// Created on first read, so this getter never returns null. The field itself can still
			// be null, and HasSameData reads the field.
			get
			{
				if (this.colorInfo == null)
					this.colorInfo = new ColorInfo();

				return this.colorInfo;
			}
			set
			{
				this.colorInfo = value;
			}
		}

		/// <summary>
		/// Gets or sets the type of border for the edge.
		/// </summary>
		public CellBorderLineStyle BorderStyle
		{
			get
			{
				return style;
			}
			set
			{
				this.style = value;
			}
		}

		#endregion
		
		/// <summary>
		/// Two nulls count as equal, and one null against an instance counts as different. A null
		/// colour matches a default one, because ColorInfo.HasSameData treats them alike.
		/// </summary>
		internal static bool HasSameData(BorderStyleInfo border1, BorderStyleInfo border2)
		{
			if (object.ReferenceEquals(border1, null) && object.ReferenceEquals(border2, null))
				return true;

			if (object.ReferenceEquals(border1, null) || object.ReferenceEquals(border2, null))
				return false;

			if (border1.style != border2.style)
				return false;

			return ColorInfo.HasSameData(border1.colorInfo, border2.colorInfo);
		}
	}
}
