using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace PrintControl.Web.Common
{
    /// <summary>
    /// Print-content helpers for XPS and PDF files, and the hand-over of banner and watermark
    /// images to the local print service (uservice).
    /// </summary>
    public class XPSHelper
    {
        protected static log4net.ILog log = log4net.LogManager.GetLogger("AvalonLog");

        #region SendImgFileToUservice
        /// <summary>
        /// Sends an image file to the print service listening on ip:port (the LPD server port),
        /// as a job of the LPD protocol (RFC 1179): the queue is the image's folder
        /// (XpsBanner or Watermark), the data file carries the bytes and the control file
        /// names the file (N line). Throws when the service refuses a step or can't be reached.
        /// </summary>
        public static void SendImgFileToUservice(string ip, string port, string imgFullPath, string fileName)
        {
            byte[] data = File.ReadAllBytes(imgFullPath);
            string queue = Path.GetFileName(Path.GetDirectoryName(imgFullPath));
            string host = Dns.GetHostName();
            string dataFileName = "dfA001" + host;
            string control = string.Format("H{0}\nPweb\nN{1}\nl{2}\n", host, fileName, dataFileName);
            byte[] controlBytes = Encoding.UTF8.GetBytes(control);

            using (TcpClient client = new TcpClient(ip, int.Parse(port)))
            using (NetworkStream stream = client.GetStream())
            {
                stream.ReadTimeout = stream.WriteTimeout = 30000;
                SendLpdCommand(stream, "\x02" + queue + "\n");
                SendLpdCommand(stream, string.Format("\x03{0} {1}\n", data.Length, dataFileName));
                SendLpdFile(stream, data);
                SendLpdCommand(stream, string.Format("\x02{0} cfA001{1}\n", controlBytes.Length, host));
                SendLpdFile(stream, controlBytes);
            }
            log.Info(string.Format("Image {0} sent to {1}:{2} queue {3}", fileName, ip, port, queue));
        }

        /// <summary>
        /// Writes one LPD command line and waits for the one-byte acknowledgement (0 = accepted).
        /// </summary>
        private static void SendLpdCommand(NetworkStream stream, string command)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(command);
            stream.Write(bytes, 0, bytes.Length);
            ReadLpdAck(stream);
        }

        /// <summary>
        /// Writes a file's bytes followed by the terminating zero byte, then waits for the
        /// acknowledgement.
        /// </summary>
        private static void SendLpdFile(NetworkStream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
            stream.WriteByte(0);
            ReadLpdAck(stream);
        }

        private static void ReadLpdAck(NetworkStream stream)
        {
            int ack = stream.ReadByte();
            if (ack != 0)
            {
                throw new IOException(string.Format("The print service refused the image (LPD answer {0}).", ack));
            }
        }
        #endregion

        #region Content conversion
        /// <summary>
        /// Renders each page of a PDF file as a JPG beside it. Page rendering needs a PDF
        /// renderer that this host does not have, so it throws; FileConvert catches it and
        /// reports no pages.
        /// </summary>
        public static void ConvertPdfToJpg(string pdfPath)
        {
            throw new NotSupportedException("No PDF page renderer on this host: " + pdfPath);
        }

        /// <summary>
        /// Renders each page of an XPS file as a JPG beside it (strColor picks colour or gray).
        /// Rendering XPS pages needs WPF, which Mono lacks, so it throws; FileConvert catches it
        /// and reports no pages.
        /// </summary>
        public static void ConvertXpsToJpg(string xpsPath, string strColor)
        {
            throw new NotSupportedException("No XPS page renderer on this host: " + xpsPath);
        }

        /// <summary>
        /// Writes a copy of the XPS file to newPath with the keyword's marking laid under the
        /// page content. Drawing on XPS pages needs WPF, which Mono lacks, so it throws;
        /// ShowContent catches it and shows no content.
        /// </summary>
        public bool AddBackGroundStart(string xpsPath, string newPath, string keyword)
        {
            throw new NotSupportedException("No XPS page renderer on this host: " + xpsPath);
        }
        #endregion
    }
}
