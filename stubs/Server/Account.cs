// Stand-in for the login server's account record: one entry of dataDir/accounts.json.
namespace StandIn.Server
{
    internal class Account
    {
        public string name;
        public string password;
        public bool locked;
        public string question;
        public string answer;
    }
}
