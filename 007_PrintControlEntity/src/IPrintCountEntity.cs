/*
 * Holds one print count setting row: its id and three int settings, GetDataDuration,
 * DeliverReportDuration and DeliverReportType.
 */
namespace PrintControl.Entity
{
    public interface IPrintCountEntity
    {
        int PrintCountID
        {
            get;
            set;
        }
        int GetDataDuration
        {
            get;
            set;
        }
        int DeliverReportDuration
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
