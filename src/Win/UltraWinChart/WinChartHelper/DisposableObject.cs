using System;
using System.Reflection;

namespace Infragistics.Win.UltraWinChart.WinChartHelper
{
	/// <summary>
	/// Checks on the types the chart's licence attributes are built for.
	/// </summary>
	internal static class DisposableObject
	{
		/// <summary>
		/// Whether the type's assembly carries the same public key token as this assembly.
		/// </summary>
		internal static bool HasSamePublicKey(Type type)
		{
			byte[] ours = typeof(DisposableObject).Assembly.GetName().GetPublicKeyToken() ?? new byte[0];
			byte[] theirs = type.Assembly.GetName().GetPublicKeyToken() ?? new byte[0];
			if (ours.Length != theirs.Length)
				return false;
			for (int i = 0; i < ours.Length; i++)
				if (ours[i] != theirs[i])
					return false;
			return true;
		}
	}
}
