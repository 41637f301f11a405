using System;

namespace Infragistics.Documents.RTF
{
	/// <summary>
	/// Receives what the RTF reader finds, in document order.
	/// </summary>
	public interface ICallback
	{
		void OnStart();
		void OnEnd();
		void OnChar(char ch);
		void OnKeyword(Keyword keyword);
		void OnImage(Infragistics.Documents.Graphics.Image image, int width, int height);
		void OnInfo(Info info);
	}
}
