using System;

namespace ElteVex
{
    public class FwInfo
    {
        public String[] COMMAND_LINE = null;
        public String[] DISPLAY_NAME = null;
        public String[] VERSION = null;
    }
}
