using System;
using System.Runtime.InteropServices;

namespace PDT_COMLib
{
	/// <summary>
	/// COM interface extending IOutput2 and IOutput with SetLanguage.
	/// </summary>
	[ComImport, Guid("805AB910-083B-49F7-8923-400BF41C56EB")]
	public interface IOutput3 : IOutput2, IOutput
	{
		/// <summary>
		/// Sets the language.
		/// </summary>
		/// <param name="aLanguage">The language.</param>
		[DispId(1610743816)]
		int SetLanguage([In, MarshalAs(UnmanagedType.BStr)] string aLanguage);

	}
}
