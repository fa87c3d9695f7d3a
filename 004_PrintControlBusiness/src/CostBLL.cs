/*
 * Prices print and scan jobs for a printer. Unit rates come from the printer's fee configuration,
 * or from its server's configuration when the printer has none. CostManager turns the job type,
 * duplex setting, copies, page counts and those rates into a BaseCost. The BaseCost reports the
 * mono, color, paper and total costs. GetTotalMonoColorPaperCost splits a print job by paper size,
 * prices each size separately and sums the results. The scan variant prices a single size. Both
 * add their components onto ref values the caller supplies.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;

using PrintControl.Entity;
using PrintControl.Dal;
using PrintControl.BO;
using PrintControl.KonicaMinolta;
using System.Data.Common;
using System.DirectoryServices;
using System.Net.Sockets;

namespace PrintControl.Business
{
    public class CostBLL
    {
        /// <summary>
        /// Looks up the configuration by the printer's ConfigID first and falls back to the
        /// server's ConfigID only if that returns null. In the fallback case serversEntity must be
        /// non-null. ConfigsBLL.GetUnitCost then fills every rate for the given paper size.
        /// </summary>
        public static void GetUnitCost(PrintersEntity printersEntity, ServersEntity serversEntity, string paperSize,
        out decimal colorUnitCost, out decimal monoUnitCost, out decimal paperUnitCost,
        out decimal scanUnitCost, out decimal faxRUnitCost, out decimal faxSUnitCost,
        out decimal printGrayUnitCost, out decimal printColorUnitCost, out decimal copyGrayUnitCost, out decimal copyColorUnitCost,
        out decimal scanGrayUnitCost, out decimal scanColorUnitCost, out decimal duplexDown, out bool isPercent)
        {
            ConfigFeeEntity configEntity = ConfigsBLL.GetConfigFeeByConfigID
                    (printersEntity.ConfigID) ?? ConfigsBLL.GetConfigFeeByConfigID(serversEntity.ConfigID);
            ConfigsBLL.GetUnitCost(configEntity, paperSize, out colorUnitCost, out monoUnitCost, out paperUnitCost, out scanUnitCost, out faxRUnitCost, 
            out faxSUnitCost, out printGrayUnitCost, out printColorUnitCost, out copyGrayUnitCost, out copyColorUnitCost, out scanGrayUnitCost, out scanColorUnitCost, out duplexDown, out isPercent);
        }

        /// <summary>
        /// Fetches the unit rates and builds the same cost object as GetTotalCost, but returns its
        /// three components instead of the total.
        /// </summary>
        public static void GetMonoColorPaperCost(PrintersEntity printer, ServersEntity server, string paperSize, decimal colorPages,
            decimal monoPages, decimal copies, string duplex, out decimal monoCost, out decimal colorCost, out decimal paperCost,
            string jobType, int nInOne = 1)
        {
            decimal colorUnitCost, monoUnitCost, paperUnitCost, scanUnitCost, faxRUnitCost, faxSUnitCost, printGrayUnitCost, printColorUnitCost;
            decimal copyGrayUnitCost, copyColorUnitCost, scanGrayUnitCost, scanColorUnitCost, duplexDown;

            bool isPercent;
            GetUnitCost(printer, server, paperSize, out colorUnitCost, out monoUnitCost, out paperUnitCost, out scanUnitCost, out faxRUnitCost, out faxSUnitCost, out printGrayUnitCost, out printColorUnitCost,
                    out copyGrayUnitCost, out copyColorUnitCost, out scanGrayUnitCost, out scanColorUnitCost, out duplexDown, out isPercent);

            // Print, copy, scan and fax rates are all passed, so the cost object can charge
            // according to jobType.
            BaseCost cost = CostManager.CreateCost(jobType, duplex, copies, duplexDown, colorPages, monoPages, 
                    printColorUnitCost, printGrayUnitCost, copyColorUnitCost, copyGrayUnitCost, scanColorUnitCost, scanGrayUnitCost, faxRUnitCost, faxSUnitCost, paperUnitCost, isPercent);

            monoCost = cost.GetMonoCost();
            colorCost = cost.GetColorCost();
            paperCost = cost.GetPaperCost();
        }

        /// <summary>
        /// Follows the same path as GetMonoColorPaperCost but returns only the combined total, and
        /// it treats the job as a print ("P") unless told otherwise.
        /// </summary>
        public static decimal GetTotalCost(PrintersEntity printer, ServersEntity server, string paperSize, decimal colorPages,
            decimal monoPages, decimal copies, string duplex, string jobType = "P", int nInOne = 1)
        {
            decimal colorUnitCost, monoUnitCost, paperUnitCost, scanUnitCost, faxRUnitCost, faxSUnitCost, printGrayUnitCost, printColorUnitCost;
            decimal copyGrayUnitCost, copyColorUnitCost, scanGrayUnitCost, scanColorUnitCost, duplexDown;

            bool isPercent;
            GetUnitCost(printer, server, paperSize, out colorUnitCost, out monoUnitCost, out paperUnitCost, out scanUnitCost, out faxRUnitCost, out faxSUnitCost, out printGrayUnitCost, out printColorUnitCost,
                    out copyGrayUnitCost, out copyColorUnitCost, out scanGrayUnitCost, out scanColorUnitCost, out duplexDown, out isPercent);

            BaseCost cost = CostManager.CreateCost(jobType, duplex, copies, duplexDown, colorPages, monoPages, 
                    printColorUnitCost, printGrayUnitCost, copyColorUnitCost, copyGrayUnitCost, scanColorUnitCost, scanGrayUnitCost, faxRUnitCost, faxSUnitCost, paperUnitCost, isPercent);

            return cost.GetTotalCost();
        }

        /// <summary>
        /// An unknown printer IP returns 0 and leaves the caller's ref values unchanged.
        /// </summary>
        public static decimal GetTotalMonoColorPaperCost(string printerIP, PrintInfo printInfo, ref decimal monoCost, ref decimal colorCost,
            ref decimal paperCost, string jobType = "P")
        {
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(printerIP);
            if (printer == null)
            {
                return 0;
            }
            ServersEntity server = ServersBLL.GetServerByServerID(printer.ServerID);
            
            decimal totalCost = 0;

            // get paper size
            List<string> papersSizeList = printInfo.PaperInfo.Select(q => q.PaperSize).Distinct().ToList();
            // Each distinct size is priced on its own because unit rates depend on paper size. For
            // example, entries A4/C/2, A4/M/3 and A3/M/1 give two passes: A4 with 2 color and 3
            // mono pages, then A3 with 0 color and 1 mono page.
            foreach (string papersize in papersSizeList)
            {
                // color
                decimal colorPages = 0;
                decimal monoPages = 0;
                // Entries whose Color is neither "C" nor "M" fall into neither count and are not
                // charged.
                colorPages = printInfo.PaperInfo.Where(item => item.Color == "C" && item.PaperSize == papersize).Select(item => item.PagesCount).Sum();
                monoPages = printInfo.PaperInfo.Where(item => item.Color == "M" && item.PaperSize == papersize).Select(item => item.PagesCount).Sum();

                // The total and the component breakdown come from separate calls with identical
                // inputs, so each component sum stays consistent with the total.
                totalCost += GetTotalCost(printer, server, papersize, colorPages, monoPages, printInfo.Copies, printInfo.Duplex, jobType, 1);

                decimal monoCostPerPaper = 0, colorCostPerPaper = 0, paperCostPerPaper = 0;
                CostBLL.GetMonoColorPaperCost(printer, server, papersize, colorPages, monoPages, printInfo.Copies, 
                    printInfo.Duplex, out monoCostPerPaper, out colorCostPerPaper, out paperCostPerPaper, jobType, 1);
                // These add to the caller's running values rather than overwrite them, so the
                // caller must start them at zero to get only this job's costs.
                monoCost += monoCostPerPaper;
                colorCost += colorCostPerPaper;
                paperCost += paperCostPerPaper;

            }

            return totalCost;
        }

        /// <summary>
        /// Prices a single paper size as a scan job; the int page counts and copies widen to
        /// decimal for the cost calls.
        /// </summary>
        public static decimal GetTotalScanMonoColorPaperCost(string printerIP, string paperSize, int copies, string duplex,
            int colorPages, int monoPages, ref decimal monoCost, ref decimal colorCost, ref decimal paperCost, string jobType = "S")
        {
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(printerIP);
            if (printer == null)
            {
                return 0;
            }
            ServersEntity server = ServersBLL.GetServerByServerID(printer.ServerID);

            decimal totalCost = 0;

            // Both this call and the one below pass "S" explicitly as the job type.
            totalCost += GetTotalCost(printer, server, paperSize, colorPages, monoPages, copies, duplex, "S", 1);

            decimal monoCostPerScan = 0, colorCostPerScan = 0, paperCostPerScan = 0;
            CostBLL.GetMonoColorPaperCost(printer, server, paperSize, colorPages, monoPages, copies, duplex, out monoCostPerScan, out colorCostPerScan, out paperCostPerScan, "S", 1);
            // As with print jobs, the components accumulate into the caller's ref values.
            monoCost += monoCostPerScan;
            colorCost += colorCostPerScan;
            paperCost += paperCostPerScan;

            return totalCost;
        }
    }
}
