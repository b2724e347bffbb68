using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DordeLix;
using FlareNORTETIAAgent;
using Xunit;

namespace Tests_FlareNORTETIAAgent
{
    public class AgentTests
    {
        private static Agent NewAgent(List<string> replies, List<string> launched)
        {
            Agent agent = new Agent();
            agent.Reply = (id, text) => replies.Add(id.ToString("X") + ":" + text);
            agent.Launch = path => launched.Add(path);
            return agent;
        }

        [Fact]
        public void GamingModeMessages_SwallowOnlyTheBlockedKeys()
        {
            Agent agent = NewAgent(new List<string>(), new List<string>());
            agent.Handle(0x7001, "1");                  // Alt+Tab on
            agent.Handle(0x7003, "1");                  // Win on
            Assert.True(agent.KeyDown(0x09, true));     // Alt+Tab
            Assert.False(agent.KeyDown(0x09, false));   // Tab alone
            Assert.False(agent.KeyDown(0x73, true));    // Alt+F4 not blocked
            Assert.True(agent.KeyDown(0x5B, false));    // L-Win
            agent.Handle(0x7001, "0");
            Assert.False(agent.KeyDown(0x09, true));
        }

        [Fact]
        public void KeyboardNameRequestAndKeyCheck_ReplyToThePlugin()
        {
            List<string> replies = new List<string>();
            Agent agent = NewAgent(replies, new List<string>());
            agent.Handle(0x7006, "");
            agent.KeyDown(81, false);                   // echo off: no reply
            agent.Handle(0x7009, "1");
            agent.KeyDown(81, false);
            Assert.Equal(new[] { "7008:FlareNORTETIA", "7009:81" }, replies);
        }

        [Fact]
        public void UpdateLaunchInfo_ReadsTheKeyMapThePluginSaved_OfItsProfile()
        {
            File.Delete(Path.Combine(Path.GetDirectoryName(typeof(Agent).Assembly.Location), "Config_BribetorKB", "profile4.xml"));
            List<string> launched = new List<string>();
            Agent agent = NewAgent(new List<string>(), launched);
            agent.Handle(0x7005, "4");                  // no key map saved for the profile yet
            agent.KeyDown(81, false);
            Assert.Empty(launched);

            // 007's first run and key save (MainPage, Customize.SaveThread): the profile's XML, then 0x7005 with its index.
            XmlHelper.getInstance().CreateDefaultProfile(4);
            KeyAssignmentInfo map = XmlHelper.getInstance().ReadProfile(4);
            map.keyAssignmentList[8 * 1 + 6].strLaunch = "0";
            map.keyAssignmentList[8 * 1 + 6].strLaunchProgram = "C:\\Tools\\game.exe";
            map.keyAssignmentList[8 * 1 + 7].strLaunch = "1";
            map.keyAssignmentList[8 * 1 + 7].strLaunchWebsite = "http://localhost/";
            map.keyAssignmentList[8 * 2 + 6].strLaunchProgram = "C:\\old.exe";     // no launch
            XmlHelper.getInstance().WriteProfile(4, map);
            agent.Handle(0x7005, "1");
            agent.Handle(0x7005, "4");
            agent.KeyDown(81, false);                   // Q = [1,6]
            agent.KeyDown(87, false);                   // W = [1,7]
            agent.KeyDown(65, false);                   // A = [2,6], no launch
            Assert.Equal(new[] { "C:\\Tools\\game.exe", "http://localhost/" }, launched);
        }

        // The host loads one DordeLix.dll for every keyboard (here the test folder's), and each plug-in and its agent from
        // their own folder: the agent there reads the key map kept beside it, not the one beside that DordeLix.dll.
        [Fact]
        public void AnAgentInAnotherFolder_ReadsTheKeyMapBesideIt()
        {
            string dir = Path.Combine(Path.GetTempPath(), "Keyboard_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(typeof(Agent).Assembly.Location, Path.Combine(dir, "FlareNORTETIAAgent.exe"));
            XmlHelper.getInstance().CreateDefaultProfile(5);   // the test folder's profile 5: no launch
            KeyAssignmentInfo map = XmlHelper.getInstance().ReadProfile(5);
            map.keyAssignmentList[8 * 1 + 6].strLaunch = "0";
            map.keyAssignmentList[8 * 1 + 6].strLaunchProgram = "C:\\Tools\\copy.exe";
            new XmlHelper(dir).WriteProfile(5, map);    // the plug-in of that folder saves its profile 5

            System.Type type = Assembly.LoadFile(Path.Combine(dir, "FlareNORTETIAAgent.exe")).GetType("FlareNORTETIAAgent.Agent");
            object agent = System.Activator.CreateInstance(type);
            List<string> launched = new List<string>();
            type.GetField("Launch").SetValue(agent, (System.Action<string>)launched.Add);
            type.GetMethod("Handle").Invoke(agent, new object[] { 0x7005, "5" });
            type.GetMethod("KeyDown").Invoke(agent, new object[] { 81, false });
            Assert.Equal(new[] { "C:\\Tools\\copy.exe" }, launched);
        }

        [Fact]
        public void Destroy_RaisesQuit()
        {
            Agent agent = NewAgent(new List<string>(), new List<string>());
            bool bQuit = false;
            agent.Quit += () => bQuit = true;
            agent.Handle(0x70FF, "");
            Assert.True(bQuit);
        }

        // A profile whose link file was never saved (no profile writes a link99.txt) has no link.
        [Fact]
        public void Link_NeverSaved_ReadsEmpty()
        {
            System.Type type = typeof(Agent).Assembly.GetType("FlareNORTETIAAgent.IniHelper");
            object ini = System.Activator.CreateInstance(type);
            type.GetMethod("setProfileIndex").Invoke(ini, new object[] { 99 });
            Assert.Equal(string.Empty, type.GetMethod("getProfile").Invoke(ini, new object[] { "Profile", "Link" }));
        }
    }
}
