using UnityEngine;

namespace Nirvana
{
    /// <summary>
    /// Role and account data sent to the partner agent as a JSON string.
    /// </summary>
    public sealed class ChannelUserInfo
    {
        public int ZoneID { get; set; }
        public string ZoneName { get; set; }
        public int RoleID { get; set; }
        public string RoleName { get; set; }
        public int RoleLevel { get; set; }
        public int Currency { get; set; }
        public int Diamond { get; set; }
        public int VIP { get; set; }
        public string GuildName { get; set; }
        public string UserID { get; set; }
        public long CreateTime { get; set; }
        public string Reserved { get; set; }

        /// <summary>
        /// Built by string formatting, with a quote or backslash in a string property escaped; a
        /// null string property comes out as an empty quoted string, not as JSON null.
        /// </summary>
        internal string GetJson()
        {
            return string.Format(
                "{{\"zoneID\": {0}, \"zoneName\": \"{1}\", \"roleID\": {2}, \"roleName\": \"{3}\", \"roleLevel\": {4}, \"currency\": {5}, \"diamond\": {6}, \"vip\": {7}, \"guildName\": \"{8}\", \"userID\": \"{9}\", \"createTime\": {10}, \"reserved\": \"{11}\"}}",
                ZoneID, Escape(ZoneName), RoleID, Escape(RoleName), RoleLevel, Currency, Diamond, VIP, Escape(GuildName), Escape(UserID), CreateTime, Escape(Reserved)
            );
        }

        private static string Escape(string value)
        {
            return value == null ? "" : value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
