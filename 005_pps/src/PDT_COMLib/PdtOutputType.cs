using System;

namespace PDT_COMLib
{
	/// <summary>
	/// Output types of a diagram, passed as int to IOutput.SetOutputType.
	/// </summary>
	public enum PdtOutputType
	{
		PDT_BITMAP = 0
	}
}
