/*
 * Swaps user logins, workstation names and content bytes for anonymous ids built from database row
 * keys ("user42", "workstation7", "content3"). Only users can be mapped back. Each Ensure method
 * looks up a row and inserts it if it is missing, inside its own transaction. Two case-insensitive
 * caches let repeated user lookups skip the database.
 */
using System;
using System.Collections.Concurrent;
using System.Data.EntityClient;
using System.Linq;
using System.Text;
using System.Transactions;

namespace Weltetra.TaldeRa.Core.Anonymization {

    public static class Anonymize {

        /// <summary>
        /// Reverse cache, filled only by TryGetUser on the default connection. An unknown id is
        /// stored as null, so later calls with it return null without a query.
        /// </summary>
        private static ConcurrentDictionary<string, string> mUserLoginsByAnonymousLogin = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Forward cache used by EnsureUser; with the ordinal ignore-case comparer, "Alice" and
        /// "ALICE" share one entry.
        /// </summary>
        private static ConcurrentDictionary<string, string> mUserAnonymousLoginsByLogin = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <exception cref="ArgumentNullException">login is <see langword="null"/>.</exception>
        public static string EnsureUser(string login) {
            // An empty login also gets ArgumentNullException, not ArgumentException.
            if (string.IsNullOrEmpty(login))
                throw new ArgumentNullException("login");
            string anonymousLogin;
            if (!mUserAnonymousLoginsByLogin.TryGetValue(login, out anonymousLogin)) {
                int userId;
                // RequiresNew commits this lookup-or-insert on its own, apart from any transaction
                // the caller has open.
                using (var transaction = new TransactionScope(TransactionScopeOption.RequiresNew)) {
                    using (var context = new AnonymizationModelContainer()) {
                        // Lowercasing both sides makes the match case-insensitive, like the cache
                        // comparer.
                        User user = context.Users.FirstOrDefault(u => u.Login.ToLower() == login.ToLower());
                        if (user != null)
                            userId = user.Id;
                        else {
                            user = new User();
                            user.Login = login;
                            context.Users.AddObject(user);
                            // The new Id is read only after SaveChanges, which fills it from the
                            // database.
                            context.SaveChanges();
                            userId = user.Id;
                        }
                    }
                    // Without Complete, disposing the scope rolls the insert back.
                    transaction.Complete();
                }
                // For example, row id 42 gives "user42"; TryGetUser later strips the
                // four-character prefix to get 42 back.
                anonymousLogin = string.Concat("user", userId.ToString());
                mUserAnonymousLoginsByLogin.TryAdd(login, anonymousLogin);
            }
            return anonymousLogin;
        }

        /// <exception cref="ArgumentNullException">anonymousLogin is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException">anonymousLogin is empty or contains only whitespaces.</exception>
        public static string TryGetUser(string anonymousLogin, EntityConnection entityConnection = null) {
            if (anonymousLogin == null)
                throw new ArgumentNullException("anonymousLogin");
            if (string.IsNullOrWhiteSpace(anonymousLogin))
                throw new ArgumentException("anonymousLogin is empty or contains only whitespaces");

            // Four is the length of the "user" prefix. Only the length is checked, so any first
            // four characters are skipped, and "user" alone returns null.
            if (anonymousLogin.Length > 4) {
                string login = null;
                // The cache holds the default server's logins only; a given connection is always
                // asked.
                if (entityConnection != null || !mUserLoginsByAnonymousLogin.TryGetValue(anonymousLogin, out login)) {
                    var idStr = anonymousLogin.Substring(4);
                    int id;
                    // A suffix that is not a number returns null and caches nothing.
                    if (int.TryParse(idStr, out id)) {
                        using (var context = entityConnection != null ? new AnonymizationModelContainer(entityConnection) : new AnonymizationModelContainer()) {
                            var user = context.Users.FirstOrDefault(u => u.Id == id);
                            login = user != null ? user.Login : null;
                            // Results from another server stay out of the cache, which belongs to
                            // the default server.
                            if (entityConnection == null)
                                mUserLoginsByAnonymousLogin.TryAdd(anonymousLogin, login);
                        }
                    }
                }
                return login;
            }
            return null;
        }

        /// <exception cref="ArgumentNullException">name is <see langword="null"/>.</exception>
        public static string EnsureWorkstation(string name) {
            // An empty name also gets ArgumentNullException.
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");
            int workstationId;
            using (var transaction = new TransactionScope(TransactionScopeOption.RequiresNew)) {
                using (var context = new AnonymizationModelContainer()) {
                    // Matching is case-insensitive, so "PC1" and "pc1" map to the same workstation
                    // id.
                    var workstation = context.Workstations.FirstOrDefault(ws => ws.Name.ToLower() == name.ToLower());
                    if (workstation != null)
                        workstationId = workstation.Id;
                    else {
                        workstation = new Workstation();
                        workstation.Name = name;
                        context.Workstations.AddObject(workstation);
                        context.SaveChanges();
                        workstationId = workstation.Id;
                    }
                }
                // Completing the scope commits any new row before the id is returned.
                transaction.Complete();
            }
            // For example, row id 7 gives "workstation7".
            return "workstation" + workstationId;
        }

        /// <exception cref="ArgumentNullException">data is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException">data is empty.</exception>
        public static string EnsureContent(byte[] data) {
            int contentId;
            using (var transaction = new TransactionScope(TransactionScopeOption.RequiresNew)) {
                using (var context = new AnonymizationModelContainer()) {
                    // The stored procedure does the lookup or insert on the server. Null data
                    // throws ArgumentNullException, and First throws if the procedure returns no
                    // row.
                    var content = context.SpEnsureContent(data);
                    contentId = content.Id;
                }
                transaction.Complete();
            }
            // For example, row id 3 gives "content3".
            return "content" + contentId;
        }

        /// <exception cref="ArgumentNullException">data is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException">data is empty.</exception>
        public static string EnsureContent(string data) {
            // Encoding.Unicode gives UTF-16 little-endian bytes, so the same text always maps to
            // the same content id; a null string throws ArgumentNullException in GetBytes.
            return EnsureContent(Encoding.Unicode.GetBytes(data));
        }
    }
}
