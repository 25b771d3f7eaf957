/*
 * Holds a role's id and name, with IsActive and RoleType as plain ints.
 */
namespace Model
{
    public class Role
    {
        public long RoleId { get; set; }
        public string RoleName { get; set; }
        public int IsActive { get; set; }
        public int RoleType { get; set; }
    }
}
