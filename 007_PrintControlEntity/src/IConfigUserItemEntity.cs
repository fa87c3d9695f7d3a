/*
 * Links one user to one configuration through three int keys: its own ItemID, ConfigID and UserID.
 */
namespace PrintControl.Entity
{
    public interface IConfigUserItemEntity
    {
        int ItemID
        {
            get;
            set;
        }
        int ConfigID
        {
            get;
            set;
        }
        int UserID
        {
            get;
            set;
        }
    }
}
