/*
 * Holds one input setting row: its id, a GetDataDuration interval, a Threshold and a
 * DeliverReportType code, all stored as ints.
 */
namespace PrintControl.Entity
{
    public interface IInputSettingEntity
    {
        int InputSettingID
        {
            get;
            set;
        }
        int GetDataDuration
        {
            get;
            set;
        }
        int Threshold
        {
            get;
            set;
        }
        int DeliverReportType
        {
            get;
            set;
        }
    }
}
