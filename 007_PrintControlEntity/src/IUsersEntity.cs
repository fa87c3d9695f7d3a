/*
 * Describes one user account: identity and group links, usage totals and quotas, login and update
 * tracking, card and PIN login data, client connection details and ten spare string slots. Totals
 * and quotas are decimals, while yes/no-style settings are strings.
 */
using System;

namespace PrintControl.Entity
{
	public interface IUsersEntity
	{
		int UserID { get; set; }
		int GroupID { get; set; }
		String UserName { get; set; }
		String UserType { get; set; }
		String UserEmail { get; set; }
		DateTime AddDate { get; set; }
		DateTime UpdateDate { get; set; }
		/// <summary>
		/// Totals are decimal rather than int, so page counts and costs share one numeric type.
		/// </summary>
		decimal TotalJobs { get; set; }
		decimal TotalPages { get; set; }
		decimal TotalCost { get; set; }
		decimal CurrentQuota { get; set; }
		DateTime QuotaLastUpdate { get; set; }
		/// <summary>
		/// These Is... flags are typed as String, not bool, so the interface itself places no limit
		/// on the values they may carry.
		/// </summary>
		String IsDeleted { get; set; }
		String IsMonitored { get; set; }
		int ConfigID { get; set; }
		String UserFullName { get; set; }
		String IsSaveImg { get; set; }
		String IsManualAudit { get; set; }
		String ClientLanguage { get; set; }
		String UserPassword { get; set; }
		String IsClientAudit { get; set; }
		int LoginTimes { get; set; }
		String LoginIP { get; set; }
		DateTime LoginDttm { get; set; }
		String SiteID { get; set; }
		String UpdateBy { get; set; }
		String UpdateIP { get; set; }
		DateTime UpdateDttm { get; set; }
		String CardID { get; set; }
		int IDNumber { get; set; }
		String MFPLoginID { get; set; }
		/// <summary>
		/// Four separate quotas split color and mono across print and copy, in addition to the
		/// single CurrentQuota above.
		/// </summary>
		decimal CurrentColorPrintQuota { get; set; }
		decimal CurrentMonoPrintQuota { get; set; }
		decimal CurrentColorCopyQuota { get; set; }
		decimal CurrentMonoCopyQuota { get; set; }
		String IsReceiveNotify { get; set; }
		String IsCardAudit { get; set; }
		String IsFollowMe { get; set; }
		String IsAudit { get; set; }
		/// <summary>
		/// Uda01 to Uda10 are plain string slots whose meaning is not fixed by this interface.
		/// </summary>
		String Uda01 { get; set; }
		String Uda02 { get; set; }
		String Uda03 { get; set; }
		String Uda04 { get; set; }
		String Uda05 { get; set; }
		String Uda06 { get; set; }
		String Uda07 { get; set; }
		String Uda08 { get; set; }
		String Uda09 { get; set; }
		String Uda10 { get; set; }
		String ClientIP { get; set; }
		String ClientHostName { get; set; }
		String ClientLoginStatus { get; set; }
		String PINCode { get; set; }
	}
}
