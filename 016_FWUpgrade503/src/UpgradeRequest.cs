namespace FW_Upgrade_503
{
    // What the tool's command line asks: the plug-ins start their updaters with "-s" (silent: no window, the exit code
    // is the answer). NO_UPDATE is the exit code of a run that updated nothing (032 ends a failed update with 1111).
    public class UpgradeRequest
    {
        public const int NO_UPDATE = 1111;
        public bool bSilent = false;

        public UpgradeRequest(string[] args)
        {
            if (args == null)
                return;
            foreach (string arg in args)
            {
                if (arg.Trim().ToLower() == "-s")
                    bSilent = true;
            }
        }
    }
}
