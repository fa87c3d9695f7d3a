/*
 * Reduces a cost by PerCentage percent.
 */
namespace PrintControl.Business
{
    public class CostDownPercentage : CostDownUnit
    {

        public decimal PerCentage { get; set; }

        public decimal GetCost(decimal originalCost)
        {
            // Decimal division keeps fractions: 200 with PerCentage 15 gives 200 * 0.85 = 170.
            return originalCost * (1 - PerCentage / 100);
        }

    }
}
