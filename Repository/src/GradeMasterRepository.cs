/*
 * Loads the grade list for one client company by running the stored procedure
 * SP_GetGradeMasterList through DBHelper, passing the company id and Settings.SP_Database as @src,
 * then copies each row of the first result table into a GradeMaster. A new DBHelper is made for
 * each call and nothing is kept between calls.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace Repository
{
    public class GradeMasterRepository
    {
        public IEnumerable<GradeMaster> GetGradeMasterList(int ClientCompanyID)
        {
            List<GradeMaster> objList = new List<GradeMaster>();
            try
            {
                DBHelper dbhelper = new DBHelper();
                List<DBHelper.Parameters> Parameters = new List<DBHelper.Parameters>();
              
                Parameters.Add(new DBHelper.Parameters("@ClientCompanyID", ClientCompanyID));
                Parameters.Add(new DBHelper.Parameters("@src", Settings.SP_Database));

                DataSet Ds = dbhelper.DataAdapter(
                    CommandType.StoredProcedure,
                    "SP_GetGradeMasterList",
                    Parameters.ToArray());

                // If no table comes back the method returns an empty list, not null. A NULL
                // grade_no or client_comp_name_id makes Convert.ToInt64 throw
                // InvalidCastException.
                if (Ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        GradeMaster obj = new GradeMaster();
                        obj.GradeNo = Convert.ToInt64(dr["grade_no"]);
                        obj.GradeCode = Convert.ToString(dr["grade_code"]);
                        obj.ClientCompId = Convert.ToInt64(dr["client_comp_name_id"]);
                        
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
