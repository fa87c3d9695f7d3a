/*
 * Holds one notification option: when it fires, its text, and string switches for popup, email,
 * blank page printing and whether it is in use.
 */
namespace PrintControl.Entity
{
    public interface IOptionNotifyEntity
    {
        string NotifyAt
        {
            get;
            set;
        }
        string UsePopup
        {
            get;
            set;
        }
        string UseEmail
        {
            get;
            set;
        }
        string UsePrintBlank
        {
            get;
            set;
        }
        string NofityText
        {
            get;
            set;
        }
        /// <summary>
        /// InUse, like the Use... members, is a string rather than a bool.
        /// </summary>
        string InUse
        {
            get;
            set;
        }
    }
}
