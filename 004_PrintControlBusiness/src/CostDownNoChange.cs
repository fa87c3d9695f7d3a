/*
 * A cost rule that leaves the cost unchanged.
 */
namespace PrintControl.Business
{
    /// <summary>
    /// 降低成本的类
    /// </summary>
    public class CostDownNoChange : CostDownUnit
    {

        public decimal PerCentage { get; set; }

        public decimal GetCost(decimal originalCost)
        {
            // Example: 200 stays 200 whatever PerCentage holds.
            return originalCost;
        }
    }
}
