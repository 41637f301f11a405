// Stand-ins for design-time base types of the absent control framework's shared library,
// whose host, the Visual Studio designer, is absent here.
using System;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>Names a property-page tab of a designer and the type of the page control it shows.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public abstract class UltraPropertyPageAttribute : Attribute
	{
		private readonly string tabCaption;

		protected UltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType)
		{
			this.tabCaption = tabCaption;
		}

		protected UltraPropertyPageAttribute(string tabCaption, string ultraPropControlType)
		{
			this.tabCaption = tabCaption;
		}

		/// <summary>The caption of the tab.</summary>
		public virtual string TabCaption { get { return this.tabCaption; } }
	}
}

namespace Infragistics.Shared.Serialization
{
	/// <summary>What a designer serializes of an object; handed to <see cref="ICodeDomSerializable"/>.</summary>
	public class CodeDomSerializationInfo
	{
	}
}
