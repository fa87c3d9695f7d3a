/*
 * Downloads a print job's file through HttpSvcBLL.DownloadFile and writes the bytes to a local
 * path. It returns true only if the download succeeds and returns data, and the write completes.
 * The three subclasses override TransferFile only to call the base version, so they all behave the
 * same; fileType, dpi and color are passed through to the download.
 */
using System;
using PrintControl.Dal;
using PrintControl.Entity;
using log4net;

namespace PrintControl.Business
{
    public abstract class ATransfer
    {
        /// <summary>
        /// Callers can hold an ATransfer and pick a subclass, with the bool reporting whether the
        /// file reached path.
        /// </summary>
        public abstract bool TransferFile(string id,string serverName, string httpPort, string path, string fileType,int dpi,string color);
    }
    public class Transfer : ATransfer
    {
        private static readonly ILog log = LogManager.GetLogger("WebLog");

        #region Transfer
        public override bool TransferFile(string id,string serverName,string httpPort,string path,string fileType,int dpi,string color)
        {
            log.Info("Into TransferFile Func");
            // Gives result a non-null value before the call, although the out parameter assigns it
            // anyway.
            byte[] result = new byte[] { };
            if (HttpSvcBLL.DownloadFile(id,serverName, httpPort, fileType, dpi, out result, color))
            {
                log.Info("DownloadFile OK");
                // A successful download with zero bytes still counts as a failure, so no empty
                // file is written.
                if (result.Length == 0)
                {
                    log.Info("DownloadFile Length is 0");
                    return false;
                }
                else
                {
                    try
                    {
                        // FileMode.Create replaces any existing file at path.
                        System.IO.FileStream newFile = new System.IO.FileStream(path, System.IO.FileMode.Create);
                        System.IO.BinaryWriter writer = new System.IO.BinaryWriter(newFile);
                        writer.Write(result);
                        writer.Close();
                        newFile.Close();
                        log.Info("Write File OK");
                        return true;
                    }
                    catch (Exception)
                    {
                        log.Info("Write File Exception ex");
                        return false;
                    }
                }
            }
            else
            {
                log.Info("DownloadFile Fail");
                return false;
            }
        }
        #endregion
    }
    /// <summary>
    /// Adds no behavior; the call goes straight to Transfer.TransferFile.
    /// </summary>
    public class TransferXPS : Transfer
    {
        public override bool TransferFile(string id,string serverName, string httpPort, string path, string fileType, int dpi,string color)
        {
            return base.TransferFile(id,serverName, httpPort, path, fileType, dpi, color);
        }
    }
    public class TransferPDF : Transfer
    {
        public override bool TransferFile(string id,string serverName, string httpPort, string path, string fileType, int dpi,string color)
        {
            return base.TransferFile(id,serverName, httpPort, path, fileType, dpi, color);
        }
    }
    public class TransferPCLPS : Transfer
    {
        public override bool TransferFile(string id,string serverName, string httpPort, string path, string fileType, int dpi,string color)
        {
            return base.TransferFile(id,serverName, httpPort, path, fileType, dpi, color);
        }
    }
}
