/*
 * Wraps a Java channel agent singleton: the public methods forward game requests, often with the
 * player sent as JSON from ChannelUserInfo, and a proxy listener turns Java callbacks into C#
 * static events. The first call to any agent method fetches the instance through getInstance and
 * registers the listener, so no callback can arrive before some agent method has run. Each
 * callback posts a task to Scheduler, and the event is raised inside that task rather than in the
 * Java callback itself. OpenWebView is the one method that goes around the agent.
 */
using System;
using UnityEngine;

namespace Nirvana
{
    public static class ChannelAgent
    {
        /// <summary>
        /// Each event starts with an empty delegate, so raising it with no subscribers does
        /// nothing.
        /// </summary>
        public static event Action<bool> InitializedEvent = delegate {};
        public static event Action<ChannelLoginData> LoginEvent = delegate {};
        public static event Action LogoutEvent = delegate {};
        public static event Action ExitEvent = delegate {};
        
        /// <summary>
        /// These four pass on the raw string from the matching listener callback without parsing
        /// it.
        /// </summary>
        public static event Action<string> FaceBookEvent = delegate {};
        public static event Action<string> MemberCenterEvent = delegate {};
        public static event Action<string> CheckServerEvent = delegate {};
        public static event Action<string> ShowStoredvalueEvent = delegate {};

        /// <summary>
        /// Created by GetAgent on the first call and reused for every later call.
        /// </summary>
        private static AndroidJavaObject agentObject;
        /// <summary>
        /// Held in a static field so one proxy instance is kept alive and is the only listener
        /// handed to the agent.
        /// </summary>
        private static ChannelListener channelListener = new ChannelListener();

        public static string GetChannelID()
        {
            var agent = GetAgent();
            return agent.Call<string>("getChannelID");
        }

        public static void Initialize()
        {
            var agent = GetAgent();
            agent.Call("initialize");
        }

        public static void Login(ChannelUserInfo userInfo)
        {
            var agent = GetAgent();
            // The Java method gets the player as one JSON string built by ChannelUserInfo.GetJson,
            // not as separate fields.
            agent.Call("login", userInfo.GetJson());
        }

        public static void Logout(ChannelUserInfo userInfo)
        {
            var agent = GetAgent();
            agent.Call("logout", userInfo.GetJson());
        }

        public static void Exit()
        {
            var agent = GetAgent();
            agent.Call("exit");
        }

        public static void Pay(ChannelUserInfo userInfo, string orderID, string productID, double amount)
        {
            var agent = GetAgent();
            // The order ID, product ID and amount are passed exactly as given; nothing is checked
            // here.
            agent.Call("pay", userInfo.GetJson(), orderID, productID, amount);
        }

        public static void ReportEnterZone(ChannelUserInfo userInfo)
        {
            var agent = GetAgent();
            agent.Call("reportEnterZone", userInfo.GetJson());
        }

        public static void ReportCreateRole(ChannelUserInfo userInfo)
        {
            var agent = GetAgent();
            agent.Call("reportCreateRole", userInfo.GetJson());
        }

        public static void ReportLoginRole(ChannelUserInfo userInfo)
        {
            var agent = GetAgent();
            agent.Call("reportLoginRole", userInfo.GetJson());
        }

        public static void ReportLogoutRole(ChannelUserInfo userInfo)
        {
            var agent = GetAgent();
            agent.Call("reportLogoutRole", userInfo.GetJson());
        }

        public static void ReportLevelUp(ChannelUserInfo userInfo)
        {
            var agent = GetAgent();
            agent.Call("reportLevelUp", userInfo.GetJson());
        }

		public static void OpenWebView(string url)
		{
            // The URL is opened by Unity's Application.OpenURL, not by the agent, so no listener
            // callback follows.
            Application.OpenURL(url);
		}

        public static void  FacebookActive(string type)
        {
            var agent = GetAgent();
            agent.Call("facebookActive", type);
        }
        public static void  MemberCenterActive(string type)
        {
            var agent = GetAgent();
            agent.Call("memberCenterActive", type);  
        }
        public static void  CheckServer(string type)
        {
            var agent = GetAgent();
            agent.Call("checkServer", type);
        }
        public static void  ShowStoredvalue(string type)
        {
            var agent = GetAgent();
            agent.Call("showStoredvalue", type);
        }

        private static AndroidJavaObject GetAgent()
        {
            if (agentObject == null)
            {
                // Only the first call reaches this block; the listener is set right after the
                // instance is fetched, so it is registered once.
                var agentClass =
                    new AndroidJavaClass("com.nirvana.channel.ChannelAgent");
                agentObject = agentClass.CallStatic<AndroidJavaObject>("getInstance");
                agentObject.Call("setEventListener", channelListener);
            }
            return agentObject;
        }

        /// <summary>
        /// AndroidJavaProxy sends Java interface calls to these private methods by name, so every
        /// method name here must match the Java ChannelListener interface exactly.
        /// </summary>
        private class ChannelListener : AndroidJavaProxy
        {
            public ChannelListener() : base("com.nirvana.channel.ChannelListener")
            {
            }

            private void onInitialized(bool success)
            {
                Scheduler.PostTask(() =>
                    {
                        if (InitializedEvent != null)
                        {
                            InitializedEvent(success);
                        }
                    });
            }

            /// <summary>
            /// Every getter is read here in the Java callback and copied into a plain C# object, so
            /// the posted task never touches the Java object.
            /// </summary>
            private void onLogin(AndroidJavaObject javaLoginData)
            {
                var loginData = new ChannelLoginData();
                loginData.Error = javaLoginData.Call<string>("getError");
                loginData.AccountID = javaLoginData.Call<string>("getAccountID");
                loginData.Token = javaLoginData.Call<string>("getToken");
                loginData.UserName = javaLoginData.Call<string>("getUserName");
                loginData.TimeStamp = javaLoginData.Call<string>("getTimeStamp");
                loginData.AccountType = javaLoginData.Call<string>("getAccountType");
                loginData.FcmFlag = javaLoginData.Call<string>("getFcmFlag");
                Scheduler.PostTask(() =>
                    {
                        if (LoginEvent != null)
                        {
                            LoginEvent(loginData);
                        }
                    });
            }

            private void onLogout()
            {
                Scheduler.PostTask(() =>
                    {
                        if (LogoutEvent != null)
                        {
                            LogoutEvent();
                        }
                    });
            }

            private void onExit()
            {
                Scheduler.PostTask(() =>
                    {
                        if (ExitEvent != null)
                        {
                            ExitEvent();
                        }
                    });
            }


            /// <summary>
            /// The Java callback is named onFaceBack and raises FaceBookEvent; renaming it would
            /// break the name-based dispatch.
            /// </summary>
            private void onFaceBack(string json)
            {
                Scheduler.PostTask(() =>
                {
                    if (FaceBookEvent != null)
                    {
                        FaceBookEvent(json);
                    }
                });
            }

            private void onMemberCenter(string json)
            {
                Scheduler.PostTask(() =>
                {
                    if (MemberCenterEvent != null)
                    {
                        MemberCenterEvent(json);
                    }
                });
            }

            private void onCheckServer(string json)
            {
                Scheduler.PostTask(() =>
                {
                    if (CheckServerEvent != null)
                    {
                        CheckServerEvent(json);
                    }
                });
            }

            private void onStoredvalue(string json)
            {
                Scheduler.PostTask(() =>
                {
                    if (ShowStoredvalueEvent != null)
                    {
                        ShowStoredvalueEvent(json);
                    }
                });
            }
        }
    }
}
