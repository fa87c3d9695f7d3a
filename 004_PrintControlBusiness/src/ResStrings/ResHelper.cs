/*
 * Maps message keys to fixed English texts in one static table shared by every ResHelper instance.
 * The constructor takes a language but ignores it, so GetString answers the same whatever language
 * was given. Callers fetch a text by key and fill its numbered placeholders themselves. An unknown
 * or null key yields null rather than an exception, so a caller must check for null before
 * formatting or showing the text.
 */
using System.Collections.Generic;

namespace PrintControl.ResStrings
{
    /// <summary>
    /// Texts of the messages sent to the desktop client and of the notification mails, looked up
    /// by key. The texts are held in English only, so every language gets them.
    /// </summary>
    public class ResHelper
    {
        /// <summary>
        /// Built once, when the class is first used. Keys compare ordinally, so case matters:
        /// "clientmsg_printerror" finds nothing. Adding a key twice makes the initializer's Add
        /// throw, and the type then fails to initialize for every caller. Texts with {0} .. {n} are
        /// composite format strings, and string.Format throws FormatException when given too few
        /// arguments; for example, ClientMsg_Message3 needs the balance, the job cost and the
        /// queued cost, in that order. In ClientMsg_Message18 and ClientMsg_Message20, {1} is the
        /// document and {0} is the person it belongs to, even though the document comes first in
        /// the sentence.
        /// </summary>
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "ClientMsg_PrintError", "Print error" },
            { "ClientMsg_Message1", "The printer or print server of this job is not registered. The job was deleted." },
            { "ClientMsg_Message2", "Your balance {0} is less than the cost of this job, {1}. The job was deleted." },
            { "ClientMsg_Message3", "Your balance {0} is less than the cost of this job, {1}, plus your jobs waiting in the queue, {2}. The job was deleted." },
            { "ClientMsg_Message4", "You may not print in color on printer {0}. The job was deleted." },
            { "ClientMsg_Message5", "You may not print in mono on printer {0}. The job was deleted." },
            { "ClientMsg_Message6", "You may not print on printer {0}. The job was deleted." },
            { "ClientMsg_Message7", "Printing is not allowed at this time. The job was deleted." },
            { "ClientMsg_Message8", "The job has more pages than allowed. The job was deleted." },
            { "ClientMsg_Message9", "The document name contains a denied keyword. The job was deleted." },
            { "ClientMsg_Message10", "The job costs more than allowed. The job was deleted." },
            { "ClientMsg_Message11", "This file type may not be printed. The job was deleted." },
            { "ClientMsg_Message12", "The job is larger than allowed. The job was deleted." },
            { "ClientMsg_Message13", "Your job waits for an administrator's audit." },
            { "ClientMsg_Message14", "{0} sent the document {1}, which waits for your audit." },
            { "ClientMsg_Message15", "Your job is held. Release it at a printer within {0}." },
            { "ClientMsg_Message17", "Your document {0} was allowed by {1}." },
            { "ClientMsg_Message18", "The document {1} of {0} was allowed by {2}." },
            { "ClientMsg_Message19", "Your document {0} was refused by {1}: {2}" },
            { "ClientMsg_Message20", "The document {1} of {0} was refused by {2}: {3}" },
            { "ClientMsg_Message21", "The document contains a denied keyword. The job was deleted." },
            { "ClientMsg_Message22", "No user name and password were given with the job." },
            { "ClientMsg_Message23", "The user name or password is wrong." },
            { "ClientMsg_Message24", "This user may not print through the universal driver." },
            { "AuditFailed", "Audit failed" },
            { "PrinterName", "Printer" },
            { "PrinterServer", "Print server" },
            { "Computer", "Computer" },
            { "User", "User" },
            { "UserFullName", "Full name" },
            { "Document", "Document" },
            { "Copies", "Copies" },
            { "SubmitTime", "Submit time" },
            { "PaperSize", "Paper size" },
            { "Color", "Color" },
            { "Duplex", "Duplex" },
            { "TotalPages", "Total pages" },
            { "PagesPrinted", "Pages printed" },
            { "UnitCost", "Unit cost" },
            { "TotalCost", "Total cost" },
            { "ResultDesc", "Result" },
            { "Balance", "Balance" },
            { "StartPrint", "Printing started" },
            { "PrintSuccess", "Printed" },
            { "PrintFail", "Print failed" },
            { "NeedManualAudit", "Waits for audit" },
            { "ManualAuditResult", "Audit result" },
            { "ManualAuditBy", "Audited by" },
            { "ManualAuditNote", "Audit note" },
            { "ClickThisHyperlinkUrl", "Open the audit page" },
            { "AuditResultAllowed", "Allowed" },
            { "AuditResultRefused", "Refused" },
            { "ResultDesc_SUCCESS", "Success" },
            { "ResultDesc_InsufficientQuota", "Insufficient balance" },
            { "ResultDesc_OutOfFunction", "Function not allowed" },
            { "ResultDesc_UserInExceptList", "User not allowed on this printer" },
            { "ResultDesc_PrinterInExceptList", "Printer not allowed for this user" },
            { "ResultDesc_OutOfTime", "Outside the allowed time" },
            { "ResultDesc_OutOfMaxPages", "Too many pages" },
            { "ResultDesc_OutOfMaxCost", "Cost too high" },
            { "ResultDesc_OutOfMaxSize", "File too large" },
            { "ResultDesc_OutOfFileTypes", "File type not allowed" },
            { "ResultDesc_DenyKeywords", "Denied keyword in the document name" },
            { "ResultDesc_FindFilterKeyWord", "Denied keyword in the document" }
        };

        /// <summary>
        /// language is "ENG" or a user's ClientLanguage; it may be null or empty (every language gets the same texts).
        /// </summary>
        public ResHelper(string language)
        {
        }

        /// <summary>
        /// The text of key, or null when there is none.
        /// </summary>
        public string GetString(string key)
        {
            string text;
            // The null check comes first because Dictionary.TryGetValue throws
            // ArgumentNullException on a null key. With it, GetString(null) and
            // GetString("Missing") both return null, while GetString("Copies") returns "Copies".
            return key != null && Texts.TryGetValue(key, out text) ? text : null;
        }
    }
}
