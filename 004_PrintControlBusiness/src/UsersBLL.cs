 /*
  * Manages print-control user accounts. It looks users up, creates and updates them from imports,
  * deletes them with their dependent data, works out quota balances and admin rights, and drives
  * card and password logins on multifunction printers through SOAP calls. Writes go through two
  * shared static DAL objects. When Utility.EnableToshiba() is on and an OpenLDAP address is
  * configured, user saves and deletes are mirrored to that directory. Many methods find a group's
  * effective config by following Uda01 as a parent group ID until ConfigID is non-zero, with
  * config 2 as the fallback. Login flows resolve the printer, then the user, then build a
  * Restrictions object from unit costs, balance and function configs. The nested Sharp class
  * repeats the login and ACL logic for another device API and maintains numeric MFP login IDs.
  */
 using System;
 using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.Text;
using System.Linq;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Common.Expansion;
using PrintControl.Entity;
using System.IO;

using PrintControl.Dal;
using PrintControl.BO;

namespace PrintControl.Business
{
    /// <summary>
    /// Declares only static members, so every caller shares the same DAL objects and logger and
    /// nothing is kept per instance.
    /// </summary>
    public class UsersBLL:AbstractBLL
    {
        #region properties
        /// <summary>
        /// Users-specific queries such as name, card, PIN, filter and reader IP lookups. Unlike
        /// CommonDal it is not readonly, and the nested Sharp class reaches it as
        /// UsersBLL.UsersDal.
        /// </summary>
        static IUsersDal UsersDal = new UsersDal();
        /// <summary>
        /// Generic entity access for key lookups, saves and deletes of users, admin roles and role
        /// rights, and for reading whole role tables.
        /// </summary>
        static readonly ICommonDal CommonDal = new CommonDal();
        /// <summary>
        /// log4net logger named DataServerLog. SaveUser logs success and failure lines here, and
        /// the LDAP sync helpers log the exceptions they catch.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("DataServerLog");
        #endregion

        /// <summary>
        /// Get All Users
        /// </summary>
        /// <returns></returns>
        public static List<UsersEntity> GetUsers()
        {
            // Returns the full user list. Paging, admin lists, hostname lookup, export and account
            // listing all load this whole list and filter it in memory.
            return UsersDal.GetUsers();
        }
        public static List<UsersEntity> GetUsersByFilter(List<Param> filters, int topNum = 0,string strFlag="")
        {
            // Passes the filters straight to the DAL. topNum and strFlag keep their defaults of 0
            // and empty unless given. ExportByAdminRoleRights builds its GroupID filters for this
            // call.
            return UsersDal.GetUsersByFilter(filters,topNum, strFlag);
        }

        public static List<UsersEntity> GetUsersByIndex(int index)
        {
            // Returns page `index` of 5000 users, counting from 1. Take keeps the first index*5000
            // users and Skip drops the earlier pages. For index 2, Take(10000).Skip(5000) yields
            // positions 5000 to 9999. An index of 0 or below yields an empty list.
            List<UsersEntity> users = GetUsers().Take(index * 5000).Skip((index - 1) * 5000).ToList();
            return users;
        }

        /// <summary>
        /// Get users to which have bind printer with cr ip
        /// </summary>
        /// <param name="cardReaderIp"></param>
        /// <returns></returns>
        public static List<UsersEntity> GetUsersByCardReaderIp(string cardReaderIp)
        {
            // Users bound to printers whose card reader has this address.
            // GetCurrentSweapCardUserName calls the same DAL query with a printer's CardReaderURI.
            return UsersDal.GetUsersByCardReaderIp(cardReaderIp);
        }
        /// <summary>
        /// Get Users by group Id
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        public static List<UsersEntity> GetUsersByGroupID(int groupID)
        {
            return UsersDal.GetUsersByGroupID(groupID);
        }

        public static List<UsersEntity> GetUsersByConfigID(int configID)
        {
            // Users whose ConfigID equals configID, as the DAL defines it.
            return UsersDal.GetUsersByConfigID(configID);
        }

        /// <summary>
        /// Get User by user Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static UsersEntity GetUserByID(int id)
        {
            // Primary-key lookup through the generic DAL rather than the users DAL.
            // DeleteUserByID, GetUserQuota, GetBalance and the admin methods start here.
            return CommonDal.GetEntityByKey<UsersEntity>(id);
        }

        /// <summary>
        /// Get user by user name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static UsersEntity GetUserByName(string name)
        {
            // Name lookup used as the identity key across this class. SaveUser reads the saved
            // user back through it to return an ID, so the returned ID is whichever user this
            // lookup finds for that name.
            return UsersDal.GetUserByName(name);
        }

        /// <summary>
        /// Get user by PIN code
        /// </summary>
        /// <param name="pinCode"></param>
        /// <returns></returns>
        public static UsersEntity GetUserByPIN(string pinCode)
        {
            // CheckPINCodeUnique calls the same DAL method directly.
            return UsersDal.GetUserByPIN(pinCode);
        }

        /// <summary>
        /// Get user by user full name
        /// </summary>
        /// <param name="fullName"></param>
        /// <returns></returns>
        public static UsersEntity GetUserByFullName(string fullName)
        {
            // Used by the SaveUser overloads when userFullNameAsKey is true.
            return UsersDal.GetUserByUserFullName(fullName);
        }

        /// <summary>
        /// Get user by card id
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public static UsersEntity GetUserByCardId(string cardId)
        {
            // A null or empty card ID returns null without a database query. GetRefreshCardUser
            // and the card login flows therefore treat a missing card the same as an unknown one.
            if (string.IsNullOrEmpty(cardId))
            {
                return null;
            }

            //可以直接根据cardID获取用户信息，这里需要屏蔽掉原来的卡号修正。
            return UsersDal.GetUserByCardID(cardId);
        }

        public static UsersEntity GetUserByMfpLoginId(string mfpLoginID)
        {
            // Same empty guard as the card lookup: an empty MFP login ID never reaches the DAL.
            if (string.IsNullOrEmpty(mfpLoginID))
            {
                return null;
            }
            return UsersDal.GetUserByMfpLoginID(mfpLoginID);
        }

        public static UsersEntity GetUserByMfpLoginIdUda04(string uda04)
        {
            // Returns null for a null or empty value before the Uda04-based DAL lookup.
            if (string.IsNullOrEmpty(uda04))
            {
                return null;
            }
            return UsersDal.GetUserByMfpLoginIdUda04(uda04);
        }

        /// <summary>
        /// get the user entity by sweap card
        /// </summary>
        /// <returns></returns>
        public static UsersEntity GetRefreshCardUser()
        {

            // Reads the card ID stored through OptionBLL.GetRefreshCardID and resolves it. An
            // empty stored value yields null because of the guard in GetUserByCardId.
            string cardID = OptionBLL.GetRefreshCardID();
            return GetUserByCardId(cardID);
        }

        public static List<UsersEntity> GetUserByFunctioGuid(string functionGuid)
        {
            // Returns the user list the DAL links to this function GUID. GetUserNameByFunctionGuid
            // calls the same DAL method and returns the same list.
            return UsersDal.GetUserByFunctionGuid(functionGuid);
        }

        /// <summary>
        /// 根据sweapcard 获取当前进行登录的用户
        /// </summary>
        /// <param name="printerIp"></param>
        /// <returns></returns>
        public static string GetCurrentSweapCardUserName(string printerIp)
        {
            // Returns a name only when all of these hold: a printer exists at printerIp, a user is
            // bound to its card reader, and that user's Uda02 parses as a time within the last 60
            // seconds. Every other path returns an empty string.
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(printerIp);
            if (printer == null)
            {
                return string.Empty;
            }

            //根据打印机找出绑定端口IP
            UsersEntity user = UsersDal.GetUsersByCardReaderIp(printer.CardReaderURI).FirstOrDefault();
            // Only the first user the DAL returns for the reader URI is considered, even when
            // several are bound.
            if (user == null)
            {
                return string.Empty;
            }
            DateTime logintime;
            // Uda02 holds the swipe time as text. A time 30 seconds ago returns the user name. A
            // time 90 seconds ago, or text that does not parse as a DateTime, returns an empty
            // string.
            if (DateTime.TryParse(user.Uda02, out logintime))
            {
                if ((DateTime.Now - logintime).TotalSeconds > 60)
                {
                    return string.Empty;
                }

                return user.UserName;
            }
            else
            {
                return string.Empty;
            }

        }
        /// <summary>
        /// get the users by function guid
        /// </summary>
        /// <returns></returns>
        public static List<UsersEntity> GetUserNameByFunctionGuid(string functionGuid)
        {
            return UsersDal.GetUserByFunctionGuid(functionGuid);
        }

        public static string GetClientIPByHostname(string strHostname)
        {
            // Null or empty host names return an empty string before any users are loaded.
            if (strHostname == null || string.IsNullOrEmpty(strHostname))
                return string.Empty;

            // Loads every user and compares host names case-insensitively by upper-casing both
            // sides. Users without a ClientHostName are skipped. When several users share the host
            // name, the first in DAL order supplies the IP.
            List<UsersEntity> users = GetUsers().Where(p => !string.IsNullOrEmpty(p.ClientHostName) && p.ClientHostName.ToUpper() == strHostname.ToUpper()).ToList();
            if (users != null && users.Count > 0)
                return users[0].ClientIP;

            return string.Empty;
        }

        public static void DeleteUsers(List<int> userIDs)
        {
            // Deletes each ID through DeleteUserByID, so every user gets the full cascade. IDs
            // with no matching user are skipped by that method's null check.
            userIDs.ForEach(DeleteUserByID);
        }

        public static void DeleteUsers()
        {
            // Removes every user one at a time, each with the same cascade of print queues, user
            // config, admin roles and LDAP entry.
            List<UsersEntity> users = GetUsers();
            users.ForEach(user => DeleteUserByID(user.UserID));
        }

        /// <summary>
        /// Finds a group's effective config ID by following Uda01 as the parent group ID while
        /// ConfigID is 0. Example: group 5 has ConfigID 0 and Uda01 "3", and group 3 has ConfigID
        /// 7, so the result is 7. If group 3 did not exist, the result would be 2. The SaveUser
        /// overloads, GetUserQuota and IsUnlimited repeat this walk inline.
        /// </summary>
        public static int GetParentGroupConfigIDInfo(int groupid)
        {
            // The starting group must exist, because its fields are read straight from the lookup
            // result.
            GroupsEntity group = GroupsBLL.GetGroupByID(groupid);
            string UDA01 = group.Uda01;
            int configID = group.ConfigID;
            while (configID == 0)
            {
                // Convert.ToInt32 throws on non-numeric text, so a Uda01 reached by the walk must
                // hold digits.
                GroupsEntity parentGroup = GroupsBLL.GetGroupByID(Convert.ToInt32(UDA01));
                if (parentGroup == null)
                {
                    // A missing parent ends the walk with the fixed fallback config 2.
                    configID = 2;
                    break;
                }
                configID = parentGroup.ConfigID;
                UDA01 = parentGroup.Uda01;
            }
            return configID;
        }

        public static void DeleteUserByID(int userID)
        {
            UsersEntity user = GetUserByID(userID);
            // An unknown ID returns without touching anything.
            if (user == null)
            {
                return;
            }

            // The user's print queues are denied with the reason "Delete User" before anything
            // else is removed.
            PrintQueueBLL.DenyPrintQueues(PrintQueueBLL.GetPrintQueueByUserID(userID),"Delete User");

            //删除自动创建出来的用户配置
            ConfigsEntity config = ConfigsBLL.GetConfigByConfigID(user.ConfigID);
            // If the user's own ConfigID finds no config, the group's inherited config is looked
            // up instead for the type check.
            if (config == null)
            {
                config = ConfigsBLL.GetConfigByConfigID(GetParentGroupConfigIDInfo(user.GroupID));
            }
            // Only a config of type "U" that is not a template gets deleted, and the ID deleted is
            // the user's own ConfigID. Shared group configs and templates stay.
            if (config != null && config.ConfigType == "U" && config.IsTemplate != "Y")
            {
                ConfigsBLL.DeleteConfigByID(user.ConfigID);
            }

            //如果已经为管理员，也同时删除管理员
            List<AdminsRoleEntity> adminsRole = AdminsBLL.GetAdminsRoleByAdminName(user.UserName);
            // Admin role rows keyed by the user name are removed, so the deleted user keeps no
            // admin roles.
            if (adminsRole != null)
            {
                adminsRole.ForEach(q => CommonDal.DeleteEntity(q));
            }

            // LDAP removal runs only with the sync option on and an OpenLDAP address set.
            // ToshibaDeleteUser lets its errors propagate, and this catch swallows them so the
            // local delete still happens.
            try
            {
                 bool needSync = Utility.EnableToshiba() && (!string.IsNullOrEmpty(OptionBLL.GetOpenLdapAddress()));
                 if (needSync)
                 {
                        ToshibaDeleteUser(user.UserName);
                 }
            }
            catch (Exception ex)
            {
            }

            // The user row is deleted last, after all its dependent data.
            CommonDal.DeleteEntity(user);
        }

        public static void UpdateUserWithOnlyRoleBase(UsersEntity usersEntity)
        {
            // Clamps LoginDttm to 1 January 1900 or later. For example, a default
            // DateTime.MinValue becomes 1900-01-01 before saving.
            usersEntity.LoginDttm = usersEntity.LoginDttm < new DateTime(1900, 1, 1) ? new DateTime(1900, 1, 1) : usersEntity.LoginDttm;
            // Goes through the role-base-only save: no ID read-back, no logging, and an LDAP sync
            // without card or password.
            SaveUserWithOnlyRoleBase(usersEntity);
        }

        private static void SaveUserWithOnlyRoleBase(UsersEntity usersEntity)
        {
            // Saves first, then mirrors only the user name and role base to LDAP. Card ID and
            // password are not sent on this path. Save errors propagate to the caller, while LDAP
            // errors are caught inside ToshibaSaveUser(string).
            CommonDal.SaveEntity(usersEntity);
            bool needSync = Utility.EnableToshiba() && (!string.IsNullOrEmpty(OptionBLL.GetOpenLdapAddress()));
            if (needSync)
            {
                ToshibaSaveUser(usersEntity.UserName);
            }
        }

        public static void UpdateUser(UsersEntity usersEntity)
        {
            // Same 1900 clamp, then the full SaveUser path with logging and an LDAP sync that
            // includes card and password. Any exception becomes a 0 result there.
            usersEntity.LoginDttm = usersEntity.LoginDttm < new DateTime(1900, 1, 1) ? new DateTime(1900, 1, 1) : usersEntity.LoginDttm;
            SaveUser(usersEntity);
        }

        public static List<UsersWithGroupInfo> GetUsersWithGroupInfo()
        {
            List<UsersEntity> usersEntityList = GetUsers();
            List<GroupsEntity> groupsEntityList = GroupsBLL.GetGroups();
            // Inner join on GroupID: users whose GroupID matches no group are left out, and
            // results are ordered by GroupID. Only identity, quota and counter fields are copied
            // into UsersWithGroupInfo.
            IEnumerable<UsersWithGroupInfo> usersWithGroupInfoList = usersEntityList.Join(groupsEntityList,
                                                                                            usersEntity => usersEntity.GroupID,
                                                                                            groupsEntity => groupsEntity.GroupID,
                                                                                            (usersEntity, groupsEntity) => new { usersEntity, groupsEntity })
                                                                                     .OrderBy(c => c.usersEntity.GroupID)
                                                                                     .Select(
                                                                                        c =>
                                                                                        new UsersWithGroupInfo()
                                                                                        {
                                                                                            UserID = c.usersEntity.UserID,
                                                                                            UserName = c.usersEntity.UserName,
                                                                                            UserFullName = c.usersEntity.UserFullName,
                                                                                            CardID = c.usersEntity.CardID,
                                                                                            MFPLoginID = c.usersEntity.MFPLoginID,
                                                                                            CurrentQuota = c.usersEntity.CurrentQuota,
                                                                                            TotalJobs = c.usersEntity.TotalJobs,
                                                                                            TotalPages = c.usersEntity.TotalPages,
                                                                                            TotalCost = c.usersEntity.TotalCost,
                                                                                            GroupID = c.usersEntity.GroupID,
                                                                                            GroupName = c.groupsEntity.GroupName,
                                                                                            ClientLanguage = c.usersEntity.ClientLanguage
                                                                                        });
            return usersWithGroupInfoList.ToList();
        }

        public static List<UsersWithGroupInfo> GetUsersWithOutCurrent(List<UsersWithGroupInfo> currentUsers)
        {
            // Builds the full joined list, then drops every user whose ID appears in currentUsers.
            // An empty currentUsers list returns all joined users.
            List<UsersWithGroupInfo> usersWithGroupInfoList = GetUsersWithGroupInfo();
            var userIDs = new List<int>();
            foreach (var user in currentUsers)
            {
                userIDs.Add(user.UserID);
            }

            {
                // Each user is checked with List.Contains, a linear scan of the excluded IDs.
                var leftJoin = from user in usersWithGroupInfoList where !userIDs.Contains(user.UserID) select user;
                return leftJoin.ToList();

            }


        }

        public static List<UsersWithGroupInfo> GetUsersWithOutCurrent(List<UsersWithGroupInfo> currentUsers, string userName, string groupID)
        {
            // When neither a name nor a group is given, with "0" meaning no group, the result is
            // an empty list rather than every user.
            if (string.IsNullOrEmpty(userName) && groupID == "0")
                return new List<UsersWithGroupInfo>();
            List<UsersWithGroupInfo> usersWithGroupInfoList = GetUsersWithOutCurrent(currentUsers);
            // Case-insensitive substring match on UserName. A null userName becomes empty, which
            // every name contains. Rows with a null UserName are not guarded here.
            var resultList = usersWithGroupInfoList.Where(usersWithGroupInfo => usersWithGroupInfo.UserName.ToUpper().Contains((userName ?? string.Empty).ToUpper())).ToList();
            List<UsersWithGroupInfo> orderByGroupName;
            // A null or empty groupID, or "0", leaves the name-filtered list as is. Any other
            // value must parse as an int, or int.Parse throws.
            if (!string.IsNullOrEmpty(groupID))
            {
                var groupIds = new List<int>();
                groupIds.Add(int.Parse(groupID));
                // With multiple groups enabled, the chosen group's subgroups are included.
                // Example: groupID "4" with subgroups 9 and 12 keeps users in groups 4, 9 and 12.
                // With the option off, only group 4 is kept.
                if (OptionBLL.EnableMultipleGroup()&& groupID!="0")
                {
                    
                    groupIds.AddRange(GroupsBLL.GetSubGroups(GroupsBLL.GetGroupByID(int.Parse(groupID))).Select(q => q.GroupID).ToList());
                }
                if(groupID!="0")
                orderByGroupName = resultList.Where(q => groupIds.Contains(q.GroupID)).ToList();
                else
                orderByGroupName = resultList;
            }
            else
                orderByGroupName = resultList;
            return orderByGroupName;
        }

        public static List<UsersWithGroupInfo> GetUsersWithGroupInfoByUserIDs(List<int> userIDs)
        {
            List<UsersWithGroupInfo> usersWithGroupInfoList = GetUsersWithGroupInfo();
            // Keeps joined users whose ID is in userIDs. The order follows the joined list (by
            // GroupID), not the order of userIDs, and IDs with no joined row are simply absent.
            var selectedUsers = from user in usersWithGroupInfoList where userIDs.Contains(user.UserID) select user;
            return selectedUsers.ToList();
        }

        /// <summary>
        /// Used for ADManager save users
        /// </summary>
        /// <param name="groupID"></param>
        /// <param name="userName"></param>
        /// <param name="userFullName"></param>
        /// <param name="email"></param>
        /// <returns></returns>
        public static int SaveUser(int groupID, string userName, string userFullName, string email)
        {
            // Resolves the group by ID and delegates. The group must exist, since the next
            // overload reads its fields directly.
            GroupsEntity group = GroupsBLL.GetGroupByID(groupID);
            return SaveUser(group, userName, userFullName, email);
        }


        /// <summary>
        /// Used for ADManager save users
        /// </summary>
        /// <param name="group">group to save</param>
        /// <param name="userName"></param>
        /// <param name="userFullName"></param>
        /// <param name="email"></param>
        /// <returns></returns>
        public static int SaveUser(GroupsEntity group, string userName, string userFullName, string email)
        {
            // Effective config via the Uda01 parent walk with fallback 2. Its quota row seeds a
            // new user's quotas, so it must exist whenever a new user is created.
            string UDA01 = group.Uda01;
            int configID = group.ConfigID;
            GroupsEntity parentGroup;
            while (configID == 0)
            {
                parentGroup = GroupsBLL.GetGroupByID(System.Convert.ToInt32(UDA01));
                if (parentGroup == null)
                {
                    configID = 2;
                    break;
                }
                configID = parentGroup.ConfigID;
                UDA01 = parentGroup.Uda01;
            }

            ConfigQuotaEntity config = ConfigsBLL.GetConfigQuotaByConfigID(configID);
            // Existing users are matched by name only in this overload.
            UsersEntity user = GetUserByName(userName);
            if (user == null)
            {
                // New users get zeroed job, page and cost counters and ConfigID 0, so quota
                // lookups fall through to the group chain. All audit flags start as "A", and
                // starting quotas are copied from the resolved config. An empty full name becomes
                // the user name, but a null full name stays null here.
                user = new UsersEntity()
                    {
                        GroupID = group.GroupID,
                        UserName = userName,
                        UserType = "USER",
                        UserEmail = email,
                        AddDate = DateTime.Now,
                        UpdateDate = DateTime.Now,
                        TotalJobs = 0,
                        TotalPages = 0,
                        TotalCost = 0,
                        CurrentQuota = config.QuotaValue,
                        QuotaLastUpdate = DateTime.Now,
                        IsDeleted = "N",
                        IsMonitored = "Y",
                        ConfigID = 0,
                        UserFullName = userFullName == string.Empty ? userName : userFullName,
                        IsSaveImg = "Y",
                        IsManualAudit = "A",
                        ClientLanguage = Constant.ClientlanguageDefault,
                        UserPassword = string.Empty,
                        LoginTimes = 0,
                        LoginIP = string.Empty,
                        ClientIP = string.Empty,
                        LoginDttm = DateTime.Now,
                        SiteID = string.Empty,
                        UpdateBy = string.Empty,
                        UpdateIP = string.Empty,
                        UpdateDttm = DateTime.Now,
                        CardID = string.Empty,
                        IDNumber = 0,
                        MFPLoginID = string.Empty,
                        IsClientAudit = "A",
                        IsAudit = "A",
                        IsCardAudit = "A",
                        IsFollowMe = "A",
                        IsUniversalDriverUserAudit = "A",
                        CurrentMonoCopyQuota = config.MonoCopyValue,
                        CurrentMonoPrintQuota = config.MonoPrintValue,
                        CurrentColorCopyQuota = config.ColorCopyValue,
                        CurrentColorPrintQuota = config.ColorPrintValue,
                        IsReceiveNotify = "Y"
                    };
            }
            else
            {
                // For an existing user only group, full name and email are overwritten. Card,
                // password, MFP ID and quotas stay as they were.
                user.GroupID = group.GroupID;
                user.UserFullName = userFullName;
                user.UserEmail = email;
            }
            // Returns the ID from SaveUser(UsersEntity), which is 0 when the save or the read-back
            // failed.
            return SaveUser(user);
        }

        /// <summary>
        /// Import upsert. It matches an existing user by full name or by name, finds or creates the
        /// named group (or uses the temp group for an empty name), resolves quotas from the group's
        /// effective config, then creates or updates the user and saves through
        /// SaveUser(UsersEntity).
        /// </summary>
        public static int SaveUser(string groupName, string userName, string userFullName, string email, string cardId, string password, string mfploginId, bool userFullNameAsKey, bool updateExistUser = true, string employeeID = "")
        {
            UsersEntity user;
            if (userFullNameAsKey)
                user = GetUserByFullName(userFullName);
            else
                user = GetUserByName(userName);

            GroupsEntity group;
            if (string.IsNullOrEmpty(groupName))
            {

                // An empty or null group name places the user in the temp group from
                // GroupsBLL.GetTempGroup.
                group = GroupsBLL.GetTempGroup();
            }
            else
            {
                //check group exist if not create first
                group = GroupsBLL.GetGroupByName(groupName);
                // A missing group is created and then read back by name, so its stored ID,
                // ConfigID and Uda01 are available for the steps below.
                if (group==null)
                {
                    GroupsBLL.SaveGroup(groupName);
                    group = GroupsBLL.GetGroupByName(groupName);
                }
            }
           



            //先查找当前组配置信息，找到直到配置不为0（不为全局）
            string UDA01 = group.Uda01;
            int configID = group.ConfigID;
            GroupsEntity parentGroup;
            // Same parent walk as GetParentGroupConfigIDInfo, starting from the group just
            // resolved, with 2 as the fallback.
            while (configID == 0)
            {
                parentGroup = GroupsBLL.GetGroupByID(System.Convert.ToInt32(UDA01));
                if (parentGroup == null)
                {
                    configID = 2;
                    break;
                }
                configID = parentGroup.ConfigID;
                UDA01 = parentGroup.Uda01;
            }

            ConfigQuotaEntity config = ConfigsBLL.GetConfigQuotaByConfigID(configID);
            // Null email, password, card ID and MFP login ID are stored as empty strings. A null
            // or empty full name falls back to the user name.
            if (user == null)
            {
                user = new UsersEntity()
                {
                    GroupID = group.GroupID,
                    UserName = userName,
                    UserType = "USER",
                    UserEmail = email == null ? string.Empty : email,
                    AddDate = DateTime.Now,
                    UpdateDate = DateTime.Now,
                    TotalJobs = 0,
                    TotalPages = 0,
                    TotalCost = 0,
                    CurrentQuota = config.QuotaValue,
                    QuotaLastUpdate = DateTime.Now,
                    IsDeleted = "N",
                    IsMonitored = "Y",
                    ConfigID = 0,
                    UserFullName = string.IsNullOrEmpty(userFullName) ? userName : userFullName,
                    IsSaveImg = "Y",
                    IsManualAudit = "A",
                    ClientLanguage = Constant.ClientlanguageDefault,
                    UserPassword = password == null ? string.Empty : password,
                    LoginTimes = 0,
                    LoginIP = string.Empty,
                    ClientIP = string.Empty,
                    LoginDttm = DateTime.Now,
                    SiteID = string.Empty,
                    UpdateBy = string.Empty,
                    UpdateIP = string.Empty,
                    UpdateDttm = DateTime.Now,
                    CardID = cardId == null ? string.Empty : cardId,
                    IDNumber = 0,
                    MFPLoginID = mfploginId == null ? string.Empty : mfploginId,
                    IsClientAudit = "A",
                    IsAudit = "A",
                    IsCardAudit = "A",
                    IsFollowMe = "A",
                    IsUniversalDriverUserAudit = "A",
                    CurrentMonoCopyQuota = config.MonoCopyValue,
                    CurrentMonoPrintQuota = config.MonoPrintValue,
                    CurrentColorCopyQuota = config.ColorCopyValue,
                    CurrentColorPrintQuota = config.ColorPrintValue,
                    IsReceiveNotify = "Y"
                };
            }
            else
            {
                // With updateExistUser false, an existing user is returned as is: no field, not
                // even the group, is changed, and nothing is saved.
                if (!updateExistUser)
                {
                    return user.UserID;
                }
                // Each field is overwritten even when the new value is empty, which clears it. An
                // empty user name falls back to the full name and the reverse. Example: userName
                // "" and userFullName "Ann" set both fields to "Ann", and SaveUser then reads the
                // user back by "Ann".
                user.UserName = string.IsNullOrEmpty(userName) ? userFullName : userName;
                user.UserFullName = string.IsNullOrEmpty(userFullName) ? userName : userFullName;
                user.UserEmail = string.IsNullOrEmpty(email) ? string.Empty : email;
                user.CardID = string.IsNullOrEmpty(cardId) ? string.Empty : cardId;
                user.UserPassword = string.IsNullOrEmpty(password) ? string.Empty : password;
                user.MFPLoginID = string.IsNullOrEmpty(mfploginId) ? string.Empty : mfploginId;
                user.GroupID = group.GroupID;
            }
            return SaveUser(user);
        }

        /// <summary>
        /// Adds an exception filter for existing users. With hasException set, a user whose current
        /// full name starts with the keyword (mode "Prefix") or ends with it (mode "Surfix") is
        /// returned unchanged. The check runs before the group lookup, so such users never cause a
        /// group to be created.
        /// </summary>
        public static int SaveUser(string groupName, string userName, string userFullName, string email, string cardId, string password, string mfploginId, bool userFullNameAsKey, bool updateExistUser = true, bool hasException = false, string exceptionMode = "", string exceptionKeyword = "")
        {
            UsersEntity user;
            if (userFullNameAsKey)
                user = GetUserByFullName(userFullName);
            else
                user = GetUserByName(userName);

            if (user != null)
            {
                if (hasException)
                {
                    // Example: keyword "ext-" in "Prefix" mode returns an existing "ext-Lee"
                    // untouched. A new user with that name is still created, because the filter
                    // only applies when a user was found. Mode strings are compared exactly, so
                    // "prefix" matches neither branch.
                    if (exceptionMode.Equals("Prefix") && user.UserFullName.StartsWith(exceptionKeyword))
                    {
                        return user.UserID;
                    }
                    if (exceptionMode.Equals("Surfix") && user.UserFullName.EndsWith(exceptionKeyword))
                    {
                        return user.UserID;
                    }
                }
            }

            GroupsEntity group;
            if (string.IsNullOrEmpty(groupName))
            {

                // Empty group names go to the temp group, as in the overload above.
                group = GroupsBLL.GetTempGroup();
            }
            else
            {
                //check group exist if not create first
                group = GroupsBLL.GetGroupByName(groupName);
                if (group == null)
                {
                    GroupsBLL.SaveGroup(groupName);
                    group = GroupsBLL.GetGroupByName(groupName);
                }
            }




            //先查找当前组配置信息，找到直到配置不为0（不为全局）Begin.
            string UDA01 = group.Uda01;
            int configID = group.ConfigID;
            GroupsEntity parentGroup;
            // Effective config via the Uda01 parent walk, with 2 as the fallback.
            while (configID == 0)
            {
                parentGroup = GroupsBLL.GetGroupByID(System.Convert.ToInt32(UDA01));
                if (parentGroup == null)
                {
                    configID = 2;
                    break;
                }
                configID = parentGroup.ConfigID;
                UDA01 = parentGroup.Uda01;
            }
            //先查找当前组配置信息，找到直到配置不为0（不为全局）End.


            ConfigQuotaEntity config = ConfigsBLL.GetConfigQuotaByConfigID(configID);
            if (user == null)
            {
                // New users get the same defaults and config-derived quotas as in the overload
                // above. Null contact and credential fields become empty strings.
                user = new UsersEntity()
                {
                    GroupID = group.GroupID,
                    UserName = userName,
                    UserType = "USER",
                    UserEmail = email == null ? string.Empty : email,
                    AddDate = DateTime.Now,
                    UpdateDate = DateTime.Now,
                    TotalJobs = 0,
                    TotalPages = 0,
                    TotalCost = 0,
                    CurrentQuota = config.QuotaValue,
                    QuotaLastUpdate = DateTime.Now,
                    IsDeleted = "N",
                    IsMonitored = "Y",
                    ConfigID = 0,
                    UserFullName = string.IsNullOrEmpty(userFullName) ? userName : userFullName,
                    IsSaveImg = "Y",
                    IsManualAudit = "A",
                    ClientLanguage = Constant.ClientlanguageDefault,
                    UserPassword = password == null ? string.Empty : password,
                    LoginTimes = 0,
                    LoginIP = string.Empty,
                    ClientIP = string.Empty,
                    LoginDttm = DateTime.Now,
                    SiteID = string.Empty,
                    UpdateBy = string.Empty,
                    UpdateIP = string.Empty,
                    UpdateDttm = DateTime.Now,
                    CardID = cardId == null ? string.Empty : cardId,
                    IDNumber = 0,
                    MFPLoginID = mfploginId == null ? string.Empty : mfploginId,
                    IsClientAudit = "A",
                    IsAudit = "A",
                    IsCardAudit = "A",
                    IsFollowMe = "A",
                    IsUniversalDriverUserAudit = "A",
                    CurrentMonoCopyQuota = config.MonoCopyValue,
                    CurrentMonoPrintQuota = config.MonoPrintValue,
                    CurrentColorCopyQuota = config.ColorCopyValue,
                    CurrentColorPrintQuota = config.ColorPrintValue,
                    IsReceiveNotify = "Y"
                };
            }
            else
            {
                // With updateExistUser false, an existing user is returned without changes, even
                // if the target group differs.
                if (!updateExistUser)
                {
                    return user.UserID;
                }
                // Overwrites identity, contact and credential fields and moves the user to the
                // resolved group. An empty user name and an empty full name each fall back to the
                // other.
                user.UserName = string.IsNullOrEmpty(userName) ? userFullName : userName;
                user.UserFullName = string.IsNullOrEmpty(userFullName) ? userName : userFullName;
                user.UserEmail = string.IsNullOrEmpty(email) ? string.Empty : email;
                user.CardID = string.IsNullOrEmpty(cardId) ? string.Empty : cardId;
                user.UserPassword = string.IsNullOrEmpty(password) ? string.Empty : password;
                user.MFPLoginID = string.IsNullOrEmpty(mfploginId) ? string.Empty : mfploginId;
                user.GroupID = group.GroupID;
            }
            return SaveUser(user);
        }

        /// <summary>
        /// Same as the previous overload, except that a group created here receives the five
        /// newGroup flags for client audit, card audit, follow-me, audit and universal driver
        /// audit.
        /// </summary>
        public static int SaveUser(string groupName, string userName, string userFullName, string email, string cardId, string password, string mfploginId, bool userFullNameAsKey, bool updateExistUser = true, bool hasException = false, string exceptionMode = "", string exceptionKeyword = "", bool newGroupIsClientAudit = false, bool newGroupIsCardAudit = false, bool newGroupIsFollowMe = false, bool newGroupIsAudit = false, bool newGroupIsUniversalDriverUserAudit = false)
        {
            UsersEntity user;
            if (userFullNameAsKey)
                user = GetUserByFullName(userFullName);
            else
                user = GetUserByName(userName);

            if (user != null)
            {
                if (hasException)
                {
                    // The same Prefix and Surfix keyword filter as above, applied only to users
                    // that already exist.
                    if (exceptionMode.Equals("Prefix") && user.UserFullName.StartsWith(exceptionKeyword))
                    {
                        return user.UserID;
                    }
                    if (exceptionMode.Equals("Surfix") && user.UserFullName.EndsWith(exceptionKeyword))
                    {
                        return user.UserID;
                    }
                }
            }

            GroupsEntity group;
            if (string.IsNullOrEmpty(groupName))
            {

                group = GroupsBLL.GetTempGroup();
            }
            else
            {
                //check group exist if not create first
                group = GroupsBLL.GetGroupByName(groupName);
                if (group == null)
                {
                    // These flags only take effect when the group is new. An existing group of
                    // that name keeps its settings.
                    GroupsBLL.SaveGroup(groupName, newGroupIsClientAudit, newGroupIsCardAudit, newGroupIsFollowMe, newGroupIsAudit, newGroupIsUniversalDriverUserAudit);
                    group = GroupsBLL.GetGroupByName(groupName);
                }
            }




            //先查找当前组配置信息，找到直到配置不为0（不为全局）Begin.
            string UDA01 = group.Uda01;
            int configID = group.ConfigID;
            GroupsEntity parentGroup;
            // Effective config via the Uda01 parent walk, with 2 as the fallback.
            while (configID == 0)
            {
                parentGroup = GroupsBLL.GetGroupByID(System.Convert.ToInt32(UDA01));
                if (parentGroup == null)
                {
                    configID = 2;
                    break;
                }
                configID = parentGroup.ConfigID;
                UDA01 = parentGroup.Uda01;
            }
            //先查找当前组配置信息，找到直到配置不为0（不为全局）End.


            ConfigQuotaEntity config = ConfigsBLL.GetConfigQuotaByConfigID(configID);
            if (user == null)
            {
                // The flags above do not reach the user: a new user still gets "A" for every audit
                // flag.
                user = new UsersEntity()
                {
                    GroupID = group.GroupID,
                    UserName = userName,
                    UserType = "USER",
                    UserEmail = email == null ? string.Empty : email,
                    AddDate = DateTime.Now,
                    UpdateDate = DateTime.Now,
                    TotalJobs = 0,
                    TotalPages = 0,
                    TotalCost = 0,
                    CurrentQuota = config.QuotaValue,
                    QuotaLastUpdate = DateTime.Now,
                    IsDeleted = "N",
                    IsMonitored = "Y",
                    ConfigID = 0,
                    UserFullName = string.IsNullOrEmpty(userFullName) ? userName : userFullName,
                    IsSaveImg = "Y",
                    IsManualAudit = "A",
                    ClientLanguage = Constant.ClientlanguageDefault,
                    UserPassword = password == null ? string.Empty : password,
                    LoginTimes = 0,
                    LoginIP = string.Empty,
                    ClientIP = string.Empty,
                    LoginDttm = DateTime.Now,
                    SiteID = string.Empty,
                    UpdateBy = string.Empty,
                    UpdateIP = string.Empty,
                    UpdateDttm = DateTime.Now,
                    CardID = cardId == null ? string.Empty : cardId,
                    IDNumber = 0,
                    MFPLoginID = mfploginId == null ? string.Empty : mfploginId,
                    IsClientAudit = "A",
                    IsAudit = "A",
                    IsCardAudit = "A",
                    IsFollowMe = "A",
                    IsUniversalDriverUserAudit = "A",
                    CurrentMonoCopyQuota = config.MonoCopyValue,
                    CurrentMonoPrintQuota = config.MonoPrintValue,
                    CurrentColorCopyQuota = config.ColorCopyValue,
                    CurrentColorPrintQuota = config.ColorPrintValue,
                    IsReceiveNotify = "Y"
                };
            }
            else
            {
                // As in the other overloads, this skip leaves the group untouched.
                if (!updateExistUser)
                {
                    return user.UserID;
                }
                user.UserName = string.IsNullOrEmpty(userName) ? userFullName : userName;
                user.UserFullName = string.IsNullOrEmpty(userFullName) ? userName : userFullName;
                user.UserEmail = string.IsNullOrEmpty(email) ? string.Empty : email;
                user.CardID = string.IsNullOrEmpty(cardId) ? string.Empty : cardId;
                user.UserPassword = string.IsNullOrEmpty(password) ? string.Empty : password;
                user.MFPLoginID = string.IsNullOrEmpty(mfploginId) ? string.Empty : mfploginId;
                user.GroupID = group.GroupID;
            }
            return SaveUser(user);
        }

        /// <summary>
        /// Central save. It writes the entity, mirrors it to LDAP when sync is enabled, then
        /// returns the ID found by reading the user back by name. Any exception, including a failed
        /// read-back, is logged and turns the result into 0, so callers see 0 instead of an
        /// exception.
        /// </summary>
        public static int SaveUser(UsersEntity usersEntity)
        {
            int userid = 0;
            try
            {
                CommonDal.SaveEntity(usersEntity);
                bool needSync = Utility.EnableToshiba() && (!string.IsNullOrEmpty(OptionBLL.GetOpenLdapAddress()));
                if (needSync)
                {
                    // ToshibaSaveUser(UsersEntity) catches its own errors, so an LDAP failure
                    // neither fails nor undoes the local save.
                    ToshibaSaveUser(usersEntity);
                }
                // The ID comes from a fresh name lookup after the save. If no user is found, the
                // null dereference lands in the catch below and the result stays 0.
                userid = GetUserByName(usersEntity.UserName).UserID;
                log.InfoFormat("SaveUser. userID:{0} userName:{1}, userFullName:{2}, email:{3}, cardID:{4}", userid.ToString(), usersEntity.UserName, usersEntity.UserFullName, usersEntity.UserEmail, usersEntity.CardID);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack.
                log.ErrorFormat("SaveUser failed. userName:{0}, execption:{1}", usersEntity.UserName, ex.Message);
            }

            return userid;
        }


        /// <summary>
        /// Import upsert that saves through CommonDal directly: no LDAP mirror, no logging, and
        /// exceptions propagate. For an existing user, a changed group is always applied, even when
        /// updateExistUser is false.
        /// </summary>
        public static int SaveUser_Toshiba(string groupName, string userName, string userFullName, string email, string cardId, string password, string mfploginId, bool userFullNameAsKey, bool updateExistUser, bool hasException = false, string exceptionMode = "", string exceptionKeyword = "")
        {
            UsersEntity user;
            if (userFullNameAsKey)
                user = GetUserByFullName(userFullName);
            else
                user = GetUserByName(userName);

            if (user != null)
            {
                if (hasException)
                {
                    // Same Prefix and Surfix filter on existing users as the SaveUser overloads.
                    if (exceptionMode.Equals("Prefix") && user.UserFullName.StartsWith(exceptionKeyword))
                    {
                        return user.UserID;
                    }
                    if (exceptionMode.Equals("Surfix") && user.UserFullName.EndsWith(exceptionKeyword))
                    {
                        return user.UserID;
                    }
                }
            }

            GroupsEntity group;
            if (string.IsNullOrEmpty(groupName))
            {
                // Empty group names go to the temp group.
                group = GroupsBLL.GetTempGroup();
            }
            else
            {
                //check group exist if not create first
                group = GroupsBLL.GetGroupByName(groupName);
                if (group == null)
                {
                    GroupsBLL.SaveGroup(groupName);
                    group = GroupsBLL.GetGroupByName(groupName);
                }
            }

            string UDA01 = group.Uda01;
            int configID = group.ConfigID;
            GroupsEntity parentGroup;
            // Effective config via the Uda01 parent walk, with 2 as the fallback.
            while (configID == 0)
            {
                parentGroup = GroupsBLL.GetGroupByID(System.Convert.ToInt32(UDA01));
                if (parentGroup == null)
                {
                    configID = 2;
                    break;
                }
                configID = parentGroup.ConfigID;
                UDA01 = parentGroup.Uda01;
            }



            ConfigQuotaEntity config = ConfigsBLL.GetConfigQuotaByConfigID(configID);
            if (user == null)
            {
                user = new UsersEntity()
                {
                    GroupID = group.GroupID,
                    UserName = userName,
                    UserType = "USER",
                    UserEmail = email == null ? string.Empty : email,
                    AddDate = DateTime.Now,
                    UpdateDate = DateTime.Now,
                    TotalJobs = 0,
                    TotalPages = 0,
                    TotalCost = 0,
                    CurrentQuota = config.QuotaValue,
                    QuotaLastUpdate = DateTime.Now,
                    IsDeleted = "N",
                    IsMonitored = "Y",
                    ConfigID = 0,
                    UserFullName = string.IsNullOrEmpty(userFullName) ? userName : userFullName,
                    IsSaveImg = "Y",
                    IsManualAudit = "A",
                    ClientLanguage = Constant.ClientlanguageDefault,
                    UserPassword = password == null ? string.Empty : password,
                    LoginTimes = 0,
                    LoginIP = string.Empty,
                    ClientIP = string.Empty,
                    LoginDttm = DateTime.Now,
                    SiteID = string.Empty,
                    UpdateBy = string.Empty,
                    UpdateIP = string.Empty,
                    UpdateDttm = DateTime.Now,
                    CardID = cardId == null ? string.Empty : cardId,
                    IDNumber = 0,
                    MFPLoginID = mfploginId == null ? string.Empty : mfploginId,
                    IsClientAudit = "A",
                    IsAudit = "A",
                    IsCardAudit = "A",
                    IsFollowMe = "A",
                    IsUniversalDriverUserAudit = "A",
                    CurrentMonoCopyQuota = config.MonoCopyValue,
                    CurrentMonoPrintQuota = config.MonoPrintValue,
                    CurrentColorCopyQuota = config.ColorCopyValue,
                    CurrentColorPrintQuota = config.ColorPrintValue,
                    IsReceiveNotify = "Y"
                };
            }
            else
            {
                // Returns early only when the group is unchanged and updates are off. Example: an
                // existing user in group 3, target group 5, updateExistUser false. The group
                // becomes 5, other fields stay, and the user is saved.
                if (user.GroupID == group.GroupID && !updateExistUser)
                {
                    return user.UserID;
                }
                user.GroupID = group.GroupID;
                if (updateExistUser)
                {
                    // With updates on, fields are overwritten as in SaveUser, with the same
                    // fallbacks between user name and full name.
                    user.UserName = string.IsNullOrEmpty(userName) ? userFullName : userName;
                    user.UserFullName = string.IsNullOrEmpty(userFullName) ? userName : userFullName;
                    user.UserEmail = string.IsNullOrEmpty(email) ? string.Empty : email;
                    user.CardID = string.IsNullOrEmpty(cardId) ? string.Empty : cardId;
                    user.UserPassword = string.IsNullOrEmpty(password) ? string.Empty : password;
                    user.MFPLoginID = string.IsNullOrEmpty(mfploginId) ? string.Empty : mfploginId;
                }
            }

            // Direct save. Unlike SaveUser(UsersEntity), an exception here propagates to the
            // caller.
            CommonDal.SaveEntity(user);

            // Reads the ID back by the saved name. If no user is found, this line throws instead
            // of returning 0.
            return GetUserByName(user.UserName).UserID;
        }
        /// <summary>
        /// Used for save AD
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public static UsersEntity SaveUser(string userName)
        {
            // Creates or updates the named user in the temp group, with the name as full name and
            // an empty email. It then reloads the user by the returned ID, which is 0 if the save
            // failed.
            GroupsEntity group = GroupsBLL.GetTempGroup();

            int userID = SaveUser(group, userName, userName, "");
            return GetUserByID(userID);
        }

        /// <summary>
        /// Clones a template config into a new per-user config named after userName (type "U", not
        /// a template) and returns its ID. It does not attach the new config to any user. Each
        /// section (printer, time, file, quota, function) is copied only when the template has it.
        /// The template ID must exist, since its ConfigID is read straight from the lookup.
        /// </summary>
        public static int SaveUserConfigByTemplate(string userName, int templateConfigID)
        {
            //建立新配置
            ConfigsEntity templateConfig = ConfigsBLL.GetConfigByConfigID(templateConfigID);
            ConfigsEntity newConfig = new ConfigsEntity()
            {
                ConfigName = userName,
                ConfigType = "U",
                IsTemplate = "N",
                TargetID = 0,
                ConfigDesc = string.Empty,
                AddBy = string.Empty,
                AddDttm = DateTime.Now,
                AddIP = string.Empty,
            };

            // The new config ID must exist before any section row can point at it.
            int newConfigID = ConfigsBLL.InsertConfig(newConfig);

            //Config Printer
            ConfigPrinterEntity configPrinterEntity = ConfigsBLL.GetConfigPrinterByConfigID(templateConfig.ConfigID);
            if (configPrinterEntity != null)
            {
                // Copies only AllowOrDenyAllPrinter from the template's printer row.
                ConfigsBLL.InsertConfigPrinter(new ConfigPrinterEntity { ConfigID = newConfigID, AllowOrDenyAllPrinter = configPrinterEntity.AllowOrDenyAllPrinter });

                // The printer item list is then read for the new config ID and written back under
                // that ID.
                List<PrinterWithServerInfo> printerWithServerInfoList = ConfigsBLL.GetConfigPrinterItemsByConfigID(newConfigID);
                ConfigsBLL.UpdateConfigPrinterItems(printerWithServerInfoList, newConfigID);
            }

            //Config Time
            ConfigTimeEntity configTimeEntity = ConfigsBLL.GetConfigTimeByConfigID(templateConfig.ConfigID);
            if (configTimeEntity != null)
            {
                // Copies NoPrintFlag, then writes the template's time items under the new config
                // when there are any.
                ConfigsBLL.InsertConfigTime(new ConfigTimeEntity { ConfigID = newConfigID, NoPrintFlag = configTimeEntity.NoPrintFlag });
                List<ConfigTime> temp_timeList = ConfigsBLL.GetConfigTimeListByItems(templateConfig.ConfigID);
                if (temp_timeList != null && temp_timeList.Count > 0)
                {
                    ConfigsBLL.UpdateConfigTimeItem(temp_timeList, newConfigID);
                }
            }

            //Config File
            ConfigFileEntity configFileEntity = ConfigsBLL.GetConfigFileByConfigID(templateConfig.ConfigID);
            if (configFileEntity != null)
            {
                // The file-rule row is copied field by field: allow/deny mode, deny keywords and
                // the max cost, size and page limits.
                ConfigsBLL.InsertConfigFile(new ConfigFileEntity
                 {
                     ConfigID = newConfigID,
                     AllowOrDenyAllFile = configFileEntity.AllowOrDenyAllFile,
                     DenyKeywords = configFileEntity.DenyKeywords,
                     MaxCost = configFileEntity.MaxCost,
                     MaxFileSize = configFileEntity.MaxFileSize,
                     MaxPages = configFileEntity.MaxPages
                 });
                List<ConfigFileItemWithFileInfo> configFileItemWithFileInfoList =
                    ConfigsBLL.GetConfigFileItemWithFileInfoByConfigID(templateConfig.ConfigID);
                // Item rows are written only when the template has at least one, so an empty list
                // leaves the new config without file items.
                if (configFileItemWithFileInfoList != null && configFileItemWithFileInfoList.Count > 0)
                {
                    ConfigsBLL.UpdateConfigFileItems(configFileItemWithFileInfoList, newConfigID);
                }
            }

            //Config Quota
            ConfigQuotaEntity configQuotaEntity = ConfigsBLL.GetConfigQuotaByConfigID(templateConfig.ConfigID);
            if (configQuotaEntity != null)
            {
                // All quota fields are copied unchanged, so GetBalance applies the template's
                // overdraft rules to users on this config.
                ConfigsBLL.InsertConfigQuota(new ConfigQuotaEntity
                {
                    ConfigID = newConfigID,
                    AllowOver = configQuotaEntity.AllowOver,
                    ColorCopyValue = configQuotaEntity.ColorCopyValue,
                    ColorPrintValue = configQuotaEntity.ColorPrintValue,
                    MaxOver = configQuotaEntity.MaxOver,
                    MonoCopyValue = configQuotaEntity.MonoCopyValue,
                    MonoPrintValue = configQuotaEntity.MonoPrintValue,
                    OverType = configQuotaEntity.OverType,
                    QuotaType = configQuotaEntity.QuotaType,
                    QuotaValue = configQuotaEntity.QuotaValue
                });
            }

            //Config Function
            ConfigFunctionEntity configFunctionEntity = ConfigsBLL.GetConfigFunctionByConfigID(templateConfig.ConfigID);
            if (configFunctionEntity != null)
            {
                // The six function flags are copied as they are, so LoginOnMFP and GetAccountInfo
                // treat users on the new config as the template allows.
                ConfigFunctionEntity newFunctionEntity = new ConfigFunctionEntity() { ConfigID = newConfigID, ColorCopy = configFunctionEntity.ColorCopy, MonoCopy = configFunctionEntity.MonoCopy, ColorPrint = configFunctionEntity.ColorPrint, MonoPrint = configFunctionEntity.MonoPrint, Scan = configFunctionEntity.Scan, Fax = configFunctionEntity.Fax };
                ConfigsBLL.InsertConfigFunction(newFunctionEntity);
            }

            return newConfigID;
        }

        public static bool Validate(string userName, string password)
        {
            // The user must exist locally even when domain authentication is on.
            UsersEntity user = GetUserByName(userName);
            if (user == null)
            {
                return false;
            }

            bool blnIsdomainAuth = OptionBLL.IsDomainAuth();
            // With domain authentication on, the domain result replaces the stored-password
            // comparison completely.
            if (blnIsdomainAuth)
                return ValidateUserByDomain(userName,password);

            // Plain ordinal string equality against the stored password.
            return user.UserPassword == password;
        }

        public static bool Validate(string userName, string password, out bool isAdmin, out bool isSystemAdmin, out RightsInfo rightsInfo, bool blnIsdomainAuth = false)
        {
            // Strips a domain prefix for the local lookup. Example: "ACME\\bob" looks up "bob".
            // For "\\bob" the backslash is at index 0, so leading backslashes are trimmed instead,
            // which also gives "bob".
            string tempUser = userName;
            int index = tempUser.IndexOf('\\');
            tempUser = index > 0 ? tempUser.Substring(index + 1) : tempUser.TrimStart(new[] { '\\' });

            UsersEntity user = GetUserByName(tempUser);
            if (user == null)
            {
                isAdmin = false;
                isSystemAdmin = false;
                rightsInfo = null;
                return false;
            }

            // Uda03 "S" marks a system admin and "A" an ordinary admin, and both count as admin.
            // Only ordinary admins get a computed RightsInfo; system admins and non-admins get
            // null.
            isAdmin = user.Uda03 == "S" || user.Uda03 == "A";
            isSystemAdmin = user.Uda03 == "S";
            if (isAdmin && !isSystemAdmin)
            {
                rightsInfo = GetRightsInfoByUser(user);
            }
            else
            {
                rightsInfo = null;
            }

            bool isDomainAuth = OptionBLL.IsDomainAuth();
            // Domain validation runs only when both the option and blnIsdomainAuth are true, and
            // it receives the original userName with its domain prefix. Otherwise the local
            // password is compared.
            if (isDomainAuth)
            {
                if (blnIsdomainAuth)
                return ValidateUserByDomain(userName, password);
            }
            // A null stored password is compared as empty. The password argument itself must not
            // be null, since Equals is called on it.
            return password.Equals(user.UserPassword ?? string.Empty);
        }

        public static void GetUserQuota(int userID, out string quotaType, out decimal quotaValue)
        {
            // The user must exist. The user's own config wins when ConfigID is non-zero and that
            // config has a quota row.
            UsersEntity user = GetUserByID(userID);
            if (user.ConfigID != 0)
            {
                ConfigQuotaEntity userConfigQuota = ConfigsBLL.GetConfigQuotaByConfigID(user.ConfigID);
                if (userConfigQuota != null)
                {
                    quotaType = userConfigQuota.QuotaType;
                    quotaValue = userConfigQuota.QuotaValue;
                    return;
                }
            }

            GroupsEntity groupsEntity = GroupsBLL.GetGroupByID(user.GroupID);
            int configID = groupsEntity.ConfigID;
            // With multiple groups disabled, a group with ConfigID 0 is rewritten to config 2 and
            // saved. This read therefore makes a persistent change to the group.
            if (!OptionBLL.EnableMultipleGroup() && groupsEntity.ConfigID == 0)
            {
                configID = 2;
                //config 不知道从哪里来的，这里强制修正为全局
                groupsEntity.ConfigID = 2;
                GroupsBLL.SaveGroup(groupsEntity);
            }
            else
            {
                // With multiple groups enabled, or a non-zero group config, the usual Uda01 parent
                // walk resolves the config, with 2 as the fallback.
                string UDA01 = groupsEntity.Uda01;

                while (configID == 0)
                {
                    GroupsEntity parentGroup = GroupsBLL.GetGroupByID(Convert.ToInt32(UDA01));
                    if (parentGroup == null)
                    {
                        configID = 2;
                        break;
                    }
                    configID = parentGroup.ConfigID;
                    UDA01 = parentGroup.Uda01;
                }
            }


            ConfigQuotaEntity configQuota = ConfigsBLL.GetConfigQuotaByConfigID(configID);
            // A missing quota row for the resolved config falls back to config 2's quota row.
            if (configQuota == null)
            {
                configQuota = ConfigsBLL.GetConfigQuotaByConfigID(2);
            }
            quotaType = configQuota.QuotaType;
            quotaValue = configQuota.QuotaValue;
        }

        /// <summary>
        /// Check whether user has balance
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static bool HaveBalance(UsersEntity user)
        {
            // The user's group must exist. Unlimited users always pass. Others need a strictly
            // positive balance, so a balance of exactly 0 fails.
            GroupsEntity group = GroupsBLL.GetGroupByID(user.GroupID);
            bool isUnlimited;
            decimal balance = GetBalance(user, group, out isUnlimited);

            if (isUnlimited) return true;

            return balance > 0;
        }

        /// <summary>
        /// Get balance of user
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="isUnlimited">whether user is unlimited</param>
        /// <returns></returns>
        public static decimal GetBalance(int userID, out bool isUnlimited)
        {
            // Loads the user and its group, both of which must exist, and delegates to the
            // three-argument overload.
            UsersEntity user = GetUserByID(userID);
            GroupsEntity group = GroupsBLL.GetGroupByID(user.GroupID);

            return GetBalance(user, group, out isUnlimited);
        }

        /// <summary>
        /// Get balance of user
        /// </summary>
        /// <param name="user"></param>
        /// <param name="group"></param>
        /// <param name="isUnLimited">whether user is unlimited</param>
        /// <returns></returns>
        public static decimal GetBalance(UsersEntity user, GroupsEntity group, out bool isUnLimited)
        {
            // The quota comes from the user's own config, else from
            // ConfigsBLL.GetNotNullQuotaConfigEntity for the group. The result must be non-null
            // for the checks below.
            ConfigQuotaEntity configQuota = ConfigsBLL.GetConfigQuotaByConfigID(user.ConfigID);
            if (configQuota == null)
            {
                configQuota = ConfigsBLL.GetNotNullQuotaConfigEntity(group.GroupID);
            }

            // QuotaType "U" means unlimited. The flag is set and the returned balance is 0, so
            // callers must check the flag before using the amount.
            if (configQuota.QuotaType == "U")
            {
                isUnLimited = true;
                return 0;
            }
            else
            {
                isUnLimited = false;
                if (configQuota.AllowOver == "Y")
                {
                    // With overdraft allowed, an empty OverType adds MaxOver as a fixed amount.
                    // Any other OverType treats MaxOver as a percent of QuotaValue. Example:
                    // CurrentQuota 5, QuotaValue 50, MaxOver 10 gives 15 in fixed mode and 5 +
                    // 50*10/100 = 10 in percent mode.
                    if (configQuota.OverType == string.Empty)
                    {
                        return user.CurrentQuota + configQuota.MaxOver;
                    }
                    else
                    {
                        return user.CurrentQuota + configQuota.QuotaValue * configQuota.MaxOver / 100;
                    }
                }
                else
                {
                    // Without overdraft, the balance is CurrentQuota as stored.
                    return user.CurrentQuota;
                }


            }
        }


        /// <summary>
        /// Same unlimited test as GetBalance, but when the user's own config has no quota row, this
        /// method walks the group's Uda01 parents itself instead of calling
        /// GetNotNullQuotaConfigEntity.
        /// </summary>
        public static bool IsUnlimited(UsersEntity user, GroupsEntity group)
        {
            ConfigQuotaEntity configQuota = ConfigsBLL.GetConfigQuotaByConfigID(user.ConfigID);
            if (configQuota == null)
            {
                string UDA01 = group.Uda01;
                int configID = group.ConfigID;
                while (configID == 0)
                {
                    GroupsEntity parentGroup = GroupsBLL.GetGroupByID(Convert.ToInt32(UDA01));
                    if (parentGroup == null)
                    {
                        configID = 2;
                        break;
                    }
                    configID = parentGroup.ConfigID;
                    UDA01 = parentGroup.Uda01;
                }
                // The config reached by the walk must have a quota row, since QuotaType is read
                // directly below.
                configQuota = ConfigsBLL.GetConfigQuotaByConfigID(configID);
            }

            return configQuota.QuotaType == "U";
        }

        /// <summary>
        /// Get balance of User
        /// </summary>
        /// <param name="configQuota"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public static decimal GetBalance(ConfigQuotaEntity configQuota, UsersEntity user)
        {
            // Same overdraft formula for a quota supplied by the caller. OverType is trimmed here,
            // so a whitespace-only value counts as fixed mode, and it must not be null. Unlimited
            // quotas are not special-cased, so QuotaType "U" still yields a number.
            if (configQuota.AllowOver == "Y")
            {
                if (string.IsNullOrEmpty(configQuota.OverType.Trim()))
                {
                    return user.CurrentQuota + configQuota.MaxOver;
                }
                else
                {
                    return user.CurrentQuota + configQuota.QuotaValue * configQuota.MaxOver / 100;
                }
            }
            else
            {
                return user.CurrentQuota;
            }
        }

        /// <summary>
        /// Get Users Count
        /// </summary>
        /// <returns></returns>
        public static int GetUsersCount()
        {
            // Count comes from the DAL, without loading the user list.
            return UsersDal.GetUsersCount();
        }

        public static string LoginOnPU(string userName, string password)
        {
            // Returns "0" on success and "1" when the domain rejects the credentials or no local
            // user has the name. It returns "2" for a wrong local password. With domain auth on,
            // no local user record is required.
            bool isDomainAuth = OptionBLL.IsDomainAuth();
            if (isDomainAuth)
            {
                if (!ValidateUserByDomain(userName, password))
                {
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            else
            {
                UsersEntity user = GetUserByName(userName);
                if (user == null)
                {
                    return "1";
                }
                else if (user.UserPassword != password)
                {
                    return "2";
                }
                else
                    return "0";
            }
        }

        public static string LoginOnPUWithoutDomain(string userName, string password)
        {
            // Same codes using only local accounts, ignoring the domain option.
            UsersEntity user = GetUserByName(userName);
            if (user == null)
            {
                return "1";
            }
            else if (user.UserPassword != password)
            {
                return "2";
            }
            else
                return "0";
        }

        public static string LoginOnPU(string cardID)
        {
            // Card login only checks that some user owns the card: "0" if one is found, "1"
            // otherwise, including for an empty card ID.
            UsersEntity user = GetUserByCardId(cardID);
            if (user == null)
            {
                return "1";
            }
            else
                return "0";
        }

        /// <summary>
        /// 保存用户ACL到MDS服务器用于西芝打印机
        /// </summary>
        /// <param name="user"></param>
        /// <param name="printer"></param>
        public static void LoginOnMFP(UsersEntity user, PrintersEntity printer)
        {
            // Builds the user's restriction list for this printer and sends it to the device's
            // loginOnMFP SOAP operation. Both function configs must be non-null. On a "0" reply
            // from a follow-me printer, held jobs are released for the user and for each user
            // UserAgentsBLL links to them.
            ConfigFunctionEntity userConfigFunction = ConfigsBLL.GetConfigFunctionByUserID(user.UserID);
            ConfigFunctionEntity printerConfigFunction = ConfigsBLL.GetConfigFunctionByPrinterID(printer.PrinterID);

            decimal colorUnitCost,
                monoUnitCost,
                paperUnitCost,
                scanUnitCost,
                faxRUnitCost,
                faxSUnitCost,
                printGrayUnitCost,
                printColorUnitCost,
                copyGrayUnitCost,
                copyColorUnitCost,
                scanGrayUnitCost,
                scanColorUnitCost,
                duplexDown;
            bool isPercent;


            // The printer's server is passed to the cost lookup.
            ServersEntity server = ServersBLL.GetServerByServerID(printer.ServerID);
            // Unit costs are looked up for A4 paper only. Of the many outputs, only the four print
            // and copy costs are used below.
            CostBLL.GetUnitCost(printer, server,
                "A4",
                out colorUnitCost,
                out monoUnitCost,
                out paperUnitCost,
                out scanUnitCost,
                out faxRUnitCost,
                out faxSUnitCost,
                out printGrayUnitCost,
                out printColorUnitCost,
                out copyGrayUnitCost,
                out copyColorUnitCost,
                out scanGrayUnitCost,
                out scanColorUnitCost,
                out duplexDown,
                out isPercent);



            // This initial true is always replaced by GetBalance's out value before it is read.
            bool isUnlimited = true;
            //set unlimited for singleQuota 
            decimal singleQuota = printGrayUnitCost;
            // The job cost divisor becomes the lowest of the gray and color print and copy unit
            // costs. Example: 0.5, 2, 0.4 and 1.5 give 0.4.
            if (printColorUnitCost < singleQuota)
            {
                singleQuota = printColorUnitCost;
            }
            if (copyGrayUnitCost < singleQuota)
            {
                singleQuota = copyGrayUnitCost;
            }

            if (copyColorUnitCost < singleQuota)
            {
                singleQuota = copyColorUnitCost;
            }


            // This balance includes any allowed overdraft, unlike the Balance field sent below,
            // which is CurrentQuota alone.
            decimal userBalance = GetBalance(user.UserID, out isUnlimited);



            // Allowance is the balance divided by the cheapest unit cost, or 10000 when that cost
            // is 0. Example: balance 12 and cost 0.4 give 30. F0 formatting later rounds a
            // fractional result to a whole number.
            decimal singleQuotaUser = (singleQuota == 0) ? 10000 : userBalance / ((singleQuota == 0) ? 1 : singleQuota);

            // A result of exactly 0 becomes -1, the same code used for disabled functions.
            singleQuotaUser = (singleQuotaUser == 0) ? -1 : singleQuotaUser;

            List<Restriction> restrictionList = new List<Restriction>();

            // Each of the six functions is enabled only when both the user's and the printer's
            // function config say "Y". An enabled function gets "0" for unlimited users and the
            // allowance otherwise; a disabled one gets "-1".
            if (userConfigFunction.ColorPrint == "Y" && printerConfigFunction.ColorPrint == "Y")
                restrictionList.Add(new Restriction() { FunctionType = "FULLCOLOR_PRINT", RestrictionCode = isUnlimited ? "0" : singleQuotaUser.ToString("F0") });
            else
                restrictionList.Add(new Restriction() { FunctionType = "FULLCOLOR_PRINT", RestrictionCode = "-1" });

            if (userConfigFunction.MonoPrint == "Y" && printerConfigFunction.MonoPrint == "Y")
                restrictionList.Add(new Restriction() { FunctionType = "SINGLECOLOR_PRINT", RestrictionCode = isUnlimited ? "0" : singleQuotaUser.ToString("F0") });
            else
                restrictionList.Add(new Restriction() { FunctionType = "SINGLECOLOR_PRINT", RestrictionCode = "-1" });

            if (userConfigFunction.ColorCopy == "Y" && printerConfigFunction.ColorCopy == "Y")
                restrictionList.Add(new Restriction() { FunctionType = "FULLCOLOR_COPY", RestrictionCode = isUnlimited ? "0" : singleQuotaUser.ToString("F0") });
            else
                restrictionList.Add(new Restriction() { FunctionType = "FULLCOLOR_COPY", RestrictionCode = "-1" });

            if (userConfigFunction.MonoCopy == "Y" && printerConfigFunction.MonoCopy == "Y")
                restrictionList.Add(new Restriction() { FunctionType = "SINGLECOLOR_COPY", RestrictionCode = isUnlimited ? "0" : singleQuotaUser.ToString("F0") });
            else
                restrictionList.Add(new Restriction() { FunctionType = "SINGLECOLOR_COPY", RestrictionCode = "-1" });

            if (userConfigFunction.Scan == "Y" && printerConfigFunction.Scan == "Y")
                restrictionList.Add(new Restriction() { FunctionType = "SCAN", RestrictionCode = isUnlimited ? "0" : singleQuotaUser.ToString("F0") });
            else
                restrictionList.Add(new Restriction() { FunctionType = "SCAN", RestrictionCode = "-1" });

            if (userConfigFunction.Fax == "Y" && printerConfigFunction.Fax == "Y")
                restrictionList.Add(new Restriction() { FunctionType = "FAXSEND", RestrictionCode = isUnlimited ? "0" : singleQuotaUser.ToString("F0") });
            else
                restrictionList.Add(new Restriction() { FunctionType = "FAXSEND", RestrictionCode = "-1" });

            // Allow is "0" for unlimited users or a positive balance and "1" otherwise. A negative
            // allowance can still be sent in the function codes above.
            string allow;
            if (isUnlimited)
            {
                allow = "0";
            }
            else if (userBalance > 0)
            {
                allow = "0";
            }
            else
            {
                allow = "1";
            }
            Project project = new Project();

            List<P> p_List = new List<P>();
            var projectList = ProjectBLL.GetProjectByUserId(user.UserID).Where(q => q != null).ToList();
            // Null projects are filtered out first. Backslashes in project names are then doubled
            // and double quotes are backslash-escaped.
            projectList.ForEach(q => p_List.Add(new P { ProjectID = q.ProjectID, ProjectName = q.ProjectName.Replace("\\", @"\\").Replace("\"", "\\\"") }));

            project.P = p_List;

            //查询该用户待释放的任务量
            int jobNumber = PrintQueueBLL.GetReleaseFollowMeJobs(user, printer).Count;
            // JobNumber is the count of follow-me jobs GetReleaseFollowMeJobs returns for this
            // user and printer.
            Restrictions restrictions = new Restrictions
            {
                UserId = user.UserID.ToString(),
                UserName = user.UserName,
                UserFullName = user.UserFullName,
                UserEmail = user.UserEmail,
                JobNumber = jobNumber.ToString(),
                RestrictionList = restrictionList,
                Balance = user.CurrentQuota,
                Allow = allow,
                Project = project
            };

            //刷卡登录
            string xmlString = Utility.GetSerializerXml(restrictions);

            // The restrictions go out as serialized XML with Id "0". The endpoint is
            // Constant.EndPoint formatted with the printer IP.
            Hashtable ht = new Hashtable();
            ht.Add("Id", "0");
            ht.Add("xml", xmlString);

            string res = WebSvcCall.QuerySoapWebServiceForloginOnMFP(string.Format(Constant.EndPoint, printer.PrinterIP),
                "loginOnMFP",
                ht, Constant.NameSpace, restrictions,printer.PrinterName);

            // Jobs are released only after the device answers "0", and only on printers with
            // IsFollowMe "Y".
            if (res == "0" && printer.IsFollowMe == "Y")
            {
                //系统会释放打印机上，
                PrintQueueBLL.ReleaseCardFollowMeJob(user, printer);

                //该用户代打人的管理者后续需要收集的打印任务，在该打印机上的任务会被收集到代打印用户账户名下
                var agents = UserAgentsBLL.GetUsersEntitiesWithAgentsByAgentUserId(user.UserID);
                log.Debug($"DoJob ReleaseCardFollowMeJob for agents begin. user {user.UserName}, printer{printer.PrinterIP}");
                // Each user linked to this card holder through UserAgentsBLL also has their held
                // jobs released on the same printer, with debug lines around the loop.
                foreach (var agent in agents)
                {
                    log.Debug($"DoJob ReleaseCardFollowMeJob for agents. user {agent.UserName}, printer{printer.PrinterIP}");
                    PrintQueueBLL.ReleaseCardFollowMeJob(agent, printer);
                }
                log.Debug($"DoJob ReleaseCardFollowMeJob for agents end. user {user.UserName}, printer{printer.PrinterIP}");
            }
        }


        /// <summary>
        /// Toshiba のログイン処理
        /// </summary>
        /// <param name="user"></param>
        /// <param name="printer"></param>
        /// <param name="mdsWebServiceURL"></param>
        public static void LoginOnToshibaMDS(UsersEntity user, PrintersEntity printer , string mdsWebServiceURL)
        {
            // Sends only the printer IP and user ID to LoginByCard at the given URL. The name
            // fields and printer name go to the call helper. No balance, cost or function data is
            // computed here, unlike LoginOnMFP.
            Restrictions restrictions = new Restrictions
            {
                UserId = user.UserID.ToString(),
                UserName = user.UserName,
                UserFullName = user.UserFullName
            };
            Hashtable ht1 = new Hashtable();
            ht1.Add("printerIP", printer.PrinterIP);
            ht1.Add("userID", user.UserID);

            WebSvcCall.QuerySoapWebServiceForMDSWithResponse(mdsWebServiceURL, "LoginByCard", ht1, "www.mds-service.example/service", restrictions, printer.PrinterName);
        }

        /// <summary>
        /// Login MFP by cardReader
        /// </summary>
        /// <param name="cardID">User Card</param>
        /// <param name="cardReaderIp">CR Ip dosen't have server,so user it to found server port</param>
        public static void LoginByCardReader(string cardID, string cardReaderIp)
        {
            // The reader IP resolves the bound printer, and an exception is thrown if there is
            // none.
            PrintersEntity printer = PrintersBLL.GetPrinterByCardReaderIP(cardReaderIp);
            if (printer == null)
            {
                throw new Exception("Can not found the Printer binding Card Reader IP:" + cardReaderIp);
            }

            Hashtable ht = new Hashtable();
            UsersEntity userEntity = GetUserByCardId(cardID);
            // An unknown card starts the card-binding request on the device. A known card that
            // passes CheckUser gets the full LoginOnMFP. A known card that fails gets loginOnMFP
            // with Id "3" and empty XML.
            if (userEntity == null)
            {
                BindUserCardOnMFP(cardID, printer);
            }
            else
            {
                if (CheckUser(userEntity, printer))
                {
                    LoginOnMFP(userEntity, printer);
                }
                else
                {
                    ht.Add("Id", "3");
                    ht.Add("xml", "");

                    WebSvcCall.QuerySoapWebService(string.Format(Constant.EndPoint, printer.PrinterIP),
                        "loginOnMFP",
                        ht, Constant.NameSpace);
                }
            }
        }

        /// <summary>
        /// Toshiba央求的CR
        /// </summary>
        /// <param name="cardID">User Card</param>
        /// <param name="cardReaderIp">CR Ip dosen't have server,so user it to found server port</param>
        public static void LoginToshibaByCardReader(string cardID, string cardReaderIp, string mdsWebServiceURL)
        {
            // Same flow for the MDS service. An unknown card opens registration through
            // BindUserCardOnToshibaMFP, and a failed CheckUser returns without any device call.
            PrintersEntity printer = PrintersBLL.GetPrinterByCardReaderIP(cardReaderIp);
            if (printer == null)
            {
                throw new Exception("Can not found the Printer binding Card Reader IP:" + cardReaderIp);
            }

            Hashtable ht = new Hashtable();
            UsersEntity userEntity = GetUserByCardId(cardID);
            if (userEntity == null)
            {
                BindUserCardOnToshibaMFP(cardID, printer, mdsWebServiceURL);
            }
            else
            {
                if (CheckUser(userEntity, printer))
                {
                    LoginOnToshibaMDS(userEntity, printer, mdsWebServiceURL);
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// IDGate物理卡登录
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="printer"></param>
        /// <param name="mdsWebServiceURL"></param>
        public static void LoginToshibaByIdGate(string cardID, PrintersEntity printer, string mdsWebServiceURL)
        {
            // Takes the printer directly instead of resolving it from a reader IP. A null printer
            // throws.
            if (printer == null)
            {
                throw new Exception("Printer Entity is null");
            }
            Hashtable ht = new Hashtable();
            UsersEntity userEntity = GetUserByCardId(cardID);
            if (userEntity == null)
            {
                BindUserCardOnToshibaMFP(cardID, printer, mdsWebServiceURL);
            }
            else
            {
                if (CheckUser(userEntity, printer))
                {
                    LoginOnToshibaMDS(userEntity, printer, mdsWebServiceURL);
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// This method is used for remove card, it can work only for one card for now.
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="printer"></param>
        public static void BindUserCardOnMFP(string cardId, PrintersEntity printer)
        {
            // Sends only the card ID to the device's bindUserCardOnMFP operation at the printer's
            // endpoint. The reply is not read.
            Hashtable ht1 = new Hashtable();
            ht1.Add("cardId", cardId);

            WebSvcCall.QuerySoapWebService(string.Format(Constant.EndPoint, printer.PrinterIP),
                                  "bindUserCardOnMFP",
                                  ht1, Constant.NameSpace);
        }


        /// <summary>
        /// Toshiba用の該当機能, RemoveCard方式を除く、 一件の物理IDに対して複数の登録者を対応する
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="printer"></param>
        public static void BindUserCardOnToshibaMFP(string cardId, PrintersEntity printer, string mdsWebServiceURL)
        {
            // Sends the card ID and printer IP to RegisterShowPage on the MDS service at the given
            // URL.
            Hashtable ht = new Hashtable();
            ht.Add("cardId", cardId);
            ht.Add("printerIP", printer.PrinterIP);

            WebSvcCall.QuerySoapWebServiceForMDS(mdsWebServiceURL, "RegisterShowPage", ht, "www.mds-service.example/service");
        }

        public static void ChangePassword(string password)
        {
            // Pushes the same admin password to every MFP whose PrinterType matches the model
            // constant in the filter, one SOAP call per printer.
            Hashtable ht = new Hashtable();
            ht.Add("Password", password);

            List<PrintersEntity> printers = PrintersBLL.GetMFPPrinters().Where(q => q.PrinterType == Constant.PrinterModelKyocera).ToList();
            foreach (var item in printers)
            {
                WebSvcCall.QuerySoapWebService(string.Format(Constant.EndPoint, item.PrinterIP), "setAdminPassword", ht, Constant.NameSpace);
            }
        }

        public static bool CheckUser(UsersEntity user, PrintersEntity printer)
        {
            // The decision is made by CommonBLL.CheckUser with the printer's server. This method
            // only looks up that server.
            ServersEntity server = ServersBLL.GetServerByServerID(printer.ServerID);
            bool auth = CommonBLL.CheckUser(printer, server, user);
            return auth;
        }

        public static void SaveAdminUsers(List<int> userIds, bool isSysAdmin)
        {
            // Each ID must exist. Uda03 is set to "S" or "A" and saved through UpdateUser, which
            // also syncs LDAP.
            foreach (int userId in userIds)
            {
                var user = GetUserByID(userId);
                user.Uda03 = isSysAdmin ? "S" : "A";
                UpdateUser(user);
            }
        }

        public static List<UsersEntity> GetAdmins()
        {
            // Loads all users and keeps those with Uda03 "S" or "A". GetSystemAdminUsers keeps
            // only "S".
            return GetUsers().Where(q => q.Uda03 == "S" || q.Uda03 == "A").ToList();
        }

        public static List<UsersEntity> GetSystemAdminUsers()
        {
            return GetUsers().Where(q => q.Uda03 == "S").ToList();
        }

        public static void DeleteAdmins(List<int> userIds)
        {
            // Clears the admin marker through UpdateUser, then deletes the admin-role rows keyed
            // by the user's name. Each ID must exist.
            foreach (int userId in userIds)
            {
                var user = GetUserByID(userId);
                user.Uda03 = string.Empty;
                UpdateUser(user);
                //删除相应的管理员
                List<AdminsRoleEntity> adminsRole = AdminsBLL.GetAdminsRoleByAdminName(user.UserName);
                adminsRole.ForEach(q => CommonDal.DeleteEntity(q));
            }
        }

        public static RightsInfo GetRightsInfoByUser(UsersEntity user)
        {
            // Collects role rights from every role assigned to the user's name, then grades each
            // area as Edit, View or None, with Edit winning when both are present. "P", "S" and
            // "G" rights are matched by Rightsid to printer, server and group IDs. "A", "C" and
            // "R" rights ignore Rightsid.
            RightsInfo rightsInfo = new RightsInfo();
            List<AdminsRoleEntity> adminsRoles = AdminsBLL.GetAdminsRoleByAdminName(user.UserName);
            List<RoleRightsEntity> roleRights = new List<RoleRightsEntity>();
            adminsRoles.ForEach(q => roleRights.AddRange(OptionBLL.GetRoleRightsByRoleID(q.RoleID)));

            RightsDetail rightsDetail;
            List<RightsServer> rightsServers = new List<RightsServer>();
            List<ServersEntity> servers = ServersBLL.GetServers();
            // Every server, and every printer under it, gets an entry even with no rights, so the
            // result covers all servers and printers.
            foreach (var server in servers)
            {
                List<PrintersEntity> printers = PrintersBLL.GetPrintersByServerID(server.ServerID);
                List<RightsPrinter> rightsPrinters = new List<RightsPrinter>();
                // Example: rights P/5/V and P/5/E give printer 5 Edit. Only P/5/V gives View, and
                // no P right for printer 5 gives None.
                foreach (var printer in printers)
                {
                    //指定打印机操作权限
                    if (roleRights.Where(q => q.RightsType == "P" && q.Rightsid == printer.PrinterID && q.RightsDetail == "E").Count() > 0)
                    {
                        rightsDetail = RightsDetail.Edit;
                    }
                    else if (roleRights.Where(q => q.RightsType == "P" && q.Rightsid == printer.PrinterID && q.RightsDetail == "V").Count() > 0)
                    {
                        rightsDetail = RightsDetail.View;
                    }
                    else
                    {
                        rightsDetail = RightsDetail.None;
                    }
                    rightsPrinters.Add(new RightsPrinter { PrinterId = printer.PrinterID, RightsDetail = rightsDetail });
                }

                //指定服务器操作权限
                if (roleRights.Where(q => q.RightsType == "S" && q.Rightsid == server.ServerID && q.RightsDetail == "E").Count() > 0)
                {
                    rightsDetail = RightsDetail.Edit;
                }
                else if (roleRights.Where(q => q.RightsType == "S" && q.Rightsid == server.ServerID && q.RightsDetail == "V").Count() > 0)
                {
                    rightsDetail = RightsDetail.View;
                }
                else
                {
                    rightsDetail = RightsDetail.None;
                }
                // A server's level is graded independently of its printers' levels, so a server
                // with None can still hold printers with Edit.
                rightsServers.Add(new RightsServer { ServerId = server.ServerID, RightsDetail = rightsDetail, RightsPrinters = rightsPrinters });
            }

            rightsInfo.RightsServers = rightsServers;

            //组管理权限
            if (roleRights.Where(q => q.RightsType == "G" && q.RightsDetail == "E").Count() > 0)
            {
                rightsDetail = RightsDetail.Edit;
            }
            else if (roleRights.Where(q => q.RightsType == "G" && q.RightsDetail == "V").Count() > 0)
            {
                rightsDetail = RightsDetail.View;
            }
            else
            {
                rightsDetail = RightsDetail.None;
            }
            // GroupManager takes the highest level of any "G" right, whatever group it names. A
            // View right on a single group therefore gives GroupManager View.
            rightsInfo.GroupManager = rightsDetail;

            //指定组操作权限
            List<RightsGroup> rightsGroups = new List<RightsGroup>();
            List<GroupsEntity> groups = GroupsBLL.GetGroups();
            // Every group gets an entry, graded by "G" rights whose Rightsid equals that group's
            // ID.
            foreach (var group in groups)
            {
                //指定组操作权限
                if (roleRights.Where(q => q.RightsType == "G" && q.Rightsid == group.GroupID && q.RightsDetail == "E").Count() > 0)
                {
                    rightsDetail = RightsDetail.Edit;
                }
                else if (roleRights.Where(q => q.RightsType == "G" && q.Rightsid == group.GroupID && q.RightsDetail == "V").Count() > 0)
                {
                    rightsDetail = RightsDetail.View;
                }
                else
                {
                    rightsDetail = RightsDetail.None;
                }

                rightsGroups.Add(new RightsGroup { GroupId = group.GroupID, RightsDetail = rightsDetail });
            }

            rightsInfo.RightsGroups = rightsGroups;

            //审计管理权限
            if (roleRights.Where(q => q.RightsType == "A" && q.RightsDetail == "E").Count() > 0)
            {
                rightsDetail = RightsDetail.Edit;
            }
            else if (roleRights.Where(q => q.RightsType == "A" && q.RightsDetail == "V").Count() > 0)
            {
                rightsDetail = RightsDetail.View;
            }
            else
            {
                rightsDetail = RightsDetail.None;
            }
            // Audit, and below it Content and Report, use "A", "C" and "R" rights with the same
            // Edit-over-View rule and ignore Rightsid.
            rightsInfo.Audit = rightsDetail;

            //内容管理权限
            if (roleRights.Where(q => q.RightsType == "C" && q.RightsDetail == "E").Count() > 0)
            {
                rightsDetail = RightsDetail.Edit;
            }
            else if (roleRights.Where(q => q.RightsType == "C" && q.RightsDetail == "V").Count() > 0)
            {
                rightsDetail = RightsDetail.View;
            }
            else
            {
                rightsDetail = RightsDetail.None;
            }
            rightsInfo.Content = rightsDetail;


            //报表权限
            if (roleRights.Where(q => q.RightsType == "R" && q.RightsDetail == "E").Count() > 0)
            {
                rightsDetail = RightsDetail.Edit;
            }
            else if (roleRights.Where(q => q.RightsType == "R" && q.RightsDetail == "V").Count() > 0)
            {
                rightsDetail = RightsDetail.View;
            }
            else
            {
                rightsDetail = RightsDetail.None;
            }
            rightsInfo.Report = rightsDetail;


            return rightsInfo;
        }

        /// <summary>
        /// 查询能审计该用户的管理员
        /// </summary>
        /// <param name="printUser"></param>
        /// <returns></returns>
        public static List<UsersEntity> GetAdminsByNeedAuditUser(UsersEntity printUser)
        {
            // The user's group must exist. Finds roles holding any "G" right on that group,
            // narrows them to roles that also hold an "A" right with detail "E", then maps the
            // admin names assigned to those roles to users.
            var group = GroupsBLL.GetGroupByID(printUser.GroupID);
            var roleIdsWithGroupRights = CommonDal.GetEntityList<RoleRightsEntity>().Where(q => q.RightsType == "G").
                                               Where(q => q.Rightsid == group.GroupID).Select(q => q.Roleid).Distinct().
                                               ToList();

            // The role list is filtered in memory from the whole RoleRights table.
            var roleIds = CommonDal.GetEntityList<RoleRightsEntity>().
                Where(q => roleIdsWithGroupRights.Contains(q.Roleid)).
                Where(q => q.RightsType == "A" && q.RightsDetail == "E").
                Select(q => q.Roleid).Distinct();

            // Names are de-duplicated before lookup, so the result has one entry per distinct
            // admin name, each from GetUserByName.
            return CommonDal.GetEntityList<AdminsRoleEntity>().
                             Where(q => roleIds.Contains(q.RoleID)).
                             Select(q => q.AdminName).Distinct().
                             Select(GetUserByName).ToList();
        }

        /// <summary>
        /// 查询和此用户在设备打印失败后有部分相同权限的管理员用户
        /// </summary>
        /// <param name="printUser"></param>
        /// <returns></returns>
        public static List<UsersEntity> GetAdminsByPrintFailUser(UsersEntity printUser)
        {
            // Same as the audit query without the audit-right filter: any role with a group right
            // on the user's group qualifies.
            var group = GroupsBLL.GetGroupByID(printUser.GroupID);
            var roleIdsWithGroupRights = CommonDal.GetEntityList<RoleRightsEntity>().Where(q => q.RightsType == "G").
                                               Where(q => q.Rightsid == group.GroupID).Select(q => q.Roleid).Distinct().
                                               ToList();

            var roleIds = CommonDal.GetEntityList<RoleRightsEntity>().
                Where(q => roleIdsWithGroupRights.Contains(q.Roleid)).
                Select(q => q.Roleid).Distinct();

            return CommonDal.GetEntityList<AdminsRoleEntity>().
                             Where(q => roleIds.Contains(q.RoleID)).
                             Select(q => q.AdminName).Distinct().
                             Select(GetUserByName).ToList();
        }


        #region for maintance api
        /// <summary>
        /// Get User AccountInfo for MFP to handle some features
        /// </summary>
        /// <param name="userName">User Name</param>
        /// <param name="printerIp">IP of the MFP. PU can get AccountInfo freely. The needed information of MFP features will be get from the printer IP.</param>
        /// <returns></returns>
        public static AccountInfo GetAccountInfo(string userName, string printerIp)
        {

            // Returns null for an empty name, an unknown user, or a printer IP that matches no
            // printer. Without a printer IP, AclFunction stays null and UnitPrices is empty. Page
            // totals are always filled.
            if (string.IsNullOrEmpty(userName))
                return null;

            UsersEntity user = GetUserByName(userName);
            if (user == null)
                return null;

            GroupsEntity group = GroupsBLL.GetGroupByID(user.GroupID);


            AclFunction aclFunction = null;
            List<UnitPrice> unitPrices = new List<UnitPrice>();
            if (!string.IsNullOrEmpty(printerIp))
            {
                PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(printerIp);
                if (printer == null)
                    return null;
                ServersEntity server = ServersBLL.GetServerByServerID(printer.ServerID);
                // The user side comes from the user's own function config, else the group's first
                // non-null one, else a default that allows all six functions.
                ConfigFunctionEntity configFunctionEntityUser = ConfigsBLL.GetConfigFunctionByConfigID(user.ConfigID) ??
                                                                ConfigsBLL.GetNotNullFunctionConfigEntity(user.GroupID);
                if (configFunctionEntityUser == null)
                {
                    configFunctionEntityUser = new ConfigFunctionEntity()
                    {
                        ConfigID = user.ConfigID,
                        MonoPrint = "Y",
                        ColorPrint = "Y",
                        MonoCopy = "Y",
                        ColorCopy = "Y",
                        Fax = "Y",
                        Scan = "Y"
                    };
                }

                // The device side comes from the printer's config, else its server's config, else
                // a default that allows everything.
                ConfigFunctionEntity configFunctionEntityServerOrPrinter = ConfigsBLL.GetConfigFunctionByConfigID(printer.ConfigID) ??
                                                                           ConfigsBLL.GetConfigFunctionByConfigID(server.ConfigID);
                if (configFunctionEntityServerOrPrinter == null)
                {
                    configFunctionEntityServerOrPrinter = new ConfigFunctionEntity()
                    {
                        ConfigID = printer.ConfigID,
                        MonoPrint = "Y",
                        ColorPrint = "Y",
                        MonoCopy = "Y",
                        ColorCopy = "Y",
                        Fax = "Y",
                        Scan = "Y"
                    };
                }
                // Each function is "Y" only when both sides allow it. Example: the user allows Fax
                // and the printer does not, so Fax is "N".
                aclFunction = new AclFunction()
                                  {
                                      MonoPrint = (configFunctionEntityUser.MonoPrint == "Y" && configFunctionEntityServerOrPrinter.MonoPrint == "Y") ? "Y" : "N",
                                      ColorPrint = (configFunctionEntityUser.ColorPrint == "Y" && configFunctionEntityServerOrPrinter.ColorPrint == "Y") ? "Y" : "N",
                                      MonoCopy = (configFunctionEntityUser.MonoCopy == "Y" && configFunctionEntityServerOrPrinter.MonoCopy == "Y") ? "Y" : "N",
                                      ColorCopy = (configFunctionEntityUser.ColorCopy == "Y" && configFunctionEntityServerOrPrinter.ColorCopy == "Y") ? "Y" : "N",
                                      Fax = (configFunctionEntityUser.Fax == "Y" && configFunctionEntityServerOrPrinter.Fax == "Y") ? "Y" : "N",
                                      Scan = (configFunctionEntityUser.Scan == "Y" && configFunctionEntityServerOrPrinter.Scan == "Y") ? "Y" : "N"


                                  };

                // The fee config comes from the printer, else the server, and must exist. Without
                // advanced mode, one price row with an empty paper size is returned. With AdvMode
                // "Y", one row per configured paper type is returned.
                ConfigFeeEntity configFeeEntity = ConfigsBLL.GetConfigFeeByConfigID(printer.ConfigID) ?? ConfigsBLL.GetConfigFeeByConfigID(server.ConfigID);

                if (configFeeEntity.AdvMode != "Y")
                {
                    UnitPrice unitPrice = new UnitPrice()
                                              {
                                                  PaperSize = string.Empty,
                                                  MonoUnitPrice = configFeeEntity.GrayDefault,
                                                  ColorUnitPrice = configFeeEntity.ColorDefault,
                                                  PaperUnitPrice = configFeeEntity.FeePerPage
                                              };
                    unitPrices.Add(unitPrice);
                }

                else
                {
                    unitPrices.AddRange(
                        ConfigsBLL.GetConfigFeeItemsByConfigID(configFeeEntity.ConfigID).Select
                            (q => new UnitPrice { PaperSize = q.PaperTypeName, MonoUnitPrice = q.GrayFee, ColorUnitPrice = q.ColorFee, PaperUnitPrice = q.PageFee }));
                }
            }
            // Page totals come from print logs per job kind ("P", "C", "F", "S") and color ("M",
            // "C"), which is eight queries per call.
            PagesSummary pagesSummary = new PagesSummary()
                                            {
                                                MonoPrint = PrintLogsBLL.GetTotalPages(user.UserID, "P", "M"),
                                                ColorPrint = PrintLogsBLL.GetTotalPages(user.UserID, "P", "C"),
                                                MonoCopy = PrintLogsBLL.GetTotalPages(user.UserID, "C", "M"),
                                                ColorCopy = PrintLogsBLL.GetTotalPages(user.UserID, "C", "C"),
                                                MonoFax = PrintLogsBLL.GetTotalPages(user.UserID, "F", "M"),
                                                ColorFax = PrintLogsBLL.GetTotalPages(user.UserID, "F", "C"),
                                                MonoScan = PrintLogsBLL.GetTotalPages(user.UserID, "S", "M"),
                                                ColorScan = PrintLogsBLL.GetTotalPages(user.UserID, "S", "C")
                                            };

            // The result carries the stored password together with balances, card and MFP IDs.
            AccountInfo accountInfo = new AccountInfo()
                                          {
                                              UserID = user.UserID,

                                              UserName = user.UserName,
                                              UserFullName = user.UserFullName,
                                              UserPassword = user.UserPassword,
                                              Balance = user.CurrentQuota,
                                              BalanceColor = user.CurrentColorPrintQuota,
                                              CardId = user.CardID,
                                              MfpLoginId = user.MFPLoginID,
                                              AclFunction = aclFunction,
                                              PagesSummary = pagesSummary,
                                              UnitPrices = unitPrices
                                          };
            return accountInfo;
        }

        /// <summary>
        /// Get All Users Account. Using for QOS system.
        /// </summary>
        /// <returns></returns>
        public static List<AccountInfo> GetAllAccount()
        {
            // One AccountInfo per user with identity, password and balance fields only. No ACL,
            // prices or page totals are filled.
            return GetUsers().
                Select(user => new AccountInfo { UserName = user.UserName, UserFullName = user.UserFullName, UserPassword = user.UserPassword, Balance = user.CurrentQuota, BalanceColor = user.CurrentColorPrintQuota, CardId = user.CardID, MfpLoginId = user.MFPLoginID, UserID = user.UserID }).
                ToList();
        }

        public static List<AccountInfo> GetAccountByIndex(int index)
        {
            // Same mapping over one 5000-user page from GetUsersByIndex.
            return GetUsersByIndex(index).
                Select(user => new AccountInfo { UserName = user.UserName, UserFullName = user.UserFullName, UserPassword = user.UserPassword, Balance = user.CurrentQuota, BalanceColor = user.CurrentColorPrintQuota, CardId = user.CardID, MfpLoginId = user.MFPLoginID, UserID = user.UserID }).
                ToList();
        }

        /// <summary>
        /// Call backend language file to save user
        /// </summary>
        /// <param name="user"></param>
        public static void ToshibaSaveUser(UsersEntity user)
        {
            // Gathers card ID, name, role base and password and delegates. Any exception,
            // including from LDAP, is logged and swallowed, so SaveUser's result is unaffected.
            try
            {
                string cardID = user.CardID;
                string userName = user.UserName;
                string roleBase = ConfigsBLL.GetUserRoleBase(user);
                string userPwd = user.UserPassword;

                ToshibaSaveUser(userName, roleBase, cardID, userPwd);
            }
            catch (Exception ex)
            {
                log.Error("ToshibaSaveUser with UsersEntity error:", ex);
            }
        }

        /// <summary>
        /// Call backend language file to save user
        /// </summary>
        /// <param name="userName"></param>
        public static void ToshibaSaveUser(string userName)
        {
            try
            {
              // Sends only the name and role base. Bind, save and close run in order inside the
              // try, and errors are logged and swallowed.
              string roleBase = ConfigsBLL.GetUserRoleBaseByName(userName);
              OpenLDAPHelper ldap;
              string ldapaddress = OptionBLL.GetOpenLdapAddress();
              ldap = new OpenLDAPHelper() { Server = ldapaddress };
              ldap.Bind();
              ldap.SaveUser(userName, roleBase); 
              ldap.Close();
            }
            catch (Exception ex)
            {
                log.Error("ToshibaSaveUser with username error:", ex);
            }
        }

        public static void ToshibaSaveUser(DataTable dt)
        {
            // Bulk sync of a table of users, passing the update-existing-users option to the
            // helper. Unlike the single-user overloads, nothing is caught, so errors reach the
            // caller.
            bool updateExistUser = OptionBLL.GetUpdateExistsUser();
            OpenLDAPHelper ldap;
            string ldapaddress = OptionBLL.GetOpenLdapAddress();
            ldap = new OpenLDAPHelper() { Server = ldapaddress };
            ldap.Bind();
            ldap.SaveUser(dt, updateExistUser); 
            ldap.Close();            
        }

        /// <summary>
        /// Call backend language file to save user
        /// </summary>
        /// <param name="UserName"></param>
        public static void ToshibaSaveUser(string UserName, string RoleBase, string CardId, string userPwd)
        {
            //convert
            string id = CardId;
            // When the NeedChangeCardID option is set, the card ID is converted with
            // Utility.DecimalToHex8 before sending. Empty IDs are left as they are. Only the local
            // copy changes, so the stored card ID is not touched.
            if (!string.IsNullOrEmpty(id) && OptionBLL.NeedChangeCardID())
                Utility.DecimalToHex8(ref id);

            // Errors propagate from here. The UsersEntity overload catches them.
            OpenLDAPHelper ldap;
            string ldapaddress = OptionBLL.GetOpenLdapAddress();
            ldap = new OpenLDAPHelper() { Server = ldapaddress };
            ldap.Bind();
            ldap.SaveUser(UserName, RoleBase, id, userPwd);            
            ldap.Close();

        }


        /// <summary>
        /// Toshiba Delete User功能支持
        /// </summary>
        /// <param name="UserName"></param>
        public static void ToshibaDeleteUser(string UserName)
        {
            // Binds, deletes by name and closes. Exceptions propagate, and DeleteUserByID catches
            // them.
            OpenLDAPHelper ldap;
            string ldapaddress = OptionBLL.GetOpenLdapAddress();
            ldap = new OpenLDAPHelper() { Server = ldapaddress };
            ldap.Bind();
            ldap.DeleteUser(UserName);            
            ldap.Close();
        }

        #endregion

        public static void Export()
        {
            // Writes every user to a CSV with a random file name from CSVHelper, with columns for
            // user name, full name, card ID, email and group name.
            var users = UsersBLL.GetUsers();
            var userTable = users.ToDataTable<UsersEntity>();

            if (userTable.Rows.Count > 0)
            {

                // ToTable(false, ...) keeps every row and only the listed columns. GroupID is kept
                // for the lookup and removed afterwards.
                var userNewTable = userTable.DefaultView.ToTable(false, "UserName", "UserFullName", "CardID", "UserEmail", "GroupID");
                userNewTable.Columns.Add("GroupName");
                foreach (DataRow row in userNewTable.Rows)
                {
                    // GroupName stays empty when the row's GroupID is empty or names no existing
                    // group.
                    if (!string.IsNullOrEmpty(row["GroupID"].ToString()))
                    {
                        var group = GroupsBLL.GetGroupByID(int.Parse(row["GroupID"].ToString()));
                        if (group != null)
                        {
                            row["GroupName"] = group.GroupName;
                        }
                    }
                }

                userNewTable.Columns.Remove("GroupID");

                CSVHelper csv = new CSVHelper(userNewTable);
                csv.DataToCSV(csv.GetRandomFileName());
            }
            else
            {
                // With no users, a header-only CSV with the same five columns is still written.
                CSVHelper csv = new CSVHelper(new DataTable { Columns = { "UserName", "UserFullName", "CardID", "UserEmail", "GroupName" } });
                csv.DataToCSV(csv.GetRandomFileName());
            }
        }

        /// <summary>
        /// 根据报表权限导出用户csv
        /// </summary>
        public static void ExportByAdminRoleRights(List<int> groupIds)
        {
            // Builds the GroupID filter. One ID gives an equality filter. Several give an "IN"
            // filter whose value is a text list. A null or empty list gives GroupID = -1.
            List<Param> param = new List<Param>();
            if (groupIds != null && groupIds.Count() == 1)
            {
                param.Add(new Param() { Name = "GroupID", Value = groupIds[0] });
            }
            else if (groupIds != null && groupIds.Count() > 1)
            {
                // Example: IDs 3 and 7 produce "(3,7) ". Each ID is appended with a comma, and the
                // last comma is removed before the closing parenthesis.
                StringBuilder sb_groupid = new StringBuilder("(");
                groupIds.ToList().ForEach(q =>
                {
                    sb_groupid.Append("").Append(q).Append(",");
                });
                sb_groupid.Remove(sb_groupid.Length - 1, 1);
                sb_groupid.Append(") ");
                param.Add(new Param() { Name = "GroupID", Value = sb_groupid, Type = "IN" });
            }
            else
            {
                param.Add(new Param() { Name = "GroupID", Value = -1 });
            }
            var users = UsersBLL.GetUsersByFilter(param);


            var userTable = users.ToDataTable<UsersEntity>();

            if (userTable.Rows.Count > 0)
            {

                var userNewTable = userTable.DefaultView.ToTable(false, "UserName", "UserFullName", "CardID", "UserEmail", "GroupID");
                userNewTable.Columns.Add("GroupName");
                foreach (DataRow row in userNewTable.Rows)
                {
                    // Each exported user's group must exist, since GroupName is read straight from
                    // the lookup result.
                    row["GroupName"] = GroupsBLL.GetGroupByID(int.Parse(row["GroupID"].ToString())).GroupName;
                }

                userNewTable.Columns.Remove("GroupID");

                CSVHelper csv = new CSVHelper(userNewTable);
                csv.DataToCSV(csv.GetRandomFileName());
            }
            else
            {
                // With no matching users, a header-only CSV with the five export columns is still
                // written.
                CSVHelper csv = new CSVHelper(new DataTable { Columns = { "UserName", "UserFullName", "CardID", "UserEmail", "GroupName" } });
                csv.DataToCSV(csv.GetRandomFileName());
            }
        }

        public static string GetUserRoleBase(string userName)
        {
            // Reads the role base for a user name directly from the LDAP server at the configured
            // address.
            OpenLDAPHelper ldap;
            string ldapaddress = OptionBLL.GetOpenLdapAddress();

            ldap = new OpenLDAPHelper() { Server = ldapaddress };
            ldap.Bind();
            string userRoleBase = ldap.GetUserRoleBase(userName);            

            return userRoleBase;

        }


        /// <summary>
        /// 使用共通方式用于验证用户
        /// ex: SHAREPOINT\administrator
        /// </summary>
        /// <param name="userName">UserIdName domain/username</param>
        /// <param name="password">password</param>
        /// <returns></returns>
        public static bool ValidateUserByDomain(string userName, string password)
        {

          try
          {

            if (string.IsNullOrEmpty(userName))
                return false;

            string domain = string.Empty;
            // Only a backslash after position 0 splits off a domain. A leading backslash leaves
            // the whole string as the user name.
            int index = userName.IndexOf('\\');
            if (index > 0)
            {
                domain = userName.Substring(0,index);
                userName = userName.Substring(index + 1);
            }

            //获取域名 
            if (string.IsNullOrEmpty(domain))
            {
                domain = OptionBLL.GetDomain();
                if (string.IsNullOrEmpty(domain))
                {
                    domain = Utility.GetComputerDomainName();
                    if (string.IsNullOrEmpty(domain))
                    {
                        domain = Environment.UserDomainName;                        
                    }
                }
            }

            // Example: domain "A;B" tries a directory path for A with user "A\\name", then one for
            // B with "B\\name". Empty entries from doubled separators are skipped.
            string[] domainNames = domain.Split(new char[] {';'});
            foreach (string domainName in domainNames)
            {
                try
                {
                    if (string.IsNullOrEmpty(domainName)) continue;

                    DirectoryEntry directoryEntry;
                    directoryEntry = new DirectoryEntry() { Path = "LDAP://" + domainName, Username = domainName + "\\" + userName, Password = password };
                    // DirectoryEntry binds lazily. Reading Guid forces the bind with these
                    // credentials, which throws when they are rejected and moves on to the next
                    // domain.
                    directoryEntry.Guid.ToString();
                    return true;
                }
                catch
                {
                }
            }

            return false;
          }
          catch
          {
            // Any unexpected error while preparing the domain list counts as a failed login.
            return false;
          }
        }

        public static bool CheckPINCodeUnique(string pinCode, string userName)
        {
            // A PIN counts as unique when no user has it, or when its holder is the given user.
            // The name comparison is case-sensitive: a PIN held by "bob" is unique for "bob" but
            // not for "Bob".
            bool unique = true;
            var user = UsersDal.GetUserByPIN(pinCode);
            if (user != null && !string.Equals(user.UserName , userName))
            {
                unique = false;
            }
            return unique;
        }

        #region Sharp

        /// <summary>
        /// Nested static helpers for a second device API: password login codes, ACL building
        /// without sending, a fixed blank ACL, TCP/IP card reader login through a web service, and
        /// upkeep of numeric MFP login IDs.
        /// </summary>
        public class Sharp
        {
            #region for mfp api
            public static string LoginOnPU(string userName, string password)
            {
                // Same return codes and domain handling as the outer LoginOnPU: "0" success, "1"
                // rejected or unknown, "2" wrong local password.
                bool isDomainAuth = OptionBLL.IsDomainAuth();
                if (isDomainAuth)
                {
                    if (!UsersBLL.ValidateUserByDomain(userName, password))
                    {
                        return "1";
                    }
                    else
                    {
                        return "0";
                    }
                }
                else
                {
                    UsersEntity user = GetUserByName(userName);
                    if (user == null)
                    {
                        return "1";
                    }
                    else if (user.UserPassword != password)
                    {
                        return "2";
                    }
                    else
                        return "0";
                }
            }

            /// <summary>
            /// Get User  ACL
            /// </summary>
            /// <param name="user"></param>
            /// <returns></returns>
            public static Restrictions GetUserACL(UsersEntity user, PrintersEntity printer)
            {
                // Builds the same Restrictions as LoginOnMFP, with the same A4 costs, allowance
                // math and function checks, but returns them instead of sending them, and releases
                // no jobs.
                ConfigFunctionEntity userConfigFunction = ConfigsBLL.GetConfigFunctionByUserID(user.UserID);
                ConfigFunctionEntity printerConfigFunction = ConfigsBLL.GetConfigFunctionByPrinterID(printer.PrinterID);

                decimal colorUnitCost,
                    monoUnitCost,
                    paperUnitCost,
                    scanUnitCost,
                    faxRUnitCost,
                    faxSUnitCost,
                    printGrayUnitCost,
                    printColorUnitCost,
                    copyGrayUnitCost,
                    copyColorUnitCost,
                    scanGrayUnitCost,
                    scanColorUnitCost,
                    duplexDown;
                bool isPercent;


                ServersEntity server = ServersBLL.GetServerByServerID(printer.ServerID);
                CostBLL.GetUnitCost(printer, server,
                    "A4",
                    out colorUnitCost,
                    out monoUnitCost,
                    out paperUnitCost,
                    out scanUnitCost,
                    out faxRUnitCost,
                    out faxSUnitCost,
                    out printGrayUnitCost,
                    out printColorUnitCost,
                    out copyGrayUnitCost,
                    out copyColorUnitCost,
                    out scanGrayUnitCost,
                    out scanColorUnitCost,
                    out duplexDown,
                    out isPercent);



                // Replaced by GetBalance's out value before use.
                bool isUnlimited = true;
                //set unlimited for singleQuota 
                decimal singleQuota = printGrayUnitCost;
                // The cheapest of the four print and copy unit costs becomes the divisor.
                if (printColorUnitCost < singleQuota)
                {
                    singleQuota = printColorUnitCost;
                }
                if (copyGrayUnitCost < singleQuota)
                {
                    singleQuota = copyGrayUnitCost;
                }

                if (copyColorUnitCost < singleQuota)
                {
                    singleQuota = copyColorUnitCost;
                }


                decimal userBalance = GetBalance(user.UserID, out isUnlimited);



                // Same rule as in LoginOnMFP: balance over the cheapest unit cost, 10000 for a
                // zero cost, and -1 for a zero result.
                decimal singleQuotaUser = (singleQuota == 0) ? 10000 : userBalance / ((singleQuota == 0) ? 1 : singleQuota);

                singleQuotaUser = (singleQuotaUser == 0) ? -1 : singleQuotaUser;

                List<Restriction> restrictionList = new List<Restriction>();

                if (userConfigFunction.ColorPrint == "Y" && printerConfigFunction.ColorPrint == "Y")
                    restrictionList.Add(new Restriction() { FunctionType = "FULLCOLOR_PRINT", RestrictionCode = isUnlimited ? "0" : singleQuotaUser.ToString("F0") });
                else
                    restrictionList.Add(new Restriction() { FunctionType = "FULLCOLOR_PRINT", RestrictionCode = "-1" });

                if (userConfigFunction.MonoPrint == "Y" && printerConfigFunction.MonoPrint == "Y")
                    restrictionList.Add(new Restriction() { FunctionType = "SINGLECOLOR_PRINT", RestrictionCode = isUnlimited ? "0" : singleQuotaUser.ToString("F0") });
                else
                    restrictionList.Add(new Restriction() { FunctionType = "SINGLECOLOR_PRINT", RestrictionCode = "-1" });

                if (userConfigFunction.ColorCopy == "Y" && printerConfigFunction.ColorCopy == "Y")
                    restrictionList.Add(new Restriction() { FunctionType = "FULLCOLOR_COPY", RestrictionCode = isUnlimited ? "0" : singleQuotaUser.ToString("F0") });
                else
                    restrictionList.Add(new Restriction() { FunctionType = "FULLCOLOR_COPY", RestrictionCode = "-1" });

                if (userConfigFunction.MonoCopy == "Y" && printerConfigFunction.MonoCopy == "Y")
                    restrictionList.Add(new Restriction() { FunctionType = "SINGLECOLOR_COPY", RestrictionCode = isUnlimited ? "0" : singleQuotaUser.ToString("F0") });
                else
                    restrictionList.Add(new Restriction() { FunctionType = "SINGLECOLOR_COPY", RestrictionCode = "-1" });

                if (userConfigFunction.Scan == "Y" && printerConfigFunction.Scan == "Y")
                    restrictionList.Add(new Restriction() { FunctionType = "SCAN", RestrictionCode = isUnlimited ? "0" : singleQuotaUser.ToString("F0") });
                else
                    restrictionList.Add(new Restriction() { FunctionType = "SCAN", RestrictionCode = "-1" });

                if (userConfigFunction.Fax == "Y" && printerConfigFunction.Fax == "Y")
                    restrictionList.Add(new Restriction() { FunctionType = "FAXSEND", RestrictionCode = isUnlimited ? "0" : singleQuotaUser.ToString("F0") });
                else
                    restrictionList.Add(new Restriction() { FunctionType = "FAXSEND", RestrictionCode = "-1" });
                // Allow is "0" for unlimited users or a positive balance, otherwise "1".
                string allow;
                if (isUnlimited)
                {
                    allow = "0";
                }
                else if (userBalance > 0)
                {
                    allow = "0";
                }
                else
                {
                    allow = "1";
                }
                Project project = new Project();

                List<P> p_List = new List<P>();
                var projectList = ProjectBLL.GetProjectByUserId(user.UserID).Where(q => q != null).ToList();
                // Project names get the same backslash and quote escaping as in LoginOnMFP.
                projectList.ForEach(q => p_List.Add(new P { ProjectID = q.ProjectID, ProjectName = q.ProjectName.Replace("\\", @"\\").Replace("\"", "\\\"") }));

                project.P = p_List;

                //查询该用户待释放的任务量
                int jobNumber = PrintQueueBLL.GetReleaseFollowMeJobs(user, printer).Count;
                Restrictions restrictions = new Restrictions
                {
                    UserId = user.UserID.ToString(),
                    UserName = user.UserName,
                    UserFullName = user.UserFullName,
                    UserEmail = user.UserEmail,
                    JobNumber = jobNumber.ToString(),
                    RestrictionList = restrictionList,
                    Balance = user.CurrentQuota,
                    Allow = allow,
                    Project = project
                };
                return restrictions;
            }

            /// <summary>
            /// Fixed ACL with every function code "0", Allow "0", a balance of 10000, JobNumber
            /// "1", empty identity strings and an empty project list. Nothing is read from storage.
            /// </summary>
            public static Restrictions GetBlankUserAcl()
            {
                List<Restriction> m_restrictionList = new List<Restriction>();

                m_restrictionList.Add(new Restriction() { FunctionType = "FULLCOLOR_PRINT", RestrictionCode = "0" });

                m_restrictionList.Add(new Restriction() { FunctionType = "SINGLECOLOR_PRINT", RestrictionCode = "0" });

                m_restrictionList.Add(new Restriction() { FunctionType = "FULLCOLOR_COPY", RestrictionCode = "0" });

                m_restrictionList.Add(new Restriction() { FunctionType = "SINGLECOLOR_COPY", RestrictionCode = "0" });

                m_restrictionList.Add(new Restriction() { FunctionType = "SCAN", RestrictionCode = "0" });

                m_restrictionList.Add(new Restriction() { FunctionType = "FAXSEND", RestrictionCode = "0" });

                string m_allow = "0";
                Project m_project = new Project();
                List<P> m_p_List = new List<P>();

                m_project.P = m_p_List;

                Restrictions m_restrictions = new Restrictions
                {
                    UserId = "",
                    UserName = "",
                    UserFullName = "",
                    UserEmail = "",
                    JobNumber = 1.ToString()
                    ,
                    RestrictionList = m_restrictionList
                    ,
                    Balance = 10000
                    ,
                    Allow = m_allow
                    ,
                    Project = m_project
                };

                return m_restrictions;
            }



            /// <summary>
            /// Login MFP by cardReader
            /// </summary>
            /// <param name="cardID">User Card</param>
            /// <param name="cardReaderIp">CR Ip dosen't have server,so user it to found server port</param>
            public static void LoginByTcpIpCardReader(string cardID, string cardReaderIp)
            {
                try
                {
                    // Resolves the printer by reader IP and requires it to have an IP. It then
                    // asks the Osa4Pu.asmx service to log the card in on that device. Exceptions
                    // are rethrown to the caller.
                    PrintersEntity printer = PrintersBLL.GetPrinterByCardReaderIP(cardReaderIp);
                    if (printer == null)
                    {
                        throw new Exception("Can not found the Printer binding Card Reader IP:" + cardReaderIp);
                    }

                    if (string.IsNullOrEmpty(printer.PrinterIP))
                    {
                        throw new Exception("Can not found the Printer Ip:" + cardReaderIp);
                    }

                    string sharpOSAUrl = OptionBLL.Sharp.GetSharpOsaUrl();

                    // Ensures one trailing slash before the page name is appended. Example: a base
                    // ending in "/osa" becomes ".../osa/Osa4Pu.asmx".
                    if (!sharpOSAUrl.EndsWith("/"))
                    {
                        sharpOSAUrl += "/";
                    }

                    Hashtable ht = new Hashtable();
                    ht.Add("cardID", cardID);
                    ht.Add("ipAddress", printer.PrinterIP);

                    WebSvcCall.QuerySoapWebService(sharpOSAUrl + "Osa4Pu.asmx", "LoginOnPU_TCPIPCardReader", ht, "www.mds-service.example/service");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            #endregion



            #region Blue Phrase Feature Only
            /// <summary>
            /// Blue Phrase Feature user card to MFP
            /// </summary>
            /// <param name="username"></param>
            /// <returns></returns>
            public static void MaintainUserMfpidByUserName(string username, out string mfpid, out string password)
            {
                // Reads the user through the outer class's DAL and delegates. An unknown name
                // leaves both out values null.
                var user = UsersBLL.UsersDal.GetUserByName(username);
                MaintainUserMfpidByUserEntity(user, out mfpid, out password);

            }

            /// <summary>
            /// Blue Phrase Feature user card to MFP
            /// </summary>
            /// <param name="usersEntity"></param>
            /// <returns></returns>
            public static void MaintainUserMfpidByUserEntity(UsersEntity usersEntity , out string mfpid, out string password)
            {
                // Returns a usable numeric MFP login ID and the password. The current ID is kept
                // only when it parses as an int from 1 to 32766 and is not above the current valid
                // ID from options. Otherwise a new one is allocated and saved.
                mfpid = null;
                password = null;

                if (usersEntity == null)
                {
                    return;
                }

                // A null password is stored as empty and saved, so for a real user the password
                // out value is never null.
                if (string.IsNullOrEmpty(usersEntity.UserPassword))
                {
                    usersEntity.UserPassword = "";
                    CommonDal.SaveEntity(usersEntity);
                }

                // The password is captured before any new ID is allocated. NewMfpid keeps a
                // non-empty password, so the value stays correct.
                password = usersEntity.UserPassword;


                string currentMfpid = usersEntity.MFPLoginID;


                if (string.IsNullOrEmpty(currentMfpid))
                {
                    mfpid = NewMfpid(usersEntity);
                    return;
                }

                int n1;

                if (!int.TryParse(currentMfpid, out n1))
                {
                    mfpid = NewMfpid(usersEntity);
                    return;
                }

                // Example: "40000" or "0" falls outside 1 to 32766 and is replaced.
                if (n1 < 1 || n1 > 32766)
                {
                    mfpid = NewMfpid(usersEntity);
                    return;
                }

               

                string validId = OptionBLL.Sharp.GetCurrentValidSharpMfpid();
                // An empty or non-numeric current valid ID in options also forces a new
                // allocation.
                if (string.IsNullOrEmpty(validId))
                {
                    mfpid = NewMfpid(usersEntity);
                    return;
                }

                int n2;
                if (!int.TryParse(validId, out n2))
                {
                    mfpid = NewMfpid(usersEntity);
                    return;
                }

                // Example: with a current valid ID of "100", an ID of "50" is kept and "120" is
                // replaced.
                if (n1 > n2)
                {
                    mfpid = NewMfpid(usersEntity);
                    return;
                }

                mfpid = usersEntity.MFPLoginID;
            }

            private static string NewMfpid(UsersEntity usersEntity)
            {
                // Takes the next ID from OptionBLL.Sharp.GetNewValidSharpMfpid, stores it on the
                // entity with a non-null password, saves the entity, and returns the ID.
                string mfpid = OptionBLL.Sharp.GetNewValidSharpMfpid();

                usersEntity.MFPLoginID = mfpid;
                usersEntity.UserPassword = string.IsNullOrEmpty(usersEntity.UserPassword) ? "" : usersEntity.UserPassword;
                CommonDal.SaveEntity(usersEntity);

                return mfpid;
            }
            /// <summary>
            /// Blue pharse Feature
            /// </summary>
            public static void EmptyMfpid()
            {
                // Clearing of MFP login IDs is left entirely to the DAL.
                UsersBLL.UsersDal.EmptyMfpid();
            }

            #endregion
        }

        #endregion
    }
}
