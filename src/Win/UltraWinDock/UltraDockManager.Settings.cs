namespace Infragistics.Win.UltraWinDock
{
	using System.IO;

	public partial class UltraDockManager
	{
		#region SaveComponentSettings

		/// <summary>
		/// Saves the layout into the application settings under <see cref="SettingsKey"/>, in the
		/// <see cref="SaveSettingsFormat"/> that <see cref="LoadComponentSettings"/> reads first.
		/// Nothing is saved in design mode or for an unknown format.
		/// </summary>
		public void SaveComponentSettings()
		{
			if (this.DesignMode)
				return;

			switch (this.saveSettingsFormat)
			{
				case SaveSettingsFormat.Binary:
					using (MemoryStream ms = new MemoryStream())
					{
						this.SaveAsBinary(ms);
						this.Settings.BinaryData = ms.ToArray();
					}
					break;

				case SaveSettingsFormat.Xml:
					using (MemoryStream ms = new MemoryStream())
					{
						this.SaveAsXML(ms);
						ms.Position = 0;
						using (StreamReader reader = new StreamReader(ms))
							this.Settings.XmlData = reader.ReadToEnd();
					}
					break;

				default:
					return;
			}

			this.Settings.Save();
		}

		#endregion //SaveComponentSettings
	}
}
