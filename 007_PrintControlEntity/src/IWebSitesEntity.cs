/*
 * One web site record: an integer ID, the site string and a description.
 */
using System;

namespace PrintControl.Entity
{
	public interface IWebSitesEntity
	{
		int WebID { get; set; }
		String WebSite { get; set; }
		String WebDescription { get; set; }
	}
}
