namespace Rivality.Shared.Models.Shared
{
    public class SharedChatMessage
    {
        public int Id;

        /// <summary>
        /// A null AllianceId marks a message outside any alliance.
        /// </summary>
        public int? AllianceId;
        public int UserId;

        public long Time;
        public string Text;

        // Used by the client
        public string AllianceName;

        // Used by the client
        public string UserName;

        // Used by the client
        public int UserXp;

        // Used by the client
        public bool IsAllianceFeedMessage;
    }
}
