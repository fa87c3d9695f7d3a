using System;
using PrintControl.Common;
using PrintControl.Dal;
using PrintControl.Entity;

namespace PrintControl.Business
{
    /// <summary>
    /// 成本费基类
    /// </summary>
    public abstract class BaseCost
    {
        /// <summary>
        /// 成本降低单位
        /// </summary>
        public CostDownUnit CostDown;
        /// <summary>
        /// 获得黑白成本
        /// </summary>
        /// <returns></returns>
        public abstract decimal GetMonoCost();
        /// <summary>
        /// 获得彩色成本
        /// </summary>
        /// <returns></returns>
        public abstract decimal GetColorCost();
        /// <summary>
        /// 获得纸张成本
        /// </summary>
        /// <returns></returns>
        public abstract decimal GetPaperCost();
        /// <summary>
        /// 获得总成本
        /// </summary>
        /// <returns></returns>
        public abstract decimal GetTotalCost();

    }

    /// <summary>
    /// 打印成本
    /// </summary>
    public class PrintCost : BaseCost
    {
        /// <summary>
        /// 彩色页数
        /// </summary>
        private decimal ColorPages;
        /// <summary>
        /// 黑白页数
        /// </summary>
        private decimal MonoPages;
        /// <summary>
        /// 印刷彩色单位成本
        /// </summary>
        private decimal PrintColorUnitCost;
        /// <summary>
        /// 印刷灰度级单位成本
        /// </summary>
        private decimal PrintGrayUnitCost;
        /// <summary>
        /// 纸张单位成本
        /// </summary>
        private decimal PaperUnitCost;
        /// <summary>
        /// 份数
        /// </summary>
        private decimal Copies;
        /// <summary>
        /// 是否双面印
        /// </summary>
        private string Duplex;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="colorPages"></param>
        /// <param name="monoPages"></param>
        /// <param name="printColorUnitCost"></param>
        /// <param name="printGrayUnitCost"></param>
        /// <param name="paperUnitCost"></param>
        /// <param name="copies"></param>
        /// <param name="duplex"></param>
        public PrintCost(decimal colorPages, decimal monoPages, decimal printColorUnitCost, decimal printGrayUnitCost, decimal paperUnitCost, decimal copies, string duplex)
        {
            this.ColorPages = colorPages;
            this.MonoPages = monoPages;
            this.PrintColorUnitCost = printColorUnitCost;
            this.PrintGrayUnitCost = printGrayUnitCost;
            this.PaperUnitCost = paperUnitCost;
            this.Copies = copies;
            this.Duplex = duplex;
        }

        /// <summary>
        /// 获得黑白成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetMonoCost()
        {
            // CostDown must be assigned before any Get method is called, because no constructor
            // sets it. Each charge is reduced on its own before summing, so GetTotalCost equals
            // the sum of the three reduced parts.
            return this.CostDown.GetCost(this.MonoPages * this.PrintGrayUnitCost);
        }
        /// <summary>
        /// 获得彩色成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetColorCost()
        {
            return this.CostDown.GetCost(this.ColorPages * this.PrintColorUnitCost);
        }
        /// <summary>
        /// 获得纸张成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetPaperCost()
        {
            if (this.Duplex == "D")
            {
                // Duplex "D" prints two pages per sheet, so sheets are total pages rounded up to
                // the next whole number. For example, 3 mono plus 4 colour pages give (7 + 1) / 2
                // = 4 sheets, and 6 pages give Truncate(3.5) = 3 sheets. Only the exact string "D"
                // counts, compared case-sensitively, and a null duplex falls through to simplex.
                return this.CostDown.GetCost(Math.Truncate((this.MonoPages + this.ColorPages + 1) / 2) * this.PaperUnitCost);
            }
            // Simplex and any duplex value other than "D" charge one sheet per page. Copies is not
            // multiplied in here or in the ink charges, so callers must pass page counts that
            // already include every copy.
            return this.CostDown.GetCost((this.MonoPages + this.ColorPages) * this.PaperUnitCost);
        }
        /// <summary>
        /// 获得总成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetTotalCost()
        {
            // The total is the sum of the three separately reduced charges, so each reduction is
            // applied once per part and never to the combined sum.
            return this.GetMonoCost() + this.GetColorCost() + this.GetPaperCost();
        }
    }

    /// <summary>
    /// 复印成本
    /// </summary>
    public class CopyCost : BaseCost
    {
        /// <summary>
        /// 彩色页数
        /// </summary>
        private decimal ColorPages;
        /// <summary>
        /// 黑白页数
        /// </summary>
        private decimal MonoPages;
        /// <summary>
        /// 复印彩色单位成本
        /// </summary>
        private decimal CopyColorUnitCost;
        /// <summary>
        /// 复印灰度级单位成本
        /// </summary>
        private decimal CopyGrayUnitCost;
        /// <summary>
        /// 纸张单位成本
        /// </summary>
        private decimal PaperUnitCost;
        /// <summary>
        /// 分数
        /// </summary>
        private decimal Copies;
        /// <summary>
        /// 是否双面印
        /// </summary>
       public string Duplex;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="colorPages"></param>
        /// <param name="monoPages"></param>
        /// <param name="copyColorUnitCost"></param>
        /// <param name="copyGrayUnitCost"></param>
        /// <param name="paperUnitCost"></param>
        /// <param name="copies"></param>
        /// <param name="duplex"></param>
        public CopyCost(decimal colorPages, decimal monoPages, decimal copyColorUnitCost, decimal copyGrayUnitCost, decimal paperUnitCost, decimal copies,string duplex)
        {
            this.ColorPages = colorPages;
            this.MonoPages = monoPages;
            this.CopyColorUnitCost = copyColorUnitCost;
            this.CopyGrayUnitCost = copyGrayUnitCost;
            this.PaperUnitCost = paperUnitCost;
            this.Copies = copies;
            this.Duplex = duplex;
        }

        /// <summary>
        /// 获得黑白成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetMonoCost()
        {
            return this.CostDown.GetCost(this.MonoPages * this.CopyGrayUnitCost);
        }
        /// <summary>
        /// 获得彩色成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetColorCost()
        {
            return this.CostDown.GetCost(this.ColorPages * this.CopyColorUnitCost);
        }
        /// <summary>
        /// 获得纸张成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetPaperCost()
        {
            if (this.Duplex == "D")
            {
                // This uses the same sheet rule as printing: with duplex "D", 5 pages give
                // Truncate(6 / 2) = 3 sheets, and 4 pages give Truncate(5 / 2) = 2 sheets.
                return this.CostDown.GetCost(Math.Truncate((this.MonoPages + this.ColorPages + 1) / 2) * this.PaperUnitCost);
            }
            // Every value other than "D" is billed one sheet per page. Duplex is a public field
            // here, so it can be changed after construction and affects later calls.
            return this.CostDown.GetCost((this.MonoPages + this.ColorPages) * this.PaperUnitCost);
        }
        /// <summary>
        /// 获得总成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetTotalCost()
        {
            return this.GetMonoCost() + this.GetColorCost() + this.GetPaperCost();
        }
    }

    /// <summary>
    /// 扫描成本
    /// </summary>
    public class ScanCost : BaseCost
    {
        /// <summary>
        /// 彩色页数
        /// </summary>
        private decimal ColorPages;
        /// <summary>
        /// 黑白页数
        /// </summary>
        private decimal MonoPages;
        /// <summary>
        /// 扫描彩色单位成本
        /// </summary>
        private decimal ScanColorUnitCost;
        /// <summary>
        /// 扫描灰度级单位成本
        /// </summary>
        private decimal ScanGrayUnitCost;
        /// <summary>
        /// 分数
        /// </summary>
        private decimal Copies;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="colorPages"></param>
        /// <param name="monoPages"></param>
        /// <param name="scanColorUnitCost"></param>
        /// <param name="scanGrayUnitCost"></param>
        /// <param name="copies"></param>
        public ScanCost(decimal colorPages, decimal monoPages, decimal scanColorUnitCost, decimal scanGrayUnitCost, decimal copies)
        {
            this.ColorPages = colorPages;
            this.MonoPages = monoPages;
            this.ScanColorUnitCost = scanColorUnitCost;
            this.ScanGrayUnitCost = scanGrayUnitCost;
            this.Copies = copies;
        }

        /// <summary>
        /// 获得黑白成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetMonoCost()
        {
            return this.CostDown.GetCost(this.MonoPages * this.ScanGrayUnitCost);
        }
        /// <summary>
        /// 获得彩色成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetColorCost()
        {
            return this.CostDown.GetCost(this.ColorPages * this.ScanColorUnitCost);
        }
        /// <summary>
        /// 获得纸张成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetPaperCost()
        {
            // Scanning consumes no paper, so this returns zero without calling CostDown.
            return 0;
        }
        /// <summary>
        /// 获得总成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetTotalCost()
        {
            // The total leaves out GetPaperCost because that charge is always zero for scanning.
            return this.GetMonoCost() + this.GetColorCost();
        }
    }

    /// <summary>
    /// 传真成本
    /// </summary>
    public class FaxCost : BaseCost
    {
        /// <summary>
        /// 彩色页数
        /// </summary>
        private decimal ColorPages;
        /// <summary>
        /// 黑白页数
        /// </summary>
        private decimal MonoPages;
        /// <summary>
        /// 传真单位成本
        /// </summary>
        private decimal FaxUnitCost;
        /// <summary>
        /// 分数
        /// </summary>
        private decimal Copies;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FaxCost()
        { }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="colorPages"></param>
        /// <param name="monoPages"></param>
        /// <param name="faxUnitCost"></param>
        /// <param name="copies"></param>
        public FaxCost(decimal colorPages, decimal monoPages, decimal faxUnitCost, decimal copies)
        {
            // The parameterless constructor leaves every count and cost at zero, so all charges
            // come out zero for an instance built that way.
            this.ColorPages = colorPages;
            this.MonoPages = monoPages;
            this.FaxUnitCost = faxUnitCost;
            this.Copies = copies;
        }

        /// <summary>
        /// 获得黑白成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetMonoCost()
        {
            return this.CostDown.GetCost(this.MonoPages * this.FaxUnitCost);
        }
        /// <summary>
        /// 获得彩色成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetColorCost()
        {
            // Colour and mono fax pages share one unit cost, so only the page counts differ
            // between the two charges.
            return this.CostDown.GetCost(this.ColorPages * this.FaxUnitCost);
        }
        /// <summary>
        /// 获得纸张成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetPaperCost()
        {
            // Sending or relaying a fax uses no local paper, so this returns zero.
            return 0;
        }
        /// <summary>
        /// 获得总成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetTotalCost()
        {
            return this.GetMonoCost() + this.GetColorCost();
        }
    }

    /// <summary>
    /// 传真接收成本
    /// </summary>
    public class FaxReciveCost : FaxCost
    {
        /// <summary>
        /// 彩色页数
        /// </summary>
        private decimal ColorPages;
        /// <summary>
        /// 黑白页数
        /// </summary>
        private decimal MonoPages;
     /// <summary>
     /// 传真接收单位成本
     /// </summary>
        private decimal FaxReceiveUnitCost;
        /// <summary>
        /// 纸张成本
        /// </summary>
        private decimal PaperUnitCost;
        /// <summary>
        /// 分数
        /// </summary>
        private decimal Copies;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="colorPages"></param>
        /// <param name="monoPages"></param>
        /// <param name="faxReceiveCost"></param>
        /// <param name="paperUnitCost"></param>
        /// <param name="copies"></param>
        public FaxReciveCost(decimal colorPages, decimal monoPages, decimal faxReceiveCost, decimal paperUnitCost,decimal copies)
        {
            // These private fields hide the base FaxCost fields of the same names. The base fields
            // stay zero because this constructor chains to the parameterless base constructor, and
            // only the overrides below read these values.
            this.ColorPages = colorPages;
            this.MonoPages = monoPages;
            this.FaxReceiveUnitCost = faxReceiveCost;
            this.PaperUnitCost = paperUnitCost;
            this.Copies = copies;
        }

        /// <summary>
        /// 获得黑白成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetMonoCost()
        {
            return this.CostDown.GetCost(this.MonoPages * this.FaxReceiveUnitCost);
        }
        /// <summary>
        /// 获得彩色成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetColorCost()
        {
            return this.CostDown.GetCost(this.ColorPages * this.FaxReceiveUnitCost);
        }
        /// <summary>
        /// 获得纸张成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetPaperCost()
        {
            // Received faxes print one sheet per page with no duplex rounding: for example, 2
            // colour plus 3 mono pages bill 5 sheets.
            return this.CostDown.GetCost((this.MonoPages + this.ColorPages)* this.PaperUnitCost);
        }
        /// <summary>
        /// 获得总成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetTotalCost()
        {
            // Unlike a sent fax, receiving adds a paper charge, because the pages are printed
            // locally.
            return this.GetMonoCost() + this.GetColorCost() + this.GetPaperCost();
        }
    }

    /// <summary>
    /// 传真发送成本
    /// </summary>
    public class FaxSendCost : FaxCost
    {
        /// <summary>
        /// 彩色页数
        /// </summary>
        private decimal ColorPages;
        /// <summary>
        /// 黑白页数
        /// </summary>
        private decimal MonoPages;
        /// <summary>
        /// 传真发送单位成本
        /// </summary>
        private decimal FaxSendUnitCost;
        /// <summary>
        /// 分数
        /// </summary>
        private decimal Copies;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="colorPages"></param>
        /// <param name="monoPages"></param>
        /// <param name="faxSendUnitCost"></param>
        /// <param name="copies"></param>
        public FaxSendCost(decimal colorPages, decimal monoPages, decimal faxSendUnitCost, decimal copies)
        {
            // These fields shadow the base FaxCost fields, and the overrides read only these, so
            // the base class values play no part in the result.
            this.ColorPages = colorPages;
            this.MonoPages = monoPages;
            this.FaxSendUnitCost = faxSendUnitCost;
            this.Copies = copies;
        }

        /// <summary>
        /// 获得黑白成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetMonoCost()
        {
            return this.CostDown.GetCost(this.MonoPages * this.FaxSendUnitCost);
        }
        /// <summary>
        /// 获得彩色成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetColorCost()
        {
            return this.CostDown.GetCost(this.ColorPages * this.FaxSendUnitCost);
        }
        /// <summary>
        /// 获得纸张成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetPaperCost()
        {
            // A sent fax prints nothing locally, so no paper is charged.
            return 0;
        }
        /// <summary>
        /// 获得总成本
        /// </summary>
        /// <returns></returns>
        public override decimal GetTotalCost()
        {
            return this.GetMonoCost() + this.GetColorCost();
        }
    }
}
