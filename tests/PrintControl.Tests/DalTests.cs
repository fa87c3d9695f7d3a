/*
 * Runs the data layer through the business classes against the live database named in the system
 * INI, checking saves, loads, deletes, filters, paging and a group summary. The static constructor
 * sets up SessionFactory once, before any test touches the business classes. xUnit builds a new
 * instance for each test, so every test gets its own mark and group ID. Rows are tagged with
 * these, so tests filter down to their own rows even when other runs share the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Dal;
using PrintControl.Entity;
using Xunit;

namespace PrintControl.Tests
{
    /// <summary>
    /// The data layer (006 PrintControl.Dal) through the business layer, against the database of
    /// the system INI (the started site's MariaDB), after the start-up lines Global.asax runs.
    /// </summary>
    public class DalTests
    {
        /// <summary>
        /// Marks this run's rows, so that rows of other runs and tests don't count.
        /// </summary>
        private readonly string mark = Guid.NewGuid().ToString("N");

        /// <summary>
        /// A group ID drawn from 100000 to 999999 and carried by this instance's print logs; the IN
        /// filter also names groupId + 1, which no row here uses.
        /// </summary>
        private readonly int groupId = new Random().Next(100000, 1000000);

        /// <summary>
        /// Runs once, before the first test of the class, so SessionFactory is ready before any
        /// business call reaches the database.
        /// </summary>
        static DalTests()
        {
            string configFolder;
            // The database type is read from the Database section of the system INI, the same file
            // the settings paths point to.
            string dbType = new IniHelper(Utility.GetSysConfigPath(out configFolder)).IniReadValue("Database", "DBType");
            SessionFactory.Init(dbType, InitBLL.InitDalFactory());
        }

        [Fact]
        public void FileTypeIsSavedLoadedAndDeleted()
        {
            // Insert must write the generated key back into the entity, since every later call
            // here uses FileTypeID.
            var fileType = new FileTypesEntity { FileTypeName = mark, FileTypeSuffix = "dal", FileTypeDesc = "", FileTypeIcon = "", IsDeleted = "N" };
            OptionBLL.InsertFileType(fileType);
            Assert.True(fileType.FileTypeID > 0);

            FileTypesEntity loaded = OptionBLL.GetFileType(fileType.FileTypeID);
            Assert.Equal(mark, loaded.FileTypeName);
            loaded.FileTypeDesc = "changed";
            OptionBLL.UpdateFileType(loaded);
            Assert.Equal("changed", OptionBLL.GetFileType(fileType.FileTypeID).FileTypeDesc);

            OptionBLL.DeleteFileType(fileType.FileTypeID);
            Assert.Null(OptionBLL.GetFileType(fileType.FileTypeID));
        }

        [Fact]
        public void SettingWithAssignedKeyIsInsertedThenUpdated()
        {
            // Both saves use the same F0 key, so the second must update the first row rather than
            // add one; the read then sees "2".
            OptionBLL.SaveSetting(new SettingsEntity { F0 = mark, F1 = "1" });
            OptionBLL.SaveSetting(new SettingsEntity { F0 = mark, F1 = "2" });

            Assert.Equal("2", OptionBLL.GetSettingByF0(mark).F1);
            // The setting is removed again, so the key does not remain in the shared settings
            // table.
            new CommonDal().DeleteEntity(OptionBLL.GetSettingByF0(mark));
        }

        [Fact]
        public void PrintLogFilterTakesRangesInAndLike()
        {
            AddPrintLogs();
            var filters = new List<Param>
            {
                new Param { Name = "Pu_SubmitTimeS", Value = "2001-02-03 10:30:00" },
                new Param { Name = "Pu_SubmitTimeE", Value = "2001-02-03 12:30:00" },
                new Param { Name = "Pu_GroupID", Value = "(" + groupId + "," + (groupId + 1) + ")", Type = "IN" },
                new Param { Name = "Pu_Document", Value = mark, Type = "Like" }
            };

            // The 10:30 to 12:30 span drops mark-a (10:00) and keeps mark-b (11:00) and mark-c
            // (12:00); the Like on mark matches all three documents.
            List<PrintLogsEntity> logs = PrintLogsBLL.GetPrintLogs(filters);

            Assert.Equal(new[] { mark + "-b", mark + "-c" }, logs.Select(q => q.Document).OrderBy(q => q));
            // A Like value holding a quote must still run as a query and simply match nothing.
            filters[3].Value = "O'Brien";
            Assert.Empty(PrintLogsBLL.GetPrintLogs(filters));
        }

        [Fact]
        public void PrintLogPageIsCutFromTheSortedRows()
        {
            AddPrintLogs();
            var filters = new List<Param> { new Param { Name = "Pu_GroupID", Value = groupId.ToString() } };

            // Newest first, the rows run c, b, a; with two per page, the second page holds only a,
            // and the call with 5 asks for rows past the three.
            List<PrintLogsEntity> page = PrintLogsBLL.GetPrintLogs(2, 2, filters, "Pu_SubmitTime", "DESC");

            Assert.Equal(mark + "-a", page.Single().Document);
            Assert.Empty(PrintLogsBLL.GetPrintLogs(2, 5, filters, "Pu_SubmitTime", "DESC"));
        }

        [Fact]
        public void UserFilterBindsInAndLikeAndLimitsRows()
        {
            foreach (string name in new[] { "a", "b'c" })
            {
                UsersBLL.SaveUser(new UsersEntity { UserName = mark + name, UserFullName = name, GroupID = groupId, IsDeleted = "N", AddDate = DateTime.Now, UpdateDate = DateTime.Now });
            }
            var filters = new List<Param>
            {
                new Param { Name = "GroupID", Value = "(" + groupId + ")", Type = "IN" },
                new Param { Name = "UserFullName", Value = "'", Type = "Like" }
            };

            // Only "b'c" contains a quote in its full name, so a quote used as the Like value
            // selects that user alone.
            Assert.Equal(mark + "b'c", UsersBLL.GetUsersByFilter(filters).Single().UserName);
            filters.RemoveAt(1);
            Assert.Equal(2, UsersBLL.GetUsersByFilter(filters).Count);
            // The extra argument caps the row count at one, although two users match.
            Assert.Single(UsersBLL.GetUsersByFilter(filters, 1));
        }

        [Fact]
        public void GroupSummaryAddsUpPagesAndJobs()
        {
            AddPrintLogs();

            List<Summary> summary = ReportBLL.GetSummary(new DateTime(2001, 2, 3), new DateTime(2001, 2, 4), "Pu_GroupID",
                new List<string> { "P" }, new List<string> { "P" }, "Pu_TotalPages", "DESC", "");

            Summary group = summary.Single(q => q.ID == groupId);
            Assert.Equal(mark, group.Criteria);
            // Pages add up to 1 + 2 + 4 = 7 over the three jobs of the group.
            Assert.Equal(7, group.TotalPages);
            Assert.Equal(3m, group.TotalJobs);
        }

        /// <summary>
        /// Three printed jobs of this run's group on 2001-02-03 at 10, 11 and 12 o'clock, with 1, 2
        /// and 4 pages, named mark-a, mark-b and mark-c.
        /// </summary>
        private void AddPrintLogs()
        {
            for (int i = 0; i < 3; i++)
            {
                // 1 << i gives 1, 2 and 4 pages, and 10 + i gives the hours 10, 11 and 12.
                PrintLogsBLL.InsertPrintLog(new PrintLogsEntity
                {
                    Document = mark + "-" + (char)('a' + i),
                    SubmitTime = new DateTime(2001, 2, 3, 10 + i, 0, 0),
                    GroupID = groupId,
                    GroupName = mark,
                    User = mark,
                    Status = "P",
                    LogType = "P",
                    TotalPages = 1 << i,
                    MonoPages = 1 << i
                });
            }
        }
    }
}
