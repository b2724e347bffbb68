using System.Collections.Generic;
using System.IO;
using DordeLix;
using XA02Agent;
using Xunit;

namespace Tests_XA02Agent
{
    // The agent's message handling (Program hands each WM_COPYDATA of the 046 plug-in to Agent.Handle, the keyboard
    // hook each key press to Agent.KeyDown), over the files it shares with the plug-in: the profile ini of Config_XA02
    // and the key map the plug-in saves through XmlHelper. Launches are recorded.
    public class AgentTests
    {
        private readonly List<string> launched = new List<string>();

        private Agent NewAgent()
        {
            Agent agent = new Agent();
            agent.Launch = path => launched.Add(path);
            return agent;
        }

        [Fact]
        public void Start_WritesTheDefaultProfile_AndTakesTheSavedGamingMode()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(Agent).Assembly.Location), "Config_XA02");
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Assert.False(NewAgent().KeyDown(0x73, true));
            Assert.Equal("255", IniHelper.getInstance().getProfile("Lighting", "ColorR"));

            IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "1");   // as the plug-in's Save keeps it
            Assert.True(NewAgent().KeyDown(0x73, true));
        }

        [Fact]
        public void GamingMode_SwallowsTheBlockedKeys()
        {
            Agent agent = NewAgent();
            agent.Handle(0x7001, "1");                  // Alt+Tab
            agent.Handle(0x7003, "1");                  // Windows keys
            Assert.True(agent.KeyDown(0x09, true));
            Assert.False(agent.KeyDown(0x09, false));   // Tab alone
            Assert.True(agent.KeyDown(0x5B, false));
            agent.Handle(0x7001, "0");
            Assert.False(agent.KeyDown(0x09, true));
        }

        [Fact]
        public void Launches_FromTheKeyMapThePluginSaved()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(XmlHelper).Assembly.Location), "Config_BribetorKB");
            Directory.CreateDirectory(dir);
            File.Delete(Path.Combine(dir, "profile5.xml"));
            Agent agent = NewAgent();
            agent.Handle(0x7005, "5");                  // no key map saved for profile 5 yet
            agent.KeyDown(0x51, false);
            Assert.Empty(launched);

            XmlHelper.getInstance().CreateDefaultProfile(5);
            KeyAssignmentInfo map = XmlHelper.getInstance().ReadProfile(5);
            map.keyAssignmentList[8 * 1 + 6].strLaunch = "0";                       // Q: a program
            map.keyAssignmentList[8 * 1 + 6].strLaunchProgram = @"C:\Games\run.exe";
            map.keyAssignmentList[8 * 1 + 7].strLaunch = "1";                       // W: a website
            map.keyAssignmentList[8 * 1 + 7].strLaunchWebsite = "http://localhost/";
            map.keyAssignmentList[8 * 2 + 6].strLaunchProgram = @"C:\old.exe";      // A: no launch
            XmlHelper.getInstance().WriteProfile(5, map);
            agent.Handle(0x7005, "");                   // the plug-in saved: the same profile again
            agent.KeyDown(0x51, false);
            agent.KeyDown(0x57, false);
            agent.KeyDown(0x41, false);
            Assert.Equal(new[] { @"C:\Games\run.exe", "http://localhost/" }, launched);
        }

        // A profile whose link file was never saved (no profile writes a link99.txt) has no link.
        [Fact]
        public void Link_NeverSaved_ReadsEmpty()
        {
            IniHelper ini = new IniHelper(Path.GetDirectoryName(typeof(Agent).Assembly.Location));
            ini.setProfileIndex(99);
            Assert.Equal(string.Empty, ini.getProfile("Profile", "Link"));
        }
    }
}
