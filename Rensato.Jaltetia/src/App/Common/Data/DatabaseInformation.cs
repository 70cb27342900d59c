/*
 * Holds the host, database name, login id and password for a database connection. They are set
 * together at construction and each can be replaced through its property. Validation lets a caller
 * check the three non-secret fields before use.
 */
using System;

namespace Rensato.Jaltetia.App.Common.Data
{
    public class DatabaseInformation
    {
        private string host;
        private string database;
        private string id;
        private string password;

        /// <summary>
        /// Values are stored exactly as given, with no checks. A null or empty argument is accepted
        /// here and only shows up as a false result from Validation.
        /// </summary>
        public DatabaseInformation(string host, string database, string id, string password)
        {
            this.host = host;
            this.database = database;
            this.id = id;
            this.password = password;
        }

        public string Host
        {
            get { return host; }
            set { host = value; }
        }

        public string Database
        {
            get { return database; }
            set { database = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        /// <summary>
        /// True only when host, database and id are all non-empty; a null field fails too.
        /// Password is never checked.
        /// </summary>
        public Boolean Validation()
        {
            bool ret = false;
            if (string.IsNullOrEmpty(host) || string.IsNullOrEmpty(database) || string.IsNullOrEmpty(id))
            {
                ret = false;
            }		
            else{
                ret = true;
            }
            return ret;
        }

    }
}
