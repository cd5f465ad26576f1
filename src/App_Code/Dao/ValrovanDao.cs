/*
 * Writes rows to a SQL Server database through an Enterprise Library Database object that is built
 * once from the "ConnectionString" setting and shared by all three static methods. AddLog inserts
 * a message, an IP and the current time into the logger table, and the other two methods call it
 * to trace their progress. AddFb inserts a member row and Share inserts a row into the Share
 * table. Each of them builds a parameterized command, opens a connection with a transaction,
 * executes the command and reports success as a Boolean. Errors from the insert or commit are
 * logged and returned as false rather than thrown.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BriroLor.Entity;

namespace BriroLor.Dao
{
    public class ValrovanDao
    {
        /// <summary>
        /// Created when the class is first used, and shared by every call after that.
        /// </summary>
        static Database db = DatabaseFactory.CreateDatabase("ConnectionString");

        /// <summary>
        /// Each call is a separate insert. The callers shown pass an empty IP for their internal
        /// trace messages.
        /// </summary>
        public static void AddLog(String Message, String IP)
        {
            SqlCommand myCom = new SqlCommand();
            {
                myCom.CommandType = CommandType.Text;
                myCom.CommandText = @"INSERT INTO [logger]
                                       ([message]
                                       ,[IP]                                       
                                       ,[date_added])
                                 VALUES
                                       (@message    
                                       ,@IP                 
                                       ,@date_added)";

                myCom.Parameters.Add("@message", SqlDbType.VarChar, 255).Value = Message;
                // A null or empty IP is stored as an empty string, so this method never sends null
                // for the column.
                myCom.Parameters.Add("@IP", SqlDbType.VarChar, 50).Value = (String.IsNullOrEmpty(IP)) ? "" : IP;
                // The timestamp is the server's local time, passed as text for the DateTime
                // parameter.
                myCom.Parameters.Add("@date_added", SqlDbType.DateTime).Value = DateTime.Now.ToString();
            }
            db.ExecuteNonQuery(myCom);
        }

        /// <summary>
        /// Returns true only when both the insert and the commit finish without throwing. If
        /// opening the connection fails, that exception is not caught: the connection is disposed
        /// and the exception reaches the caller.
        /// </summary>
        public static Boolean AddFb(FB fb)
        {
            
            Boolean result = false;
            SqlCommand myCom = new SqlCommand();
            {
                myCom.CommandType = CommandType.Text;
                myCom.CommandText = "INSERT INTO [Members] (name, email, fbid, date_added) VALUES (@Name, @Email, @fbid, @date_added);";

                myCom.Parameters.Add("@Name", SqlDbType.VarChar, 50).Value = fb.Name;
                myCom.Parameters.Add("@Email", SqlDbType.VarChar, 50).Value = fb.Email;
                myCom.Parameters.Add("@fbid", SqlDbType.VarChar, 50).Value = fb.Fbid;
                myCom.Parameters.Add("@date_added", SqlDbType.DateTime).Value = DateTime.Now.ToString();
            }
            // Traces the SQL and the first four parameter values (name, email, fbid, timestamp)
            // before running. If Name, Email or Fbid was set to null, ToString throws here.
            AddLog("[FB] " + myCom.CommandText, "");
            AddLog("[P1] " + myCom.Parameters[0].Value.ToString(), "");
            AddLog("[P2] " + myCom.Parameters[1].Value.ToString(), "");
            AddLog("[P3] " + myCom.Parameters[2].Value.ToString(), "");
            AddLog("[P4] " + myCom.Parameters[3].Value.ToString(), "");

            IDbConnection conn = db.CreateConnection();
            try
            {
                conn.Open();
                DbTransaction trans = (DbTransaction)conn.BeginTransaction();
                try
                {
                    AddLog("[FB Added]", "");
                    db.ExecuteNonQuery(myCom);
                    trans.Commit();
                    result = true;
                }
                catch
                {
                    // Any exception from the insert or the commit is caught here, so the caller
                    // only sees result still false.
                    AddLog("[FB Rollback]", "");
                    trans.Rollback();
                }
                conn.Close();
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            AddLog("[AddFB] return value = " + result.ToString(), "");
            return result;
        }

        /// <summary>
        /// Uses the same open, transaction, execute and commit flow as AddFb, but skips the trace
        /// of the SQL and parameters.
        /// </summary>
        public static Boolean Share(Register reg)
        {
            Boolean result = false;
            SqlCommand myCom = new SqlCommand();
            {
                myCom.CommandType = CommandType.Text;
                myCom.CommandText = @"INSERT INTO [Share] (fbid, name, phone, city, cityarea, address, choice, date_added) VALUES 
                                     (@fbid, @Name, @Phone, @city, @cityarea, @address, @choice, @date_added);";

                myCom.Parameters.Add("@fbid", SqlDbType.VarChar, 50).Value = reg.Fbid;
                myCom.Parameters.Add("@Name", SqlDbType.VarChar, 50).Value = reg.Name;
                myCom.Parameters.Add("@Phone", SqlDbType.VarChar, 50).Value = reg.Phone;
                myCom.Parameters.Add("@city", SqlDbType.VarChar, 50).Value = reg.City;
                myCom.Parameters.Add("@cityarea", SqlDbType.VarChar, 50).Value = reg.CityArea;
                myCom.Parameters.Add("@address", SqlDbType.VarChar, 50).Value = reg.Address;
                // Choice is stored as text, for example "3", not as a number.
                myCom.Parameters.Add("@choice", SqlDbType.VarChar, 50).Value = reg.Choice;

                myCom.Parameters.Add("@date_added", SqlDbType.DateTime).Value = DateTime.Now.ToString();
            }
            IDbConnection conn = db.CreateConnection();
            try
            {
                conn.Open();
                DbTransaction trans = (DbTransaction)conn.BeginTransaction();
                try
                {
                    AddLog("[Share Added]", "");
                    db.ExecuteNonQuery(myCom);
                    trans.Commit();
                    result = true;
                }
                catch
                {
                    AddLog("[Share Rollback]", "");
                    trans.Rollback();
                }
                conn.Close();
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            AddLog("[Share] return value = " + result.ToString(), "");
            return result;
        }
    }
}
