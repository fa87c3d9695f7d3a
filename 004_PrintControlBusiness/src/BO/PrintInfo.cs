using System.Collections.Generic;

namespace PrintControl.BO
{
    /// <summary>
    /// Pages of one job, split by paper size and color, for pricing (CostBLL).
    /// </summary>
    public class PrintInfo
    {
        public int Copies { get; set; }

        /// <summary>
        /// S simplex, D duplex.
        /// </summary>
        public string Duplex { get; set; }

        public List<PaperInfo> PaperInfo { get; set; }
    }

    public class PaperInfo
    {
        public string PaperSize { get; set; }

        /// <summary>
        /// C color, M mono.
        /// </summary>
        public string Color { get; set; }

        public int PagesCount { get; set; }
    }
}
