/*
 * Maps tblDetail rows to and from a PostgreSQL database through Npgsql, opening a new connection
 * from the "Sample" connection string for each call. The add, update and delete methods hand their
 * SQL to Execute, which binds the fields of a cls_dtblDetail as named parameters and reports
 * failure by returning false. Reads go through GettblDetailThroughQuery, which fills a DataSet and
 * rethrows on failure. Either way the exception message is left in m_Error.
 */
using System;
using System.Configuration;
using System.Data;
using Npgsql;
using Sample.DataClasses;

namespace Sample.Interface
{
	/// <summary>
	/// Reads and writes the rows of tblDetail in the PostgreSQL database of the connection string "Sample".
	/// </summary>
	public class cls_itblDetail
	{
		/// <summary>
		/// Holds the message of the most recent failure; a later successful call leaves it
		/// unchanged.
		/// </summary>
		public string m_Error = "";

        public bool AddtblDetail(cls_dtblDetail dobj)
        {
            return Execute("insert into tblDetail (MasterID, DetailFieldOne, DetailFieldTwo, DetailFieldThree) values (@MasterID, @DetailFieldOne, @DetailFieldTwo, @DetailFieldThree)", dobj);
        }

        public bool UpdatetblDetail(cls_dtblDetail dobj)
        {
            return Execute("update tblDetail set MasterID = @MasterID, DetailFieldOne = @DetailFieldOne, DetailFieldTwo = @DetailFieldTwo, DetailFieldThree = @DetailFieldThree where DetailID = @DetailID", dobj);
        }

        public bool DeletetblDetail(cls_dtblDetail dobj)
        {
            return Execute("delete from tblDetail where DetailID = @DetailID", dobj);
        }

        public DataSet GettblDetail()
        {
            return GettblDetailThroughQuery("Select * from tblDetail order by DetailID");
        }

        public DataSet GettblDetailThroughQuery(string query)
        {
            try
            {
                DataSet ds = new DataSet();
                // Fill opens the closed connection itself and closes it afterwards, so no Open
                // call is needed; the using disposes the connection.
                using (NpgsqlConnection con = new NpgsqlConnection(ConnectionString()))
                    new NpgsqlDataAdapter(query, con).Fill(ds);
                return ds;
            }
            catch (Exception ex)
            {
                m_Error = ex.Message;
                // Unlike Execute, a failed read is rethrown after the message is stored, so the
                // caller gets the exception, not an empty DataSet.
                throw;
            }
        }

        private bool Execute(string sql, cls_dtblDetail dobj)
        {
            try
            {
                using (NpgsqlConnection con = new NpgsqlConnection(ConnectionString()))
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, con))
                {
                    // Every command gets all five values, whether or not its SQL names them; the @
                    // names in the SQL match these parameter names.
                    cmd.Parameters.AddWithValue("DetailID", dobj.DetailID);
                    cmd.Parameters.AddWithValue("MasterID", dobj.MasterID);
                    cmd.Parameters.AddWithValue("DetailFieldOne", dobj.DetailFieldOne);
                    // Only the day part is sent, typed as a PostgreSQL date, so a value carrying a
                    // time of day is stored as that day alone.
                    cmd.Parameters.AddWithValue("DetailFieldTwo", NpgsqlTypes.NpgsqlDbType.Date, dobj.DetailFieldTwo.Date);
                    cmd.Parameters.AddWithValue("DetailFieldThree", dobj.DetailFieldThree);
                    con.Open();
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                m_Error = ex.Message;
                // Any failure, in opening the connection or in running the statement, becomes
                // false, with the message in m_Error.
                return false;
            }
        }

        private static string ConnectionString()
        {
            return ConfigurationManager.ConnectionStrings["Sample"].ConnectionString;
        }
	}
}
