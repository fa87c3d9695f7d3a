/*
 * Describes a role by int id, name and description, with an int RoleLevel whose ordering is set by
 * the code that compares it.
 */
namespace PrintControl.Entity
{
    public interface IRoleInfoEntity
    {
        int RoleID
        {
            get;
            set;
        }
        string RoleName
        {
            get;
            set;
        }
        string RoleDescr
        {
            get;
            set;
        }
        int RoleLevel
        {
            get;
            set;
        }
    }
}
