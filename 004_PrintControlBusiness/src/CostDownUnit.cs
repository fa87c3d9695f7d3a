/*
 * Contract for cost rules: a percentage setting and a cost calculation.
 */
namespace PrintControl.Business
{
    public interface CostDownUnit
    {     
			decimal PerCentage { get; set; }
        decimal GetCost(decimal originalCost);
    }
}
