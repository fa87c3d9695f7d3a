/*
 * Ties a configuration, by ConfigID, to one string setting named AllowOrDenyAllUser.
 */
namespace PrintControl.Entity
{
    public interface IConfigUserEntity
    {
        int ConfigID
        {
            get;
            set;
        }
        string AllowOrDenyAllUser
        {
            get;
            set;
        }
    }
}
