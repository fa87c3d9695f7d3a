/*
 * Pairs a printer, by name rather than by id, with a cost center string.
 */
namespace PrintControl.Entity
{
    public interface IPrinterCostCenterEntity
    {
        string PrinterName
        {
            get;
            set;
        }
        string CostCenter
        {
            get;
            set;
        }
    }
}
