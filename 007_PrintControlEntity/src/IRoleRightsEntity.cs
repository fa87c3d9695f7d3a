/*
 * Grants one right to a role, with a string row key, the int role id, a rights type, the int right
 * and its parent right, and a detail string.
 */
namespace PrintControl.Entity
{
    public interface IRoleRightsEntity
    {
        string RoleRightsid
        {
            get;
            set;
        }
        int Roleid
        {
            get;
            set;
        }
        string RightsType
        {
            get;
            set;
        }
        int Rightsid
        {
            get;
            set;
        }
        int RightsParentid
        {
            get;
            set;
        }
        string RightsDetail
        {
            get;
            set;
        }
    }
}
