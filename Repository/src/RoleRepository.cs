/*
 * Reads the roles of one role type. GetRoleList passes the type and the procedure name to the
 * private GetData, which runs the procedure with only @RoleType and maps each row of the first
 * result table to a Role. Unlike GetGradeMasterList, no @src parameter is sent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Model;

namespace Repository
{
    public class RoleRepository
    {
        private List<Role> GetData(int iRoleType, string spName)
        {
            List<Role> objList = new List<Role>();
            try
            {
                DBHelper dbhelper = new DBHelper();
                List<DBHelper.Parameters> Parameters = new List<DBHelper.Parameters>();

                Parameters.Add(new DBHelper.Parameters("@RoleType", iRoleType));

                DataSet Ds = dbhelper.DataAdapter(
                    CommandType.StoredProcedure,
                    spName,
                    Parameters.ToArray());

                // No table gives an empty list. A NULL RoleID makes Convert.ToInt64 throw, while a
                // NULL RoleName becomes an empty string.
                if (Ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        Role obj = new Role();

                        obj.RoleId = Convert.ToInt64(dr["RoleID"]);
                        obj.RoleName = Convert.ToString(dr["RoleName"]);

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
        public IEnumerable<Role> GetRoleList(int iRoleType)
        {
            return GetData(iRoleType, "SP_GetRoleList");
        }
    }
}
