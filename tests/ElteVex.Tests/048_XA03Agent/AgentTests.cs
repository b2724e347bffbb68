using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using XA03Agent;
using Xunit;

namespace Tests_XA03Agent
{
    // The agent's message handling (Program hands each WM_COPYDATA of the plug-in to Agent.Handle; the keyboard
    // hook hands each key press to Agent.KeyDown). Replies, launches and fan steps are recorded.
    public class AgentTests
    {
        private readonly List<string> replies = new List<string>(), launched = new List<string>();
        private readonly List<bool> fan = new List<bool>();

        private Agent NewAgent()
        {
            Agent agent = new Agent();
            agent.Reply = (id, text) => replies.Add(id.ToString("X") + ":" + text);
            agent.Launch = path => launched.Add(path);
            agent.Fan = bUp => fan.Add(bUp);
            return agent;
        }

        [Fact]
        public void GamingMode_SwallowsBlockedKeysAndStepsTheFanOnChange()
        {
            Agent agent = NewAgent();
            agent.Handle(0x7002, "1");                  // Alt+F4 on
            agent.Handle(0x7003, "1");                  // Win on
            Assert.True(agent.KeyDown(0x73, true));     // Alt+F4
            Assert.False(agent.KeyDown(0x73, false));   // F4 alone
            Assert.False(agent.KeyDown(0x09, true));    // Alt+Tab not blocked
            Assert.True(agent.KeyDown(0x5C, false));    // R-Win
            agent.Handle(0x7003, "0");
            Assert.False(agent.KeyDown(0x5C, false));

            agent.Handle(0x7004, "1");
            agent.Handle(0x7004, "1");                  // already on: no second step
            agent.Handle(0x7004, "0");
            agent.Handle(0x7004, "0");
            Assert.Equal(new[] { true, false }, fan);
        }

        [Fact]
        public void KeyboardNameAndKeyClicks_ReplyToThePlugin()
        {
            Agent agent = NewAgent();
            agent.Handle(0x7006, "");
            agent.KeyDown(0x51, false);                 // echo off: no reply
            agent.Handle(0x7009, "1");
            agent.KeyDown(0x51, false);
            agent.Handle(0x7009, "0");
            agent.KeyDown(0x51, false);
            Assert.Equal(new[] { "7008:XA03", "7009:81" }, replies);
        }

        // Launches from a profile the plug-in saved: Tests_XA03.ProtocolTests.Save_TheAgentLaunchesWhatTheSaveWrote.
        [Fact]
        public void DefaultProfile_WrittenWhenMissing_LaunchesNothing()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(Agent).Assembly.Location), "Config_XA03");
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Agent agent = NewAgent();                   // writes the default profile1.ini when it is missing
            Assert.True(File.Exists(Path.Combine(dir, "profile1.ini")));
            agent.KeyDown(0x51, false);
            Assert.Empty(launched);
        }

        [Fact]
        public void CopyData_DataPointerAtNativeOffset()
        {
            // WM_COPYDATA both ways (also in the agents that link NativeMethods): lpData after dwData and cbData
            Assert.Equal(2 * IntPtr.Size, Marshal.OffsetOf(typeof(Agent).Assembly.GetType("XA03Agent.NativeMethods+COPYDATASTRUCT"), "lpData").ToInt32());
        }

        [Fact]
        public void Destroy_EndsTheAgent()
        {
            Agent agent = NewAgent();
            bool bQuit = false;
            agent.Quit += () => bQuit = true;
            agent.Handle(0x70FF, "");
            Assert.True(bQuit);
        }

        // A profile whose link file was never saved (no profile writes a link99.txt) has no link.
        [Fact]
        public void Link_NeverSaved_ReadsEmpty()
        {
            Type type = typeof(Agent).Assembly.GetType("XA03Agent.IniHelper");
            object ini = Activator.CreateInstance(type);
            type.GetMethod("setProfileIndex").Invoke(ini, new object[] { 99 });
            Assert.Equal(string.Empty, type.GetMethod("getProfile").Invoke(ini, new object[] { "Profile", "Link" }));
        }
    }
}
