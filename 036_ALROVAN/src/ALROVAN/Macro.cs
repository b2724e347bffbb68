/*
 * Plays back a macro file recorded for a mouse button by feeding its lines to VirtualKeys on a
 * background thread. ExecuteMacro finds the macro name in the current profile INI, loads the file
 * into m_strMacroData, reads the repeat setting from the last line and starts MacroThread.
 * MacroThread walks the lines in order, sending key or mouse events and sleeping on delay lines.
 * The loaded data, m_iMacroType and m_tdMacro are shared between the caller and the running
 * thread.
 */
using System;
using System.IO;
using System.Threading;
using System.Management;
using System.Windows;
using System.Windows.Controls;

namespace ALROVAN
{
    public class Macro
    {
        public static Macro getInstance()
        {
            if (m_instance == null)
                m_instance = new Macro();
            return m_instance;
        }
        static Macro m_instance = null;

        Thread m_tdMacro = null;
        string[] m_strMacroData = null;
        /// <summary>
        /// Read from the macro file's last line. A positive value is the number of full passes; 0
        /// or less repeats until a later ExecuteMacro aborts the thread.
        /// </summary>
        int m_iMacroType = 1;
        int KEY_DOWN = 1;
        int KEY_UP = 0;

        public Macro()
        {
            m_instance = this;
        }

        string ConvertMacroKeyNameToKeyTableName(string strMacroName)
        {
            if (strMacroName.Contains("KeyPad"))
                return strMacroName.Replace("KeyPad", "Num ");
            else if (strMacroName.Contains("NumLock"))
                return strMacroName.Replace("Num", "Num ");
            return strMacroName;
        }

        /// <summary>
        /// A line containing Press is a key down and one containing Release is a key up, tested in
        /// that order. Other lines, such as delays, give 2, which SendVirtualKey treats as no
        /// event.
        /// </summary>
        int GetKeyEvent(string strMacroData)
        {
            if (strMacroData.IndexOf("Press", 0) > -1)
                return KEY_DOWN;
            else if (strMacroData.IndexOf("Release", 0) > -1)
                return KEY_UP;
            return 2;
        }

        /// <summary>
        /// Takes the text after the last comma as the key code, so every line passed in must end in
        /// an integer or Convert.ToInt32 throws. Codes 301 to 307 go to SendMsKeyDown/Up with an
        /// entry from VIRTUAL_MOUSE_KEY_CODE; all other codes go to the keyboard calls. For
        /// example, a Press line ending in ",30" sends keyboard key down 30.
        /// </summary>
        void SendVirtualKey(string strMacroData)
        {
            int iKeyEvent = GetKeyEvent(strMacroData);
            int iLastIndex = strMacroData.LastIndexOf(',');
            string strKey = strMacroData.Substring(iLastIndex + 1, strMacroData.Length - iLastIndex - 1);
            int iKey = Convert.ToInt32(strKey);

            // The code-to-index mapping is not in order: 301 to 0, 302 to 1, 303 to 2, 307 to 3,
            // 306 to 4, 304 to 6 and 305 to 7. No branch uses index 5.
            if (iKey.Equals(301)) {
                if (iKeyEvent == KEY_DOWN)
                    VirtualKeys.getInstance().SendMsKeyDown((short)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[0]);
                else if (iKeyEvent == KEY_UP)
                    VirtualKeys.getInstance().SendMsKeyUp((short)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[0]);
            }
            else if (iKey.Equals(302)) {
                if (iKeyEvent == KEY_DOWN)
                    VirtualKeys.getInstance().SendMsKeyDown((short)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[1]);
                else if (iKeyEvent == KEY_UP)
                    VirtualKeys.getInstance().SendMsKeyUp((short)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[1]);
            }
            else if (iKey.Equals(307)) {
                if (iKeyEvent == KEY_DOWN)
                    VirtualKeys.getInstance().SendMsKeyDown((short)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[3]);
                else if (iKeyEvent == KEY_UP)
                    VirtualKeys.getInstance().SendMsKeyUp((short)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[3]);
            }
            else if (iKey.Equals(306)) {
                if (iKeyEvent == KEY_DOWN)
                    VirtualKeys.getInstance().SendMsKeyDown((short)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[4]);
                else if (iKeyEvent == KEY_UP)
                    VirtualKeys.getInstance().SendMsKeyUp((short)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[4]);
            }
            else if (iKey.Equals(304)) {
                if (iKeyEvent == KEY_DOWN)
                    VirtualKeys.getInstance().SendMsKeyDown((short)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[6]);
                else if (iKeyEvent == KEY_UP)
                    VirtualKeys.getInstance().SendMsKeyUp((short)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[6]);
            }
            else if (iKey.Equals(305)) {
                if (iKeyEvent == KEY_DOWN)
                    VirtualKeys.getInstance().SendMsKeyDown((short)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[7]);
                else if (iKeyEvent == KEY_UP)
                    VirtualKeys.getInstance().SendMsKeyUp((short)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[7]);
            }
            else if (iKey.Equals(303)) {
                if (iKeyEvent == KEY_DOWN)
                    VirtualKeys.getInstance().SendMsKeyDown((short)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[2]);
                else if (iKeyEvent == KEY_UP)
                    VirtualKeys.getInstance().SendMsKeyUp((short)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[2]);
            }

            //other key
            else {
                // Keyboard codes pass through unchanged; a code above 32767 wraps when cast to
                // short.
                if (iKeyEvent == KEY_DOWN)
                    VirtualKeys.getInstance().SendKbKeyDown((short)iKey);
                else if (iKeyEvent == KEY_UP)
                    VirtualKeys.getInstance().SendKbKeyUp((short)iKey);
            }
        }

        /// <summary>
        /// Each pass sends every line except the last, which holds the repeat setting. i counts
        /// finished passes, and the check at the top ends the thread once i reaches a positive
        /// m_iMacroType; a value of 3 gives three passes.
        /// </summary>
        void MacroThread(Object obj)
        {
            int index = (int)obj;
            int i = 0;
            while (true) {
                if (m_iMacroType > 0) {
                    if (m_iMacroType == i)
                        return;
                }

                for (int j = 0; j < m_strMacroData.Length - 1; j++) {
                    // Trim removes the space left where each carriage return was replaced, and the
                    // trimmed line is written back into the shared array.
                    m_strMacroData[j] = m_strMacroData[j].Trim();
                    SendVirtualKey(m_strMacroData[j]);
                    // Delay lines also went through SendVirtualKey, which sends nothing for them.
                    // Here the number after the first comma is the pause in milliseconds, so
                    // "Delay,50" pauses 50 ms.
                    if (m_strMacroData[j].IndexOf("Delay", 0) > -1) {
                        index = m_strMacroData[j].IndexOf(',', 0);
                        int delayTime = Convert.ToInt32(m_strMacroData[j].Substring(index + 1, m_strMacroData[j].Length - index - 1));
                        Thread.Sleep(delayTime);
                    }
                }
                i++;
                // Short pause between passes. It also runs after the final pass, before the exit
                // check at the top.
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Does nothing when the Macro folder under the user's Documents folder is missing. The
        /// macro name comes from section "Button &lt;index&gt;" of the current profile INI, so the
        /// profile index must already be set. A missing key gives "0", so 0.GMAC is read, and a
        /// missing file throws FileNotFoundException to the caller.
        /// </summary>
        public void ExecuteMacro(int index)
        {
            if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\ELVAVEL Armoury\\Common\\Macro"))
                return;

            string strMacroName = IniHelper.getInstance().getConfig("Button " + index.ToString(), "Macro Name");
            // Carriage returns become spaces, and outer whitespace is trimmed so a trailing
            // newline adds no empty entry. The text is then split on line feeds, one entry per
            // recorded line.
            string[] strMacroData = File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\ELVAVEL Armoury\\Common\\Macro\\" + strMacroName + ".GMAC").Replace('\r', ' ').Trim().Split('\n');
            // The last line must be a plain integer. Both shared fields are replaced only after
            // any earlier thread has stopped.
            int iMacroType = Convert.ToInt32(strMacroData[strMacroData.Length - 1].Trim());

            if (m_tdMacro != null) {
                // A previous thread that is still alive is aborted and joined. With a repeat
                // setting of 0, a second trigger works as a toggle and no new thread starts.
                if (m_tdMacro.IsAlive) {
                    try {
                        m_tdMacro.Abort();
                        m_tdMacro.Join();
                    }
                    catch (ThreadAbortException) { }
                    if (iMacroType == 0)
                        return;
                }
            }

            m_strMacroData = strMacroData;
            m_iMacroType = iMacroType;

            // Passes the button index as the thread argument. New threads are foreground threads
            // by default, so an endless macro keeps the process alive until it is aborted.
            m_tdMacro = new Thread(new ParameterizedThreadStart(MacroThread));
            m_tdMacro.Start(index);
        }
    }
}
