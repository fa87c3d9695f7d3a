/*
 * Holds the product's registration data with its name, version and build number; PageTitle joins
 * the last three, so "X", "2.1" and "37" give "X V2.1 Build37".
 */
using System;
using PrintControl.Common.DataStructure;

namespace PrintControl.Web.Common
{
	public class ProductInfo
	{
		public RegInfo RegInfo { get; set; }

		public string ProductName { get; set; }
		public string ProductVersion { get; set; }
		public string ProductBuildNo { get; set; }
		public string PageTitle
		{
			get
			{
				return String.Format("{0} V{1} Build{2}", ProductName, ProductVersion, ProductBuildNo);
			}
		}
	}
}
