using System.Collections.Generic;
using System.IO;
using CybeLioAgent;
using DordeLix;
using Xunit;

namespace Tests_CybeLioAgent
{
    // The agent's message handling (Program hands each WM_COPYDATA of the 008 plug-in to Agent.Handle, the keyboard
    // hook each key press to Agent.KeyDown), over the files it shares with the plug-in: the profile ini of
    // Config_BribetorKB and the key map the plug-in saves through XmlHelper. Replies, launches and fan steps are recorded.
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
        public void Start_WritesTheDefaultProfileBesideIt_AndTakesTheSavedGamingMode()
        {
            string ini = Path.Combine(Path.GetDirectoryName(typeof(Agent).Assembly.Location), "Config_BribetorKB", "profile1.ini");
            if (File.Exists(ini))
                File.Delete(ini);
            Assert.False(NewAgent().KeyDown(0x73, true));
            Assert.Equal("-1", IniHelper.getInstance().getProfile("KeyAssignment-15,7", "Launch"));

            IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "1");   // as the plug-in's Save keeps it
            Assert.True(NewAgent().KeyDown(0x73, true));
            IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "0");
        }

        [Fact]
        public void GamingMode_SwallowsTheBlockedKeys_AndStepsTheFanOnChange()
        {
            Agent agent = NewAgent();
            agent.Handle(0x7001, "1");                  // Alt+Tab
            agent.Handle(0x7003, "1");                  // Windows keys
            Assert.True(agent.KeyDown(0x09, true));
            Assert.False(agent.KeyDown(0x09, false));   // Tab alone
            Assert.True(agent.KeyDown(0x5B, false));
            agent.Handle(0x7001, "0");
            Assert.False(agent.KeyDown(0x09, true));

            agent.Handle(0x7004, "1");
            agent.Handle(0x7004, "1");                  // already on: no second step
            agent.Handle(0x7004, "0");
            Assert.Equal(new[] { true, false }, fan);
        }

        [Fact]
        public void KeyPresses_GoToThePlugin_AndLaunchFromTheSavedKeyMap()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(XmlHelper).Assembly.Location), "Config_BribetorKB");
            Directory.CreateDirectory(dir);
            File.Delete(Path.Combine(dir, "profile6.xml"));
            Agent agent = NewAgent();
            agent.iProfileIndex = 6;
            agent.Handle(0x7005, "");                   // no key map saved for the profile yet
            agent.KeyDown(0x51, false);
            Assert.Empty(launched);

            XmlHelper.getInstance().CreateDefaultProfile(6);
            KeyAssignmentInfo map = XmlHelper.getInstance().ReadProfile(6);
            map.keyAssignmentList[8 * 1 + 6].strLaunch = "0";                       // Q: a program
            map.keyAssignmentList[8 * 1 + 6].strLaunchProgram = @"C:\Games\run.exe";
            map.keyAssignmentList[8 * 1 + 7].strLaunch = "1";                       // W: a website
            map.keyAssignmentList[8 * 1 + 7].strLaunchWebsite = "http://localhost/";
            map.keyAssignmentList[8 * 2 + 6].strLaunchProgram = @"C:\old.exe";      // A: no launch
            XmlHelper.getInstance().WriteProfile(6, map);
            agent.Handle(0x7005, "");                   // the plug-in saved (CMD_SETTING_DONE)
            agent.KeyDown(0x51, false);
            agent.KeyDown(0x57, false);
            agent.KeyDown(0x41, false);
            Assert.Equal(new[] { @"C:\Games\run.exe", "http://localhost/" }, launched);
            Assert.Equal(new[] { "7009:81", "7009:81", "7009:87", "7009:65" }, replies);
        }

        // A profile whose link file was never saved (no profile writes a link99.txt) has no link.
        [Fact]
        public void Link_NeverSaved_ReadsEmpty()
        {
            IniHelper ini = new IniHelper();
            ini.setProfileIndex(99);
            Assert.Equal(string.Empty, ini.getProfile("Profile", "Link"));
        }
    }
}
