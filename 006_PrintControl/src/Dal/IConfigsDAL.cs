/*
 * Declares data access for configurations keyed by configID and for their sections: user, fee,
 * file, time, MFP function, function, quota and printer. Each section has a single record per
 * configID, with get, insert, update and delete calls. The user, fee, file, time and printer
 * sections also carry item lists, which can only be read, inserted one at a time, or deleted
 * together by configID.
 */
namespace PrintControl.DAL
{
    using PrintControl.Entity;
    using System.Collections.Generic;
    using System.Data.Common;

    public interface IConfigsDAL
    {
        List<ConfigsEntity> GetConfigs();
        void InsertConfig(ConfigsEntity configsEntity);
        void UpdateConfig(ConfigsEntity configsEntity);
        /// <summary>
        /// Removes the base record by ID. Section records and item lists have their own delete
        /// calls, keyed by the same configID.
        /// </summary>
        void DeleteConfigByConfigID(int configID);

        /// <summary>
        /// Reads the base configuration record; the section reads below take the same configID.
        /// </summary>
        ConfigsEntity GetConfigByConfigID(int configID);
        ConfigUserEntity GetConfigUserByConfigID(int configID);
        /// <summary>
        /// Returns a list, unlike the single-record section reads.
        /// </summary>
        List<ConfigUserItemEntity> GetConfigUserItemsByConfigID(int configID);

        void InsertConfigUser(ConfigUserEntity configUserEntity);
        void UpdateConfigUser(ConfigUserEntity configUserEntity);
        void DeleteConfigUserByConfigID(int configID);

        /// <summary>
        /// Items have no update or single-item delete, so changing a section's items means deleting
        /// all of them by configID and then inserting the new set.
        /// </summary>
        void DeleteConfigUserItemsByConfigID(int configID);
        void InsertConfigUserItem(ConfigUserItemEntity configUserItemEntity);

        ConfigFeeEntity GetConfigFeeByConfigID(int configID);
        List<ConfigFeeItemEntity> GetConfigFeeItemsByConfigID(int configID);

        void InsertConfigFee(ConfigFeeEntity configFeeEntity);
        void UpdateConfigFee(ConfigFeeEntity configFeeEntity);
        void DeleteConfigFeeByConfigID(int configID);
        void DeleteConfigFeeItemsByConfigID(int configID);
        void InsertConfigFeeItem(ConfigFeeItemEntity configFeeItemEntity);

        ConfigFileEntity GetConfigFileByConfigID(int configID);
        List<ConfigFileItemEntity> GetConfigFileItemsByConfigID(int configID);
        void InsertConfigFile(ConfigFileEntity configFileEntity);
        void UpdateConfigFile(ConfigFileEntity configFileEntity);
        void DeleteConfigFileByConfigID(int configID);
        void DeleteConfigFileItemsByConfigID(int configID);
        void InsertConfigFileItem(ConfigFileItemEntity configFileItemEntity);

        ConfigTimeEntity GetConfigTimeByConfigID(int configID);
        List<ConfigTimeItemEntity> GetConfigTimeItemsByConfigID(int configID);
        void InsertConfigTime(ConfigTimeEntity configTimeEntity);
        void UpdateConfigTime(ConfigTimeEntity configTimeEntity);
        void DeleteConfigTimeByConfigID(int configID);
        void DeleteConfigTimeItemsByConfigID(int configID);
        void InsertConfigTimeItem(ConfigTimeItemEntity configTimeItemEntity);

        /// <summary>
        /// The MFP function, function and quota sections have no item lists, only their single
        /// record.
        /// </summary>
        ConfigMFPFunctionEntity GetConfigMFPFunctionByConfigID(int configID);
        void InsertConfigMFPFunction(ConfigMFPFunctionEntity configMFPFunctionEntity);
        void UpdateConfigMFPFunction(ConfigMFPFunctionEntity configMFPFunctionEntity);
        void DeleteConfigMFPFunctionByConfigID(int configID);

        ConfigFunctionEntity GetConfigFunctionByConfigID(int configID);
        void InsertConfigFunction(ConfigFunctionEntity configFunctionEntity);
        void UpdateConfigFunction(ConfigFunctionEntity configFunctionEntity);
        void DeleteConfigFunctionByConfigID(int configID);

        ConfigQuotaEntity GetConfigQuotaByConfigID(int configID);
        void InsertConfigQuota(ConfigQuotaEntity configQuotaEntity);
        void UpdateConfigQuota(ConfigQuotaEntity configQuotaEntity);
        void DeleteConfigQuotaByConfigID(int configID);

        /// <summary>
        /// The printer section follows the same record-plus-items pattern as the user, fee, file
        /// and time sections.
        /// </summary>
        ConfigPrinterEntity GetConfigPrinterByConfigID(int configID);
        List<ConfigPrinterItemEntity> GetConfigPrinterItemsByConfigID(int configID);
        void InsertConfigPrinter(ConfigPrinterEntity configPrinterEntity);
        void UpdateConfigPrinter(ConfigPrinterEntity configPrinterEntity);
        void DeleteConfigPrinterByConfigID(int configID);
        void DeleteConfigPrinterItemsByConfigID(int configID);
        void InsertConfigPrinterItem(ConfigPrinterItemEntity configPrinterItemEntity);
    }
}
