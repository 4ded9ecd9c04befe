using System.Configuration;
using System.Data.SqlClient;

namespace POS
{
    /// <summary>
    /// Opens the program's database: CreateConnection sets SqlCon from the connection string "POS" in App.config.
    /// </summary>
    public class DataLAccess
    {
        public SqlConnection SqlCon { get; set; }

        public void CreateConnection()
        {
            SqlCon = new SqlConnection(ConfigurationManager.ConnectionStrings["POS"].ConnectionString);
        }
    }
}
