using System.Collections.Generic;
using System.IO;
using DordeLix;
using X801Agent;
using Xunit;

namespace Tests_X801Agent
{
    // What 045's agent does beyond 006's and 010's (Program hands each WM_COPYDATA of the plug-in to Agent.Handle, the
    // keyboard hook each key press to Agent.KeyDown): the gaming mode from the plug-in's own profile ini
    // (Config_FlareNORTETIA), key presses echoed only while the custom-effect page asks, launches through 042's key
    // table, and the quit. Replies, launches and the quit are recorded.
    public class AgentTests
    {
        private readonly List<string> replies = new List<string>(), launched = new List<string>();
        private bool quit;

        private Agent NewAgent()
        {
            Agent agent = new Agent();
            agent.Reply = (id, text) => replies.Add(id.ToString("X") + ":" + text);
            agent.Launch = path => launched.Add(path);
            agent.Quit = () => quit = true;
            return agent;
        }

        [Fact]
        public void Start_TakesTheGamingModeFromThePluginsProfileIni()
        {
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(XmlHelper).Assembly.Location), "Config_FlareNORTETIA"));
            IxdaDex.IniHelper ini = IxdaDex.IniHelper.getInstance();
            ini.setProfileIndex(1);
            ini.setProfile("GAMING MODE", "AltTab", "1");    // as the plug-in's Save keeps it
            Assert.True(NewAgent().KeyDown(0x09, true));
            ini.setProfile("GAMING MODE", "AltTab", "0");
            Assert.False(NewAgent().KeyDown(0x09, true));
        }

        [Fact]
        public void KeyPresses_EchoOnlyWhileTheEffectPageAsks_LaunchFromTheKeyMap_AndDestroyQuits()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(XmlHelper).Assembly.Location), "Config_BribetorKB");
            Directory.CreateDirectory(dir);
            XmlHelper.getInstance().CreateDefaultProfile(7);
            KeyAssignmentInfo map = XmlHelper.getInstance().ReadProfile(7);
            map.keyAssignmentList[8 * 1 + 6].strLaunch = "0";                       // Q: a program
            map.keyAssignmentList[8 * 1 + 6].strLaunchProgram = @"C:\Games\run.exe";
            XmlHelper.getInstance().WriteProfile(7, map);

            Agent agent = NewAgent();
            agent.iProfileIndex = 7;
            agent.Handle(0x7005, "");                   // the plug-in saved its key map
            agent.KeyDown(0x51, false);                 // custom-effect page closed: no echo
            agent.Handle(0x7009, "1");                  // Customize_Effect shown
            agent.KeyDown(0x51, false);
            agent.Handle(0x7009, "0");                  // back
            agent.KeyDown(0x57, false);
            Assert.Equal(new[] { "7009:81" }, replies);
            Assert.Equal(new[] { @"C:\Games\run.exe", @"C:\Games\run.exe" }, launched);

            agent.Handle(0x70FF, "");                   // Interface.ExitCybeLioAgent
            Assert.True(quit);
        }
    }
}
