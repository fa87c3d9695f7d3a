using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Business
{
    /// <summary>
    /// 配置模板BLL: removal of the item rows of one config
    /// </summary>
    public partial class ConfigsBLL
    {
        /// <summary>
        /// 通过ConfigID 删除ConfigPrinterItem集合
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public static void DeleteConfigPrinterItemsByConfigID(int configID)
        {
            GetConfigPrinterItems(configID).ForEach(q => CommonDal.DeleteEntity(q));
        }

        /// <summary>
        /// 通过ConfigID 删除ConfigTimeItem集合
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public static void DeleteConfigTimeItemsByConfigID(int configID)
        {
            GetConfigTimeItemsByConfigID(configID).ForEach(q => CommonDal.DeleteEntity(q));
        }

        /// <summary>
        /// 通过ConfigID 删除ConfigFileItem集合
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public static void DeleteConfigFileItemsByConfigID(int configID)
        {
            GetConfigFileItemsByConfigID(configID).ForEach(q => CommonDal.DeleteEntity(q));
        }

        /// <summary>
        /// 通过ConfigID 删除ConfigFeeItem集合
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public static void DeleteConfigFeeItemsByConfigID(int configID)
        {
            GetConfigFeeItemEntitiesByConfigID(configID).ForEach(q => CommonDal.DeleteEntity(q));
        }
    }
}
