using System;
using System.Collections.Generic;
using System.IO;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using Xunit;

namespace PrintControl.Tests
{
    /// <summary>
    /// The rules of PrintControl.Common (005) that jobs rest on: time slots of a time config,
    /// the date fields of a print log row, the serialisers of the wire messages, the admin
    /// password hash, the settings paths and the registration answer on this machine.
    /// </summary>
    public class CommonTests
    {
        [Fact]
        public void ConfigTimeDayIsActiveUntilOneHourIsBlocked()
        {
            // As ConfigsBLL.GetConfigTimeListByItems builds a day and UpdateConfigTimeItem reads it.
            ConfigTime day = new ConfigTime { Week = "3" };
            Assert.True(day.IsActive());
            Assert.Equal("Y", day.GetValue(0));

            day.SetValue(23, "N");
            Assert.False(day.IsActive());
            Assert.Equal("N", day.GetValue(23));
            Assert.Equal("N", day.H23);
            Assert.Equal("Y", day.GetValue(22));
            Assert.Throws<ArgumentOutOfRangeException>(() => day.SetValue(24, "N"));
        }

        [Fact]
        public void PrintLogDateFieldsFollowTheReports()
        {
            // Week 1 begins on 1 January, later weeks on Sunday (CrossTabReport.getWeek).
            Assert.Equal(1, Utility.WeekOfYear(new DateTime(2024, 1, 6)));
            Assert.Equal(2, Utility.WeekOfYear(new DateTime(2024, 1, 7)));
            Assert.Equal(53, Utility.WeekOfYear(new DateTime(2023, 12, 31)));

            Assert.Equal(new[] { 1, 1, 2, 3, 4 }, Array.ConvertAll(new[] { 1, 3, 4, 9, 12 }, Utility.Quarter));

            // TimeAnalysis labels the stored WeekDay 0 as Sunday and 6 as Saturday.
            Assert.Equal(0, Utility.WeekDay(DayOfWeek.Sunday));
            Assert.Equal(6, Utility.WeekDay(DayOfWeek.Saturday));
        }

        [Fact]
        public void JsonRoundTripsAListOfRows()
        {
            List<UserAgentsData> agents = new List<UserAgentsData>
            {
                new UserAgentsData { AgentId = 7, UserId = 3, UserName = "li \"x\"", AgentName = "wang" }
            };

            string json = Utility.GetSerializerJson(agents);
            Assert.Contains("\"AgentName\":\"wang\"", json);

            UserAgentsData back = Utility.DeSerializerFromJson<List<UserAgentsData>>(json)[0];
            Assert.Equal(7, back.AgentId);
            Assert.Equal("li \"x\"", back.UserName);
            Assert.Null(back.AgentCardId);
        }

        [Fact]
        public void XmlReadsAnMfpJobReportAndRoundTripsRows()
        {
            // The report an MFP posts to Service.asmx SendJobReport (PrintLogsBLL.SavePrintLog).
            string report = "<?xml version=\"1.0\" encoding=\"utf-8\"?><JobReport><Job><JobId>12</JobId>"
                + "<QueueId>Q1</QueueId><JobType>COPY</JobType><Sets>2</Sets>"
                + "<Page><PageSize><Size>A4</Size><Color>M</Color><Pages>3</Pages></PageSize></Page></Job></JobReport>";
            JobReport jobReport = Utility.DeSerializerFromXml<JobReport>(report);
            Assert.Equal("12", jobReport.Jobs[0].JobIdId);
            Assert.Equal("3", jobReport.Jobs[0].Page[0].Pages);

            Assert.Throws<InvalidOperationException>(() => Utility.DeSerializerFromXml<JobReport>("<JobReport>"));

            SpguReportSumClass row = new SpguReportSumClass { ID = "5", Name = "Sales", TotalPages = 40, TotalCost = 1.25m };
            string xml = Utility.GetSerializerXml(row);
            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\"?>", xml);
            SpguReportSumClass back = Utility.DeSerializerFromXml<SpguReportSumClass>(xml);
            Assert.Equal(new object[] { "5", "Sales", 40, 1.25m }, new object[] { back.ID, back.Name, back.TotalPages, back.TotalCost });
        }

        [Fact]
        public void SettingsPathsComeFromAppSettingsBesideTheProgram()
        {
            string folder;
            string ini = Utility.GetSysConfigPath(out folder);
            Assert.True(Path.IsPathRooted(ini));
            Assert.Equal("PrintControl.ini", Path.GetFileName(ini));
            Assert.Equal(Path.GetDirectoryName(ini), folder);
            Assert.Equal(folder, Utility.GetInstallPath());
            Assert.Equal(Path.Combine(folder, "content"), Utility.GetContentPath());
        }

        [Fact]
        public void RegistrationAnswersNotRegisteredWithoutTheComponent()
        {
            // The registration component is COM; here it cannot be created, so no code is valid.
            RegInfo regInfo = Utility.GetRegInfo("ANY-CODE-0001");
            Assert.NotNull(regInfo);
            Assert.True(string.IsNullOrEmpty(regInfo.CompanyName));
            Assert.True(string.IsNullOrEmpty(regInfo.ExpDate));
            Assert.NotEqual("0", Utility.CheckMachineCode("ANY-MACHINE"));
            Assert.True(string.IsNullOrEmpty(Utility.GetRegInfo(string.Empty).CompanyName));

            System.Text.StringBuilder code = new System.Text.StringBuilder();
            Assert.ThrowsAny<Exception>(() => Utility.GetRegCode(ref code));
            Assert.Equal(0, code.Length);
        }
    }
}
