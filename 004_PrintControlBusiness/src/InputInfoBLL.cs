/*
 * Exposes input info lookups as static pass-throughs to one shared IInputInfoDal instance: a
 * single entry matched by an IP address string, or the full list.
 */
using System.Collections.Generic;

using PrintControl.ResStrings;
using PrintControl.Dal;
using PrintControl.Entity;
using PrintControl.Common;

namespace PrintControl.Business
{
    public class InputInfoBLL : AbstractBLL
    {
        private static readonly IInputInfoDal InputInfoDal = new InputInfoDal();

        public static InputInfoEntity GetInputInfoByIP(string ip)
        {
            return InputInfoDal.GetInputInfoByIP(ip);
        }

        public static List<InputInfoEntity> GetInputInfos()
        {
            return InputInfoDal.GetInputInfos();
        }
    }
}
