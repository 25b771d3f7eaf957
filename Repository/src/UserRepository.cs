/*
 * Moves user records between the Model.User type and the database through stored procedures. Each
 * public method builds a new DBHelper and a list of named parameters, calls one procedure, and
 * converts what comes back. Reads go through DBHelper.DataAdapter into a DataSet, and the first
 * table is copied field by field into User objects. Writes and checks use ExecuteScalar or
 * ExecuteNonQuery and convert the returned value to long or bool. No state is kept between calls,
 * so the methods can be called in any order, and the list and export methods all query
 * SP_GetUserList with the same three filter parameters.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Repository
{
    /// <summary>
    /// Has no fields, so an instance only groups the calls below and can be shared or created per
    /// call.
    /// </summary>
    public class UserRepository
    {
        /// <summary>
        /// Check Login and get Login Details By Email And Password
        /// </summary>
        public User GetUserLoginDetails(string EmailId, string Password)
        {
            DBHelper db = new DBHelper();
            List<DBHelper.Parameters> parameters = new List<DBHelper.Parameters>();
            // Created before the query, so when no row comes back the caller gets a User with
            // default fields and a null Flag rather than null.
            User objUser = new User();
            try
            {
                // These names must match the parameters declared by SP_Login.
                parameters.Add(new DBHelper.Parameters("@Email", EmailId));
                parameters.Add(new DBHelper.Parameters("@Password", Password));

                DataSet ds = db.DataAdapter(CommandType.StoredProcedure, "SP_Login", parameters.ToArray());
                if (ds.Tables.Count > 0)
                {
                    // Each row overwrites the same object, so if the procedure returns several
                    // rows the last one decides the result.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Flag is copied for every row, even when it does not say Verified, so
                        // callers can read the outcome from Flag alone.
                        objUser.Flag = Convert.ToString(row["Flag"]);
                        // Only the exact, case-sensitive text Verified fills the identity fields;
                        // any other value leaves them at their defaults.
                        if (objUser.Flag == "Verified")
                        {
                           objUser.UserId = Convert.ToInt64(row["UserID"]);
                           objUser.CompanyId = Convert.ToInt64(row["CompanyID"]);
                           objUser.Name = Convert.ToString(row["Name"]);
                           // Convert.ToString turns DBNull into an empty string, so a null EmailID
                           // column leaves EmailId at its default instead of setting it to "".
                           if (Convert.ToString(row["EmailID"]) != string.Empty)
                           {
                                objUser.EmailId = Convert.ToString(row["EmailID"]);
                           }
                           objUser.Password = Convert.ToString(row["Password"]);
                           objUser.RoleId = Convert.ToInt64(row["RoleID"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the helper or from the conversions reach the caller; for example,
                // Convert.ToInt64 throws on a DBNull in UserID or RoleID.
                throw ex;
            }
            return objUser;
        }

        /// <summary>
        /// InsertUser
        /// </summary>
        public long InsertUser(User objUser)
        {
            DBHelper db = new DBHelper();
            List<DBHelper.Parameters> parameters = new List<DBHelper.Parameters>();
            try
            {
                parameters.Add(new DBHelper.Parameters("@Name", objUser.Name));
                // Email duplicates are not checked here; CheckDuplicateEmail is a separate call.
                parameters.Add(new DBHelper.Parameters("@EmailID", objUser.EmailId));
                parameters.Add(new DBHelper.Parameters("@RoleID", objUser.RoleId));
                parameters.Add(new DBHelper.Parameters("@CompanyID", objUser.CompanyId));
                parameters.Add(new DBHelper.Parameters("@createdBy", objUser.CreatedBy));
                parameters.Add(new DBHelper.Parameters("@Password", objUser.Password));
                parameters.Add(new DBHelper.Parameters("@VerificationCode", objUser.VerificationCode));
                
                // Whatever single value SP_InsertUser returns is converted to long, and a null
                // result becomes 0.
                long count = Convert.ToInt64(db.ExecuteScalar(CommandType.StoredProcedure, "SP_InsertUser", parameters.ToArray()));

                return count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs after the return value has been computed, so clearing the list does not
                // change the result.
                parameters = null;
            }
        }

        /// <summary>
        /// Update User Role By Id
        /// </summary>
        public bool UpdateUser(User objUser)
        {
            DBHelper db = new DBHelper();
            List<DBHelper.Parameters> parameters = new List<DBHelper.Parameters>();
            try
            {
                // Only the id and role are sent, so this changes the role alone even though it
                // takes a whole User.
                parameters.Add(new DBHelper.Parameters("@UserID", objUser.UserId));
                parameters.Add(new DBHelper.Parameters("@RoleID", objUser.RoleId));

                // If the helper returns an affected-row count, any nonzero value gives true (for
                // example 1 row gives true) and 0 gives false.
                bool isExecuted = Convert.ToBoolean(db.ExecuteNonQuery(CommandType.StoredProcedure, "SP_UpdateUser", parameters.ToArray()));

                return isExecuted;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                parameters = null;
            }
        }

        /// <summary>
        /// Get User By ID For Edit
        /// </summary>
        public User GetUserById(long UserId)
        {
            // Returned unchanged, with default fields, when the procedure yields no table or no
            // rows.
            User objUser = new User();
            try
            {
                DBHelper db = new DBHelper();
                List<DBHelper.Parameters> parameters = new List<DBHelper.Parameters>();
                parameters.Add(new DBHelper.Parameters("@UserId", UserId));

                DataSet ds = db.DataAdapter(CommandType.StoredProcedure, "SP_GetUserById", parameters.ToArray());

                if (ds.Tables.Count > 0)
                {
                    // As in the login read, a later row overwrites an earlier one.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        objUser.UserId = Convert.ToInt64(row["UserID"]);
                        objUser.Name = Convert.ToString(row["Name"]);
                        objUser.EmailId = Convert.ToString(row["EmailID"]);
                        objUser.RoleId = Convert.ToInt64(row["RoleID"]);
                        objUser.CompanyId = Convert.ToInt64(row["CompanyID"]);
                        objUser.RoleName = Convert.ToString(row["RoleName"]);
                        objUser.CompanyName = Convert.ToString(row["CompanyName"]);
                        objUser.Password = Convert.ToString(row["Password"]);
                        // CreatedBy is converted with Convert.ToInt64, so a DBNull there throws
                        // instead of giving 0.
                        objUser.CreatedBy = Convert.ToInt64(row["CreatedBy"]);
                        objUser.VerificationCode = Convert.ToString(row["VerificationCode"]);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objUser;
        }

        /// <summary>
        /// User Verification 
        /// </summary>
        public long UserVerification(long USerid, string verificationcode)
        {
            DBHelper db = new DBHelper();
            List<DBHelper.Parameters> parameters = new List<DBHelper.Parameters>();
            try
            {
                parameters.Add(new DBHelper.Parameters("@UserID", USerid));
                parameters.Add(new DBHelper.Parameters("@VerificationCode", verificationcode));

                // The procedure's single result is converted to long, and a null result becomes 0.
                long count = Convert.ToInt64(db.ExecuteScalar(CommandType.StoredProcedure, "SP_UserVerification", parameters.ToArray()));

                return count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                parameters = null;
            }

        }

        /// <summary>
        /// Get User List
        /// </summary>
        public IEnumerable<User> GetUserList(string Searchstr, string ddlCompany, long RoleID)
        {
            // Returned empty when the procedure yields no table.
            List<User> listClient = new List<User>();
            try
            {
                DBHelper db = new DBHelper();
                List<DBHelper.Parameters> parameters = new List<DBHelper.Parameters>();
                // Null or empty search text is sent as SQL NULL rather than as an empty string,
                // while whitespace-only text is passed through as typed.
                if (Searchstr == null || Searchstr == "")
                {
                    parameters.Add(new DBHelper.Parameters("@SearchStr", DBNull.Value));
                }
                else
                {
                    parameters.Add(new DBHelper.Parameters("@SearchStr", Searchstr));
                }

                // Null, empty and "0" all become SQL NULL, so each of them sends the same company
                // filter.
                if (ddlCompany == null || ddlCompany == "" || ddlCompany == "0")
                {
                    parameters.Add(new DBHelper.Parameters("@Company", DBNull.Value));
                }
                else
                {
                    parameters.Add(new DBHelper.Parameters("@Company", ddlCompany));
                }


                // RoleID is always sent as given, including 0.
                parameters.Add(new DBHelper.Parameters("@RoleID", RoleID));

                DataSet ds = db.DataAdapter(CommandType.StoredProcedure, "SP_GetUserList", parameters.ToArray());

                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // A new object for each row, so every row becomes its own list entry,
                        // unlike the single-record reads.
                        User objUser = new User();
                        objUser.UserId = Convert.ToInt64(row["UserID"]);
                        objUser.Name = Convert.ToString(row["Name"]);
                        objUser.EmailId = Convert.ToString(row["EmailID"]);
                        objUser.RoleId = Convert.ToInt64(row["RoleID"]);
                        objUser.CompanyId = Convert.ToInt64(row["CompanyID"]);
                        objUser.RoleName = Convert.ToString(row["RoleName"]);
                        objUser.CompanyName = Convert.ToString(row["CompanyName"]);
                        // Password is not copied here, so users in the list have no password set.
                        objUser.CreatedBy = Convert.ToInt64(row["CreatedBy"]);
                        objUser.VerificationCode = Convert.ToString(row["VerificationCode"]);

                        listClient.Add(objUser);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return listClient;
        }

        /// <summary>
        /// CheckDuplicateEmail
        /// </summary>
        public long CheckDuplicateEmail(string Emailid)
        {
            DBHelper db = new DBHelper();
            List<DBHelper.Parameters> parameters = new List<DBHelper.Parameters>();
            try
            {
                parameters.Add(new DBHelper.Parameters("@EmailID", Emailid));
                
                long count = Convert.ToInt64(db.ExecuteScalar(CommandType.StoredProcedure, "SP_CheckDuplicateEmail", parameters.ToArray()));

                return count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                parameters = null;
            }
        }

        /// <summary>
        /// get User List For Export To Excel
        /// </summary>
        public DataSet GetUserListExportExcel(string SearchStr,string ddlCompany,long RoleID)
        {
            // Not assigned until the query returns; every path through the try either assigns it
            // or throws.
            DataSet ds;
            
            try
            {

                DBHelper db = new DBHelper();
                List<DBHelper.Parameters> parameters = new List<DBHelper.Parameters>();

                if (SearchStr == null || SearchStr == "")
                {
                    parameters.Add(new DBHelper.Parameters("@SearchStr", DBNull.Value));
                }
                else
                {
                    parameters.Add(new DBHelper.Parameters("@SearchStr", SearchStr));
                }
                if (ddlCompany == null || ddlCompany == "" || ddlCompany == "0")
                {
                    parameters.Add(new DBHelper.Parameters("@Company", DBNull.Value));
                }
                else
                {
                    parameters.Add(new DBHelper.Parameters("@Company", ddlCompany));
                }
                parameters.Add(new DBHelper.Parameters("@RoleID", RoleID));

                // Same procedure and parameter rules as GetUserList, but the DataSet is returned
                // directly instead of being mapped to User objects.
                ds = db.DataAdapter(CommandType.StoredProcedure, "SP_GetUserList", parameters.ToArray());
                if (ds.Tables.Count > 0)
                {
                    // Removes the column only from the first table; Columns.Remove throws
                    // ArgumentException if that table has no Password column.
                    ds.Tables[0].Columns.Remove("Password");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// Get UserList Client ExportExcel
        /// </summary>
        public DataSet GetUserListClientExportExcel(string SearchStr, string ddlCompany, long RoleID)
        {
            DataSet ds;

            try
            {

                DBHelper db = new DBHelper();
                List<DBHelper.Parameters> parameters = new List<DBHelper.Parameters>();

                // Search text follows the same null-or-empty rule as the other list queries.
                if (SearchStr == null || SearchStr == "")
                {
                    parameters.Add(new DBHelper.Parameters("@SearchStr", DBNull.Value));
                }
                else
                {
                    parameters.Add(new DBHelper.Parameters("@SearchStr", SearchStr));
                }
              
                // The company value is passed as given, so null, "" or "0" reach the procedure
                // unchanged instead of being turned into SQL NULL as in the two methods above.
                parameters.Add(new DBHelper.Parameters("@Company", ddlCompany));
          
                parameters.Add(new DBHelper.Parameters("@RoleID", RoleID));

                ds = db.DataAdapter(CommandType.StoredProcedure, "SP_GetUserList", parameters.ToArray());
                if (ds.Tables.Count > 0)
                {
                    // Strips Password from the first table before the DataSet is returned, with
                    // the same ArgumentException if the column is absent.
                    ds.Tables[0].Columns.Remove("Password");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

    }
}
