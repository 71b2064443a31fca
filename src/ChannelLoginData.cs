/*
 * Plain holder that the channel listener fills field by field from the Java login object before
 * raising LoginEvent.
 */
using UnityEngine;

namespace Nirvana
{
    public class ChannelLoginData
    {
        public string Error;
        public string AccountID;
        public string Token;
        public string UserName;
        public string TimeStamp;
        public string AccountType;
        public string FcmFlag;
    }
}
