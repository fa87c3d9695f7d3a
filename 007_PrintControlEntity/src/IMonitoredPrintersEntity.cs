/*
 * Lists one printer by name and IP, with its own int id and a string IsMinitored flag whose
 * accepted values are fixed by the code that reads it.
 */
namespace PrintControl.Entity
{
    public interface IMonitoredPrintersEntity
    {
        int MonitoredPrintersID
        {
            get;
            set;
        }
        string PrinterName
        {
            get;
            set;
        }
        string PrinterIP
        {
            get;
            set;
        }
        string IsMinitored
        {
            get;
            set;
        }
    }
}
