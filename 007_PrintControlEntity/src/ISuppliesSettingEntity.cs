/*
 * Integer-only supply settings: an ID, a data-fetch duration, a threshold and a report type.
 */
namespace PrintControl.Entity
{
	public interface ISuppliesSettingEntity
	{
		int SuppliesSettingID { get; set; }
		int GetDataDuration { get; set; }
		int Threshold { get; set; }
		int DeliverReportType { get; set; }
	}
}
