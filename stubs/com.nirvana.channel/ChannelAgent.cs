// Stand-in for the distribution partner's Java agent com.nirvana.channel.ChannelAgent, a sign-in and
// billing service: it signs in guest accounts of its own, answers every order unpaid, and keeps the
// requests it got.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.nirvana.channel
{
    public sealed class ChannelAgent
    {
        private static readonly ChannelAgent instance = new ChannelAgent();

        /// <summary>
        /// The channel's name, a setting of the stand-in.
        /// </summary>
        public static string channelID = "guest";

        /// <summary>
        /// Each request got: the method's name, then its arguments.
        /// </summary>
        public readonly List<object[]> requests = new List<object[]>();

        /// <summary>
        /// Whether each order is paid, by order id; billing answers unpaid.
        /// </summary>
        public readonly Dictionary<string, bool> paidOrders = new Dictionary<string, bool>();

        public LoginData lastLogin;
        private AndroidJavaProxy listener;
        private int accounts;

        public static ChannelAgent getInstance()
        {
            return instance;
        }

        public void setEventListener(AndroidJavaProxy listener)
        {
            this.listener = listener;
        }

        public string getChannelID()
        {
            return channelID;
        }

        public void initialize()
        {
            requests.Add(new object[] { "initialize" });
            listener.Invoke("onInitialized", new object[] { true });
        }

        public void login(string json)
        {
            requests.Add(new object[] { "login", json });
            lastLogin = new LoginData(10000 + ++accounts);
            listener.Invoke("onLogin", new object[] { lastLogin });
        }

        public void logout(string json)
        {
            requests.Add(new object[] { "logout", json });
            listener.Invoke("onLogout", new object[0]);
        }

        public void exit()
        {
            requests.Add(new object[] { "exit" });
            listener.Invoke("onExit", new object[0]);
        }

        public void pay(string json, string orderID, string productID, double amount)
        {
            requests.Add(new object[] { "pay", json, orderID, productID, amount });
            paidOrders[orderID] = false;
        }

        public void reportEnterZone(string json)
        {
            requests.Add(new object[] { "reportEnterZone", json });
        }

        public void reportCreateRole(string json)
        {
            requests.Add(new object[] { "reportCreateRole", json });
        }

        public void reportLoginRole(string json)
        {
            requests.Add(new object[] { "reportLoginRole", json });
        }

        public void reportLogoutRole(string json)
        {
            requests.Add(new object[] { "reportLogoutRole", json });
        }

        public void reportLevelUp(string json)
        {
            requests.Add(new object[] { "reportLevelUp", json });
        }

        public void facebookActive(string type)
        {
            OpenPage("facebookActive", "onFaceBack", type);
        }

        public void memberCenterActive(string type)
        {
            OpenPage("memberCenterActive", "onMemberCenter", type);
        }

        public void checkServer(string type)
        {
            OpenPage("checkServer", "onCheckServer", type);
        }

        public void showStoredvalue(string type)
        {
            OpenPage("showStoredvalue", "onStoredvalue", type);
        }

        private void OpenPage(string request, string callback, string type)
        {
            requests.Add(new object[] { request, type });
            listener.Invoke(callback, new object[] { "{\"page\": \"" + request + "\", \"type\": \"" + type + "\"}" });
        }
    }

    /// <summary>
    /// A guest sign-in: no error, a new account and token, the time of the login.
    /// </summary>
    public sealed class LoginData
    {
        private readonly int accountID;
        private readonly string token = Guid.NewGuid().ToString("N");
        private readonly string timeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();

        public LoginData(int accountID)
        {
            this.accountID = accountID;
        }

        public string getError()
        {
            return "";
        }

        public string getAccountID()
        {
            return accountID.ToString();
        }

        public string getToken()
        {
            return token;
        }

        public string getUserName()
        {
            return "guest" + accountID;
        }

        public string getTimeStamp()
        {
            return timeStamp;
        }

        public string getAccountType()
        {
            return "guest";
        }

        public string getFcmFlag()
        {
            return "0";
        }
    }
}
