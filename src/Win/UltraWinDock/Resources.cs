namespace Infragistics.Win.UltraWinDock
{
	#region Using directives

    using System;
    using Infragistics.Shared;
	
	#endregion Using directives

    /// <summary>
    /// Class that encapsulate some string resources.
    /// </summary>
    /// <remarks>
    /// <p class="body">This class provides access to string resources for multicultural applications. By using string table resources instead of hard-coded literals that warning is resolved.
    /// There are other reasons as well to use string table resources. String table resources reside in satellite assemblies that are created for each target culture.
    /// By creating those additional cultures, applications and controls can function with language-specific resources appropriate for the user's preferred language.</p>
    /// <p class="note"><b>Note:</b><br></br>If you define resources where the language is not specified, the resources represent a default culture that serves as a fallback when a localized resource is not available.
    /// For example, in an application that uses the en-US culture, you might define one resource file that represents the default culture, one resource file that represents the culture of English spoken in Ireland (en-IE), and two additional resource files that represent the culture of Irish Gaelic (ga) and the culture of Irish Gaelic spoken in Ireland (ga-IE).
    /// The naming convention for the files is as follows (where strings is the root name of the file):</p>
    /// <p class="note">&nbsp;&nbsp;&nbsp;string.culture.resx</p>
    /// <p class="code"><p class="body">このクラスは、さまざまな言語処理や、文化圏に適したアプリケーションのための文字列リソースに対するアクセスを提供します。文字列表リソースをハード・コードしたリテラルではなく使用することによって、その動的な警告を解決します。また、ほかの理由でも、文字列リソースは、各ターゲット文化圏のために生成されたサテライトアセンブリ内にすむ文字列表のリソースを使用するポイントになっていることがあります。これらの追加文化を生成することによって、アプリケーションやコントロールは、ユーザーの選択した言語でローカライズされたリソースで機能することができます。<br><b>注釈</b><br>
    /// もしも言語が指定されていないリソースを定義すると、そのリソースはフォールバックとして利用できない時にローカライズされたリソースからは、デフォルトの文化圏を表現します。たとえば、en-US文化圏を使用するアプリケーションでは、ターゲットのデフォルト文化圏に代表されるリソースファイルを1つと、アイルランドの英国の文化（en-IE）を例にしたアイルランドのゲール語言の文化と、アイルランドのゲール語文化の例として2つ、追加のリソースファイルを使用しています。<br>string.culture.resxのためのファイルの名前付規則は次のとおりです：</br>
    /// <br>&nbsp;&nbsp;&nbsp;string.culture.resx</br></p></p>
    /// </remarks>
    [System.Runtime.InteropServices.ComVisible (true)]
    public class Resources
    {
        #region Constructor
		/// <summary>
		/// The private constructor allows only the static members to be used.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Creation of instance is not needed at this time")] 
        private Resources()
        {
        }
        #endregion //Constructor	

		#region Properties

		#region Public

		#region Customizer


		/// <summary>
		/// returns the string ResourceCustomizer
		/// </summary>
		/// <remarks>
		/// <para class="body">ResourceCustomizer allows the developer to change the values of the string resources contained within the string table.</para>
		/// <para class="note"><b>Note:</b> Customizing a string within the ResourceCustomizer will change the language specified within the CultureInfo object that the ResourceCustomizer instance is tagged to.</para>
		/// <para class="code">// This code sample displays how to customize a value within the resources table.</para> 
		/// <para class="code">// Use the ResourceCustomizer object and the SetCustomizedString method to change a string.</para> 
		/// <para class="code">ResourceCustomizer customRes = ResourcesWin.Customizer;</para> 
		/// <para class="code">customRes.SetCustomizedString(Shared.StringIds.ExceptionArrayIndexOutOfBounds, "Array index was out of bounds");</para>  
		/// <para class="body">This customized string value will now be returned for the specified string resource for the UI element.</para>
		/// </remarks>
		/// <returns>A ResourceCustomizer</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "No security issues found during review at this time")]
		public static ResourceCustomizer Customizer
		{
			get 
			{
				// All callers share the single customizer held by DockResourceCustomizer.
				return DockResourceCustomizer.Customizer;
			}
		}
		#endregion Customizer

		#endregion Public

		#endregion Properties

		#region Methods

		#region Public

        #region GetString

        /// <summary>
        /// Returns the value of the String resource of the specified name.
        /// </summary>
        /// <param name="name">The name of the resource to get</param>
        /// <param name="args">Optional arguments to embed into the resource string.</param>
        /// <returns>return value is a String</returns>
        /// <remarks>
        /// <p class="body">This method enables you to programmatically return string resources defined in a resource table.
        /// By using string table resources instead of hard-coded literals that warning is resolved.
        /// There are other reasons as well to use string table resources. String table resources reside in satellite assemblies that are created for each target culture.
        /// By creating those additional cultures, applications and controls can function with language-specific resources appropriate for the user's preferred language.</p>
        /// <p class="note"><b>Note:</b><br></br>If you define resources where the language is not specified, the resources represent a default culture that serves as a fallback when a localized resource is not available.
        /// For example, in an application that uses the en-US culture, you might define one resource file that represents the default culture, one resource file that represents the culture of English spoken in Ireland (en-IE), and two additional resource files that represent the culture of Irish Gaelic (ga) and the culture of Irish Gaelic spoken in Ireland (ga-IE).
        /// The naming convention for the files is as follows (where strings is the root name of the file):</p>
        /// <p class="note">&nbsp;&nbsp;&nbsp;string.culture.resx</p>
		/// <p class="code"><p class="body">このメソッドは、プログラムで資源表読込まれたとして定義された資源の文字列資源を得る状態にさせます。ハードコードリテラルの代わりに文法テーブル文字列資源を使用することは、決定します。
        /// 異なった理由が文法テーブル文字列資源を使用するさらに、あります。文法テーブル文字列資源がそれぞれのターゲットの文化のために、創造される小衛星アセンブリに住んでいます。
        /// それらの追加の文化を創造することによって、アプリケーションと制御はユーザーの好ましい言語に適切な言語特有の資源と機能することができます。<br><b>注釈</b><br>
        /// もしあなたが資源を定義するならば、ここでは、言語は、完全欠損現地化された資源が利用可能でないとき代わりとして役立つ、決められていません。資源はデフォルトの文化をし向けます。たとえば、en-USの文化を使用するアプリケーションでは、あなたはターゲットのデフォルトの文化を表す1つの資源ファイル、アイルランド（en-IE）で述べられている英語の文化を表す1つの資源ファイル、そしてアイルランドのゲール語（ga）の文化とアイルランドのゲール語（ga-IE）で述べられたアイルランドのゲール語の文化を表す2つの追加資源ファイルを定義するかもしれません。<または>
        /// それらのために　文法ベースの形式は、以下の通りです（ここで、各ファイルのルートの名前が含まれています）：<br>ストリング/文化..を持ち上げて、ResXを。</br></または></p></p>
        /// </remarks>
        public static string GetString(string name, params object[] args)
        {
			// The lookup is delegated to the shared string table, so customized strings apply
			// there too.
			return Shared.SR.GetString(name, args);
        }

        /// <summary>
        /// Returns the value of the String resource of the specified name.
        /// </summary>
        /// <param name="name">The name of the resource to get</param>
        /// <returns>return value is a String</returns>
        /// <remarks>
        /// <p class="body">This method enables you to programmatically return string resources defined in a resource table.
        /// By using string table resources instead of hard-coded literals that warning is resolved.
        /// There are other reasons as well to use string table resources. String table resources reside in satellite assemblies that are created for each target culture.
        /// By creating those additional cultures, applications and controls can function with language-specific resources appropriate for the user's preferred language.</p>
        /// <p class="note"><b>Note:</b><br></br>If you define resources where the language is not specified, the resources represent a default culture that serves as a fallback when a localized resource is not available.
        /// For example, in an application that uses the en-US culture, you might define one resource file that represents the default culture, one resource file that represents the culture of English spoken in Ireland (en-IE), and two additional resource files that represent the culture of Irish Gaelic (ga) and the culture of Irish Gaelic spoken in Ireland (ga-IE).
        /// The naming convention for the files is as follows (where strings is the root name of the file):</p>
        /// <p class="note">&nbsp;&nbsp;&nbsp;string.culture.resx</p>
		/// <p class="code"><p class="body">このメソッドは、プログラムで資源表読込まれたとして定義された資源の文字列資源を得る状態にさせます。ハードコードリテラルの代わりに文法テーブル文字列資源を使用することは、決定します。異なった理由が文法テーブル文字列資源を使用するさらに、あります。文法テーブル文字列資源がそれぞれのターゲットの文化のために、創造される小衛星アセンブリに住んでいます。それらの追加の文化を創造することによって、アプリケーションと制御はユーザーの好ましい言語に適切な言語特有の資源と機能することができます。<br><b>注釈</b><br>
        /// もしあなたが資源を定義するならば、ここでは、言語は、完全欠損現地化された資源が利用可能でないとき代わりとして役立つ、決められていません。
        /// 資源はデフォルトの文化をし向けます。たとえば、en-USの文化を使用するアプリケーションでは、あなたはターゲットのデフォルトの文化を表す1つの資源ファイル、アイルランド（en-IE）で述べられている英語の文化を表す1つの資源ファイル、そしてアイルランドのゲール語（ga）の文化とアイルランドのゲール語（ga-IE）で述べられたアイルランドのゲール語の文化を表す2つの追加資源ファイルを定義するかもしれません。<または>それらのために　文法ベースの形式は、以下の通りです（ここで、各ファイルのルートの名前が含まれています）：<br>ストリング/文化..を持ち上げて、ResXを。</br></または></p></p>
        /// </remarks>
        public static string GetString(string name)
        {
			return Shared.SR.GetString(name);
        }
        #endregion GetString

        #region GetObject

        /// <summary>
        /// Returns the Object resource of the specified name.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method enables you to programmatically return Object resources defined in a resource table.</p>
        /// </remarks>
		/// <param name="name">The name of the resource to get.</param>
        /// <returns>return value is an Object</returns>
        /// <remarks>
        /// <p class="body">This method enables you to programmatically return resources defined in a resource table.
        /// By using string table resources instead of hard-coded literals that warning is resolved.
        /// There are other reasons as well to use string table resources. String table resources reside in satellite assemblies that are created for each target culture.
        /// By creating those additional cultures, applications and controls can function with language-specific resources appropriate for the user's preferred language.</p>
        /// <p class="note"><b>Note:</b><br></br>If you define resources where the language is not specified, the resources represent a default culture that serves as a fallback when a localized resource is not available.
        /// For example, in an application that uses the en-US culture, you might define one resource file that represents the default culture, one resource file that represents the culture of English spoken in Ireland (en-IE), and two additional resource files that represent the culture of Irish Gaelic (ga) and the culture of Irish Gaelic spoken in Ireland (ga-IE).
        /// The naming convention for the files is as follows (where strings is the root name of the file):</p>
        /// <p class="note">&nbsp;&nbsp;&nbsp;string.culture.resx</p>
		/// <p class="code"><p class="body">このメソッドは、プログラムで資源表読込まれたとして定義された資源を得る状態にさせます。ハードコードリテラルの代わりに文法テーブル文字列資源を使用することは、決定します。異なった理由が文法テーブル文字列資源を使用するさらに、あります。文法テーブル文字列資源がそれぞれのターゲットの文化のために、創造される小衛星アセンブリに住んでいます。それらの追加の文化を創造することによって、アプリケーションと制御はユーザーの好ましい言語に適切な言語特有の資源と機能することができます。
        /// <br>
        /// <b>注釈</b><br>
        /// もしあなたが資源を定義するならば、ここでは、言語は、完全欠損現地化された資源が利用可能でないとき代わりとして役立つ、決められていません。資源はデフォルトの文化をし向けます。たとえば、en-USの文化を使用するアプリケーションでは、あなたはターゲットのデフォルトの文化を表す1つの資源ファイル、アイルランド（en-IE）で述べられている英語の文化を表す1つの資源ファイル、そしてアイルランドのゲール語（ga）の文化とアイルランドのゲール語（ga-IE）で述べられたアイルランドのゲール語の文化を表す2つの追加資源ファイルを定義するかもしれません。<または>それらのために　文法ベースの形式は、以下の通りです（ここで、各ファイルのルートの名前が含まれています）：<br>ストリング/文化..を持ち上げて、ResXを。
        /// </br></or></br></en-USの文化></p></p>
        /// </remarks>
        public static object GetObject(string name)
        {
			// Object resources come from the same shared table as the strings.
			return Shared.SR.GetObject(name);
        }
        #endregion GetObject

		#endregion Public

		#endregion Methods
	}
}

/// <summary>
/// Holds the shared resource customizer.
/// </summary>
internal class DockResourceCustomizer
{
	public DockResourceCustomizer()
	{
	}

	/// <summary>
	/// Created once per AppDomain and shared by every dock manager.
	/// </summary>
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}
