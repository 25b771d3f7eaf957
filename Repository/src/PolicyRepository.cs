/*
 * Reads policy data through DBHelper stored-procedure calls and maps the first result table into
 * lists of Policy, GMCPolicyTerm, PolicySubType or PolicyObject. Every query builds a new DBHelper
 * and parameter list, runs one procedure, and copies rows field by field by column name. It
 * returns a list that is empty when no table comes back, and no state is shared between calls. The
 * four policy-type lookups share the private GetData, which sends only @ClientCompanyID; the other
 * methods also send @src from Settings.SP_Database. The register methods turn zero ids and missing
 * dates into DBNull before calling their procedures.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Model;

namespace Repository
{
    public class PolicyRepository
    {
        /// <summary>
        /// Shared worker for the four policy-type lookups. spName picks the procedure and
        /// ClientCompanyID is its only parameter. Each row yields a Policy with only the reference
        /// id and the original policy id set here. A NULL policy_endt_ref_id makes Convert.ToInt64
        /// throw InvalidCastException, which the catch passes on to the caller.
        /// </summary>
        private List<Policy> GetData(long ClientCompanyID, string  spName)
        {
            List<Policy> objList = new List<Policy>();
            try
            {
                DBHelper dbhelper = new DBHelper();
                List<DBHelper.Parameters> Parameters = new List<DBHelper.Parameters>();

                Parameters.Add(new DBHelper.Parameters("@ClientCompanyID", ClientCompanyID));

                DataSet Ds = dbhelper.DataAdapter(
                    CommandType.StoredProcedure,
                    spName,
                    Parameters.ToArray());

                // Only the first table is read; any further result sets from the procedure are
                // ignored.
                if (Ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        Policy obj = new Policy();

                        obj.PolicyReferenceId = System.Convert.ToInt64(dr["policy_endt_ref_id"]);
                        obj.OriginalPolicyId = System.Convert.ToString(dr["original_policy_endt_id"]);

                        objList.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                // Nothing is handled here: ex is thrown again, so any DBHelper or conversion
                // failure reaches the caller and no partial list is returned.
                throw ex;
            }
            return objList;
        }
        /// <summary>
        /// The four wrappers below differ only in the procedure name they hand to GetData. A new
        /// policy-type lookup that returns the same two columns can be added the same way.
        /// </summary>
        public IEnumerable<Policy> GetGGPolicy(long ClientCompanyID)
        {
            return GetData(ClientCompanyID, "GetGGPolicy");
        }
        
        public IEnumerable<Policy> GetGPAPolicy(long ClientCompanyID)
        {
            return GetData(ClientCompanyID, "GetGPAPolicy");
        }

        public IEnumerable<Policy> GetGMCPolicy(long ClientCompanyID)
        {
            return GetData(ClientCompanyID, "GetGMCPolicy");
        }

        public IEnumerable<Policy> GetGTLPolicy(long ClientCompanyID)
        {
            return GetData(ClientCompanyID, "GetGTLPolicy");
        }

        public List<Policy> GetPolicyListForDeclarationTaskId(long DeclarationTaskID)
        {
            List<Policy> objList = new List<Policy>();
            try
            {
                DBHelper dbhelper = new DBHelper();
                List<DBHelper.Parameters> Parameters = new List<DBHelper.Parameters>();
               
                Parameters.Add(new DBHelper.Parameters("@src", Settings.SP_Database));
                Parameters.Add(new DBHelper.Parameters("@DeclarationTaskID", DeclarationTaskID));

                DataSet Ds = dbhelper.DataAdapter(
                    CommandType.StoredProcedure,
                    "SP_GetPolicyListForDeclarationTaskId",
                    Parameters.ToArray());

                // A missing table and an empty first table both give an empty list.
                if (Ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        Policy obj = new Policy();

                        obj.PolicyReferenceId = System.Convert.ToInt64(dr["policy_endt_ref_id"]);
                        obj.OriginalPolicyId = System.Convert.ToString(dr["original_policy_endt_id"]);
                        obj.PolicySubTypeId = Convert.ToInt32(dr["policy_sub_type_id"]);
                        objList.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objList;
        }

        /// <summary>
        /// Returns the sum-insured slabs of one policy reference id, one Policy per row holding the
        /// reference id, the amount and the grade label. For example, a policy with three slabs
        /// yields three entries that share the same PolicyReferenceId.
        /// </summary>
        public List<Policy> GetPolicySISlabForPolicyEndtRefId(long PolicyRefId)
        {
            List<Policy> objList = new List<Policy>();
            try
            {
                DBHelper dbhelper = new DBHelper();
                List<DBHelper.Parameters> Parameters = new List<DBHelper.Parameters>();
                

                Parameters.Add(new DBHelper.Parameters("@src", Settings.SP_Database));
                Parameters.Add(new DBHelper.Parameters("@policy_endt_ref_id", PolicyRefId));

                DataSet Ds = dbhelper.DataAdapter(
                    CommandType.StoredProcedure,
                    "SP_GetPolicySISlabForPolicyEndtRefId",
                    Parameters.ToArray());

                if (Ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        Policy obj = new Policy();

                        obj.PolicyReferenceId = System.Convert.ToInt64(dr["policy_endt_ref_id"]);
                        // Convert.ToInt32 throws OverflowException for an amount above
                        // 2,147,483,647. It rounds a decimal value to the nearest integer with
                        // halves going to the even number, so 2.5 becomes 2 and 3.5 becomes 4.
                        obj.PolicySIAmount = Convert.ToInt32(dr["PolicySIAmount"]);
                        obj.Grade = Convert.ToString(dr["Grade"]);
                        objList.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objList;
        }

        /// <summary>
        /// Returns the age bands of one policy reference id, one Policy per row carrying AgeFrom
        /// and AgeTo. The bounds are read as decimals, so a fractional age such as 0.5 keeps its
        /// fraction.
        /// </summary>
        public List<Policy> GetPolicyAgeBandForPolicyEndtRefId(long PolicyRefId)
        {
            List<Policy> objList = new List<Policy>();
            try
            {
                DBHelper dbhelper = new DBHelper();
                List<DBHelper.Parameters> Parameters = new List<DBHelper.Parameters>();
                

                Parameters.Add(new DBHelper.Parameters("@src", Settings.SP_Database));
                Parameters.Add(new DBHelper.Parameters("@policy_endt_ref_id", PolicyRefId));

                DataSet Ds = dbhelper.DataAdapter(
                    CommandType.StoredProcedure,
                    "SP_GetPolicyAgeBandForPolicyEndtRefId",
                    Parameters.ToArray());

                if (Ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        Policy obj = new Policy();

                        obj.PolicyReferenceId = System.Convert.ToInt64(dr["policy_endt_ref_id"]);
                        // A NULL in either bound throws InvalidCastException. Nothing here checks
                        // that AgeFrom is below AgeTo.
                        obj.AgeFrom = Convert.ToDecimal(dr["AgeFrom"]);
                        obj.AgeTo = Convert.ToDecimal(dr["AgeTo"]);
                        objList.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objList;
        }

        /// <summary>
        /// Reads the GMC term settings for one policy reference id from the same procedure as
        /// GetGMCPolicyTermDetailsByPolicyRefId, with two differences. This method maps rows
        /// whenever at least one table is returned. It also reads PolicyEndtRefID from a column
        /// named PolicyEndtRefID, while the other method reads policy_endt_ref_id. A result set
        /// that carries only one of those column names therefore works with only one of the two
        /// methods.
        /// </summary>
        public List<GMCPolicyTerm> GetGMCPolicyTermDetailsByPolicyRefId1(long PolicyRefId)
        {
            List<GMCPolicyTerm> objList = new List<GMCPolicyTerm>();
            try
            {
                DBHelper dbhelper = new DBHelper();
                List<DBHelper.Parameters> Parameters = new List<DBHelper.Parameters>();
               
                Parameters.Add(new DBHelper.Parameters("@src", Settings.SP_Database));
                Parameters.Add(new DBHelper.Parameters("@policy_endt_ref_id", PolicyRefId));

                DataSet Ds = dbhelper.DataAdapter(
                    CommandType.StoredProcedure,
                    "SP_GetGMCPolicyTermDetailsByPolicyId",
                    Parameters.ToArray());

                if (Ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        GMCPolicyTerm obj = new GMCPolicyTerm();

                        // Every column below is read by name and converted directly, so the
                        // procedure must return all of them. A missing column throws
                        // ArgumentException, and a NULL in any Int32, DateTime or Boolean column
                        // throws InvalidCastException. NULL text columns become empty strings.
                        obj.GMCPolicyTermId = Convert.ToInt32(dr["GMCPolicyTermId"]);
                        obj.QuoteID = Convert.ToInt32(dr["QuoteID"]);
                        obj.isFloater = Convert.ToString(dr["isFloater"]);
                        obj.MinAge = Convert.ToInt32(dr["MinAge"]);
                        obj.MaxAge = Convert.ToInt32(dr["MaxAge"]);
                        obj.MaxNoOfFamityMem = Convert.ToInt32(dr["MaxNoOfFamityMem"]);
                        obj.Spouse_Max_No = Convert.ToInt32(dr["Spouse_Max_No"]);
                        obj.Spouse_Max_Age = Convert.ToInt32(dr["Spouse_Max_Age"]);
                        obj.Children_Max_no = Convert.ToInt32(dr["Children_Max_no"]);
                        obj.Child_Min_age = Convert.ToInt32(dr["Child_Min_age"]);
                        obj.Child_Max_age = Convert.ToInt32(dr["Child_Max_age"]);
                        obj.Parents_Inlaws_Max_no = Convert.ToInt32(dr["Parents_Inlaws_Max_no"]);
                        obj.Parent_Max_Age = Convert.ToInt32(dr["Parent_Max_Age"]);
                        obj.Brother_Max_no = Convert.ToInt32(dr["Brother_Max_no"]);
                        obj.Brother_Max_age = Convert.ToInt32(dr["Brother_Max_age"]);
                        obj.Sister_Max_no = Convert.ToInt32(dr["Sister_Max_no"]);
                        obj.Sister_Max_age = Convert.ToInt32(dr["Sister_Max_age"]);
                        obj.Others_Max_no = Convert.ToInt32(dr["Others_Max_no"]);
                        obj.Others_Max_age = Convert.ToInt32(dr["Others_Max_age"]);
                        obj.In_lieu_of_parents = Convert.ToInt32(dr["In_lieu_of_parents"]);
                        obj.Parent_F = Convert.ToInt32(dr["Parent_F"]);
                        obj.Parent_M = Convert.ToInt32(dr["Parent_M"]);
                        obj.Parent_T = Convert.ToInt32(dr["Parent_T"]);
                        obj.Parent_Replacement = Convert.ToInt32(dr["Parent_Replacement"]);
                        obj.Parent_Replacement_allowed = Convert.ToInt32(dr["Parent_Replacement_allowed"]);
                        obj.children_limit = Convert.ToInt32(dr["children_limit"]);
                        obj.decleration_By = Convert.ToString(dr["decleration_By"]);
                        obj.declaration_mail_id = Convert.ToString(dr["declaration_mail_id"]);
                        obj.endt_generated = Convert.ToString(dr["endt_generated"]);
                        obj.Created_By = Convert.ToInt32(dr["Created_By"]);
                        obj.Created_Date = Convert.ToDateTime(dr["Created_Date"]);
                        // A bit column arrives as bool and is kept. An integer maps 0 to false and
                        // any other number to true. Text must read True or False, or a
                        // FormatException is thrown.
                        obj.IsActive = Convert.ToBoolean(dr["IsActive"]);
                        // The value is narrowed with Convert.ToInt32 although the method takes a
                        // long id, so a reference id above 2,147,483,647 throws OverflowException
                        // here.
                        obj.PolicyEndtRefID = Convert.ToInt32(dr["PolicyEndtRefID"]);
                        objList.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objList;
        }

        /// <summary>
        /// Same procedure and field mapping as GetGMCPolicyTermDetailsByPolicyRefId1. The
        /// differences are the guard below and the column that PolicyEndtRefID is read from.
        /// </summary>
        public List<GMCPolicyTerm> GetGMCPolicyTermDetailsByPolicyRefId(long PolicyRefId)
        {
            List<GMCPolicyTerm> objList = new List<GMCPolicyTerm>();
            try
            {
                DBHelper dbhelper = new DBHelper();
                List<DBHelper.Parameters> Parameters = new List<DBHelper.Parameters>();

               

                Parameters.Add(new DBHelper.Parameters("@src", Settings.SP_Database));
                Parameters.Add(new DBHelper.Parameters("@policy_endt_ref_id", PolicyRefId));

                DataSet Ds = dbhelper.DataAdapter(
                    CommandType.StoredProcedure,
                    "SP_GetGMCPolicyTermDetailsByPolicyId",
                    Parameters.ToArray());

                // Rows are mapped only when exactly one table comes back holding at least one row.
                // A procedure returning two result sets yields an empty list even if the first
                // holds data.
                if (Ds.Tables.Count == 1 && Ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        GMCPolicyTerm obj = new GMCPolicyTerm();

                        obj.GMCPolicyTermId = Convert.ToInt32(dr["GMCPolicyTermId"]);
                        obj.QuoteID = Convert.ToInt32(dr["QuoteID"]);
                        obj.isFloater = Convert.ToString(dr["isFloater"]);
                        obj.MinAge = Convert.ToInt32(dr["MinAge"]);
                        obj.MaxAge = Convert.ToInt32(dr["MaxAge"]);
                        obj.MaxNoOfFamityMem = Convert.ToInt32(dr["MaxNoOfFamityMem"]);
                        obj.Spouse_Max_No = Convert.ToInt32(dr["Spouse_Max_No"]);
                        obj.Spouse_Max_Age = Convert.ToInt32(dr["Spouse_Max_Age"]);
                        obj.Children_Max_no = Convert.ToInt32(dr["Children_Max_no"]);
                        obj.Child_Min_age = Convert.ToInt32(dr["Child_Min_age"]);
                        obj.Child_Max_age = Convert.ToInt32(dr["Child_Max_age"]);
                        obj.Parents_Inlaws_Max_no = Convert.ToInt32(dr["Parents_Inlaws_Max_no"]);
                        obj.Parent_Max_Age = Convert.ToInt32(dr["Parent_Max_Age"]);
                        obj.Brother_Max_no = Convert.ToInt32(dr["Brother_Max_no"]);
                        obj.Brother_Max_age = Convert.ToInt32(dr["Brother_Max_age"]);
                        obj.Sister_Max_no = Convert.ToInt32(dr["Sister_Max_no"]);
                        obj.Sister_Max_age = Convert.ToInt32(dr["Sister_Max_age"]);
                        obj.Others_Max_no = Convert.ToInt32(dr["Others_Max_no"]);
                        obj.Others_Max_age = Convert.ToInt32(dr["Others_Max_age"]);
                        obj.In_lieu_of_parents = Convert.ToInt32(dr["In_lieu_of_parents"]);
                        obj.Parent_F = Convert.ToInt32(dr["Parent_F"]);
                        obj.Parent_M = Convert.ToInt32(dr["Parent_M"]);
                        obj.Parent_T = Convert.ToInt32(dr["Parent_T"]);
                        obj.Parent_Replacement = Convert.ToInt32(dr["Parent_Replacement"]);
                        obj.Parent_Replacement_allowed = Convert.ToInt32(dr["Parent_Replacement_allowed"]);
                        obj.children_limit = Convert.ToInt32(dr["children_limit"]);
                        obj.decleration_By = Convert.ToString(dr["decleration_By"]);
                        obj.declaration_mail_id = Convert.ToString(dr["declaration_mail_id"]);
                        obj.endt_generated = Convert.ToString(dr["endt_generated"]);
                        obj.Created_By = Convert.ToInt32(dr["Created_By"]);
                        obj.Created_Date = Convert.ToDateTime(dr["Created_Date"]);
                        obj.IsActive = Convert.ToBoolean(dr["IsActive"]);
                        // PolicyEndtRefID comes from policy_endt_ref_id here, the column the
                        // Policy lookups also read. It is narrowed to Int32 with the same overflow
                        // limit.
                        obj.PolicyEndtRefID = Convert.ToInt32(dr["policy_endt_ref_id"]);
                        objList.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objList;
        }

        public List<PolicySubType> GetPolicySubTypeList()
        {
            List<PolicySubType> objList = new List<PolicySubType>();

            try
            {
                DBHelper dbhelper = new DBHelper();
                List<DBHelper.Parameters> Parameters = new List<DBHelper.Parameters>();
              

                Parameters.Add(new DBHelper.Parameters("@src", Settings.SP_Database));

                DataSet Ds = dbhelper.DataAdapter(
                    CommandType.StoredProcedure,
                    "SP_GetPolicySubType",
                    Parameters.ToArray());

                if (Ds.Tables.Count == 1 && Ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        PolicySubType obj = new PolicySubType();

                        // This procedure's column is policy_subtype_id, while
                        // GetPolicyListForDeclarationTaskId reads policy_sub_type_id. Each method
                        // depends on the column name its own procedure returns.
                        obj.PolicySubTypeId = Convert.ToInt32(dr["policy_subtype_id"]);
                        obj.PolicySubTypeName = Convert.ToString(dr["policy_subtype_name"]);

                        objList.Add(obj);
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }

            return objList;
        }

        public IEnumerable<PolicyObject> GetPolicyRegisterList(DateTime? FromDate, DateTime? ToDate, int PolicySubTypeId, long CompanyID)
        {
            List<PolicyObject> objList = new List<PolicyObject>();
            try
            {
                DBHelper dbhelper = new DBHelper();
                List<DBHelper.Parameters> Parameters = new List<DBHelper.Parameters>();
                if (FromDate == null)
                { Parameters.Add(new DBHelper.Parameters("@FromDate", DBNull.Value)); }
                else
                {
                    Parameters.Add(new DBHelper.Parameters("@FromDate", FromDate));
                }
                if (ToDate == null)
                {
                    Parameters.Add(new DBHelper.Parameters("@ToDate", DBNull.Value));
                }
                else
                {
                    // A ToDate whose time of day is exactly midnight is moved to 23:59:59 of the
                    // same day, so that end day falls inside the range. A ToDate at 10:30 is sent
                    // unchanged.
                    ToDate = ToDate.Value.TimeOfDay == TimeSpan.Zero ? ToDate.Value.Add(new TimeSpan(23, 59, 59)) : ToDate;

                    Parameters.Add(new DBHelper.Parameters("@ToDate", ToDate));
                }
                // Only zero is turned into DBNull; a negative id is sent as given.
                if (PolicySubTypeId == 0)
                { Parameters.Add(new DBHelper.Parameters("@PolicySubTypeID", DBNull.Value)); }
                else
                {
                    Parameters.Add(new DBHelper.Parameters("@PolicySubTypeID", PolicySubTypeId));
                }
                if (CompanyID == 0)
                {
                    Parameters.Add(new DBHelper.Parameters("@CompanyID", DBNull.Value));
                }
                else
                {
                    Parameters.Add(new DBHelper.Parameters("@CompanyID", CompanyID));
                }
               
                Parameters.Add(new DBHelper.Parameters("@src", Settings.SP_Database));

                DataSet Ds = dbhelper.DataAdapter(
                    CommandType.StoredProcedure,
                    "CP_EB_GetPolicyRegister",
                    Parameters.ToArray());

                // Each row becomes one PolicyObject. Tag, LeadInsurer and policy_or_endt are
                // copied as text, with NULL giving an empty string.
                if (Ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        PolicyObject obj = new PolicyObject();

                        obj.PolicyReferenceId = System.Convert.ToInt64(dr["policy_endt_ref_id"]);
                        obj.OriginalPolicyId = System.Convert.ToString(dr["original_policy_endt_id"]);
                        obj.Tag= System.Convert.ToString(dr["Tag"]);
                        obj.PolicyTypeName= System.Convert.ToString(dr["policy_type_name"]);
                        obj.PolicySubTypeName= System.Convert.ToString(dr["policy_subtype_name"]);
                        // The pattern gives a two-digit day, an abbreviated month name and a
                        // four-digit year. Because no format provider is passed, the month name
                        // and the character used for each / both come from the current thread
                        // culture.
                        obj.PolicyStartDate= System.Convert.ToDateTime(dr["policy_start_date"]).ToString("dd/MMM/yyyy");
                        obj.PolicyEndDate= System.Convert.ToDateTime(dr["policy_end_date"]).ToString("dd/MMM/yyyy");
                        // SA_AoA and gross_premium are read as decimals, so amounts keep their
                        // fractions. A NULL in either throws InvalidCastException.
                        obj.SA_AoA= System.Convert.ToDecimal(dr["SA_AoA"]);
                        obj.Gross_Premium= System.Convert.ToDecimal(dr["gross_premium"]);
                        obj.CompanyShortName= System.Convert.ToString(dr["company_shortname"]);
                        obj.PolicyOrEndt = System.Convert.ToString(dr["policy_or_endt"]);
                        obj.LeadInsurer= System.Convert.ToString(dr["LeadInsurer"]);
                        objList.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objList;
        }
        /// <summary>
        /// Same row mapping as GetPolicyRegisterList, but the company is the only filter, with 0
        /// sent as DBNull. No date or sub-type parameters are passed.
        /// </summary>
        public IEnumerable<PolicyObject> GetPolicyActiveList(long CompanyID)
        {
            List<PolicyObject> objList = new List<PolicyObject>();
            try
            {
                DBHelper dbhelper = new DBHelper();
                List<DBHelper.Parameters> Parameters = new List<DBHelper.Parameters>();
               
                if (CompanyID == 0)
                {
                    Parameters.Add(new DBHelper.Parameters("@CompanyID", DBNull.Value));
                }
                else
                {
                    Parameters.Add(new DBHelper.Parameters("@CompanyID", CompanyID));
                }
                
                Parameters.Add(new DBHelper.Parameters("@src", Settings.SP_Database));

                DataSet Ds = dbhelper.DataAdapter(
                    CommandType.StoredProcedure,
                    "CP_EB_GetActivePolicyRegister",
                    Parameters.ToArray());

                if (Ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        PolicyObject obj = new PolicyObject();

                        obj.PolicyReferenceId = System.Convert.ToInt64(dr["policy_endt_ref_id"]);
                        obj.OriginalPolicyId = System.Convert.ToString(dr["original_policy_endt_id"]);
                        obj.Tag = System.Convert.ToString(dr["Tag"]);
                        obj.PolicyTypeName = System.Convert.ToString(dr["policy_type_name"]);
                        obj.PolicySubTypeName = System.Convert.ToString(dr["policy_subtype_name"]);
                        obj.PolicyStartDate = System.Convert.ToDateTime(dr["policy_start_date"]).ToString("dd/MMM/yyyy");
                        obj.PolicyEndDate = System.Convert.ToDateTime(dr["policy_end_date"]).ToString("dd/MMM/yyyy");
                        obj.SA_AoA = System.Convert.ToDecimal(dr["SA_AoA"]);
                        obj.Gross_Premium = System.Convert.ToDecimal(dr["gross_premium"]);
                        obj.CompanyShortName = System.Convert.ToString(dr["company_shortname"]);
                        obj.PolicyOrEndt = System.Convert.ToString(dr["policy_or_endt"]);
                        obj.LeadInsurer = System.Convert.ToString(dr["LeadInsurer"]);
                        objList.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objList;
        }

        /// <summary>
        /// Same parameters and row mapping as GetPolicyActiveList, run against
        /// CP_EB_GetDuePolicyRegister. Which policies count as due is decided entirely by that
        /// procedure, since no rows are filtered here.
        /// </summary>
        public IEnumerable<PolicyObject> GetPolicyDueList(long CompanyID)
        {
            List<PolicyObject> objList = new List<PolicyObject>();
            try
            {
                DBHelper dbhelper = new DBHelper();
                List<DBHelper.Parameters> Parameters = new List<DBHelper.Parameters>();

                if (CompanyID == 0)
                {
                    Parameters.Add(new DBHelper.Parameters("@CompanyID", DBNull.Value));
                }
                else
                {
                    Parameters.Add(new DBHelper.Parameters("@CompanyID", CompanyID));
                }

                Parameters.Add(new DBHelper.Parameters("@src", Settings.SP_Database));

                DataSet Ds = dbhelper.DataAdapter(
                    CommandType.StoredProcedure,
                    "CP_EB_GetDuePolicyRegister",
                    Parameters.ToArray());

                if (Ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        PolicyObject obj = new PolicyObject();

                        obj.PolicyReferenceId = System.Convert.ToInt64(dr["policy_endt_ref_id"]);
                        obj.OriginalPolicyId = System.Convert.ToString(dr["original_policy_endt_id"]);
                        obj.Tag = System.Convert.ToString(dr["Tag"]);
                        obj.PolicyTypeName = System.Convert.ToString(dr["policy_type_name"]);
                        obj.PolicySubTypeName = System.Convert.ToString(dr["policy_subtype_name"]);
                        obj.PolicyStartDate = System.Convert.ToDateTime(dr["policy_start_date"]).ToString("dd/MM/yyyy");
                        obj.PolicyEndDate = System.Convert.ToDateTime(dr["policy_end_date"]).ToString("dd/MMM/yyyy");
                        obj.SA_AoA = System.Convert.ToDecimal(dr["SA_AoA"]);
                        obj.Gross_Premium = System.Convert.ToDecimal(dr["gross_premium"]);
                        obj.CompanyShortName = System.Convert.ToString(dr["company_shortname"]);
                        obj.PolicyOrEndt = System.Convert.ToString(dr["policy_or_endt"]);
                        obj.LeadInsurer = System.Convert.ToString(dr["LeadInsurer"]);
                        objList.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objList;
        }
    }
}
