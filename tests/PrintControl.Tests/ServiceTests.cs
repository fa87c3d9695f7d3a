/*
 * Tests drive the site's web endpoints over real HTTP and then read back, through the
 * business-layer classes, the database rows those endpoints changed. Each test first builds its
 * groups, users, printers and queued jobs through Rows, which uses admin pages or BLL calls. It
 * then sends requests through Calls and checks both the answer and the rows. Every request goes
 * through Calls.Send, and SoapFrom and LexmarkFrom add X-Forwarded-For so the site sees a calling
 * address other than 127.0.0.1. Rows serialises the creation of the shared server and device under
 * one lock, and most names get a random suffix from Unique so that tests sharing the database
 * don't collide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using PrintControl.BO;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Dal;
using PrintControl.Entity;
using Xunit;

namespace PrintControl.Tests
{
    /// <summary>
    /// The endpoints other programs call (Service/, ClientService/, LexmarkSDK/), each sent as its
    /// caller sends it to the site ./start.sh started, from 127.0.0.1. The printer whose IP is
    /// 127.0.0.1 stands for the calling device; rows are read through 004 after the site's start-up code.
    /// </summary>
    public class ServiceTests : IClassFixture<BusinessTests.Start>
    {
        /// <summary>
        /// The smallest SOAP round trip: a method with no parameters, whose Result text must be
        /// "0".
        /// </summary>
        [Fact]
        public void ConnectTestAnswersZero()
        {
            Assert.Equal("0", Calls.Soap("ConnectTest"));
        }

        [Fact]
        public void LoginOnPUChecksTheUserAtTheCallingPrinter()
        {
            Rows.Device();
            SiteClient admin = Rows.Admin();
            UsersEntity user = Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17");

            // The answer codes as asserted: 0 for the right password, 2 for a wrong one, and 1 for
            // a name no user has.
            Assert.Equal("0", Calls.Soap("LoginOnPU", "userName", user.UserName, "password", "pw17"));
            Assert.Equal("2", Calls.Soap("LoginOnPU", "userName", user.UserName, "password", "wrong"));
            Assert.Equal("1", Calls.Soap("LoginOnPU", "userName", Rows.Unique("s17_nobody"), "password", "pw17"));
        }

        [Fact]
        public void BindUserCardThenLoginOnPUUsbByThatCard()
        {
            Rows.Device();
            SiteClient admin = Rows.Admin();
            UsersEntity user = Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17");
            // Unique("x").ToUpper() gives "X" plus eight upper-case hex characters, so the card is
            // "S17CX" followed by eight characters, 13 in all, and differs on every run.
            string card = "S17C" + Rows.Unique("x").ToUpper();

            // Before any binding, no user has this card, so the card login answers 1.
            Assert.Equal("1", Calls.Soap("LoginOnPU_USB", "cardID", card));
            // With a wrong password the bind answers 2, and the card stays unbound for the
            // successful bind on the next line.
            Assert.Equal("2", Calls.Soap("BindUserCard", "userId", user.UserName, "password", "wrong", "cardId", card));
            Assert.Equal("0", Calls.Soap("BindUserCard", "userId", user.UserName, "password", "pw17", "cardId", card));
            // The bind is checked in the user row itself, not only through the answer code.
            Assert.Equal(card, UsersBLL.GetUserByName(user.UserName).CardID);
            // The user now has a card, so binding a different one answers 3 even with the right
            // password.
            Assert.Equal("3", Calls.Soap("BindUserCard", "userId", user.UserName, "password", "pw17", "cardId", card + "2"));
            // The same card that failed at the start now logs in with 0, which shows the login
            // reads the stored CardID.
            Assert.Equal("0", Calls.Soap("LoginOnPU_USB", "cardID", card));
        }

        [Fact]
        public void GetUserIdByNameAnswersTheIdOrNothing()
        {
            SiteClient admin = Rows.Admin();
            UsersEntity user = Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17");

            // The id comes back as the decimal text of UserID. For a name no user has, the Result
            // text is empty.
            Assert.Equal(user.UserID.ToString(), Calls.Soap("GetUserIdByName", "userName", user.UserName));
            Assert.Equal(string.Empty, Calls.Soap("GetUserIdByName", "userName", Rows.Unique("s17_nobody")));
        }

        [Fact]
        public void SendJobReportLogsTheDevicesJobs()
        {
            PrintersEntity device = Rows.Device();
            SiteClient admin = Rows.Admin();
            UsersEntity user = Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17");
            string print = Rows.Unique("s17_print_job_");
            string copy = Rows.Unique("s17_copy_job_");

            // One report carries two jobs: a 4-page A4 mono PRINT, and a 6-page A3 COLOR COPY with
            // Sets 2. Both jobs name the user by UserID.
            Assert.Equal("0", Calls.Soap("SendJobReport", "jobReport", Report(Job(user.UserID.ToString(), print, "PRINT", "A4", "MONO", 4), Job(user.UserID.ToString(), copy, "COPY", "A3", "COLOR", 6, 2))));

            PrintLogsEntity printed = PrintLogsBLL.GetPrintLogByDocumentName(print);
            // The print job is logged under the user's name and the calling printer's id, with
            // LogType and Status "P" and TotalPages 4 as a decimal.
            Assert.Equal(new object[] { user.UserName, device.PrinterID, "P", "A4", 4m, "P" }, new object[] { printed.User, printed.PrinterID, printed.LogType, printed.PaperSize, printed.TotalPages, printed.Status });
            PrintLogsEntity copied = PrintLogsBLL.GetPrintLogByDocumentName(copy);
            // For the copy job of Pages 6 and Sets 2, the expected ColorPages is 3, not 6. Its
            // LogType and Color are both "C".
            Assert.Equal(new object[] { user.UserName, "C", "A3", 3, "C" }, new object[] { copied.User, copied.LogType, copied.PaperSize, copied.ColorPages, copied.Color });
        }

        [Fact]
        public void SendJobReportAnswersACodePerFault()
        {
            Rows.Device();
            SiteClient admin = Rows.Admin();
            string userId = Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17").UserID.ToString();
            string id = Rows.Unique("s17_");
            // send builds one valid single-page COPY job with a fresh name, lets the lambda alter
            // it, and posts it as a one-job report from 127.0.0.1.
            Func<Func<XElement, XElement>, string> send = change => Calls.Soap("SendJobReport", "jobReport", Report(change(Job(userId, Rows.Unique("s17_code_job_"), "COPY", "A4", "MONO", 1))));

            // An unclosed document fails XML parsing and answers 1.
            Assert.Equal("1", Calls.Soap("SendJobReport", "jobReport", "<JobReport><Job>"));
            // The report comes through proxy headers from a random 127.0.2.x address, which no
            // test here gives a printer, so the calling printer is unknown and the answer is 13.
            Assert.Equal("13", Calls.SoapFrom("127.0.2." + new Random().Next(2, 250), "SendJobReport", "jobReport", Report(Job(userId, id + "_unknown_printer", "COPY", "A4", "MONO", 1))));
            // Each of the following lines breaks one field of an otherwise valid job, and the
            // codes rise from 2 to 11 in the order of the job's elements.
            Assert.Equal("2", send(j => Without(j, "JobId")));
            Assert.Equal("3", send(j => Without(j, "QueueId")));
            Assert.Equal("4", send(j => With(j, "UserId", "nobody")));
            Assert.Equal("5", send(j => With(j, "PrintTime", "not a time")));
            Assert.Equal("6", send(j => With(j, "JobType", "PHOTO")));
            Assert.Equal("7", send(j => With(j, "Sets", "two")));
            Assert.Equal("8", send(j => With(j, "Status", "DONE")));
            // The Page element is kept but emptied of its PageSize child, and this answers 9.
            Assert.Equal("9", send(j => { j.Element("Page").RemoveNodes(); return j; }));
            Assert.Equal("10", send(j => With(j, "EcoPrint", "2")));
            Assert.Equal("11", send(j => With(j, "Duplex", "yes")));
            // A JobName of "short" answers 2, the same code as a missing JobId.
            Assert.Equal("2", send(j => With(j, "JobName", "short")));
            // The unchanged job answers 0, so each earlier code comes from its one change alone.
            Assert.Equal("0", send(j => j));
        }

        [Fact]
        public void JobListOfAUserHoldsTheFollowMeJobsAsXml()
        {
            SiteClient admin = Rows.Admin();
            // The flags are audit N, card audit N, follow-me Y, so only follow-me applies to this
            // user's jobs.
            UsersEntity user = Rows.Flags(Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17"), "N", "N", "Y");
            PrintersEntity printer = Rows.NewPrinter("s17_fm", isFollowMe: "Y");
            // This job is held with 3 pages and 2 copies, which come back below as Pages "3" and
            // Sets "2".
            string first = Rows.Hold(printer, user, "s17 plan.docx", 3, 2);
            // A job with an empty document name, used to check the "Blank" file name below.
            string second = Rows.Hold(printer, user, string.Empty, 1, 1);

            // The list is asked by user id with an empty printer IP. The answer is a FileList
            // document with a Money element and one JobInfo per held job.
            XDocument list = XDocument.Parse(Calls.Soap("GetJobListByUser", "userId", user.UserID.ToString(), "printerIp", string.Empty));
            Assert.Equal("FileList", list.Root.Name.LocalName);
            Assert.Equal("U", (string)list.Root.Element("Money"));
            List<XElement> jobs = list.Root.Elements("JobInfo").ToList();
            XElement job = jobs.Single(j => (string)j.Element("QueueId") == first);
            // Fields are read by element name, so their order in the XML doesn't matter. EcoPrint,
            // Duplex and Save all come back as "0" for a job held with defaults.
            Assert.Equal(new[] { user.UserID.ToString(), "s17 plan.docx", "3", "2", "0", "0", "0" },
                new[] { "UserId", "FileName", "Pages", "Sets", "EcoPrint", "Duplex", "Save" }.Select(n => (string)job.Element(n)));
            // PrintTime is the queue row's SUBMIT_TIME in the same yyyy/MM/dd HH:mm:ss form that
            // Hold used to submit it.
            Assert.Equal(PrintQueueBLL.GetPrintQueueByID(first).SUBMIT_TIME.ToString("yyyy/MM/dd HH:mm:ss"), (string)job.Element("PrintTime"));
            // A job held with an empty document name is listed with the file name "Blank".
            Assert.Equal("Blank", (string)jobs.Single(j => (string)j.Element("QueueId") == second).Element("FileName"));

            // The by-name variant is asked with the calling device's IP.
            string byName = Calls.Soap("GetJobListByUserName", "userName", user.UserName, "printerIp", Rows.Device().PrinterIP);
            Assert.Equal("FileList", XDocument.Parse(byName).Root.Name.LocalName);
            // For a name no user has, the answer is an empty string rather than an empty FileList.
            Assert.Equal(string.Empty, Calls.Soap("GetJobListByUserName", "userName", Rows.Unique("s17_nobody"), "printerIp", Rows.Loopback));
        }

        [Fact]
        public void SendJobListReleasesTheChosenJobsWithTheirSettings()
        {
            PrintersEntity device = Rows.Device();
            SiteClient admin = Rows.Admin();
            UsersEntity user = Rows.Flags(Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17"), "N", "N", "Y");
            PrintersEntity printer = Rows.NewPrinter("s17_fm", isFollowMe: "Y");
            string sent = Rows.Unique("s17_sent_");
            // Only this job carries the document name sent, which is used to find its print log
            // after release.
            string released = Rows.Hold(printer, user, sent, 3, 1);
            string byIp = Rows.Hold(printer, user, Rows.Unique("s17_sent_"), 2, 1);
            string kept = Rows.Hold(printer, user, Rows.Unique("s17_kept_"), 2, 1);

            // The panel chooses 2 sets and duplex 1 for this job.
            Assert.Equal("0", Calls.Soap("SendJobList", "jobList", JobList(released, "2", "1")));
            // The second job goes through the variant that names the printer IP explicitly, with 1
            // set and duplex 0.
            Assert.Equal("0", Calls.Soap("SendJobListByPrinterIp", "jobList", JobList(byIp, "1", "0"), "printerIp", device.PrinterIP));

            // Released jobs leave the queue, while the job that no list named stays held.
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(released));
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(byIp));
            Assert.NotNull(PrintQueueBLL.GetPrintQueueByID(kept));
            PrintLogsEntity log = PrintLogsBLL.GetPrintLogByDocumentName(sent);
            // The log is charged to the calling device, not to the follow-me printer the job was
            // held on. TotalPages is 3 pages × 2 sets = 6, and the chosen duplex 1 shows as "D".
            Assert.Equal(new object[] { user.UserName, device.PrinterID, 2m, 6m, "D" }, new object[] { log.User, log.PrinterID, log.Copies, log.TotalPages, log.Duplex });
            // A truncated list fails XML parsing and answers 1.
            Assert.Equal("1", Calls.Soap("SendJobList", "jobList", "<FileList><JobInfo>"));
        }

        [Fact]
        public void DeleteJobDeniesTheJobsAndAnswersTheRestOfTheList()
        {
            SiteClient admin = Rows.Admin();
            UsersEntity user = Rows.Flags(Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17"), "N", "N", "Y");
            PrintersEntity printer = Rows.NewPrinter("s17_fm", isFollowMe: "Y");
            string gone = Rows.Hold(printer, user, "s17 gone", 1, 1);
            string alsoGone = Rows.Hold(printer, user, "s17 also gone", 1, 1);
            string kept = Rows.Hold(printer, user, "s17 kept", 1, 1);

            // Queue ids are joined with ";", and the trailing separator must be accepted.
            XDocument list = XDocument.Parse(Calls.Soap("DeleteJob", "queueIds", gone + ";" + alsoGone + ";", "userId", user.UserID.ToString()));

            // The answer is the user's list after the deletions, holding only the job that was
            // kept.
            Assert.Equal(new[] { kept }, list.Root.Elements("JobInfo").Select(j => (string)j.Element("QueueId")));
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(gone));
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(alsoGone));
        }

        [Fact]
        public void PrintAllReleasesTheUsersFollowMeJobsAtThePrinter()
        {
            PrintersEntity device = Rows.Device();
            SiteClient admin = Rows.Admin();
            UsersEntity user = Rows.Flags(Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17"), "N", "N", "Y");
            PrintersEntity printer = Rows.NewPrinter("s17_fm", isFollowMe: "Y");
            string one = Rows.Hold(printer, user, "s17 one", 1, 1);
            string two = Rows.Hold(printer, user, "s17 two", 1, 1);

            // A user id no user has answers 1.
            Assert.Equal("1", Calls.Soap("PrintAll", "userId", "-5", "printerIp", device.PrinterIP, "projectId", string.Empty));
            // A printer IP in 127.0.3.x, which Rows.Device never uses, answers 1. The next assert
            // shows the jobs stay held after both failures.
            Assert.Equal("1", Calls.Soap("PrintAll", "userId", user.UserID.ToString(), "printerIp", "127.0.3." + new Random().Next(2, 250), "projectId", string.Empty));
            Assert.NotNull(PrintQueueBLL.GetPrintQueueByID(one));

            // With a known user and the calling device's IP, every held follow-me job of the user
            // leaves the queue.
            Assert.Equal("0", Calls.Soap("PrintAll", "userId", user.UserID.ToString(), "printerIp", device.PrinterIP, "projectId", string.Empty));
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(one));
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(two));
        }

        [Fact]
        public void PrintAllByFingerReaderReleasesTheCardJobsAtTheReadersPrinter()
        {
            SiteClient admin = Rows.Admin();
            // The flags are audit N, card audit Y, follow-me N, so this user's jobs at a card
            // printer are held for a card swipe.
            UsersEntity user = Rows.Flags(Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17"), "N", "Y", "N");
            string card = "S17F" + Rows.Unique("x").ToUpper();
            user.CardID = card;
            // The card is written directly to the user row, not bound through BindUserCard.
            UsersBLL.UpdateUser(user);
            PrintersEntity printer = Rows.CardPrinter("s17_card");
            string held = Rows.Hold(printer, user, "s17 card job", 1, 1);

            // A card no user has answers 1.
            Assert.Equal("1", Calls.Soap("PrintAllByFingerReader", "userOpId", card + "X", "readerIp", printer.CardReaderURI));
            Assert.Equal("2", Calls.Soap("PrintAllByFingerReader", "userOpId", card, "readerIp", printer.CardReaderURI + "9"));
            // The held job keeps status "C" after both failed attempts.
            Assert.Equal("C", PrintQueueBLL.GetPrintQueueByID(held).QUEUE_STATUS);

            Assert.Equal("0", Calls.Soap("PrintAllByFingerReader", "userOpId", card, "readerIp", printer.CardReaderURI));
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(held));
            // A successful swipe also records the reader address in the user's Uda01.
            Assert.Equal(printer.CardReaderURI, UsersBLL.GetUserByID(user.UserID).Uda01);
        }

        [Fact]
        public void DoNextReleasesTheJobWaitingLongestForThisPrinter()
        {
            // DoNext answers for the calling printer, so the device row must exist first.
            PrintersEntity device = Rows.Device();
            // Nothing waiting: DoNext just returns.
            Calls.Soap("DoNext");

            SiteClient admin = Rows.Admin();
            UsersEntity user = Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17");
            PrintersEntity printer = Rows.NewPrinter("s17_next");
            // Jobs the print server hands on wait in status N with the target printer's IP in Uda03
            // (no code of this program sets N, so the rows are added as the print server leaves them).
            long first = -DateTime.Now.Ticks;
            // The order value is the negated current tick count, so it is numerically lower than
            // any value stored by earlier runs. The job that should go first gets this value, and
            // the later job gets a value 1000 higher. Both rows name the calling device in Uda03.
            string next = Rows.Waiting(printer, user, "N", first.ToString(), device.PrinterIP);
            string later = Rows.Waiting(printer, user, "N", (first + 1000).ToString(), device.PrinterIP);

            // One DoNext call must release only the waiting job with the lower order value.
            Calls.Soap("DoNext");

            Assert.Null(PrintQueueBLL.GetPrintQueueByID(next));
            Assert.NotNull(PrintQueueBLL.GetPrintQueueByID(later));
        }

        [Fact]
        public void ImportUserInfoAddsTheEmployeesAndReportsTheFailed()
        {
            // Employee codes are unique per run because each code becomes a user name, as the last
            // assert shows.
            string code1 = Rows.Unique("s17_emp"), code2 = Rows.Unique("s17_emp");
            XNamespace ns = "http://www.customer.example/ESB_ESB_ESB_ImportEmpBasicInfoRouteSrv/1.0";
            // A null code leaves out the C_CODE element altogether, which makes that item fail.
            Func<int, string, string, XElement> item = (key, code, name) => new XElement(ns + "ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvInputItem",
                new XElement(ns + "PRI_KEY", key), code == null ? null : new XElement(ns + "C_CODE", code), new XElement(ns + "C_NAME", name));
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            var envelope = new XElement(soap + "Envelope", new XElement(soap + "Body",
                new XElement(ns + "ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvRequest", new XElement(ns + "ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvInputCollection",
                    item(11, code1, "Emp One"), item(12, code2, "Emp Two"), item(13, null, "No Code")))));

            // The request goes to the import service with the SOAPAction "process", in quotes,
            // rather than through Calls.Soap.
            KeyValuePair<int, string> answer = Calls.Send("Service/ImportUserInfo.asmx", "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(envelope.ToString()),
                new Dictionary<string, string> { { "SOAPAction", "\"process\"" } });

            Assert.Equal(200, answer.Key);
            XElement response = XDocument.Parse(answer.Value).Descendants(ns + "ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvResponse").Single();
            // One of the three items failed, so the overall flag is "FALSE" even though two users
            // were added.
            Assert.Equal("FALSE", (string)response.Element(ns + "SERVICE_FLAG"));
            Assert.Equal("VelmeLia receive user report: imported 3 records,2 success, 1 failed.", (string)response.Element(ns + "SERVICE_MESSAGE"));
            // ResponseCollection lists the added employees by code, in the order they were sent.
            Assert.Equal(new[] { code1, code2 }, response.Element(ns + "ResponseCollection").Elements().Select(e => (string)e.Element(ns + "C_CODE")));
            // ErrorCollection names the failed item by its PRI_KEY, 13, since that item has no
            // code.
            Assert.Equal(new[] { "13" }, response.Element(ns + "ErrorCollection").Elements().Select(e => (string)e.Element(ns + "PRI_KEY")));
            // The code becomes the user name and C_NAME becomes the full name.
            Assert.Equal("Emp Two", UsersBLL.GetUserByName(code2).UserFullName);
        }

        [Fact]
        public void CardSwipeReleasesTheCardJobsAndBringsTheFollowMeJobsToTheReader()
        {
            SiteClient admin = Rows.Admin();
            // The flags are audit N, card audit Y, follow-me Y, so the user has one job held at
            // the card printer and one held as follow-me elsewhere.
            UsersEntity user = Rows.Flags(Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17"), "N", "Y", "Y");
            string card = "S17S" + Rows.Unique("x").ToUpper();
            user.CardID = card;
            UsersBLL.UpdateUser(user);
            PrintersEntity reader = Rows.CardPrinter("s17_card");
            // This job is held at the reader's own printer, so a swipe there releases it.
            string cardJob = Rows.Hold(reader, user, "s17 card job", 1, 1);
            // This follow-me job is held on a different printer and is expected to move to the
            // reader's printer after the swipe.
            string followMe = Rows.Hold(Rows.NewPrinter("s17_fm", isFollowMe: "Y"), user, "s17 follow job", 1, 1);

            // An unknown reader changes nothing.
            Calls.Get("Service/Service1.aspx?CardID=" + card + "&CardReaderIP=" + reader.CardReaderURI + "9");
            // After a swipe at an unknown reader, the card job still has status "C".
            Assert.Equal("C", PrintQueueBLL.GetPrintQueueByID(cardJob).QUEUE_STATUS);

            // The swipe is a plain GET with the card and the reader address in the query string.
            Calls.Get("Service/Service1.aspx?CardID=" + card + "&CardReaderIP=" + reader.CardReaderURI);

            Assert.Null(PrintQueueBLL.GetPrintQueueByID(cardJob));
            PrintQueueEntity moved = PrintQueueBLL.GetPrintQueueByID(followMe);
            // The follow-me job now belongs to the reader's printer, with status "F" and that
            // printer's IP in Uda03.
            Assert.Equal(new object[] { reader.PrinterID, "F", reader.PrinterIP }, new object[] { moved.PRINTERID, moved.QUEUE_STATUS, moved.Uda03 });
        }

        [Fact]
        public void GetPdfFileStoresTheUploadAsTheContentOfItsJob()
        {
            Rows.Device();
            SiteClient admin = Rows.Admin();
            UsersEntity user = Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17");
            string document = Rows.Unique("s17_scan_document_");
            // A job report creates the print log whose document name the upload below matches by
            // file name.
            Assert.Equal("0", Calls.Soap("SendJobReport", "jobReport", Report(Job(user.UserID.ToString(), document, "PRINT", "A4", "MONO", 1))));
            string alone = Rows.Unique("s17_no_job_");
            // Uploads are kept under the IMG folder of the site's content path.
            string img = Utility.GetContentPath() + "/IMG/";

            Calls.Upload("Service/GetPdfFile.aspx", document + ".pdf", Encoding.ASCII.GetBytes("%PDF-1.4 s17"));
            Calls.Upload("Service/GetPdfFile.aspx", alone + ".pdf", Encoding.ASCII.GetBytes("%PDF-1.4 s17"));
            Calls.Upload("Service/GetPdfFile.aspx", alone + ".txt", Encoding.ASCII.GetBytes("text"));

            PrintLogsEntity log = PrintLogsBLL.GetPrintLogByDocumentName(document);
            // The stored file name is the log's FunctionGuid followed by "&.tiff", even though the
            // content is a PDF.
            Assert.Equal(log.FunctionGuid + "&.tiff", log.ImgFileName);
            Assert.Equal(32, log.FunctionGuid.Length);
            // The file goes in a subfolder named by the first two characters of FunctionGuid: for
            // "ab12…" it is IMG/ab/ab12…&.tiff. Its bytes are unchanged.
            Assert.Equal("%PDF-1.4 s17", File.ReadAllText(img + log.FunctionGuid.Substring(0, 2) + "/" + log.ImgFileName));
            // The upload whose name matched a job leaves no copy under its own name.
            Assert.False(File.Exists(img + document + ".pdf"));
            // A PDF whose name matches no job is kept under its upload name.
            Assert.True(File.Exists(img + alone + ".pdf"));
            // A non-PDF upload is not kept.
            Assert.False(File.Exists(img + alone + ".txt"));
        }

        [Fact]
        public void ValidateAsksForTheClientWhereThePrinterUserOrGroupAuditsThere()
        {
            SiteClient admin = Rows.Admin();
            GroupsEntity plain = Rows.NewGroup(admin, "s17_g");
            UsersEntity nobody = Rows.NewUser(admin, plain, "s17_u", "pw17");
            // This user's own client-audit flag is Y, the fourth argument to Flags.
            UsersEntity byUser = Rows.Flags(Rows.NewUser(admin, plain, "s17_u", "pw17"), "N", "N", "N", "Y");
            // This user's own client-audit flag stays "A", and the group's flag is Y.
            UsersEntity byGroup = Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g", isClientAudit: "Y"), "s17_u", "pw17");
            PrintersEntity printer = Rows.NewPrinter("s17_p");
            PrintersEntity clientPrinter = Rows.NewPrinter("s17_cp");
            // The printer's client-audit flag is set on the stored row and saved without going
            // through the admin pages.
            clientPrinter.IsClientAudit = "Y";
            PrintersBLL.SavePrinterOnlyInDB(clientPrinter);
            // A Type=C query names the server, the printer and the user, and answers "Y" or "N".
            Func<PrintersEntity, UsersEntity, string> ask = (p, u) =>
                Calls.Get("ClientService/Validate.aspx?Type=C&ServerName=" + Rows.Loopback + "&PrinterName=" + p.PrinterName + "&UserName=" + u.UserName);

            // The answer is "N" only when none of the printer, the user or the user's group has
            // client audit on.
            Assert.Equal("N", ask(printer, nobody));
            Assert.Equal("Y", ask(clientPrinter, nobody));
            Assert.Equal("Y", ask(printer, byUser));
            Assert.Equal("Y", ask(printer, byGroup));
            // With no PrinterName in the query, the answer is "N" even for a user whose own flag
            // is Y.
            Assert.Equal("N", Calls.Get("ClientService/Validate.aspx?Type=C&ServerName=" + Rows.Loopback + "&UserName=" + byUser.UserName));
        }

        [Fact]
        public void ValidateReleasesTheClientsJobToItsAuditOrPrintsIt()
        {
            SiteClient admin = Rows.Admin();
            UsersEntity user = Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17");
            PrintersEntity printer = Rows.NewPrinter("s17_p");
            // Both jobs are waiting with status W, one to be validated and one to be denied.
            string held = Rows.Waiting(printer, user, "W");
            string denied = Rows.Waiting(printer, user, "W");
            Func<string, string, string, string> validate = (name, password, job) => Calls.Get("ClientService/Validate.aspx?Type=V&UserName=" + name +
                "&Password=" + password + "&ServerName=" + Rows.Loopback + "&JobID=" + job + "&ProjectName=");

            // A user name no user has and a wrong password both answer "Error".
            Assert.Equal("Error", validate(Rows.Unique("s17_nobody"), "pw17", held));
            Assert.Equal("Error", validate(user.UserName, "wrong", held));
            // With the right credentials but a job id no job has, the answer is "Wait". The next
            // assert shows the real job is still at W.
            Assert.Equal("Wait", validate(user.UserName, "pw17", Rows.Unique("nojob")));
            Assert.Equal("W", PrintQueueBLL.GetPrintQueueByID(held).QUEUE_STATUS);
            Assert.Equal("OK", validate(user.UserName, "pw17", held));
            // A validated job at a printer with no audit moves from W to P.
            Assert.Equal("P", PrintQueueBLL.GetPrintQueueByID(held).QUEUE_STATUS);

            // A Type=D query needs only the server and the job id, and sets the job's status to D.
            Assert.Equal("OK", Calls.Get("ClientService/Validate.aspx?Type=D&ServerName=" + Rows.Loopback + "&JobID=" + denied));
            Assert.Equal("D", PrintQueueBLL.GetPrintQueueByID(denied).QUEUE_STATUS);
            // Denying the same job again answers an empty body, because the job is no longer
            // waiting.
            Assert.Equal(string.Empty, Calls.Get("ClientService/Validate.aspx?Type=D&ServerName=" + Rows.Loopback + "&JobID=" + denied));
        }

        [Fact]
        public void ValidateRoutesTheJobToAuditCardFollowMeOrPrintByPrinterUserAndGroup()
        {
            SiteClient admin = Rows.Admin();
            // The group turns on audit, card audit and follow-me for its members.
            GroupsEntity group = Rows.NewGroup(admin, "s17_g", "Y", "Y", "Y");
            // A user whose flags are all "A" takes the group's settings, and one whose flags are
            // all "N" refuses them.
            UsersEntity inherits = Rows.Flags(Rows.NewUser(admin, group, "s17_u", "pw17"), "A", "A", "A");
            UsersEntity refuses = Rows.Flags(Rows.NewUser(admin, group, "s17_u", "pw17"), "N", "N", "N");
            // One printer per route, in this order: audit, card audit, follow-me, and a plain
            // printer.
            var printers = new[]
            {
                Rows.NewPrinter("s17_a", isAudit: "Y"), Rows.NewPrinter("s17_c", isCardAudit: "Y"), Rows.NewPrinter("s17_f", isFollowMe: "Y"), Rows.NewPrinter("s17_p")
            };
            // Each call queues a fresh W job, validates it as the given user, and returns the
            // status the job was routed to.
            Func<PrintersEntity, UsersEntity, string> route = (printer, user) =>
            {
                string job = Rows.Waiting(printer, user, "W");
                Assert.Equal("OK", Calls.Get("ClientService/Validate.aspx?Type=V&UserName=" + user.UserName + "&Password=pw17&ServerName=" + Rows.Loopback + "&JobID=" + job));
                return PrintQueueBLL.GetPrintQueueByID(job).QUEUE_STATUS;
            };

            // For the inheriting user, the audit printer gives "A", the card printer "C", the
            // follow-me printer "M" and the plain printer "P".
            Assert.Equal(new[] { "A", "C", "M", "P" }, printers.Select(p => route(p, inherits)));
            // The user's own "N" flags route every job to "P", even on printers that have audit,
            // card or follow-me turned on.
            Assert.Equal(new[] { "P", "P", "P", "P" }, printers.Select(p => route(p, refuses)));
        }

        [Fact]
        public void PrintServerServiceAnswersAClientWithAValidKey()
        {
            // Only the key "01043" is accepted. "01044" and "x0528" both answer "Validate Error".
            Assert.Equal("OK", Ask("01043", "TestSpeed"));
            Assert.Equal("1.0", Ask("01043", "Version"));
            // An Upgrade request with a valid key answers an empty body.
            Assert.Equal(string.Empty, Ask("01043", "Upgrade"));
            Assert.Equal("Validate Error", Ask("01044", "TestSpeed"));
            Assert.Equal("Validate Error", Ask("x0528", "TestSpeed"));
            // A body that isn't JSON gets an empty answer. Send is called directly here, so the
            // status code is not asserted.
            Assert.Equal(string.Empty, Calls.Send("ClientService/PrintServerService.aspx", "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("{not json")).Value);
        }

        [Fact]
        public void ClientServiceStoresTheCustomerCode()
        {
            // The customer code is a single stored option shared by all tests, so it is saved here
            // and restored in finally, even when an assert fails.
            string original = OptionBLL.GetCustomerCode();
            string code = Rows.Unique("S17");
            try
            {
                // The msg query value is stored as the customer code.
                Calls.Get("ClientService/Service.aspx?msg=" + code);
                Assert.Equal(code, OptionBLL.GetCustomerCode());
                // An empty msg leaves the stored code unchanged.
                Calls.Get("ClientService/Service.aspx?msg=");
                Assert.Equal(code, OptionBLL.GetCustomerCode());
            }
            finally
            {
                OptionBLL.SaveCustomerCode(original);
            }
        }

        [Fact]
        public void LexmarkValidatesUsersAndCardsAndTellsTheUsersTotals()
        {
            SiteClient admin = Rows.Admin();
            UsersEntity user = Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17");
            string card = "S17L" + Rows.Unique("x").ToUpper();
            user.CardID = card;
            UsersBLL.UpdateUser(user);

            // validate answers "true" only when the user name and password match, and "false" for
            // a wrong password or a name no user has.
            Assert.Equal("true", Lexmark("validate", "userName", user.UserName, "password", "pw17"));
            Assert.Equal("false", Lexmark("validate", "userName", user.UserName, "password", "wrong"));
            Assert.Equal("false", Lexmark("validate", "userName", Rows.Unique("s17_nobody"), "password", "pw17"));
            // validateCard answers the card owner's user name, or "N" for a card no user has.
            Assert.Equal(user.UserName, Lexmark("validateCard", "cardNumber", card));
            Assert.Equal("N", Lexmark("validateCard", "cardNumber", card + "X"));
            // NewUser posted the full name as the upper-cased user name. The four totals are
            // printed with four decimals, and the labels are padded with spaces exactly as the
            // answer gives them.
            Assert.Equal("UserFullName:" + user.UserName.ToUpper() + ",CurrentQuota:0.0000,TotalPages  :0.0000,TotalCost   :0.0000,TotalJobs   :0.0000",
                Lexmark("getUserInfo", "userName", user.UserName));
            // For a name no user has, the answer decodes to an empty string.
            Assert.Equal(string.Empty, Lexmark("getUserInfo", "userName", Rows.Unique("s17_nobody")));
        }

        [Fact]
        public void LexmarkListsReleasesAndDeniesTheUsersFollowMeJobs()
        {
            Rows.Device();
            SiteClient admin = Rows.Admin();
            UsersEntity user = Rows.Flags(Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17"), "N", "N", "Y");
            PrintersEntity printer = Rows.NewPrinter("s17_fm", isFollowMe: "Y");
            string printed = Rows.Hold(printer, user, "s17 lex print.pdf", 2, 1);
            // The document name contains "^", which is the separator the job list uses.
            string denied = Rows.Hold(printer, user, "s17^lex deny", 1, 1);

            // Jobs in the listing are separated by "^", and empty entries are dropped.
            string[] listed = Lexmark("printQueue", "userName", user.UserName).Split(new[] { '^' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, listed.Length);
            // Titles are listed with spaces removed: "s17 lex print.pdf" becomes
            // "s17lexprint.pdf".
            Assert.Contains(listed, j => j.StartsWith("QUEUE_ID:" + printed + ",DOCUMENT_TITLE:s17lexprint.pdf,COLOR:M,COPIES:1,PAPER_SIZE:A4,TOTAL_PAGES:2,SUBMIT_TIME:"));
            // Both the space and the "^" are removed from "s17^lex deny", which is why the split
            // still yields exactly two jobs.
            Assert.Contains(listed, j => j.StartsWith("QUEUE_ID:" + denied + ",DOCUMENT_TITLE:s17lexdeny,"));

            // A held row without its colour count (Uda06), as other writers of the queue leave it, is logged as denied too.
            PrintQueueEntity held = PrintQueueBLL.GetPrintQueueByID(denied);
            held.Uda06 = string.Empty;
            PrintQueueBLL.UpdatePrintQueue(held);

            // JOBIDS is sent raw, not Base64, and the trailing comma must be accepted. Both
            // printDocs and denyDocs answer empty.
            Assert.Equal(string.Empty, Lexmark("printDocs", "userName", user.UserName, "JOBIDS", printed + ","));
            Assert.Equal(string.Empty, Lexmark("denyDocs", "userName", user.UserName, "JOBIDS", denied));
            // The denied job's log is found by FunctionGuid, which equals its queue id, and
            // carries status "D".
            Assert.Equal("D", PrintLogsBLL.GetPrintLogs(DateTime.Today, DateTime.Now.AddMinutes(1)).Single(l => l.FunctionGuid == denied).Status);
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(printed));
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(denied));
            // Once both jobs are gone, the queue listing is empty.
            Assert.Equal(string.Empty, Lexmark("printQueue", "userName", user.UserName));
        }

        [Fact]
        public void LexmarkInsertLogsACopyAtTheCallingPrinter()
        {
            PrintersEntity device = Rows.Device();
            SiteClient admin = Rows.Admin();
            UsersEntity user = Rows.NewUser(admin, Rows.NewGroup(admin, "s17_g"), "s17_u", "pw17");

            // The copy has 6 pages, 2 copies, duplex D and colour C. It is charged to the printer
            // at the calling address, 127.0.0.1.
            Assert.Equal("true", Lexmark("insert", "userName", user.UserName, "pages", "6", "copies", "2", "duplex", "D", "orientation", "P", "paperSize", "A4", "color", "C"));
            // For a user no one has, the insert answers empty rather than "false".
            Assert.Equal(string.Empty, Lexmark("insert", "userName", Rows.Unique("s17_nobody"), "pages", "6", "copies", "2", "duplex", "D", "orientation", "P", "paperSize", "A4", "color", "C"));

            // The log is found by the user's id, since the new user has exactly one log today.
            PrintLogsEntity log = PrintLogsBLL.GetPrintLogs(DateTime.Today, DateTime.Now.AddMinutes(1)).Single(l => l.UserID == user.UserID);
            // ColorPages comes back as 3 for the 6-page, 2-copy colour insert. LogType "C" marks a
            // copy.
            Assert.Equal(new object[] { "C", device.PrinterID, 6m, 2m, 3, "C", "D" }, new object[] { log.LogType, log.PrinterID, log.TotalPages, log.Copies, log.ColorPages, log.Color, log.Duplex });
            UsersEntity after = UsersBLL.GetUserByID(user.UserID);
            // The user's running totals go up by one job and six pages.
            Assert.Equal(new[] { 1m, 6m }, new[] { after.TotalJobs, after.TotalPages });

            // At a printer that prices by paper area, an A3 colour page costs 297 x 420 / 10000 = 12.474.
            PrintersEntity areaPriced = Rows.NewPrinter("s17_area");
            areaPriced.PrinterIP = "127.0.3." + new Random().Next(2, 250);
            areaPriced.ConfigID = ConfigsBLL.InsertConfig(new ConfigsEntity
            {
                ConfigName = Rows.Unique("s17_fee"), ConfigType = "P", IsTemplate = "N", ConfigDesc = string.Empty,
                AddBy = string.Empty, AddDttm = DateTime.Now, AddIP = string.Empty
            });
            // The fee row, with SimpMode "A" and a colour default of 1, is inserted directly
            // through the data layer for the new config.
            new CommonDal().InsertEntity(new ConfigFeeEntity { ConfigID = areaPriced.ConfigID, SimpMode = "A", AdvMode = "N", ColorDefault = 1m });
            PrintersBLL.SavePrinterOnlyInDB(areaPriced);
            // The insert arrives from the area-priced printer's address through X-Forwarded-For,
            // so it is charged by that printer's fee row.
            Assert.Equal("true", LexmarkFrom(areaPriced.PrinterIP, "insert", "userName", user.UserName, "pages", "2", "copies", "1", "duplex", "S", "orientation", "P", "paperSize", "A3", "color", "C"));
            Assert.Equal(12.474m, PrintLogsBLL.GetPrintLogs(DateTime.Today, DateTime.Now.AddMinutes(1)).Single(l => l.PrinterID == areaPriced.PrinterID).UnitCost);
        }

        /// <summary>
        /// A PrintServerService request of the desktop client: its key and request type as JSON.
        /// </summary>
        private static string Ask(string key, string requestType)
        {
            // The JSON is built by concatenation, with the key and the request type placed inside
            // one object.
            string json = "{\"VelmeLia\":{\"Validate\":\"" + key + "\",\"RequestType\":\"" + requestType + "\"}}";
            KeyValuePair<int, string> answer = Calls.Send("ClientService/PrintServerService.aspx", "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(json));
            // A non-200 status fails the test here, before the body is returned.
            Assert.Equal(200, answer.Key);
            return answer.Value;
        }

        /// <summary>
        /// A Lexmark panel request: the action and its fields, Base64 (UTF-8) but for JOBIDS; returns
        /// the decoded result.
        /// </summary>
        private static string Lexmark(string action, params string[] fields)
        {
            // With no device IP, no forwarding header is sent, so the site sees the call from
            // 127.0.0.1.
            return LexmarkFrom(null, action, fields);
        }

        /// <summary>
        /// Lexmark as sent by the device at <paramref name="deviceIp"/> (X-Forwarded-For).
        /// </summary>
        private static string LexmarkFrom(string deviceIp, string action, params string[] fields)
        {
            // The action name is sent as is. Only the following fields go through the loop below.
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("action", action) };
            // Fields come as name/value pairs. An odd count makes fields[i + 1] throw
            // IndexOutOfRangeException.
            for (int i = 0; i < fields.Length; i += 2)
            {
                // Every value but JOBIDS is Base64 of its UTF-8 bytes, so "pw17" is sent as
                // "cHcxNw==".
                string value = fields[i] == "JOBIDS" ? fields[i + 1] : Convert.ToBase64String(Encoding.UTF8.GetBytes(fields[i + 1]));
                form.Add(new KeyValuePair<string, string>(fields[i], value));
            }
            var headers = deviceIp == null ? null : new Dictionary<string, string> { { "X-Forwarded-For", deviceIp } };
            // The whole answer is Base64 decoded as UTF-8. An empty body decodes to "", which is
            // what the string.Empty asserts compare against.
            return Encoding.UTF8.GetString(Convert.FromBase64String(Calls.PostForm("LexmarkSDK/Service.aspx", form, headers)));
        }

        /// <summary>
        /// One job of a device's job report, as the device sends it.
        /// </summary>
        private static XElement Job(string userId, string jobName, string jobType, string size, string color, int pages, int sets = 1)
        {
            // JobId and QueueId are fixed at "7" and "1", and PrintTime is the current time.
            // Status COMPLETE, EcoPrint 0, Duplex 0 and ProjectId -1 make up a job the site
            // accepts with 0.
            return new XElement("Job",
                new XElement("JobId", "7"), new XElement("QueueId", "1"), new XElement("JobName", jobName), new XElement("UserId", userId),
                new XElement("PrintTime", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")), new XElement("JobType", jobType), new XElement("Sets", sets),
                new XElement("Status", "COMPLETE"),
                new XElement("Page", new XElement("PageSize", new XElement("Size", size), new XElement("Color", color), new XElement("Pages", pages))),
                new XElement("EcoPrint", "0"), new XElement("Duplex", "0"), new XElement("ProjectId", "-1"));
        }

        private static string Report(params XElement[] jobs)
        {
            // All jobs go under one JobReport root, which is serialised with XElement.ToString.
            return new XElement("JobReport", jobs).ToString();
        }

        private static XElement With(XElement job, string name, string value)
        {
            // Element(name) returns null for a missing child, so naming an absent element throws
            // NullReferenceException.
            job.Element(name).Value = value;
            return job;
        }

        private static XElement Without(XElement job, string name)
        {
            // The element is removed from the job passed in, so the change stays in the caller's
            // XElement.
            job.Element(name).Remove();
            return job;
        }

        /// <summary>
        /// The list a device panel sends back: one job with its chosen copies and duplex.
        /// </summary>
        private static string JobList(string queueId, string sets, string duplex)
        {
            // The list always states Money "U", EcoPrint "1", Save "0" and an empty ProjectId.
            // Only the queue id, sets and duplex vary.
            return new XElement("FileList", new XElement("Money", "U"),
                new XElement("JobInfo", new XElement("QueueId", queueId), new XElement("Sets", sets), new XElement("Duplex", duplex),
                    new XElement("EcoPrint", "1"), new XElement("Save", "0"), new XElement("ProjectId", string.Empty))).ToString();
        }
    }

    /// <summary>
    /// How the callers reach the site: SOAP to Service/Service.asmx, form and query-string
    /// requests to the pages.
    /// </summary>
    internal static class Calls
    {
        /// <summary>
        /// This namespace qualifies the method and parameter elements, and also starts the
        /// SOAPAction value.
        /// </summary>
        public const string ServiceNamespace = "www.vendor.example/service";

        /// <summary>
        /// Calls a Service.asmx method with its parameters (name, value, ...) and returns its
        /// Result element's text ("" for a void method); a SOAP fault throws.
        /// </summary>
        public static string Soap(string method, params string[] parameters)
        {
            // With a null device IP, no proxy headers are added.
            return SoapFrom(null, method, parameters);
        }

        /// <summary>
        /// Soap as sent through a proxy for the device at <paramref name="deviceIp"/> (the Via and
        /// X-Forwarded-For headers the code reads the caller's IP from).
        /// </summary>
        public static string SoapFrom(string deviceIp, string method, params string[] parameters)
        {
            // Parameters alternate name and value. Each becomes a child element of the method
            // element in the service namespace.
            XNamespace ns = ServiceNamespace;
            var call = new XElement(ns + method);
            for (int i = 0; i < parameters.Length; i += 2)
            {
                call.Add(new XElement(ns + parameters[i], parameters[i + 1]));
            }
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            // The envelope declares the soap prefix explicitly, so the body is serialised as
            // soap:Envelope/soap:Body.
            var envelope = new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", call)));
            var headers = new Dictionary<string, string> { { "SOAPAction", "\"" + ServiceNamespace + "/" + method + "\"" } };
            if (deviceIp != null)
            {
                // Both Via and X-Forwarded-For are sent, because the site reads the forwarded
                // address only behind these headers.
                headers.Add("Via", "1.1 proxy");
                headers.Add("X-Forwarded-For", deviceIp);
            }
            KeyValuePair<int, string> answer = Send("Service/Service.asmx", "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(envelope.ToString()), headers);
            // A SOAP fault comes back with a non-200 status, and this assert fails with the method
            // name and the body in its message.
            Assert.True(answer.Key == 200, method + " answered " + answer.Key + ": " + answer.Value);
            // The first <method>Result element in the service namespace is taken. A void method
            // has none, so the result is empty.
            XElement result = XDocument.Parse(answer.Value).Descendants(ns + method + "Result").FirstOrDefault();
            return result == null ? string.Empty : result.Value;
        }

        /// <summary>
        /// A request to a site path; returns the status and the body.
        /// </summary>
        public static KeyValuePair<int, string> Send(string path, string contentType, byte[] body, IDictionary<string, string> headers = null)
        {
            // The path is resolved against SiteClient.BaseUrl, so it must not start with "/" if
            // the base URL has a path of its own.
            var request = (HttpWebRequest)WebRequest.Create(new Uri(SiteClient.BaseUrl, path));
            // 300000 ms is a five-minute timeout, which lets slow endpoints finish.
            request.Timeout = 300000;
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> header in headers)
                {
                    request.Headers[header.Key] = header.Value;
                }
            }
            // With no body the request keeps the default GET method, and contentType is ignored.
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            HttpWebResponse response;
            try
            {
                // GetResponse throws WebException for error statuses.
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                // Error statuses such as 500 are taken as answers so callers can assert on them. A
                // failure with no response at all, such as a refused connection or a timeout,
                // still throws.
                response = (HttpWebResponse)e.Response;
            }
            // The response and its reader are both disposed once the body has been read.
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                // The body is read as UTF-8 whatever charset the response declares.
                return new KeyValuePair<int, string>((int)response.StatusCode, reader.ReadToEnd());
            }
        }

        /// <summary>
        /// GET of a site path with a query string; returns the body.
        /// </summary>
        public static string Get(string pathAndQuery)
        {
            // A null body makes this a GET, and any status but 200 fails the test.
            KeyValuePair<int, string> answer = Send(pathAndQuery, null, null);
            Assert.Equal(200, answer.Key);
            return answer.Value;
        }

        /// <summary>
        /// A multipart/form-data POST of one file, as a print server uploads it.
        /// </summary>
        public static void Upload(string path, string fileName, byte[] content)
        {
            // A random boundary keeps the marker from appearing in the file bytes.
            string boundary = "----s17" + Guid.NewGuid().ToString("N");
            var body = new MemoryStream();
            // The single part is named "file" and carries the upload's file name, which the site
            // matches against document names.
            byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + fileName +
                "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            // The closing boundary ends with "--", as multipart requires.
            byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            body.Write(head, 0, head.Length);
            body.Write(content, 0, content.Length);
            body.Write(tail, 0, tail.Length);
            // Only the status is checked. The upload's effect is asserted by the caller.
            Assert.Equal(200, Send(path, "multipart/form-data; boundary=" + boundary, body.ToArray()).Key);
        }

        /// <summary>
        /// A form POST (application/x-www-form-urlencoded) of the fields; returns the body.
        /// </summary>
        public static string PostForm(string path, IEnumerable<KeyValuePair<string, string>> fields, IDictionary<string, string> headers = null)
        {
            // Keys and values are URL-encoded, so the Base64 padding in "cHcxNw==" is sent as
            // "cHcxNw%3D%3D".
            string body = string.Join("&", fields.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value)));
            KeyValuePair<int, string> answer = Send(path, "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(body), headers);
            Assert.Equal(200, answer.Key);
            return answer.Value;
        }
    }

    /// <summary>
    /// The rows the jobs need, made as the program makes them: groups and users through the admin's
    /// Group/GroupAdd and User/UserAdd pages, print servers and printers as the server pages store
    /// them, held jobs through the job check the print-server agent calls (CommonBLL.CheckJobDetail).
    /// </summary>
    internal static class Rows
    {
        /// <summary>
        /// The address of this machine: the print-server agent stand-in and the calling device.
        /// </summary>
        public const string Loopback = "127.0.0.1";

        /// <summary>
        /// Server and Device check for a row and add it when absent under this lock, so parallel
        /// tests don't add the same row twice. C# locks are re-entrant, so Device reaching Server
        /// through NewPrinter doesn't deadlock.
        /// </summary>
        private static readonly object Lock = new object();

        /// <summary>
        /// The first eight hex characters of a new Guid are appended: "s17_g" becomes a
        /// 13-character name.
        /// </summary>
        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// The print server named 127.0.0.1 (the agent stand-in's ports 8100 and 8082), added on
        /// Server/ServerAdd.aspx and ServerAddNext.aspx if absent.
        /// </summary>
        public static ServersEntity Server()
        {
            lock (Lock)
            {
                if (ServersBLL.GetServerByServerName(Loopback) == null)
                {
                    SiteClient admin = Admin();
                    // Adding a server is a two-page wizard. btnNext posts the name, address and
                    // ports, and btnSubmit on the next page stores them.
                    SitePage next = admin.PostBack(admin.Get("Server/ServerAdd.aspx"), "btnNext", new Dictionary<string, string>
                    {
                        { "txtServerName", Loopback }, { "txtServerIP", Loopback }, { "txtServerDesc", "print-server agent" },
                        { "txtHttpPort", "8100" }, { "txtUservicePort", "8082" }, { "txtLpdPort", "8081" }
                    });
                    admin.PostBack(next, "btnSubmit");
                }
                // The server is read back from the database, whichever way it came to exist, and a
                // missing row fails the test.
                ServersEntity server = ServersBLL.GetServerByServerName(Loopback);
                Assert.NotNull(server);
                return server;
            }
        }

        /// <summary>
        /// The printer whose IP is 127.0.0.1 (the device calling from this machine), added as s17_mfp if absent.
        /// </summary>
        public static PrintersEntity Device()
        {
            lock (Lock)
            {
                PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(Loopback);
                if (printer == null)
                {
                    // NewPrinter stores the printer with an empty IP. Setting the IP and saving a
                    // second time turns it into the calling device.
                    printer = NewPrinter("s17_mfp");
                    printer.PrinterIP = Loopback;
                    PrintersBLL.SavePrinterOnlyInDB(printer);
                }
                return printer;
            }
        }

        /// <summary>
        /// A monitored printer of the 127.0.0.1 server, on the server's config (everything allowed, no charge).
        /// </summary>
        public static PrintersEntity NewPrinter(string prefix, string isAudit = "N", string isCardAudit = "N", string isFollowMe = "N")
        {
            // ConfigID 0 and the Uda values are the defaults stored for every printer made here.
            // Only the three audit flags come from the caller.
            var printer = new PrintersEntity
            {
                ServerID = Server().ServerID, PrinterName = Unique(prefix), PrinterModel = string.Empty, PrinterDesc = string.Empty,
                IsMonitored = "Y", IsDeleted = "N", ConfigID = 0, Color = "C", DPI = 150, MFPSN = string.Empty, PrinterType = string.Empty,
                PrinterIP = string.Empty, CardReaderURI = string.Empty, CardReaderType = string.Empty, CardIdParser = string.Empty,
                Uda01 = "Y", Uda02 = "N", Uda03 = "N", Uda04 = string.Empty, Uda05 = string.Empty, Uda06 = "N", PrinterGroupID = string.Empty,
                IsVirtualPrinter = "N", IsAudit = isAudit, IsCardAudit = isCardAudit, IsFollowMe = isFollowMe, IsClientAudit = "N",
                IsCardLogin = "N", IsManualAudit = "N", IsSaveImg = "Y", IsSaveRaw = "N", IsUniversalDriverUserAudit = "N", IsCopyConfigFee = "N",
                KeywordAudit = string.Empty, CtDenyKeywords = string.Empty, AddDate = DateTime.Now, UpdateDate = DateTime.Now, BeginDate = DateTime.Now
            };
            // The printer is read back by server id and name so that the returned entity carries
            // the PrinterID the database assigned.
            PrintersBLL.SavePrinterOnlyInDB(printer);
            return PrintersBLL.GetPrinterByServerIdAndName(printer.ServerID, printer.PrinterName);
        }

        /// <summary>
        /// A root group added on Group/GroupAdd.aspx, with its audit flags then set (Y, N or A = inherit).
        /// </summary>
        public static GroupsEntity NewGroup(SiteClient admin, string prefix, string isAudit = "N", string isCardAudit = "N", string isFollowMe = "N", string isClientAudit = "N")
        {
            string name = Unique(prefix);
            // The page creates the group with its defaults. The flags are set afterwards through
            // GroupsBLL.
            admin.PostBack(admin.Get("Group/GroupAdd.aspx"), "btnSubmit", new Dictionary<string, string> { { "txtGroupName", name } });
            // A group missing after the post means the page rejected it, and the test fails.
            GroupsEntity group = GroupsBLL.GetGroupByName(name);
            Assert.NotNull(group);
            group.IsAudit = isAudit;
            group.IsCardAudit = isCardAudit;
            group.IsFollowMe = isFollowMe;
            group.IsClientAudit = isClientAudit;
            // The flags are saved on the row the page created, so GroupID and name are kept.
            GroupsBLL.SaveGroup(group);
            return group;
        }

        /// <summary>
        /// A user with a password, added on User/UserAdd.aspx to the group.
        /// </summary>
        public static UsersEntity NewUser(SiteClient admin, GroupsEntity group, string prefix, string password)
        {
            string name = Unique(prefix);
            // The full name posted is the upper-cased user name, which getUserInfo echoes back in
            // the panel test.
            admin.PostBack(admin.Get("User/UserAdd.aspx"), "btnSubmit", new Dictionary<string, string>
            {
                { "txtUserName", name }, { "txtUserFullName", name.ToUpper() }, { "txtPassword", password }, { "ddlGroup", group.GroupID.ToString() }
            });
            // A user missing after the post means the page refused the form.
            UsersEntity user = UsersBLL.GetUserByName(name);
            Assert.NotNull(user);
            return user;
        }

        /// <summary>
        /// A card-release printer whose card reader (and IP) is an address of this machine of its own.
        /// </summary>
        public static PrintersEntity CardPrinter(string prefix)
        {
            // The printer is made with card audit on, so jobs held on it wait for a card swipe.
            PrintersEntity printer = NewPrinter(prefix, isCardAudit: "Y");
            var random = new Random();
            printer.PrinterIP = printer.CardReaderURI = string.Format("127.{0}.{1}.{2}", random.Next(10, 250), random.Next(1, 250), random.Next(2, 250));
            PrintersBLL.SavePrinterOnlyInDB(printer);
            return printer;
        }

        public static SiteClient Admin()
        {
            var admin = new SiteClient();
            // Logging in must land on /Home/Welcome.aspx, or the test fails before any admin page
            // is used.
            Assert.Equal("/Home/Welcome.aspx", admin.LogIn("admin", "").Path);
            return admin;
        }

        /// <summary>
        /// Sets the user's own audit flags (Y, N, or A = as the group).
        /// </summary>
        public static UsersEntity Flags(UsersEntity user, string isAudit, string isCardAudit, string isFollowMe, string isClientAudit = "A")
        {
            // The user is read again first, so the update is made on the stored row and not on a
            // copy the caller may hold from before.
            user = UsersBLL.GetUserByID(user.UserID);
            user.IsAudit = isAudit;
            user.IsCardAudit = isCardAudit;
            user.IsFollowMe = isFollowMe;
            user.IsClientAudit = isClientAudit;
            UsersBLL.UpdateUser(user);
            return user;
        }

        /// <summary>
        /// A job left in the queue by the print server in a status no intake of this program makes
        /// (W: waiting for the desktop client, which the licence keeps CheckJobDetail from making;
        /// N: handed on to a printer), through PrintQueueBLL.InsertPrintQueue; returns its queue id.
        /// </summary>
        public static string Waiting(PrintersEntity printer, UsersEntity user, string status, string order = null, string printerIp = null)
        {
            // The queue id is a new 32-character Guid. Uda03 holds the target printer IP and Uda05
            // the order value, and both stay null unless given.
            var queue = new PrintQueueEntity
            {
                QUEUE_ID = Guid.NewGuid().ToString("N"), PRINT_SERVER = Server().ServerName, JOB_ID = 7, PRINTERID = printer.PrinterID,
                PRINTER_NAME = printer.PrinterName, USERID = user.UserID, USER_NAME = user.UserName, COMPUTER = "pc-" + user.UserName,
                IP = Loopback, CLIENT_IP = Loopback, MAC = string.Empty, DOCUMENT_TITLE = "s17 " + status + " job", TOTAL_PAGES = 2, COPIES = 1,
                NOTIFY_NAME = string.Empty, PRINT_PROCESSOR = string.Empty, DATA_TYPE = "RAW", DRIVER_NAME = string.Empty, ORIENTATION = string.Empty,
                PAPER_SIZE = "A4", COLOR = "M", DUPLEX = "S", QUEUE_STATUS = status, SUBMIT_TIME = DateTime.Now, AUDIT_DTTM = DateTime.Now,
                AUDIT_BY = string.Empty, AUDIT_IP = string.Empty, AUDIT_NOTES = string.Empty, Uda03 = printerIp, Uda05 = order,
                Uda06 = "0", Uda07 = "P", Uda08 = "N", ImgFileName = string.Empty, RawFileName = string.Empty
            };
            // The row is inserted directly, which skips the intake checks Hold goes through.
            PrintQueueBLL.InsertPrintQueue(queue);
            return queue.QUEUE_ID;
        }

        /// <summary>
        /// A job the print-server agent reports for checking (CommonBLL.CheckJobDetail, the intake of
        /// held jobs); returns its queue id (the job id) after checking the job was held.
        /// </summary>
        public static string Hold(PrintersEntity printer, UsersEntity user, string document, int pages = 3, int copies = 1)
        {
            // JobID becomes the queue id of the held job, which is why Hold returns it.
            var job = new JobDetail
            {
                PrintServerName = Server().ServerName, PrinterName = printer.PrinterName, UserName = user.UserName,
                HostName = "pc-" + user.UserName, ClientIP = Loopback, HostIPAddress = Loopback, DocName = document, JobID = Guid.NewGuid().ToString("N"),
                JobIDWindows = 7, JobType = "P", DataType = "RAW", DriverType = string.Empty, Pages = pages, ColorPages = 0, Copies = copies,
                Duplex = (int)DuplexType.Simplex, PageSize = "A4", SubmitTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                TotalSize = 1000, AccountSettings = string.Empty
            };
            string serverName, resultDesc, status;
            int portUService, lpdServer, portCService;
            // The job counts as held only when CheckJobDetail returns "NA". The out values it
            // fills are not used here.
            Assert.Equal("NA", CommonBLL.CheckJobDetail(job, out serverName, out portUService, out lpdServer, out portCService, out resultDesc, out status));
            return job.JobID;
        }
    }
}
