// Stand-in for the login server's account database: the accounts of dataDir/accounts.json
// (a JSON array of { name, password, locked, question, answer }), written back on every change.
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace StandIn.Server
{
    internal class AccountStore
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            WriteIndented = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        private readonly string file;
        private readonly List<Account> accounts;
        private readonly object gate = new object();

        public AccountStore(string file)
        {
            this.file = file;
            accounts = File.Exists(file)
                ? JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(file), Options)
                : new List<Account>();
        }

        public Account Find(string name)
        {
            lock (gate)
            {
                return accounts.Find(a => a.name == name);
            }
        }

        /// <summary>Adds the account unless the name is taken; false when it is.</summary>
        public bool Add(Account account)
        {
            lock (gate)
            {
                if (accounts.Exists(a => a.name == account.name))
                {
                    return false;
                }
                accounts.Add(account);
                Save();
                return true;
            }
        }

        public void SetPassword(Account account, string password)
        {
            lock (gate)
            {
                account.password = password;
                Save();
            }
        }

        private void Save()
        {
            File.WriteAllText(file, JsonSerializer.Serialize(accounts, Options));
        }
    }
}
