using System;
using System.Reflection;

namespace Macro
{
    // The other half of Macro: looks a macro key up in the key tables (name, code, virtual key, scan code).
    partial class Macro
    {
        // The mouse's code of a .GMAC virtual key (mouse buttons 301-307 included); 0 when no table holds it.
        internal static int GetKeyCode(int iVirtualKey)
        {
            foreach (FieldInfo field in typeof(Macro).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                string[] key = field.GetValue(null) as string[];
                if (key != null && key.Length > 2 && field.Name.StartsWith("B") && key[2] == iVirtualKey.ToString())
                    return Convert.ToInt32(key[1], 16);
            }
            return 0;
        }
    }
}
