/*
 * Declares a public class holding only an empty parameterless constructor.
 */
using System.Web;
using PrintControl.BO;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;

namespace PrintControl.Web
{
    public class HelpItemList
    {
        public HelpItemList()
        {
        }
    }
}
