/*
 * Gets, creates, updates and deletes user groups and walks their parent/child tree. All storage
 * goes through two DAL instances held in static fields, and every method is static. The tree lives
 * in text fields: Uda01 holds the parent's GroupID, with "0" or empty for a root; Uda02 holds a
 * short name that is joined into the full GroupName; Uda03 holds a level and Uda04 a "0"/"1"
 * has-children flag. Save methods look a group up by name first, and new root groups get a config
 * ID taken from a "G" template config or from a config copied from one. Deleting a group also
 * removes its users and their project links, its own non-template "G" config and its role rights,
 * and only then the group row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrintControl.Common;
using PrintControl.Dal;
using PrintControl.Entity;
using PrintControl.Common.DataStructure;
using PrintControl.BO;

namespace PrintControl.Business
{
    public class GroupsBLL : AbstractBLL
    {
        /// <summary>
        /// Shared by every method. The class keeps no other state, so calls in any order see only
        /// what is in the database.
        /// </summary>
        private static readonly IGroupsDal GroupsDal = new GroupsDal();
        private static readonly ICommonDal CommonDal = new CommonDal();

        #region Get

        public static int GetGroupsCount()
        {
            return GroupsDal.GetGroupsCount();
        }

        public static List<GroupsEntity> GetGroups()
        {
            return GroupsDal.GetGroups();
        }

        public static List<GroupsEntity> GetGroupsOrderByGroupName()
        {
            return GroupsDal.GetGroupsOrderByGroupName();
        }

        /// <summary>
        /// Both filters and topNum go to the DAL unchanged. The default of 0 is whatever the DAL
        /// makes of it.
        /// </summary>
        public static List<GroupsEntity> GetGroupsByFilter(List<Param> filters, int topNum = 0)
        {
            return GroupsDal.GetGroupsByFilter(filters, topNum);
        }

        public static List<GroupsEntity> GetGroupsByConfigID(int configID)
        {
            return GroupsDal.GetGroupsByConfigId(configID);
        }

        public static List<GroupsEntity> GetRootGroups()
        {
            // Passes "0" as the parent ID, which is the value SaveMultipleGroup stores for a
            // top-level group and the one the Temp group uses. Matching happens in the DAL on that
            // text.
            return GroupsDal.GetGroupsByParentGroupId("0");
        }

        /// <summary>
        /// Returns the ancestors of sgroup, from its parent up to the root, without sgroup itself;
        /// a root group returns a list holding only itself. Uda01 holds the parent GroupID as text,
        /// and "0", null or empty marks a root. Returns null for a null argument or when the direct
        /// parent is not found.
        /// </summary>
        public static List<GroupsEntity> GetPathGroupsBySearchGroup(GroupsEntity sgroup)
        {
            if (sgroup == null) { return null; }
            var groups = new List<GroupsEntity>();
            if (string.IsNullOrEmpty(sgroup.Uda01) || sgroup.Uda01 == "0")
            {
                groups.Add(sgroup);
                return groups;
            }
            // For example, take C under B under A, where A has Uda01 "0". Then pgroup starts as B,
            // B is added when A is found, the loop stops at A, and A is added last, giving [B, A].
            // int.Parse throws if Uda01 is not numeric text.
            var pgroup = GetGroupByID(int.Parse(sgroup.Uda01));
            if (pgroup == null) { return null; }
            // The root is found when Uda01 is "0", null or empty, or when the next ancestor is
            // missing, and it is added after the loop so that it ends the list.
            while (!string.IsNullOrEmpty(pgroup.Uda01) && pgroup.Uda01 != "0")
            {
                var next = GetGroupByID(int.Parse(pgroup.Uda01));
                if (next == null)
                {
                    break;
                }
                groups.Add(pgroup);
                pgroup = next;
            }
            groups.Add(pgroup);
            return groups;
        }

        public static List<GroupsEntity> GetChildGroupsByParentGroupId(string pid)
        {
            return GroupsDal.GetGroupsByParentGroupId(pid);
        }

        /// <summary>
        /// Returns the ancestors nearest first, without the argument itself. Unlike
        /// GetPathGroupsBySearchGroup, "0" is not checked here: a "0" parent is looked up as ID 0,
        /// and the walk ends there only if that lookup returns null.
        /// </summary>
        public static List<GroupsEntity> GetParentGroups(GroupsEntity groupsEntity)
        {
            var groups = new List<GroupsEntity>();

            while (!string.IsNullOrEmpty(groupsEntity.Uda01))
            {
                var group = GetGroupByID(int.Parse(groupsEntity.Uda01));
                if (group == null)
                {
                    break;
                }
                groups.Add(group);
                // Only the local variable moves up the tree; the caller's entity is not changed.
                groupsEntity = group;
            }
            return groups;
        }

        public static List<GroupsEntity> GetSubGroupsByUsername(string userName)
        {
            // Resolves the user's own GroupID, then returns every group below it, not including
            // the user's group itself. The result is null if that group lookup returns null,
            // through the null check in GetSubGroups.
            var user = UsersBLL.GetUserByName(userName);
            var pgroup = GetGroupByID(user.GroupID);
            return GetSubGroups(pgroup);
        }

        /// <summary>
        /// Each value is the group followed by all of its descendants in the level order of
        /// GetSubGroups. The key is GroupName, so if two groups share a name only the first one
        /// returned by GetGroups gets an entry. This makes one DAL query for each group in each
        /// subtree.
        /// </summary>
        public static Dictionary<string, List<GroupsEntity>> GetGroupsWithAllSubGroups()
        {
            var groupsWithUserGroups = new Dictionary<string, List<GroupsEntity>>();
            var groups = GetGroups();
            foreach (var group in groups)
            {
                if (!groupsWithUserGroups.ContainsKey(group.GroupName))
                {
                    List<GroupsEntity> groupsEntitys = new List<GroupsEntity>();
                    groupsEntitys.Add(group);
                    groupsEntitys.AddRange(GetSubGroups(group));
                    groupsWithUserGroups.Add(group.GroupName, groupsEntitys);
                }
            }
            return groupsWithUserGroups;
        }

        /// <summary>
        /// A null or empty ID list means every group is used. Otherwise only groups whose GroupID
        /// is in the list become keys, though their descendants are included whatever their IDs.
        /// For example, [5] yields one entry: group 5 followed by its whole subtree.
        /// </summary>
        public static Dictionary<string, List<GroupsEntity>> GetRightsGroupsWithAllSubGroups(List<int> rightGroupIds)
        {
            var groupsWithUserGroups = new Dictionary<string, List<GroupsEntity>>();
            List<GroupsEntity> groups = new List<GroupsEntity>();

            if (rightGroupIds == null || rightGroupIds.Count == 0)
                groups = GetGroups();
            else
            {
                List<GroupsEntity> data = GetGroups();

                groups = data.Where(p => rightGroupIds.Contains(p.GroupID)).ToList();
            }
            foreach (var group in groups)
            {
                if (!groupsWithUserGroups.ContainsKey(group.GroupName))
                {
                    List<GroupsEntity> groupsEntitys = new List<GroupsEntity>();
                    groupsEntitys.Add(group);
                    groupsEntitys.AddRange(GetSubGroups(group));
                    groupsWithUserGroups.Add(group.GroupName, groupsEntitys);
                }
            }
            return groupsWithUserGroups;
        }

        /// <summary>
        /// Builds a depth-first pre-order list in which each group is followed at once by its own
        /// subtree. With pID 0 the walk starts at groups whose Uda01 is exactly "0", so groups with
        /// an empty Uda01 are not reached. A nonzero pID puts that group first. For example, root
        /// A(1) with children B(2) and C(3), and D(4) under B, gives [A, B, D, C] for pID 0, with
        /// siblings in GetGroups order.
        /// </summary>
        public static List<GroupsEntity> GetGroupsSubGroupsOrderByTree(int pID)
        {
            var groupsEntity = GetGroupsWithAllSubGroups();
            List<GroupsEntity> groupsEntityOrderByTree = new List<GroupsEntity>();
            Dictionary<int, GroupsEntity> dicGroupsEntityOrderByTree = new Dictionary<int, GroupsEntity>();
            if (pID != 0)
                groupsEntityOrderByTree.Add(GetGroupByID(pID));
            List<GroupsEntity> groups = GetGroups().Where(q => q.Uda01 == pID.ToString()).ToList();
            foreach (var group in groups)
            {
                groupsEntityOrderByTree.AddRange(GetSubGroupsOrderByTree(group.GroupID));
            }
            foreach (var item in groupsEntityOrderByTree)
            {
                // Dictionary.Add throws ArgumentException if one GroupID appears twice in the
                // list.
                dicGroupsEntityOrderByTree.Add(item.GroupID, item);
            }
            return groupsEntityOrderByTree;
        }

        /// <summary>
        /// Same walk as the public method, but reached once for each child. Every call reloads the
        /// full group list through GetGroups.
        /// </summary>
        private static List<GroupsEntity> GetSubGroupsOrderByTree(int pID)
        {
            List<GroupsEntity> groupsEntityOrderByTree = new List<GroupsEntity>();
            if (pID != 0)
                groupsEntityOrderByTree.Add(GetGroupByID(pID));
            List<GroupsEntity> groups = GetGroups().Where(q => q.Uda01 == pID.ToString()).ToList();
            foreach (var group in groups)
            {
                groupsEntityOrderByTree.AddRange(GetSubGroupsOrderByTree(group.GroupID));
            }

            return groupsEntityOrderByTree;
        }

        /// <summary>
        /// Returns descendants level by level: all children, then all grandchildren, and so on. The
        /// argument itself is not included. A group with no children yields an empty list, and null
        /// input yields null.
        /// </summary>
        public static List<GroupsEntity> GetSubGroups(GroupsEntity groupsEntity)
        {
            if (groupsEntity == null)
            {
                return null;
            }
            var groupsEntitys = new List<GroupsEntity>();

            //step1 获得groupsEntity的子组织
            var groupsEntitys1 = GetGroupsByParentGroup(groupsEntity);

            //step2 查找groupsEntitys1中每个继续子组织
            while (groupsEntitys1.Count != 0)
            {
                groupsEntitys.AddRange(groupsEntitys1);
                // The current level is copied to an array before the list is cleared and refilled
                // with the next level. Adding to a List while a foreach runs over it throws
                // InvalidOperationException.
                var temp = new GroupsEntity[groupsEntitys1.Count];
                groupsEntitys1.CopyTo(temp);
                groupsEntitys1.Clear();
                foreach (var group in temp)
                {
                    groupsEntitys1.AddRange(GetGroupsByParentGroup(group));
                }
            }

            //step3 groupsEntitys1中的所子子组织和groupsEntitys1一起返回
            return groupsEntitys;
        }

        /// <summary>
        /// Children are found by matching the parent's GroupID, as text, against their Uda01.
        /// </summary>
        public static List<GroupsEntity> GetGroupsByParentGroup(GroupsEntity pGroup)
        {
            List<GroupsEntity> groups = GroupsDal.GetGroupsByParentGroupId(pGroup.GroupID.ToString());
            return groups;
        }

        /// <summary>
        /// The caller passes a parent that already has its final GroupName and Uda03. This method
        /// then recomputes the name and level of every descendant below it.
        /// </summary>
        public static void RecursionChangeSonName(GroupsEntity pGroup)
        {
            List<GroupsEntity> groups = GetGroupsByParentGroup(pGroup);
            if (groups.Count > 0)
            {
                foreach (var group in groups)
                {
                    // If the parent's Uda02 is set, the child becomes parent GroupName + "\" + its
                    // own Uda02; otherwise the child keeps its bare Uda02. For example, parent
                    // "Sales" with child Uda02 "East" gives "Sales\East".
                    group.GroupName = string.IsNullOrEmpty(pGroup.Uda02) ? group.Uda02 : pGroup.GroupName + @"\" + group.Uda02;
                    int groupInt = 1;
                    // The child's level becomes the parent's Uda03 plus one, so "1" becomes "2".
                    // If the parent's Uda03 does not parse, the child's Uda03 is left as it was.
                    if (int.TryParse(pGroup.Uda03, out groupInt))
                    {
                        group.Uda03 = (groupInt + 1).ToString();
                    }
                    // The child is saved before the recursion, and the grandchildren then build
                    // their names from this updated in-memory entity.
                    UpdateGroup(group);
                    RecursionChangeSonName(group);
                }
            }
        }

        /// <summary>
        /// Deletes every descendant, in the level order of GetSubGroups, through DeleteGroupByID.
        /// The group passed in is not deleted.
        /// </summary>
        public static void RecursionDeleteGroups(GroupsEntity pGroup)
        {
            if (pGroup == null)
            {
                return;
            }
            var groupsEntitys = GetSubGroups(pGroup);
            if (groupsEntitys == null && groupsEntitys.Count < 1)
            {
                return;
            }
            foreach (var groupsEntity in groupsEntitys)
            {
                DeleteGroupByID(groupsEntity.GroupID);
            }
        }

        public static GroupsEntity GetGroupByName(string name)
        {
            return GroupsDal.GetGroupByName(name);
        }

        public static GroupsEntity GetGroupByID(int id)
        {
            return GroupsDal.GetGroupsByGroupId(id);
        }

        /// <summary>
        /// Calls with one string argument bind to SaveGroup(string), because C# prefers the
        /// overload that needs no default parameters.
        /// </summary>
        public static GroupsEntity GetTempGroup()
        {
            GroupsEntity group;
            if ((group = GetGroupByName("Temp")) != null)
            {
                return group;
            }
            var groupId = SaveGroup("Temp");
            return GetGroupByID(groupId);
        }

        #endregion

        #region Search

        public static List<MultiGroupsItemInfo> GetExistChildGroupsWithParentGroupId(int pid)
        {
            // Maps the direct children of pid to list items, sorted by full GroupName, with Uda02
            // as NickGroupName. ParentGroupID is 0 for an empty or "0" Uda01; otherwise it is the
            // parsed number.
            return GetChildGroupsByParentGroupId(pid.ToString()).Select(q => new MultiGroupsItemInfo { GroupID = q.GroupID, GroupName = q.GroupName, Uda03 = q.Uda03, NickGroupName = q.Uda02, ParentGroupID = (string.IsNullOrEmpty(q.Uda01) || q.Uda01 == "0") ? 0 : int.Parse(q.Uda01) }).OrderBy(q => q.GroupName).ToList();
        }

        public static List<MultiGroupsItemInfo> GetRootGroupsWithUserCount()
        {
            // Same mapping and sort as the child list, applied to the groups whose parent ID is
            // "0".
            return GetRootGroups().Select(q => new MultiGroupsItemInfo { GroupID = q.GroupID, GroupName = q.GroupName, Uda03 = q.Uda03, NickGroupName = q.Uda02, ParentGroupID = (string.IsNullOrEmpty(q.Uda01) || q.Uda01 == "0") ? 0 : int.Parse(q.Uda01) }).OrderBy(q => q.GroupName).ToList();
        }

        public static List<GroupsWithUserCount> GetGroupsWithUserCount()
        {
            // Either branch builds one row per group. TotalUser costs one UsersBLL query per
            // group, and the job, page and cost totals are copied from the group entity.
            if (OptionBLL.EnableMultipleGroup())
            {
                return GetGroups().Select(q => new GroupsWithUserCount { GroupID = q.GroupID, GroupName = q.GroupName, TotalUser = UsersBLL.GetUsersByGroupID(q.GroupID).Count, TotalJobs = q.TotalJobs, TotalPages = q.TotalPages, TotalCost = q.TotalCost }).ToList();
            }
            else
            {
                return GetGroups().Select(q => new GroupsWithUserCount { GroupID = q.GroupID, GroupName = q.GroupName, TotalUser = UsersBLL.GetUsersByGroupID(q.GroupID).Count, TotalJobs = q.TotalJobs, TotalPages = q.TotalPages, TotalCost = q.TotalCost }).ToList();
            }
        }

        public static int GetUserCountByGroupID(int groupID)
        {
            return UsersBLL.GetUsersByGroupID(groupID).Count;
        }
        #endregion

        #region Save

        /// <summary>
        /// Creates a new non-template "G" config named after the group, then copies each section of
        /// the template config that exists: printer, time, file, quota and function. Each copy
        /// points at the new config ID. The printer, time and file sections also have their item
        /// lists copied through the Update calls with that ID. Returns the new config ID.
        /// </summary>
        public static int SaveGroupConfigByTemplate(string groupName, int templateConfigID)
        {
            ConfigsEntity configTemplate = ConfigsBLL.GetConfigByConfigID(templateConfigID);
            ConfigsEntity configG = new ConfigsEntity()
            {
                ConfigName = groupName,
                ConfigType = "G",
                IsTemplate = "N",
                TargetID = 0,
                ConfigDesc = string.Empty,
                AddBy = string.Empty,
                AddDttm = DateTime.Now,
                AddIP = string.Empty
            };

            // This must run first, because every section row inserted after it needs the ID it
            // returns.
            int configID = ConfigsBLL.InsertConfig(configG);

            ConfigPrinterEntity configPrinterTemplate = ConfigsBLL.GetConfigPrinterByConfigID(configTemplate.ConfigID);
            if (configPrinterTemplate != null)
            {
                ConfigsBLL.InsertConfigPrinter(new ConfigPrinterEntity
                {
                    ConfigID = configID,
                    AllowOrDenyAllPrinter = configPrinterTemplate.AllowOrDenyAllPrinter
                });
                var configPrinterItemInfos =
                    ConfigsBLL.GetConfigPrinterItemsByConfigID(configTemplate.ConfigID);
                if (configPrinterItemInfos != null && configPrinterItemInfos.Count > 0)
                {
                    ConfigsBLL.UpdateConfigPrinterItems(configPrinterItemInfos, configID);
                }
            }

            ConfigTimeEntity configTimeTemplate = ConfigsBLL.GetConfigTimeByConfigID(configTemplate.ConfigID);
            if (configTimeTemplate != null)
            {
                ConfigsBLL.InsertConfigTime(new ConfigTimeEntity
                {
                    ConfigID = configID,
                    NoPrintFlag = configTimeTemplate.NoPrintFlag
                });
                var configTimeInfos = ConfigsBLL.GetConfigTimeListByItems(configTemplate.ConfigID);
                if (configTimeInfos != null && configTimeInfos.Count > 0)
                {
                    ConfigsBLL.UpdateConfigTimeItem(configTimeInfos, configID);
                }
            }

            ConfigFileEntity configFileTemplate = ConfigsBLL.GetConfigFileByConfigID(configTemplate.ConfigID);
            if (configFileTemplate != null)
            {
                ConfigsBLL.InsertConfigFile(new ConfigFileEntity
                {
                    ConfigID = configID,
                    AllowOrDenyAllFile = configFileTemplate.AllowOrDenyAllFile,
                    DenyKeywords = configFileTemplate.DenyKeywords,
                    MaxCost = configFileTemplate.MaxCost,
                    MaxFileSize = configFileTemplate.MaxFileSize,
                    MaxPages = configFileTemplate.MaxPages
                });
                var configFileItemInfos = ConfigsBLL.GetConfigFileItemWithFileInfoByConfigID(configTemplate.ConfigID);
                if (configFileItemInfos != null && configFileItemInfos.Count > 0)
                {
                    ConfigsBLL.UpdateConfigFileItems(configFileItemInfos, configID);
                }
            }

            ConfigQuotaEntity configQuotaTemplate = ConfigsBLL.GetConfigQuotaByConfigID(configTemplate.ConfigID);
            if (configQuotaTemplate != null)
            {
                ConfigsBLL.InsertConfigQuota(new ConfigQuotaEntity
                {
                    ConfigID = configID,
                    AllowOver = configQuotaTemplate.AllowOver,
                    ColorCopyValue = configQuotaTemplate.ColorCopyValue,
                    ColorPrintValue = configQuotaTemplate.ColorPrintValue,
                    MaxOver = configQuotaTemplate.MaxOver,
                    MonoCopyValue = configQuotaTemplate.MonoCopyValue,
                    MonoPrintValue = configQuotaTemplate.MonoPrintValue,
                    OverType = configQuotaTemplate.OverType,
                    QuotaType = configQuotaTemplate.QuotaType,
                    QuotaValue = configQuotaTemplate.QuotaValue
                });
            }

            ConfigFunctionEntity configFunctionTemplate = ConfigsBLL.GetConfigFunctionByConfigID(configTemplate.ConfigID);
            if (configFunctionTemplate != null)
            {
                ConfigFunctionEntity configFunction = new ConfigFunctionEntity
                {
                    ConfigID = configID,
                    ColorCopy = configFunctionTemplate.ColorCopy,
                    MonoCopy = configFunctionTemplate.MonoCopy,
                    ColorPrint = configFunctionTemplate.ColorPrint,
                    MonoPrint = configFunctionTemplate.MonoPrint,
                    Scan = configFunctionTemplate.Scan,
                    Fax = configFunctionTemplate.Fax
                };
                ConfigsBLL.InsertConfigFunction(configFunction);
            }
            return configID;
        }

        public static int SaveGroupConfigByTemplate(string groupName)
        {
            // Picks the lowest ConfigID among all configs of type "G", template or not, as the
            // source. Min throws InvalidOperationException when no "G" config exists.
            int templateConfigID = ConfigsBLL.GetConfigs().Where(config => config.ConfigType == "G").Min(config => config.ConfigID);
            return SaveGroupConfigByTemplate(groupName, templateConfigID);
        }

        /// <summary>
        /// A new name gets inserted. A name that already exists causes the passed entity to be
        /// saved over, and its own GroupID is returned, so an entity whose GroupID was never set
        /// returns that unset value.
        /// </summary>
        public static int SaveGroup(GroupsEntity groupsEntity)
        {
            GroupsEntity group = GetGroupByName(groupsEntity.GroupName);
            if (group == null)
            {
                int groupConfigID;
                // The preferred config is the "G" template with the lowest ID. Only when there is
                // none is a fresh config copied through SaveGroupConfigByTemplate.
                var temp = ConfigsBLL.GetTemplateByConfigType("G").OrderBy(q => q.ConfigID).FirstOrDefault();
                if (temp == null)
                {
                    groupConfigID = SaveGroupConfigByTemplate(groupsEntity.GroupName);
                }
                else
                {
                    groupConfigID = temp.ConfigID;
                }

                // Only root groups take this config ID. Child groups keep the ID they were built
                // with, which SaveMultipleGroup sets to 0, and GetParentGroupConfigIDInfo then
                // finds the config on an ancestor.
                if (string.IsNullOrEmpty(groupsEntity.Uda01) || groupsEntity.Uda01 == "0")
                {
                    groupsEntity.ConfigID = groupConfigID;
                }
                CommonDal.SaveEntity(groupsEntity);
                // The new row's ID is taken to be the largest GroupID in the table after the
                // insert.
                return CommonDal.GetEntityList<GroupsEntity>().Max(q => q.GroupID);
            }
            else
            {
                CommonDal.SaveEntity(groupsEntity);
                return groupsEntity.GroupID;
            }
        }

        /// <summary>
        /// An existing name returns its ID and nothing is changed. The Temp group is built as a
        /// root at level "1" with its short name set. Other names leave the Uda fields unset, so
        /// SaveGroup(GroupsEntity) treats them as roots.
        /// </summary>
        public static int SaveGroup(string groupName)
        {
            GroupsEntity group = GetGroupByName(groupName);
            if (group == null)
            {
                if (groupName == "Temp")
                {
                    // Because Uda01 is "0", SaveGroup(GroupsEntity) replaces this ConfigID of 2
                    // with the template config ID before it saves.
                    group = new GroupsEntity()
                        {
                            GroupName = groupName,
                            GroupType = "USER",
                            GroupDesc = string.Empty,
                            AddDate = DateTime.Now,
                            UpdateDate = DateTime.Now,
                            TotalJobs = 0,
                            TotalPages = 0,
                            TotalCost = 0,
                            IsDeleted = "N",
                            ConfigID = groupName == "Temp" ? 2 : 0,
                            IsManualAudit = "N",
                            IsClientAudit = "N",
                            IsCardAudit = "N",
                            IsFollowMe = "N",
                            IsAudit = "N",
                            Uda01 = "0",
                            Uda02 = "Temp",
                            Uda03 = "1",
                            Uda04 = "0",
                            Uda05 = "Temp",
                            IsUniversalDriverUserAudit = "N"
                        };
                }
                else
                {
                    // Inside this branch the name is never "Temp", so the ConfigID ternary yields
                    // 0.
                    group = new GroupsEntity()
                        {
                            GroupName = groupName,
                            GroupType = "USER",
                            GroupDesc = string.Empty,
                            AddDate = DateTime.Now,
                            UpdateDate = DateTime.Now,
                            TotalJobs = 0,
                            TotalPages = 0,
                            TotalCost = 0,
                            IsDeleted = "N",
                            ConfigID = groupName == "Temp" ? 2 : 0,
                            IsManualAudit = "N",
                            IsClientAudit = "N",
                            IsCardAudit = "N",
                            IsFollowMe = "N",
                            IsAudit = "N",
                            IsUniversalDriverUserAudit = "N"
                        };
                }

                return SaveGroup(group);
            }
            else
            {
                return group.GroupID;
            }
        }

        /// <summary>
        /// Same layout as SaveGroup(string), with audit flags as "Y"/"N". IsManualAudit is "Y" when
        /// any of the client, card, follow-me or audit flags is set; the universal-driver flag does
        /// not count toward it.
        /// </summary>
        public static int SaveGroup(string groupName, bool isClientAudit = false, bool isCardAudit = false, bool isFollowMe = false, bool isAudit = false, bool isUniversalDriverUserAudit = false)
        {
            GroupsEntity group = GetGroupByName(groupName);
            if (group == null)
            {
                if (groupName == "Temp")
                {
                    group = new GroupsEntity()
                        {
                            GroupName = groupName,
                            GroupType = "USER",
                            GroupDesc = string.Empty,
                            AddDate = DateTime.Now,
                            UpdateDate = DateTime.Now,
                            TotalJobs = 0,
                            TotalPages = 0,
                            TotalCost = 0,
                            IsDeleted = "N",
                            ConfigID = groupName == "Temp" ? 2 : 0,
                            IsManualAudit = (isClientAudit || isCardAudit || isFollowMe || isAudit) ? "Y" : "N",
                            IsClientAudit = isClientAudit ? "Y" : "N",
                            IsCardAudit = isCardAudit ? "Y" : "N",
                            IsFollowMe = isFollowMe ? "Y" : "N",
                            IsAudit = isAudit ? "Y" : "N",
                            Uda01 = "0",
                            Uda02 = "Temp",
                            Uda03 = "1",
                            Uda04 = "0",
                            Uda05 = "Temp",
                            IsUniversalDriverUserAudit = isUniversalDriverUserAudit ? "Y" : "N"
                        };
                }
                else
                {
                    group = new GroupsEntity()
                        {
                            GroupName = groupName,
                            GroupType = "USER",
                            GroupDesc = string.Empty,
                            AddDate = DateTime.Now,
                            UpdateDate = DateTime.Now,
                            TotalJobs = 0,
                            TotalPages = 0,
                            TotalCost = 0,
                            IsDeleted = "N",
                            ConfigID = groupName == "Temp" ? 2 : 0,
                            IsManualAudit = (isClientAudit || isCardAudit || isFollowMe || isAudit) ? "Y" : "N",
                            IsClientAudit = isClientAudit ? "Y" : "N",
                            IsCardAudit = isCardAudit ? "Y" : "N",
                            IsFollowMe = isFollowMe ? "Y" : "N",
                            IsAudit = isAudit ? "Y" : "N",
                            IsUniversalDriverUserAudit = isUniversalDriverUserAudit ? "Y" : "N"
                        };
                }

                return SaveGroup(group);
            }
            else
            {
                return group.GroupID;
            }
        }

        /// <summary>
        /// The enum overload is chosen over the bool one by the argument types, and a call with
        /// only a name binds to SaveGroup(string).
        /// </summary>
        public static int SaveGroup(string groupName, YesNoInherit isClientAudit = YesNoInherit.Inherit, YesNoInherit isCardAudit = YesNoInherit.Inherit, YesNoInherit isFollowMe = YesNoInherit.Inherit, YesNoInherit isAudit = YesNoInherit.Inherit, YesNoInherit isUniversalDriverUserAudit = YesNoInherit.Inherit)
        {
            string isClientAuditString = Utility.YesNoInheritToString(isClientAudit);
            string isCardAuditString = Utility.YesNoInheritToString(isCardAudit);
            string isFollowMeString = Utility.YesNoInheritToString(isFollowMe);
            string isAuditString = Utility.YesNoInheritToString(isAudit);
            string isUniversalDriverUserAuditString = Utility.YesNoInheritToString(isUniversalDriverUserAudit);

            // IsManualAudit becomes "Y" only if one of the four converted strings equals "Y"
            // exactly; any other result from Utility gives "N".
            string setAuditTo = (isClientAuditString == "Y" || isCardAuditString == "Y" || isFollowMeString == "Y" || isAuditString == "Y") ? "Y" : ("N");

            GroupsEntity group = GetGroupByName(groupName);
            if (group == null)
            {
                if (groupName == "Temp")
                {
                    group = new GroupsEntity()
                        {
                            GroupName = groupName,
                            GroupType = "USER",
                            GroupDesc = string.Empty,
                            AddDate = DateTime.Now,
                            UpdateDate = DateTime.Now,
                            TotalJobs = 0,
                            TotalPages = 0,
                            TotalCost = 0,
                            IsDeleted = "N",
                            ConfigID = groupName == "Temp" ? 2 : 0,
                            IsManualAudit = setAuditTo,
                            IsClientAudit = isClientAuditString,
                            IsCardAudit = isCardAuditString,
                            IsFollowMe = isFollowMeString,
                            IsAudit = isAuditString,
                            Uda01 = "0",
                            Uda02 = "Temp",
                            Uda03 = "1",
                            Uda04 = "0",
                            Uda05 = "Temp",
                            IsUniversalDriverUserAudit = isUniversalDriverUserAuditString
                        };
                }
                else
                {
                    group = new GroupsEntity()
                        {
                            GroupName = groupName,
                            GroupType = "USER",
                            GroupDesc = string.Empty,
                            AddDate = DateTime.Now,
                            UpdateDate = DateTime.Now,
                            TotalJobs = 0,
                            TotalPages = 0,
                            TotalCost = 0,
                            IsDeleted = "N",
                            ConfigID = groupName == "Temp" ? 2 : 0,
                            IsManualAudit = setAuditTo,
                            IsClientAudit = isClientAuditString,
                            IsCardAudit = isCardAuditString,
                            IsFollowMe = isFollowMeString,
                            IsAudit = isAuditString,
                            IsUniversalDriverUserAudit = isUniversalDriverUserAuditString
                        };
                }

                return SaveGroup(group);
            }
            else
            {
                return group.GroupID;
            }
        }

        /// <summary>
        /// An existing name returns its ID unchanged, even if the other arguments differ. A new
        /// group stores the parent ID, short name, level, child flag and uda05 in Uda01 through
        /// Uda05.
        /// </summary>
        public static int SaveMultipleGroup(string groupName, string abbGroupName, int parentGroupID, int level, int hasChild, string uda05 = "")
        {
            var group = GetGroupByName(groupName);
            // A top-level group has its audit flags set to "N", and a child group has them all set
            // to "A".
            string inherit = parentGroupID == 0 ? "N" : "A";
            if (group == null)
            {
                group = new GroupsEntity()
                {
                    GroupName = groupName,
                    GroupType = "USER",
                    GroupDesc = string.Empty,
                    AddDate = DateTime.Now,
                    UpdateDate = DateTime.Now,
                    TotalJobs = 0,
                    TotalPages = 0,
                    TotalCost = 0,
                    IsDeleted = "N",
                    ConfigID = 0,
                    IsManualAudit = inherit,
                    IsClientAudit = inherit,
                    IsCardAudit = inherit,
                    IsFollowMe = inherit,
                    IsAudit = inherit,
                    IsUniversalDriverUserAudit = inherit,
                    Uda01 = parentGroupID.ToString(),
                    Uda02 = abbGroupName,
                    Uda03 = level.ToString(),
                    Uda04 = hasChild.ToString(),
                    Uda05 = uda05
                };

                //save new group then return new groupid;
                int groupID = SaveGroup(group);
                // Adding a child marks its parent as having children by setting Uda04 to "1". A
                // parent whose flag is already set is not saved again.
                if (groupID > 0 && parentGroupID > 0) //while new group has a parent group, update to the parent group
                {
                    var parentGroup = GetGroupByID(parentGroupID);
                    if ((string.IsNullOrEmpty(parentGroup.Uda04)) || (parentGroup.Uda04 == "0"))
                    {
                        parentGroup.Uda04 = "1";
                        UpdateGroup(parentGroup);
                    }
                }
                return groupID;
            }
            return group.GroupID;
        }

        /// <summary>
        /// Inserts and updates share this one call. A changed GroupName is not copied into
        /// descendants unless RecursionChangeSonName is also called.
        /// </summary>
        public static void UpdateGroup(GroupsEntity groupsEntity)
        {
            CommonDal.SaveEntity(groupsEntity);
        }

        #endregion

        #region Delete

        /// <summary>
        /// Each ID is deleted on its own. Descendants are not deleted, and their Uda01 still holds
        /// the removed parent's ID.
        /// </summary>
        public static void DeleteGroups(List<int> groupIDs)
        {
            groupIDs.ForEach(DeleteGroupByID);
        }

        public static void DeleteGroups()
        {
            List<GroupsEntity> groups = GetGroups();
            groups.ForEach(group => DeleteGroupByID(group.GroupID));
        }

        /// <summary>
        /// The order is users' project links, then the users, then the config, the role rights and
        /// finally the group row. An unknown ID does nothing.
        /// </summary>
        public static void DeleteGroupByID(int groupID)
        {
            GroupsEntity deleteGroup = GetGroupByID(groupID);
            if (deleteGroup == null)
            {
                return;
            }

            List<UsersEntity> users = UsersBLL.GetUsersByGroupID(groupID);
            if (users != null && users.Count > 0)
            {
                users.ForEach(user => ProjectBLL.DeleteProjectUsersByUserID(user.UserID));
                users.ForEach(user => UsersBLL.DeleteUserByID(user.UserID));
            }

            // If the group's own ConfigID finds no config, the inherited one is looked up instead,
            // but only for the type and template check.
            ConfigsEntity configEntity = ConfigsBLL.GetConfigByConfigID(deleteGroup.ConfigID);
            if (configEntity == null)
            {
                configEntity = ConfigsBLL.GetConfigByConfigID(GetParentGroupConfigIDInfo(deleteGroup.GroupID));
            }
            // Only a non-template "G" config passes this check. The delete always uses the group's
            // own ConfigID, whichever config passed the check.
            if (configEntity != null && configEntity.ConfigType == "G" && configEntity.IsTemplate != "Y")
            {
                ConfigsBLL.DeleteConfigByID(deleteGroup.ConfigID);
            }
            OptionBLL.DeleteRoleRights(RightsInfo.Classes.G.ToString(), groupID);
            CommonDal.DeleteEntity(deleteGroup);
        }

        /// <summary>
        /// 查詢父群組或上層群組是否有config id
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public static int GetParentGroupConfigIDInfo(int groupid)
        {
            var group = GetGroupByID(groupid);
            string uda01 = group.Uda01;
            int configId = group.ConfigID;
            while (configId == 0)
            {
                // Convert.ToInt32 returns 0 for a null string, so an unset Uda01 is looked up as
                // ID 0 rather than throwing.
                GroupsEntity groupModel = GetGroupByID(Convert.ToInt32(uda01));
                if (groupModel != null)
                {
                    configId = groupModel.ConfigID;
                    uda01 = groupModel.Uda01;
                }
                else
                {
                    configId = 2;//Temp
                    break;
                }
            }
            return configId;
        }
        #endregion
    }
}
