/*
 * Handles business operations on server records. Reads go through ServersDal or the generic
 * CommonDal, and GetServers drops rows whose IsDeleted is not "N". New servers get a configuration
 * copied from a template config, and deleting a server first removes its printer groups, printers,
 * non-template config and role rights. Monitoring changes are pushed down to every printer of the
 * server before the server row is saved. Ports and HA pairing data are stored as text in the
 * server's Uda fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrintControl.BO;
using PrintControl.Common.DataStructure;
using PrintControl.Dal;
using PrintControl.Entity;

namespace PrintControl.Business
{
    public class ServersBLL : AbstractBLL
    {
        /// <summary>
        /// Static DAL instances shared by every call to this class.
        /// </summary>
        static readonly IServersDal ServersDal = new ServersDal();
		static readonly ICommonDal CommonDal = new CommonDal();

        public static int GetServersCount()
        {
            return ServersDal.GetServersCount();
        }

        public static List<ServersEntity> GetServers()
        {
			// Every server row is loaded and the soft-delete filter runs in memory. Only rows with
			// IsDeleted exactly "N" are kept.
			return CommonDal.GetEntityList<ServersEntity>().Where(q => q.IsDeleted == "N").ToList();
        }

        public static List<ServersEntity> GetServersByConfigID(int configID)
        {
            return ServersDal.GetServersByConfigID(configID);
        }

        public static ServersEntity GetServerByServerName(String name)
        {
            return ServersDal.GetServerByServerName(name);
        }

        /// <summary>
        /// Returns an empty string, not null, when no server has that name.
        /// </summary>
        public static String GetServerIPByServerName(String serverName)
        {
            string ServerIP = string.Empty;
            ServersEntity entity = ServersDal.GetServerByServerName(serverName);
            if(entity != null)
            {
                ServerIP = entity.ServerIP;
            }

            return ServerIP;
        }

		public static ServersEntity GetServerByServerID(int id)
		{
			return CommonDal.GetEntityByKey<ServersEntity>(id);
		}

        public static List<ServersEntity> GetServersByFilterName(String name)
        {
            // The match is a case-insensitive substring test on non-deleted servers, e.g. "prt"
            // matches "PRT-01".
            return GetServers().Where(serversEntity => serversEntity.ServerName.ToUpper().Contains(name.ToUpper())).ToList();
        }

        /// <summary>
        /// Clones the template config into a new server config named after the server. The new
        /// ConfigsEntity is inserted first because its id becomes the ConfigID of every copied row.
        /// After that, each sub-config (user, time, file, fee) is copied only if the template has
        /// one: its header row is inserted under the new id, and its item rows are re-keyed to it.
        /// The function settings are always inserted.
        /// </summary>
        public static int SaveServerConfigByTemplate(string serverName, int templateConfigID)
        {
            //customize record on table configs
            var config = ConfigsBLL.GetConfigByConfigID(templateConfigID);
            var configsEntity = new ConfigsEntity
            {
                ConfigName = serverName,
                ConfigType = "S",
                IsTemplate = "N",
                TargetID = 0,
                ConfigDesc = string.Empty,
                AddBy = string.Empty,
                AddDttm = DateTime.Now,
                AddIP = string.Empty
            };

            var configId = ConfigsBLL.InsertConfig(configsEntity);

            // Only AllowOrDenyAllUser is copied from the user header. The per-user items are
            // copied through UpdateConfiguserItems with the new id.
            var configUserEntity = ConfigsBLL.GetConfigUserByConfigID(config.ConfigID);
            if(configUserEntity != null)
            {
                var entity = new ConfigUserEntity
                {
                    ConfigID = configId,
                    AllowOrDenyAllUser = configUserEntity.AllowOrDenyAllUser
                };

                ConfigsBLL.InsertConfigUser(entity);

                var items = ConfigsBLL.GetConfigUserItemsByConfigId(config.ConfigID);
                if (items != null && items.Count > 0)
                {
                    ConfigsBLL.UpdateConfiguserItems(items, configId);
                }
            }
          
            
            // The time header copies only NoPrintFlag. Time items follow only when the template
            // has at least one.
            var configTimeEntity = ConfigsBLL.GetConfigTimeByConfigID(config.ConfigID);
            if (configTimeEntity != null)
            {
                ConfigsBLL.InsertConfigTime(new ConfigTimeEntity
                    {
                        ConfigID = configId,
                        NoPrintFlag = configTimeEntity.NoPrintFlag
                    });

                var configTimeItems = ConfigsBLL.GetConfigTimeListByItems(config.ConfigID);
                if (configTimeItems != null && configTimeItems.Count > 0)
                {
                    ConfigsBLL.UpdateConfigTimeItem(configTimeItems, configId);
                }
            }

            var configFileEntity = ConfigsBLL.GetConfigFileByConfigID(config.ConfigID);
            if (configFileEntity != null)
            {
                // The file rules copy the allow/deny flag, deny keywords and the cost, size and
                // page limits.
                ConfigsBLL.InsertConfigFile(new ConfigFileEntity
                {
                    ConfigID = configId,
                    AllowOrDenyAllFile = configFileEntity.AllowOrDenyAllFile,
                    DenyKeywords = configFileEntity.DenyKeywords,
                    MaxCost = configFileEntity.MaxCost,
                    MaxFileSize = configFileEntity.MaxFileSize,
                    MaxPages = configFileEntity.MaxPages
                });

                var configFiles = ConfigsBLL.GetConfigFileItemWithFileInfoByConfigID(config.ConfigID);
                if (configFiles != null && configFiles.Count > 0)
                {
                    ConfigsBLL.UpdateConfigFileItems(configFiles, configId);
                }
            }

            var configFeeEntity = ConfigsBLL.GetConfigFeeByConfigID(config.ConfigID);
            if (configFeeEntity != null)
            {
                ConfigsBLL.InsertConfigFee(new ConfigFeeEntity
                {
                    ConfigID = configId,
                    AdvMode = configFeeEntity.AdvMode,
                    ColorDefault = configFeeEntity.ColorDefault,
                    CopyColorDefault = configFeeEntity.CopyColorDefault,
                    CopyGrayDefault = configFeeEntity.CopyGrayDefault,
                    DuplexDown = configFeeEntity.DuplexDown,
                    DuplexDownType = configFeeEntity.DuplexDownType,
                    FaxrFee = configFeeEntity.FaxrFee,
                    FaxsFee = configFeeEntity.FaxsFee,
                    FeePerPage = configFeeEntity.FeePerPage,
                    GrayDefault = configFeeEntity.GrayDefault,
                    PrintColorDefault = configFeeEntity.PrintColorDefault,
                    PrintGrayDefault = configFeeEntity.PrintGrayDefault,
                    ScanColorDefault = configFeeEntity.ScanColorDefault,
                    ScanFee = configFeeEntity.ScanFee,
                    ScanGrayDefault = configFeeEntity.ScanGrayDefault,
                    SimpMode = configFeeEntity.SimpMode
                });

	            // The fee items are read as PaperTypeWithConfigFeeItem rows. The default fee item,
	            // the one with PaperTypeID 0, is then looked up separately among the raw fee item
	            // entities.
	            var configFreItems = ConfigsBLL.GetConfigFeeItemsByConfigID(config.ConfigID);

			    var configFeeItemEntity =
				    ConfigsBLL.GetConfigFeeItemEntitiesByConfigID(config.ConfigID)
					    .Where(q => q.PaperTypeID == 0)
					    .FirstOrDefault();

				if(configFeeItemEntity != null)
				{
					// The default item is appended to the list so it is copied as well. It has an
					// empty paper type name and a zero paper size.
					configFreItems.Add(new PaperTypeWithConfigFeeItem
					{
						ConfigID = configFeeItemEntity.ConfigID,
						PaperTypeID = configFeeItemEntity.PaperTypeID,
						PaperTypeName = string.Empty,
						PageFee = configFeeItemEntity == null? Common.Constant.ChargingPaperDefault:configFeeItemEntity.PageFee,
						PrintGrayFee = configFeeItemEntity == null ? Common.Constant.ChargingPrintGrayDefault : configFeeItemEntity.PrintGrayFee,
						PrintColorFee = configFeeItemEntity == null ? Common.Constant.ChargingPrintColorDefault : configFeeItemEntity.PrintColorFee,
						CopyGrayFee = configFeeItemEntity == null ? Common.Constant.ChargingCopyGrayDefault : configFeeItemEntity.CopyGrayFee,
						CopyColorFee = configFeeItemEntity == null ? Common.Constant.ChargingCopyColorDefault : configFeeItemEntity.CopyColorFee,
						ScanGrayFee = configFeeItemEntity == null ? Common.Constant.ChargingScanGrayDefault : configFeeItemEntity.ScanGrayFee,
						ScanColorFee = configFeeItemEntity == null ? Common.Constant.ChargingScanColorDefault : configFeeItemEntity.ScanColorFee,
						FaxRFee = configFeeItemEntity == null ? Common.Constant.ChargingFaxReceiveDefault : configFeeItemEntity.FaxrFee,
						FaxSFee = configFeeItemEntity == null ? Common.Constant.ChargingFaxSendDefault : configFeeItemEntity.FaxsFee,
						PaperWith = 0,
						PaperHeight = 0
					});
				}

				if (configFreItems != null && configFreItems.Count > 0)
                {
                    ConfigsBLL.UpdateConfigFeeItems(configFreItems, configId);
                }
            }

            var configFunctionEntity = ConfigsBLL.GetConfigFunctionByConfigID(config.ConfigID);
            // When the template has no function config, the new server allows all six functions
            // ("Y").
            if(configFunctionEntity == null)
            {
                configFunctionEntity = new ConfigFunctionEntity
                {
                    ConfigID = configId,
                    ColorCopy = "Y",
                    ColorPrint = "Y",
                    Fax = "Y",
                    Scan = "Y",
                    MonoCopy = "Y",
                    MonoPrint = "Y"
                };

                ConfigsBLL.InsertConfigFunction(configFunctionEntity);
            }
            else
            {
                // Otherwise the six function flags are copied from the template under the new
                // config id.
                var entity = new ConfigFunctionEntity
                {

                    ConfigID = configId,
                    ColorCopy = configFunctionEntity.ColorCopy,
                    MonoCopy = configFunctionEntity.MonoCopy,
                    ColorPrint = configFunctionEntity.ColorPrint,
                    MonoPrint = configFunctionEntity.MonoPrint,
                    Scan = configFunctionEntity.Scan,
                    Fax = configFunctionEntity.Fax,
                };

                ConfigsBLL.InsertConfigFunction(entity);
            }

            return configId;
        }



        public static int SaveServerConfigByTemplate(string serverName)
        {
            // Chooses the lowest ConfigID among all configs of type "S", whether or not they are
            // marked as templates. Min throws InvalidOperationException if there are none.
            var id = ConfigsBLL.GetConfigs().Where(config => config.ConfigType == "S").Min(config => config.ConfigID);

            //create config for new server with template
           return SaveServerConfigByTemplate(serverName, id);
        }

        /// <summary>
        /// Save server entity and corresponding printer entities
        /// </summary>
        /// <param name="serversEntity">server entity</param>
        /// <param name="printersEntities">printer entities</param>
        public static void SaveServersAndPrinters(ServersEntity serversEntity, List<PrintersEntity> printersEntities)
        {
	        // The server is linked directly to the lowest-ID config of type "S" marked IsTemplate
	        // "Y", not to a copy of it. NoNullAllowedException is thrown when no such config
	        // exists.
	        var server = ConfigsBLL.GetConfigs().Where(q => q.ConfigType == "S").Where(q => q.IsTemplate == "Y")
		        .OrderBy(q => q.ConfigID).FirstOrDefault();
			
			if(server == null)
				throw new System.Data.NoNullAllowedException("Can not found server template config!");
	        

			serversEntity.ConfigID = server.ConfigID;
			
	        // The server must be saved before the loop, so the printers can be given its ID.
	        CommonDal.SaveEntity(serversEntity);

            // The new server's ID is taken from the saved entity itself.
            var maxServerId = serversEntity.ServerID;
           
            foreach(var printer in printersEntities)
            {
                // The caller's printer entities are changed in place to point at the new server,
                // then inserted one by one.
                printer.ServerID = maxServerId;
                PrintersBLL.InsertPrinter(printer);
            }
        }

        public static void DeleteServers(List<int> serverIDs)
        {
            // DeleteServerByID runs for each id in list order. Ids with no matching server are
            // skipped silently.
            serverIDs.ForEach(DeleteServerByID);
        }

        /// <summary>
        /// Removes dependants before the server row: printer groups matched by server name, the
        /// server's printers, its config, and role rights of type "S". The server row itself is
        /// deleted last.
        /// </summary>
        public static void DeleteServerByID(int serverID)
        {
            var server = GetServerByServerID(serverID);
            if (server == null)
                return;

            //Delete Print Group
            List<PrinterGroupsEntity> printerGroups = PrintersBLL.GetPrinterGroups().Where(p => p.ServerName == server.ServerName).ToList();
            if (printerGroups != null && printerGroups.Count > 0)
            {
                foreach (var pg in printerGroups)
                {
                    PrintersBLL.DeletePrinterGroupByID(pg.PrinterGroupID);
                }
            }
            //delete printer
            var printers = PrintersBLL.GetPrintersByServerID(serverID);
            foreach(var printer in printers)
            {
                PrintersBLL.DeletePrinterByID(printer.PrinterID);
            }
            
            //delete server config if any
            var config = ConfigsBLL.GetConfigByConfigID(server.ConfigID);
            // The config is removed only when it is a server config and not a template. A server
            // linked to the shared template by SaveServersAndPrinters therefore leaves the
            // template in place.
            if (config != null && config.ConfigType == "S" &&
                config.IsTemplate != "Y")
            {
                ConfigsBLL.DeleteConfigByID(server.ConfigID);
            }

            OptionBLL.DeleteRoleRights("S", serverID);

			//delete server
			CommonDal.DeleteEntity(server);
        }

        public static void UpdateServer(ServersEntity serversEntity)
        {
			CommonDal.SaveEntity(serversEntity);
        }

        /// <summary>
        /// Turning monitoring off touches only the printers currently marked "Y". Turning it on
        /// updates every non-null printer, whatever its flag. The server row is saved in every
        /// case, and the method always returns true.
        /// </summary>
        public static bool UpdateServer(ServersEntity serversEntity, bool isMonitored)
        {
            if(serversEntity != null)
            {
                if (!isMonitored)
                {
                    List<PrintersEntity> printers = PrintersBLL.GetPrintersByServerID(serversEntity.ServerID);
                    foreach (var printer in printers)
                    {
                        if (printer != null && printer.IsMonitored == "Y")
                        {
                            // Each printer goes through UpdatePrinter first. Then its flag is
                            // changed and stored through the DB-only save.
                            PrintersBLL.UpdatePrinter(printer, false,null,null);
                            printer.IsMonitored = "N";
                            PrintersBLL.SavePrinterOnlyInDB(printer);
                        }
                    }
                }
                else
                {
                    List<PrintersEntity> printers = PrintersBLL.GetPrintersByServerID(serversEntity.ServerID);
                    foreach (var printer in printers)
                    {
                        if (printer != null)
                        {
                            PrintersBLL.UpdatePrinter(printer, true,null,null);
                            printer.IsMonitored = "Y";
                            PrintersBLL.SavePrinterOnlyInDB(printer);
                        }
                    }
                }
            }

	        CommonDal.SaveEntity(serversEntity);

            return true;
        }

        /// <summary>
        /// save server port
        /// </summary>
        /// <param name="server"></param>
        /// <param name="serverType"> A:agent P:Print</param>
        /// <param name="port"></param>
        public static void SaveServerPort(ServersEntity server, string serverType, int port)
        {
            // "A" stores the port in Uda03. Any other serverType, "P" included, stores it in
            // Uda02.
            if (serverType == "A")
            {
                server.Uda03 = port.ToString();
            }
            else
            {
                server.Uda02 = port.ToString();
            }
            UpdateServer(server);
        }

        public static void SaveHttpServerPort(string serverName, int port)
        {
            // The server is used without a null check. Uda04 is where the HTTP service port is
            // kept.
            var server = GetServerByServerName(serverName);
            server.Uda04 = port.ToString();
            ServersBLL.UpdateServer(server);
        }

        


        /// <summary>
        /// 获取指定打印服务器的搭配主服务器名称和HA地址属性
        /// </summary>
        public static void GetServerHaVProp(string printServerName, out string haVName, out string haVip)
        {
            // Both outputs stay empty when HA is disabled or no server lists printServerName.
            haVName = haVip = "";
            if (!OptionBLL.EnableHA()) return;

            List<ServersEntity> serverList = GetServers();
            foreach (ServersEntity server in serverList)
            {
                if (string.IsNullOrEmpty(server.Uda07))
                    continue;
                // Uda07 holds pairs such as "{B:ipB,C:ipC}". The braces are stripped and the text
                // is split on commas into name:address pairs, and a pair that does not split into
                // exactly two parts is skipped. When a name equals printServerName after trimming
                // and upper-casing, the outputs are the name and IP of the server owning this
                // Uda07, not the paired address.
                string haVStr = server.Uda07;
                haVStr = haVStr.Replace("{", "");
                haVStr = haVStr.Replace("}", "");
                var haVList = haVStr.Split(new char[] { ',', }); //获取各个主从机的属性对，从机名和IP
                foreach (var item in haVList)
                {
                    string[] propItem = item.Split(new char[] { ':' });  //提取单个属性对
                    if (propItem.Length != 2) continue;
                    string tServerName = propItem[0];
                    string tServerIP = propItem[1];
                    if (tServerName.ToUpper().Trim() == printServerName.ToUpper().Trim())
                    {
                        haVName = server.ServerName;
                        haVip = server.ServerIP;
                        break;
                    }
                }
                // The first matching server wins: the inner break ends the pair loop, and this
                // check ends the server loop.
                if (!string.IsNullOrEmpty(haVName)) break;
            } //The end of foreach
        }
    }
}
