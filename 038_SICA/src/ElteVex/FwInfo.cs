using System;

namespace ElteVex
{
	/// <summary>
    /// Fw Version and Path
    /// </summary>
    public class FwInfo
    {
		public string[] COMMAND_LINE = null;
		
		public string[] DISPLAY_NAME = null;

		public string[] VERSION = null;
    }
}
