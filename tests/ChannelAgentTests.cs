/*
 * Drives the game's ChannelAgent wrapper against the partner stub. Calls must reach the stub's
 * request list, and the stub's answers must come back as the wrapper's events only when
 * Player.Frame runs. The stub is one instance whose requests pile up across tests, so assertions
 * read the newest entries. Handlers attached to the static events stay on for later tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;
using Partner = com.nirvana.channel;

namespace Nirvana.Tests
{
    public class ChannelAgentTests
    {
        private static readonly Partner.ChannelAgent agent = Partner.ChannelAgent.getInstance();

        private readonly ChannelUserInfo user = new ChannelUserInfo
        {
            ZoneID = 3, ZoneName = "East", RoleID = 1001, RoleName = "Li \"the\" \\Blade", RoleLevel = 12, Currency = 500,
            Diamond = 60, VIP = 2, GuildName = null, UserID = "10001", CreateTime = 1765600000L, Reserved = "",
        };

        [Fact]
        public void SessionEventsArriveAtTheNextFrame()
        {
            var errors = new StringWriter();
            Console.SetError(errors);
            // When this test runs first, no handler is attached yet. An exception from raising the
            // event in the frame would go to Debug.LogException and so to the redirected error
            // stream.
            ChannelAgent.Exit();
            Player.Frame();
            Assert.Empty(errors.ToString());

            Assert.Equal(Partner.ChannelAgent.channelID, ChannelAgent.GetChannelID());
            var events = new List<string>();
            ChannelLoginData login = null;
            ChannelAgent.InitializedEvent += success => events.Add("initialized " + success);
            ChannelAgent.LoginEvent += data => login = data;
            ChannelAgent.LogoutEvent += () => events.Add("logout");
            ChannelAgent.ExitEvent += () => events.Add("exit");
            ChannelAgent.Initialize();
            ChannelAgent.Login(user);
            ChannelAgent.Logout(user);
            ChannelAgent.Exit();
            // Nothing arrives before the frame; after it, the events come in call order, with the
            // bool printed as True.
            Assert.Empty(events);
            Player.Frame();
            Assert.Equal(new[] { "initialized True", "logout", "exit" }, events);
            // Each of the stub's login getters must land in the matching field of the wrapper's
            // login data.
            var answer = agent.lastLogin;
            Assert.Equal(
                new[] { answer.getError(), answer.getAccountID(), answer.getToken(), answer.getUserName(), answer.getTimeStamp(), answer.getAccountType(), answer.getFcmFlag() },
                new[] { login.Error, login.AccountID, login.Token, login.UserName, login.TimeStamp, login.AccountType, login.FcmFlag });
        }

        [Fact]
        public void PayReachesTheAgentAndTheOrderStaysUnpaid()
        {
            ChannelAgent.Pay(user, "order-7", "diamond_60", 6.0);
            // The amount must arrive as the double 6.0, since the boxed values are compared by
            // type and value.
            Assert.Equal(new object[] { "pay", user.GetJson(), "order-7", "diamond_60", 6.0 }, agent.requests.Last());
            Assert.False(agent.paidOrders["order-7"]);
        }

        [Fact]
        public void EachReportReachesItsMethodWithTheUsersJson()
        {
            ChannelAgent.ReportEnterZone(user);
            ChannelAgent.ReportCreateRole(user);
            ChannelAgent.ReportLoginRole(user);
            ChannelAgent.ReportLogoutRole(user);
            ChannelAgent.ReportLevelUp(user);
            var expected = new[] { "reportEnterZone", "reportCreateRole", "reportLoginRole", "reportLogoutRole", "reportLevelUp" }
                .Select(method => new object[] { method, user.GetJson() });
            // Earlier tests leave their requests behind, so only the last five are compared, in
            // call order.
            Assert.Equal(expected, agent.requests.Skip(agent.requests.Count - 5));
        }

        [Fact]
        public void PartnerPagesAnswerWithTheAgentsJsonAtTheNextFrame()
        {
            var types = new List<string>();
            // One handler serves all four events and keeps the JSON's type field, so the list
            // shows which call each answer came from.
            Action<string> keepType = json => types.Add(JsonDocument.Parse(json).RootElement.GetProperty("type").GetString());
            ChannelAgent.FaceBookEvent += keepType;
            ChannelAgent.MemberCenterEvent += keepType;
            ChannelAgent.CheckServerEvent += keepType;
            ChannelAgent.ShowStoredvalueEvent += keepType;
            ChannelAgent.FacebookActive("share");
            ChannelAgent.MemberCenterActive("profile");
            ChannelAgent.CheckServer("status");
            ChannelAgent.ShowStoredvalue("diamonds");
            Assert.Empty(types);
            Player.Frame();
            Assert.Equal(new[] { "share", "profile", "status", "diamonds" }, types);
        }

        [Fact]
        public void WebViewOpensTheUrlWithoutTheAgent()
        {
            var requests = agent.requests.Count;
            ChannelAgent.OpenWebView("https://game.example/notice");
            Assert.Equal("https://game.example/notice", Application.OpenedURL);
            // The URL is set at once, with no frame, and no request reaches the agent.
            Assert.Equal(requests, agent.requests.Count);
        }

        [Fact]
        public void UserJsonParsesAndHoldsEveryValue()
        {
            ChannelAgent.ReportLevelUp(user);
            var json = JsonDocument.Parse((string)agent.requests.Last()[1]).RootElement;
            // JsonElement.ToString gives a string unescaped and a number as written. So the quote
            // and backslash must survive the round trip, 1765600000 compares as text, and the null
            // guild name is expected as an empty string, all in property order.
            var expected = new object[] { 3, "East", 1001, "Li \"the\" \\Blade", 12, 500, 60, 2, "", "10001", 1765600000L, "" };
            Assert.Equal(expected.Select(value => value.ToString()), json.EnumerateObject().Select(property => property.Value.ToString()));
        }
    }
}
