/*
 * One short-course earning: the amount earned in one numbered period.
 */
namespace DC.ILR.FundingService.GSO.FundingOutput.Model.Output
{
    public class GSOEarning
    {
        public int Period { get; set; }

        public decimal Amount { get; set; }
    }
}
