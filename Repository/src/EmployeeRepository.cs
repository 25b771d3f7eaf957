/*
 * Loads, saves and exports employee upload data through SQL Server stored procedures.
 * UploadEmployeeData and InsertErrorLog open their own SqlConnection and run every call inside one
 * transaction, so a failure anywhere undoes all of that method's writes. In UploadEmployeeData the
 * declaration task is updated first. Then, unless the task status is "NoDeclaration", a batch
 * header is created, and its returned id is stamped on every row inserted from the first
 * DataTable. The other methods build DBHelper parameter lists, sending absent filters as DBNull,
 * and either map the first result table into Employee, Company or CCPerson objects or hand back
 * the raw DataSet for Excel export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Model;
using System.Data.SqlClient;
using System.Configuration;

namespace Repository
{
    /// <summary>
    /// Holds no fields, so each call is independent: every method creates its own connection or
    /// DBHelper, and no call order between methods is needed.
    /// </summary>
    public class EmployeeRepository
    {
        #region Upload-Employee
        /// <summary>
        /// Returns the scalar of SP_UpdateDeclarationTasksContactEmails when the status is
        /// "NoDeclaration", and otherwise the scalar of SP_UploadEmployeeData, which is also the
        /// header id written on every detail row. Convert.ToInt64 turns a null scalar into 0 and
        /// throws on DBNull, and that rolls back the whole call.
        /// </summary>
        public long UploadEmployeeData(Employee employeeObj, DataSet ds, DeclarationTask objDtask)
        {
            long result = 0;
            // The connection string is read by the name "dbConnectionString". All three stored
            // procedures below share this one connection so they can join the same transaction.
            SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["dbConnectionString"].ConnectionString);
            // Declared outside the try so the catch block can reach it to roll back.
            SqlTransaction mytrans = null;
            try
            {
                conn.Open();
                // SqlClient requires every command run on a connection with an open local
                // transaction to be given that transaction, which is why each SqlCommand below
                // receives mytrans. A command without it throws InvalidOperationException.
                mytrans = conn.BeginTransaction();
                //when inserting employee Declaration then first update declaration task then insert
                SqlCommand cmd = new SqlCommand("SP_UpdateDeclarationTasksContactEmails", conn, mytrans);
                // The same Settings.SP_Database value is passed as @src to the company list and
                // premium export procedures as well.
                cmd.Parameters.Add("@src", SqlDbType.NVarChar).Value = Settings.SP_Database;
                cmd.Parameters.Add("@DeclarationTaskID", SqlDbType.BigInt).Value = objDtask.DeclarationTaskID;
                cmd.Parameters.Add("@TaskStatus", SqlDbType.NVarChar).Value = objDtask.TaskStatus;
                // A C# null is mapped to DBNull.Value because an SqlParameter whose Value is null
                // is not sent at all. The procedure would then fall back to its default or fail,
                // instead of receiving SQL NULL. The same applies to ContactInsPerEmail below.
                if (objDtask.ContactPerEmail == null)
                {
                    cmd.Parameters.Add("@ContactPerEmail", SqlDbType.VarChar).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@ContactPerEmail", SqlDbType.VarChar).Value = objDtask.ContactPerEmail;
                }

                if (objDtask.ContactInsPerEmail == null)
                {
                    cmd.Parameters.Add("@ContactInsPerEmail", SqlDbType.VarChar).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@ContactInsPerEmail", SqlDbType.VarChar).Value = objDtask.ContactInsPerEmail;
                }
                cmd.Parameters.Add("@Remark", SqlDbType.VarChar).Value = objDtask.Remark;
                cmd.CommandType = CommandType.StoredProcedure;
                // Runs before any employee insert so the task update and the upload commit or roll
                // back together.
                result = Convert.ToInt64(cmd.ExecuteScalar());

                // An ordinal, case-sensitive comparison. With status "NoDeclaration", ds and
                // employeeObj are never read, and only the task update is committed.
                if (objDtask.TaskStatus != "NoDeclaration")
                {
                    SqlCommand cmdEmp = new SqlCommand("SP_UploadEmployeeData", conn, mytrans);
                    // The batch number is carried in employeeObj.Remark. The same value is later
                    // copied into each detail row's @Remark.
                    cmdEmp.Parameters.Add("@BatchNo", SqlDbType.NVarChar).Value = employeeObj.Remark;
                    cmdEmp.Parameters.Add("@CompanyGroupID", SqlDbType.BigInt).Value = employeeObj.CompanyGroupId;
                    cmdEmp.Parameters.Add("@CompanyID", SqlDbType.BigInt).Value = employeeObj.ClientId;
                    // A missing file path is sent as an empty string rather than DBNull, unlike
                    // the contact emails above.
                    if (employeeObj.FilePath == null)
                    {
                        cmdEmp.Parameters.Add("@FilePath", SqlDbType.NVarChar).Value = string.Empty;
                    }
                    else
                    {
                        cmdEmp.Parameters.Add("@FilePath", SqlDbType.NVarChar).Value = employeeObj.FilePath;
                    }
                    cmdEmp.Parameters.Add("@CreatedBy", SqlDbType.BigInt).Value = employeeObj.CreatedBy;
                    // Taken from employeeObj.DeclarationTaskID, which is a separate value from
                    // objDtask.DeclarationTaskID used by the first procedure.
                    cmdEmp.Parameters.Add("@DeclarationTaskID", SqlDbType.BigInt).Value = employeeObj.DeclarationTaskID;
                    cmdEmp.CommandType = CommandType.StoredProcedure;
                    // Overwrites result with the new header id. The loop below links every row to
                    // the header through this value.
                    result = Convert.ToInt64(cmdEmp.ExecuteScalar());

                    // Only the first table is read. With no tables, or an empty first table, the
                    // header is still created and committed with no detail rows.
                    if (ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // Each row must have the columns EmpNo, Name, Relation, Gender,
                        // DateofBirth, DateOfJoining, Nationality, Grade, CTC, Location, EmailID,
                        // DateOfLeaving, SI_GG, SI_GMC, SI_GPA, SI_GTL and the three
                        // DateOfLeaving_ variants. A missing column makes the DataRow indexer
                        // throw ArgumentException, which rolls back the task update and the header
                        // too.
                        foreach (DataRow row in dt.Rows)
                        {
                            Employee obj_Employee = new Employee();
                            // CreatedBy, Remark and ClientId come from the header object, so every
                            // row in the batch shares them.
                            obj_Employee.CreatedBy = employeeObj.CreatedBy;
                            obj_Employee.Remark = employeeObj.Remark;
                            obj_Employee.ClientId = employeeObj.ClientId;
                            obj_Employee.EmpId = Convert.ToString(row["EmpNo"]);
                            obj_Employee.EmpName = Convert.ToString(row["Name"]);
                            obj_Employee.Relation = Convert.ToString(row["Relation"]);
                            obj_Employee.Gender = Convert.ToString(row["Gender"]);
                            // No blank check is made here. A DBNull date of birth or joining date
                            // makes Convert.ToDateTime throw InvalidCastException, and that aborts
                            // the whole upload. Text cells are parsed with the current culture.
                            obj_Employee.DOB = Convert.ToDateTime(row["DateofBirth"]);
                            obj_Employee.DateOfJoining = Convert.ToDateTime(row["DateOfJoining"]);
                            obj_Employee.Nationality = Convert.ToString(row["Nationality"]);
                            obj_Employee.Grade = Convert.ToString(row["Grade"]);
                            // DBNull.ToString() returns an empty string, so both a DBNull cell and
                            // an empty-text cell take the default branch. For example, "" gives
                            // CTC 0 and "12500.50" gives 12500.50, parsed with the current
                            // culture.
                            if (row["CTC"].ToString() == null || row["CTC"].ToString() == "")
                            {
                                obj_Employee.CTC = 0;
                            }
                            else
                            {
                                obj_Employee.CTC = Convert.ToDecimal(row["CTC"]);
                            }
                            // Blank Location and EmailID become empty strings rather than DBNull,
                            // so the procedure receives "" for them.
                            if (row["Location"].ToString() == null || row["Location"].ToString() == "")
                            {
                                obj_Employee.Location = string.Empty;
                            }
                            else
                            {
                                obj_Employee.Location = Convert.ToString(row["Location"]);
                            }
                            if (row["EmailID"].ToString() == null || row["EmailID"].ToString() == "")
                            {
                                obj_Employee.EmailID = string.Empty;
                            }
                            else
                            {
                                obj_Employee.EmailID = Convert.ToString(row["EmailID"]);
                            }

                            // A blank leaving date becomes null and a filled one is parsed. The
                            // three scheme-specific leaving dates below follow the same rule.
                            if (row["DateOfLeaving"].ToString() == null || row["DateOfLeaving"].ToString() == "")
                            {
                                obj_Employee.DateOfLeaving = null;
                            }
                            else
                            {
                                obj_Employee.DateOfLeaving = Convert.ToDateTime(row["DateOfLeaving"]);
                            }



                            // Blank SI_GG, SI_GMC, SI_GPA and SI_GTL values are sent as 0, not SQL
                            // NULL, so the stored row cannot tell an empty cell from a real zero.
                            if (row["SI_GG"].ToString() == null || row["SI_GG"].ToString() == "")
                            {
                                obj_Employee.SI_GG = 0;
                            }
                            else
                            {
                                obj_Employee.SI_GG = Convert.ToDecimal(row["SI_GG"]);
                            }

                            if (row["SI_GMC"].ToString() == null || row["SI_GMC"].ToString() == "")
                            {
                                obj_Employee.SI_GMC = 0;
                            }
                            else
                            {
                                obj_Employee.SI_GMC = Convert.ToDecimal(row["SI_GMC"]);
                            }
                            if (row["SI_GPA"].ToString() == null || row["SI_GPA"].ToString() == "")
                            {
                                obj_Employee.SI_GPA = 0;
                            }
                            else
                            {
                                obj_Employee.SI_GPA = Convert.ToDecimal(row["SI_GPA"]);
                            }
                            if (row["SI_GTL"].ToString() == null || row["SI_GTL"].ToString() == "")
                            {
                                obj_Employee.SI_GTL = 0;
                            }
                            else
                            {
                                obj_Employee.SI_GTL = Convert.ToDecimal(row["SI_GTL"]);
                            }

                            if (row["DateOfLeaving_GPA"].ToString() == null || row["DateOfLeaving_GPA"].ToString() == "")
                            {
                                obj_Employee.DateOfLeaving_GPA = null;
                            }
                            else
                            {
                                obj_Employee.DateOfLeaving_GPA = Convert.ToDateTime(row["DateOfLeaving_GPA"]);
                            }
                            if (row["DateOfLeaving_GTL"].ToString() == null || row["DateOfLeaving_GTL"].ToString() == "")
                            {
                                obj_Employee.DateOfLeaving_GTL = null;
                            }
                            else
                            {
                                obj_Employee.DateOfLeaving_GTL = Convert.ToDateTime(row["DateOfLeaving_GTL"]);
                            }
                            if (row["DateOfLeaving_GG"].ToString() == null || row["DateOfLeaving_GG"].ToString() == "")
                            {
                                obj_Employee.DateOfLeaving_GG = null;
                            }
                            else
                            {
                                obj_Employee.DateOfLeaving_GG = Convert.ToDateTime(row["DateOfLeaving_GG"]);
                            }


                            // Stamps the header id from SP_UploadEmployeeData onto the row. This
                            // is the only link between a detail row and its batch.
                            obj_Employee.UploadEmployeeId = result;

                            // A new command is made per row on the shared connection and
                            // transaction, so there is one round trip per row. If row n fails,
                            // rows 1 to n-1, the header and the task update are all rolled back.
                            SqlCommand cmd1 = new SqlCommand("SP_InsertEmpDataList", conn, mytrans);
                            cmd1.Parameters.Add("@EmpID", SqlDbType.NVarChar).Value = obj_Employee.EmpId;
                            cmd1.Parameters.Add("@ClientID", SqlDbType.BigInt).Value = obj_Employee.ClientId;
                            cmd1.Parameters.Add("@Name", SqlDbType.NVarChar).Value = obj_Employee.EmpName;
                            cmd1.Parameters.Add("@Relation", SqlDbType.NVarChar).Value = obj_Employee.Relation;
                            cmd1.Parameters.Add("@Gender", SqlDbType.NVarChar).Value = obj_Employee.Gender;
                            cmd1.Parameters.Add("@DOB", SqlDbType.DateTime).Value = obj_Employee.DOB;
                            // Age, AgeBand, StartDate and EndDate are always sent as SQL NULL on
                            // this upload path. InsertEmployeeData passes them through when they
                            // are set.
                            cmd1.Parameters.Add("@Age", SqlDbType.BigInt).Value = DBNull.Value;
                            cmd1.Parameters.Add("@AgeBand", SqlDbType.NVarChar).Value = DBNull.Value;
                            cmd1.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = DBNull.Value;
                            cmd1.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = DBNull.Value;
                            cmd1.Parameters.Add("@DateOfJoining", SqlDbType.DateTime).Value = obj_Employee.DateOfJoining;
                            cmd1.Parameters.Add("@Nationality", SqlDbType.NVarChar).Value = obj_Employee.Nationality;
                            cmd1.Parameters.Add("@Grade", SqlDbType.NVarChar).Value = obj_Employee.Grade;
                            cmd1.Parameters.Add("@CTC", SqlDbType.Decimal).Value = obj_Employee.CTC;
                            cmd1.Parameters.Add("@Location", SqlDbType.NVarChar).Value = obj_Employee.Location;
                            cmd1.Parameters.Add("@EmailID", SqlDbType.NVarChar).Value = obj_Employee.EmailID;
                            cmd1.Parameters.Add("@CreatedBy", SqlDbType.BigInt).Value = obj_Employee.CreatedBy;
                            cmd1.Parameters.Add("@Remark", SqlDbType.NVarChar).Value = obj_Employee.Remark;
                            cmd1.Parameters.Add("@DateOfLeaving", SqlDbType.DateTime).Value = obj_Employee.DateOfLeaving;
                            cmd1.Parameters.Add("@SI_GG", SqlDbType.Decimal).Value = obj_Employee.SI_GG;
                            cmd1.Parameters.Add("@SI_GMC", SqlDbType.Decimal).Value = obj_Employee.SI_GMC;
                            cmd1.Parameters.Add("@SI_GPA", SqlDbType.Decimal).Value = obj_Employee.SI_GPA;
                            cmd1.Parameters.Add("@SI_GTL", SqlDbType.Decimal).Value = obj_Employee.SI_GTL;
                            cmd1.Parameters.Add("@DateOfLeaving_GPA", SqlDbType.DateTime).Value = obj_Employee.DateOfLeaving_GPA;
                            cmd1.Parameters.Add("@DateOfLeaving_GTL", SqlDbType.DateTime).Value = obj_Employee.DateOfLeaving_GTL;
                            cmd1.Parameters.Add("@DateOfLeaving_GG", SqlDbType.DateTime).Value = obj_Employee.DateOfLeaving_GG;

                            cmd1.Parameters.Add("@EmployeeUploadID", SqlDbType.BigInt).Value = obj_Employee.UploadEmployeeId;
                            cmd1.CommandType = CommandType.StoredProcedure;
                            var i = Convert.ToInt64(cmd1.ExecuteScalar());
                        }
                    }
                }
                // Commits only after every row has been inserted. The connection is closed and
                // disposed on this success path before the id is returned.
                mytrans.Commit();
                conn.Close();
                conn.Dispose();
                return result;
            }
            catch (Exception ex)
            {
                // Undoes the task update, the header and any rows already inserted, then passes
                // the exception to the caller.
                mytrans.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Inserts one employee row through DBHelper with the same SP_InsertEmpDataList procedure
        /// as the upload loop, but outside any transaction. It sends no DateOfLeaving_GPA, _GTL or
        /// _GG parameters and returns the procedure's scalar as a long.
        /// </summary>
        public long InsertEmployeeData(Employee objEmployee)
        {
            DBHelper objDB = new DBHelper();
            List<DBHelper.Parameters> objParameter = new List<DBHelper.Parameters>();
            try
            {
                objParameter.Add(new DBHelper.Parameters("@EmpID", objEmployee.EmpId));
                objParameter.Add(new DBHelper.Parameters("@ClientID", objEmployee.ClientId));
                objParameter.Add(new DBHelper.Parameters("@Name", objEmployee.EmpName));
                objParameter.Add(new DBHelper.Parameters("@Relation", objEmployee.Relation));
                objParameter.Add(new DBHelper.Parameters("@Gender", objEmployee.Gender));
                objParameter.Add(new DBHelper.Parameters("@DOB", objEmployee.DOB));
                // An Age of 0 counts as "not given". For example, Age 0 is sent as SQL NULL and
                // Age 35 as 35, so a real age of zero cannot be stored through this path.
                if (objEmployee.Age == 0)
                {
                    objParameter.Add(new DBHelper.Parameters("@Age", DBNull.Value));
                }
                else
                {
                    objParameter.Add(new DBHelper.Parameters("@Age", objEmployee.Age));
                }
                // Null AgeBand, StartDate and EndDate are each mapped to DBNull.Value, so the
                // procedure receives SQL NULL rather than an unsent parameter.
                if (objEmployee.AgeBand == null)
                {
                    objParameter.Add(new DBHelper.Parameters("@AgeBand", DBNull.Value));
                }
                else
                {
                    objParameter.Add(new DBHelper.Parameters("@AgeBand", objEmployee.AgeBand));
                }
                if (objEmployee.StartDate == null)
                {
                    objParameter.Add(new DBHelper.Parameters("@StartDate", DBNull.Value));
                }
                else
                {
                    objParameter.Add(new DBHelper.Parameters("@StartDate", objEmployee.StartDate));
                }
                if (objEmployee.EndDate == null)
                {
                    objParameter.Add(new DBHelper.Parameters("@EndDate", DBNull.Value));
                }
                else
                {
                    objParameter.Add(new DBHelper.Parameters("@EndDate", objEmployee.EndDate));
                }
                objParameter.Add(new DBHelper.Parameters("@DateOfJoining", objEmployee.DateOfJoining));
                objParameter.Add(new DBHelper.Parameters("@Nationality", objEmployee.Nationality));
                objParameter.Add(new DBHelper.Parameters("@Grade", objEmployee.Grade));
                objParameter.Add(new DBHelper.Parameters("@CTC", objEmployee.CTC));
                objParameter.Add(new DBHelper.Parameters("@Location", objEmployee.Location));
                objParameter.Add(new DBHelper.Parameters("@EmailID", objEmployee.EmailID));
                objParameter.Add(new DBHelper.Parameters("@CreatedBy", objEmployee.CreatedBy));
                objParameter.Add(new DBHelper.Parameters("@Remark", objEmployee.Remark));
                objParameter.Add(new DBHelper.Parameters("@DateOfLeaving", objEmployee.DateOfLeaving));
                objParameter.Add(new DBHelper.Parameters("@SI_GG", objEmployee.SI_GG));
                objParameter.Add(new DBHelper.Parameters("@SI_GMC", objEmployee.SI_GMC));
                objParameter.Add(new DBHelper.Parameters("@SI_GPA", objEmployee.SI_GPA));
                objParameter.Add(new DBHelper.Parameters("@SI_GTL", objEmployee.SI_GTL));

                objParameter.Add(new DBHelper.Parameters("@EmployeeUploadID", objEmployee.UploadEmployeeId));
                long result = Convert.ToInt64(objDB.ExecuteScalar(CommandType.StoredProcedure, "SP_InsertEmpDataList", objParameter.ToArray()));
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objParameter = null;
            }
        }

        /// <summary>
        /// Lists upload batches, one Employee per header row, filtered by date range, batch number
        /// and company. Absent filters are sent as SQL NULL, and only the first result table is
        /// mapped.
        /// </summary>
        public IEnumerable<Employee> GetEmployeeUploadDataList(DateTime? FromDate, DateTime? ToDate, string BatchNo, long CompanyID)
        {
            List<Employee> ObjList = new List<Employee>();
            try
            {
                DBHelper objDB = new DBHelper();
                List<DBHelper.Parameters> objParameter = new List<DBHelper.Parameters>();
                // A null FromDate or ToDate, an empty or null BatchNo and a CompanyID of 0 are
                // each sent as DBNull.Value.
                if (FromDate == null)
                {
                    objParameter.Add(new DBHelper.Parameters("@FromDate", DBNull.Value));
                }
                else
                {
                    objParameter.Add(new DBHelper.Parameters("@FromDate", FromDate));
                }
                if (ToDate == null)
                {
                    objParameter.Add(new DBHelper.Parameters("@ToDate", DBNull.Value));
                }
                else
                {
                    // A ToDate whose time part is exactly midnight is moved to 23:59:59 of the
                    // same day, so a date-only end reaches the last whole second of that day. A
                    // ToDate carrying a time such as 10:30 is sent unchanged. The export variants
                    // below skip this step.
                    ToDate = ToDate.Value.TimeOfDay == TimeSpan.Zero ? ToDate.Value.Add(new TimeSpan(23, 59, 59)) : ToDate;
                    objParameter.Add(new DBHelper.Parameters("@ToDate", ToDate));
                }
                if (BatchNo == null || BatchNo == "")
                {
                    objParameter.Add(new DBHelper.Parameters("@BatchNo", DBNull.Value));
                }
                else
                {
                    objParameter.Add(new DBHelper.Parameters("@BatchNo", BatchNo));
                }
                if (CompanyID == 0)
                {
                    objParameter.Add(new DBHelper.Parameters("@CompanyID", DBNull.Value));
                }
                else
                {
                    objParameter.Add(new DBHelper.Parameters("@CompanyID", CompanyID));
                }
                DataSet ds = objDB.DataAdapter(CommandType.StoredProcedure, "SP_GetUploadEmployeeDataList", objParameter.ToArray());
                // Only the first result table is read. No tables yields an empty list, not null.
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        Employee objEmp = new Employee();
                        objEmp.UploadEmployeeId = Convert.ToInt64(row["EmployeeUploadID"]);
                        // The header's BatchNo is placed in Remark and CompanyID in ClientId,
                        // matching how UploadEmployeeData reads those two fields on the way in.
                        objEmp.Remark = Convert.ToString(row["BatchNo"]);
                        objEmp.ClientId = Convert.ToInt64(row["CompanyID"]);
                        objEmp.CompanyName = Convert.ToString(row["CompanyName"]);
                        // CreatedOn is exposed as display text in the "dd/MMM/yyyy" pattern, with
                        // the month abbreviation taken from the current culture. CreatedBy is
                        // converted to text into CreatedBystr.
                        objEmp.CreatedOn = Convert.ToDateTime(row["CreatedOn"]).ToString("dd/MMM/yyyy");
                        objEmp.CreatedBystr = Convert.ToString(row["CreatedBy"]);
                        ObjList.Add(objEmp);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ObjList;
        }

        /// <summary>
        /// Returns the detail rows of one upload batch, filling both DateTime fields and their
        /// "dd/MMM/yyyy" display strings. DOB and DateOfJoining must be non-null in every row, or
        /// Convert.ToDateTime throws.
        /// </summary>
        public IEnumerable<Employee> GetEmployeeListById(long empUploadId)
        {
            List<Employee> ObjList = new List<Employee>();
            try
            {
                DBHelper objDB = new DBHelper();
                List<DBHelper.Parameters> objParameter = new List<DBHelper.Parameters>();
                objParameter.Add(new DBHelper.Parameters("@EmpUploadId", empUploadId));
                // The procedure name is bracketed here, while ExportExcel calls it unbracketed.
                // SQL Server resolves both to the same object.
                DataSet ds = objDB.DataAdapter(CommandType.StoredProcedure, "[SP_GetEmployeeListByid]", objParameter.ToArray());
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        Employee objEmp = new Employee();
                        objEmp.EmpId = Convert.ToString(row["EmpID"]);
                        objEmp.EmpName = Convert.ToString(row["EmpName"]);
                        objEmp.Relation = Convert.ToString(row["Relation"]);
                        objEmp.Gender = Convert.ToString(row["Gender"]);
                        objEmp.DOB = Convert.ToDateTime(row["DOB"]);
                        objEmp.DateOfJoining = Convert.ToDateTime(row["DateOfJoining"]);
                        // A blank DateOfLeaving gives a null date here and an empty
                        // DateOfLeavingStr below. The GPA, GTL and GG display strings are left
                        // null instead when blank.
                        if (row["DateOfLeaving"].ToString() == null || row["DateOfLeaving"].ToString() == "")
                        {
                            objEmp.DateOfLeaving = null;
                        }
                        else
                        {
                            objEmp.DateOfLeaving = Convert.ToDateTime(row["DateOfLeaving"]);
                        }
                        objEmp.UploadEmployeeId = Convert.ToInt64(row["EmployeeUploadID"]);

                        // DOB and DateOfJoining are converted a second time to build display text.
                        // These columns are the ones named DOB and DateOfJoining in this result,
                        // not the upload sheet's DateofBirth.
                        objEmp.DOBStr = Convert.ToDateTime(row["DOB"]).ToString("dd/MMM/yyyy");
                        objEmp.DateOfJoiningStr = Convert.ToDateTime(row["DateOfJoining"]).ToString("dd/MMM/yyyy");

                        objEmp.Nationality = Convert.ToString(row["Nationality"]);
                        objEmp.Grade = Convert.ToString(row["Grade"]);
                        // Blank CTC and SI_ values read back as 0 and blank Location and EmailID
                        // as "", using the same DBNull-to-empty-string test as the upload loop.
                        if (row["CTC"].ToString() == null || row["CTC"].ToString() == "")
                        {
                            objEmp.CTC = 0;
                        }
                        else
                        {
                            objEmp.CTC = Convert.ToDecimal(row["CTC"]);
                        }
                        if (row["Location"].ToString() == null || row["Location"].ToString() == "")
                        {
                            objEmp.Location = string.Empty;
                        }
                        else
                        {
                            objEmp.Location = Convert.ToString(row["Location"]);
                        }
                        if (row["EmailID"].ToString() == null || row["EmailID"].ToString() == "")
                        {
                            objEmp.EmailID = string.Empty;
                        }
                        else
                        {
                            objEmp.EmailID = Convert.ToString(row["EmailID"]);
                        }

                        if (row["DateOfLeaving"].ToString() == null || row["DateOfLeaving"].ToString() == "")
                        {
                            objEmp.DateOfLeavingStr = string.Empty;
                        }
                        else
                        {
                            objEmp.DateOfLeavingStr = Convert.ToDateTime(row["DateOfLeaving"]).ToString("dd/MMM/yyyy");
                        }

                        if (row["SI_GG"].ToString() == null || row["SI_GG"].ToString() == "")
                        {
                            objEmp.SI_GG = 0;
                        }
                        else
                        {
                            objEmp.SI_GG = Convert.ToDecimal(row["SI_GG"]);
                        }

                        if (row["SI_GMC"].ToString() == null || row["SI_GMC"].ToString() == "")
                        {
                            objEmp.SI_GMC = 0;
                        }
                        else
                        {
                            objEmp.SI_GMC = Convert.ToDecimal(row["SI_GMC"]);
                        }
                        if (row["SI_GPA"].ToString() == null || row["SI_GPA"].ToString() == "")
                        {
                            objEmp.SI_GPA = 0;
                        }
                        else
                        {
                            objEmp.SI_GPA = Convert.ToDecimal(row["SI_GPA"]);
                        }
                        if (row["SI_GTL"].ToString() == null || row["SI_GTL"].ToString() == "")
                        {
                            objEmp.SI_GTL = 0;
                        }
                        else
                        {
                            objEmp.SI_GTL = Convert.ToDecimal(row["SI_GTL"]);
                        }



                        if (row["DateOfLeaving_GPA"].ToString() == null || row["DateOfLeaving_GPA"].ToString() == "")
                        {
                            objEmp.DateOfLeaving_GPAStr = null;
                        }
                        else
                        {
                            objEmp.DateOfLeaving_GPAStr = Convert.ToDateTime(row["DateOfLeaving_GPA"]).ToString("dd/MMM/yyyy");
                        }
                        if (row["DateOfLeaving_GTL"].ToString() == null || row["DateOfLeaving_GTL"].ToString() == "")
                        {
                            objEmp.DateOfLeaving_GTLStr = null;
                        }
                        else
                        {
                            objEmp.DateOfLeaving_GTLStr = Convert.ToDateTime(row["DateOfLeaving_GTL"]).ToString("dd/MMM/yyyy");
                        }
                        if (row["DateOfLeaving_GG"].ToString() == null || row["DateOfLeaving_GG"].ToString() == "")
                        {
                            objEmp.DateOfLeaving_GGStr = null;
                        }
                        else
                        {
                            objEmp.DateOfLeaving_GGStr = Convert.ToDateTime(row["DateOfLeaving_GG"]).ToString("dd/MMM/yyyy");
                        }


                        ObjList.Add(objEmp);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ObjList;
        }

        #endregion

        #region Company
        public IEnumerable<Company> GetCompanies()
        {
            List<Company> ObjList = new List<Company>();
            try
            {
                DBHelper objDB = new DBHelper();
                List<DBHelper.Parameters> objParameter = new List<DBHelper.Parameters>();
                objParameter.Add(new DBHelper.Parameters("@src", Settings.SP_Database));
                DataSet ds = objDB.DataAdapter(CommandType.StoredProcedure, "SP_GetCompanyList", objParameter.ToArray());
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        Company objCompany = new Company();
                        objCompany.CompanyID = Convert.ToInt64(row["CompanyID"]);
                        objCompany.CompanyName = Convert.ToString(row["CompanyName"]);
                        ObjList.Add(objCompany);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ObjList;
        }

        public IEnumerable<CCPerson> GetCCPersonList(int ClientCompanyID)
        {
            List<CCPerson> ObjList = new List<CCPerson>();
            try
            {
                DBHelper objDB = new DBHelper();
                List<DBHelper.Parameters> objParameter = new List<DBHelper.Parameters>();
                objParameter.Add(new DBHelper.Parameters("@company_id", ClientCompanyID));
                DataSet ds = objDB.DataAdapter(CommandType.StoredProcedure, "SP_GetContactPersonListByCompanyID", objParameter.ToArray());
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        CCPerson obj_CCPerson = new CCPerson();
                        obj_CCPerson.ContactPerId = Convert.ToInt64(row["contactperson_id"]);
                        obj_CCPerson.ContactPerName = Convert.ToString(row["contactper_firstname"]);
                        obj_CCPerson.ContactEmail = Convert.ToString(row["contactper_email"]);
                        ObjList.Add(obj_CCPerson);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ObjList;
        }
        #endregion

        #region Export Data TO Excel
        /// <summary>
        /// Runs the same procedure as GetEmployeeUploadDataList but returns the raw DataSet for
        /// export. ToDate is sent without the end-of-day extension, so a date-only ToDate stays at
        /// midnight.
        /// </summary>
        public DataSet GetExportUploadEmployeeDataList(DateTime? FromDate, DateTime? ToDate, string BatchNo)
        {
            DataSet ds;
            try
            {
                DBHelper objDB = new DBHelper();
                List<DBHelper.Parameters> objParameter = new List<DBHelper.Parameters>();
                if (FromDate == null)
                {
                    objParameter.Add(new DBHelper.Parameters("@FromDate", DBNull.Value));
                }
                else
                {
                    objParameter.Add(new DBHelper.Parameters("@FromDate", FromDate));
                }
                if (ToDate == null)
                {
                    objParameter.Add(new DBHelper.Parameters("@ToDate", DBNull.Value));
                }
                else
                {
                    objParameter.Add(new DBHelper.Parameters("@ToDate", ToDate));
                }
                if (BatchNo == null || BatchNo == "")
                {
                    objParameter.Add(new DBHelper.Parameters("@BatchNo", DBNull.Value));
                }
                else
                {
                    objParameter.Add(new DBHelper.Parameters("@BatchNo", BatchNo));
                }
                // CompanyID is a local fixed at 0, so this branch always runs and @CompanyID is
                // always SQL NULL. The export is never narrowed by company.
                long CompanyID = 0;
                if (CompanyID == 0)
                {
                    objParameter.Add(new DBHelper.Parameters("@CompanyID", DBNull.Value));
                }
                ds = objDB.DataAdapter(CommandType.StoredProcedure, "SP_GetUploadEmployeeDataList", objParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
        /// <summary>
        /// Returns the DataSet from the premium procedure for one upload id.
        /// ClientExportMasterSheetExcel makes the identical call with the same procedure and
        /// parameters.
        /// </summary>
        public DataSet ExportMasterSheetExcel(long UploadEmployeeId)
        {
            DataSet ds;
            try
            {
                DBHelper objDB = new DBHelper();
                List<DBHelper.Parameters> objParameter = new List<DBHelper.Parameters>();
                objParameter.Add(new DBHelper.Parameters("@EmpUploadID", UploadEmployeeId));
                objParameter.Add(new DBHelper.Parameters("@src", Settings.SP_Database));
                ds = objDB.DataAdapter(CommandType.StoredProcedure, "SP_GetEmployeeListWithPremiumByEmployeeUploadID", objParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// Same inputs as ExportMasterSheetExcel, but calls the _ForNewColumnFormat procedure, so
        /// the returned columns follow that procedure's layout.
        /// </summary>
        public DataSet ExportExcelWithNewFormat(long UploadEmployeeId)
        {
            DataSet ds;
            try
            {
                DBHelper objDB = new DBHelper();
                List<DBHelper.Parameters> objParameter = new List<DBHelper.Parameters>();
                objParameter.Add(new DBHelper.Parameters("@EmpUploadID", UploadEmployeeId));
                objParameter.Add(new DBHelper.Parameters("@src", Settings.SP_Database));
                ds = objDB.DataAdapter(CommandType.StoredProcedure, "SP_GetEmployeeListWithPremiumByEmployeeUploadID_ForNewColumnFormat", objParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// Calls the same procedure as GetEmployeeListById but returns the raw rows. Blanks are
        /// therefore not replaced with 0 or "" and dates are not formatted. ClientExportExcel makes
        /// the identical call.
        /// </summary>
        public DataSet ExportExcel(long UploadEmployeeId)
        {
            DataSet ds;
            try
            {
                DBHelper objDB = new DBHelper();
                List<DBHelper.Parameters> objParameter = new List<DBHelper.Parameters>();
                objParameter.Add(new DBHelper.Parameters("@EmpUploadId", UploadEmployeeId));
                ds = objDB.DataAdapter(CommandType.StoredProcedure, "SP_GetEmployeeListByid", objParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public DataSet ClientExportExcel(long UploadEmployeeId)
        {
            DataSet ds;
            try
            {
                DBHelper objDB = new DBHelper();
                List<DBHelper.Parameters> objParameter = new List<DBHelper.Parameters>();
                objParameter.Add(new DBHelper.Parameters("@EmpUploadId", UploadEmployeeId));
                ds = objDB.DataAdapter(CommandType.StoredProcedure, "SP_GetEmployeeListByid", objParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public DataSet ClientExportMasterSheetExcel(long UploadEmployeeId)
        {
            DataSet ds;
            try
            {
                DBHelper objDB = new DBHelper();
                List<DBHelper.Parameters> objParameter = new List<DBHelper.Parameters>();
                objParameter.Add(new DBHelper.Parameters("@EmpUploadID", UploadEmployeeId));
                objParameter.Add(new DBHelper.Parameters("@src", Settings.SP_Database));
                ds = objDB.DataAdapter(CommandType.StoredProcedure, "SP_GetEmployeeListWithPremiumByEmployeeUploadID", objParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public DataSet GetClientExportUploadEmployeeDataList(DateTime? FromDate, DateTime? ToDate, string BatchNo, long CompanyID)
        {
            DataSet ds;
            try
            {
                DBHelper objDB = new DBHelper();
                List<DBHelper.Parameters> objParameter = new List<DBHelper.Parameters>();
                if (FromDate == null)
                {
                    objParameter.Add(new DBHelper.Parameters("@FromDate", DBNull.Value));
                }
                else
                {
                    objParameter.Add(new DBHelper.Parameters("@FromDate", FromDate));
                }
                if (ToDate == null)
                {
                    objParameter.Add(new DBHelper.Parameters("@ToDate", DBNull.Value));
                }
                else
                {
                    objParameter.Add(new DBHelper.Parameters("@ToDate", ToDate));
                }
                if (BatchNo == null || BatchNo == "")
                {
                    objParameter.Add(new DBHelper.Parameters("@BatchNo", DBNull.Value));
                }
                else
                {
                    objParameter.Add(new DBHelper.Parameters("@BatchNo", BatchNo));
                }
                objParameter.Add(new DBHelper.Parameters("@CompanyID", CompanyID));
                ds = objDB.DataAdapter(CommandType.StoredProcedure, "SP_GetUploadEmployeeDataList", objParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
        #endregion

        #region Upload Error log
        /// <summary>
        /// Writes each Excel validation error as its own SP_InsertErrorLog call inside one
        /// transaction, all tagged with the same company, creator and batch number. Returns the
        /// scalar of the last insert, or 0 when the list is empty.
        /// </summary>
        public long InsertErrorLog(List<ExcelErrorList> ErrorLstObj, string CreatedBy, int CompanyId, string BatchNo)
        {
            long result = 0;
            SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["dbConnectionString"].ConnectionString);
            SqlTransaction mytrans = null;
            try
            {
                conn.Open();
                mytrans = conn.BeginTransaction();
                // An empty list skips the loop, but the connection is still opened and an empty
                // transaction committed.
                if (ErrorLstObj.Count > 0)
                {
                    foreach (ExcelErrorList obj in ErrorLstObj)
                    {
                        SqlCommand cmdEmp = new SqlCommand("SP_InsertErrorLog", conn, mytrans);
                        cmdEmp.Parameters.Add("@CompanyId", SqlDbType.Int).Value = CompanyId;
                        cmdEmp.Parameters.Add("@CreatedBy", SqlDbType.VarChar).Value = CreatedBy;
                        cmdEmp.Parameters.Add("@BatchNo", SqlDbType.VarChar).Value = BatchNo;
                        // The row number and column name of each error are sent as VarChar
                        // parameters, so ADO.NET converts RowNumber to text whatever its property
                        // type.
                        cmdEmp.Parameters.Add("@ExcelRowNo", SqlDbType.VarChar).Value = obj.RowNumber;
                        cmdEmp.Parameters.Add("@ColomnName", SqlDbType.VarChar).Value = obj.ColomnName;
                        cmdEmp.Parameters.Add("@ErrorDescription", SqlDbType.VarChar).Value = obj.ErrorDescription;
                        cmdEmp.CommandType = CommandType.StoredProcedure;
                        // result is overwritten on every pass, so only the last error's scalar
                        // survives to be returned.
                        result = Convert.ToInt64(cmdEmp.ExecuteScalar());
                    }
                }
                // Commits all error rows together, then closes and disposes the connection before
                // returning.
                mytrans.Commit();
                conn.Close();
                conn.Dispose();
                return result;
            }
            catch (Exception ex)
            {
                // A failed insert rolls back every error row written earlier in this call before
                // the exception is passed on.
                mytrans.Rollback();
                throw ex;
            }
        }
        #endregion
    }
}
