/*
 * Entry point of the agent: one instance, a hidden message window of the class and title that the plug-in's
 * SendDataToAgent (045) looks up, and a low-level keyboard hook; Agent handles each WM_COPYDATA message.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ElteVex;
using XA03Agent;

namespace X801Agent
{
    static class Program
    {
        public const string AGENT_CLASS = "X801AgentClass";
        public const string AGENT_NAME = "X801AgentName";

        [STAThread]
        static void Main()
        {
            if (NativeMethods.FindWindow(AGENT_CLASS, AGENT_NAME) != IntPtr.Zero)
                return;

            Agent agent = new Agent();
            MessageReceiver receiver = new MessageReceiver(AGENT_CLASS, AGENT_NAME);
            receiver.WndProc += (sender, e) =>
            {
                if (e.Message == NativeMethods.WM_COPYDATA)
                {
                    NativeMethods.COPYDATASTRUCT cds = (NativeMethods.COPYDATASTRUCT)Marshal.PtrToStructure(e.lParam, typeof(NativeMethods.COPYDATASTRUCT));
                    agent.Handle(cds.dwData.ToInt32(), Marshal.PtrToStringUni(cds.lpData));
                }
            };

            KeyboardHook hook = new KeyboardHook(agent);
            Application.Run();
            hook.Dispose();
            receiver.Close();
        }
    }
}
