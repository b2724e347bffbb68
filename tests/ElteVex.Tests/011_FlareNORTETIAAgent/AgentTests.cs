using System.Collections.Generic;
using System.IO;
using System.Reflection;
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
        public void UpdateLaunchInfo_ReadsTheProfileAndLaunchesOnTheKey()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(Agent).Assembly.Location), "Config_FlareNORTETIA");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "profile7.ini"),
                "[KeyAssignment-1,6]\r\nLaunch=0\r\nLaunch-Program=C:\\Tools\\game.exe\r\n" +
                "[KeyAssignment-1,7]\r\nLaunch=1\r\nLaunch-Website=http://localhost/\r\n" +
                "[KeyAssignment-2,6]\r\nLaunch=-1\r\nLaunch-Program=C:\\old.exe\r\n");
            List<string> launched = new List<string>();
            Agent agent = NewAgent(new List<string>(), launched);

            agent.Handle(0x7005, "7");
            agent.KeyDown(81, false);                   // Q = [1,6]
            agent.KeyDown(87, false);                   // W = [1,7]
            agent.KeyDown(65, false);                   // A = [2,6], no launch
            Assert.Equal(new[] { "C:\\Tools\\game.exe", "http://localhost/" }, launched);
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
    }
}
