/*
 * Finds a client that refers to a given register row. The register's name picks the vClients key
 * column, and one query matches that column against the id.
 */
using System.Linq;

namespace DosiBase.Classes
{
    public static class ClientProcess
    {
        /// <summary>A client that uses the given register row, or null when none does.</summary>
        public static vClient FindByRegister(string registerType, long registerId)
        {
            string column;
            // Only these four names have a column; any other name, null included, returns null
            // without running a query.
            switch (registerType)
            {
                case "Profession": column = "PRid"; break;
                case "Operation": column = "Oid"; break;
                case "Risk category": column = "RCid"; break;
                case "Country": column = "COid"; break;
                default: return null;
            }
            try
            {
                return Program.dc.ExecuteQuery<vClient>("SELECT * FROM vClients WHERE " + column + " = {0}", registerId).FirstOrDefault();
            }
            finally
            {
                Program.dc.Connection.Close();
            }
        }
    }
}
