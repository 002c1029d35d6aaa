namespace DC.ILR.ReportService.Reports.Funding.OfSHeQualityControl
{
    /// <summary>
    /// How many deliveries a check flagged, out of the filtered delivery total.
    /// </summary>
    public class CheckModel
    {
        public CheckModel(int count, int total)
        {
            Count = count;
            Total = total;
        }

        public int Count { get; }

        public int Total { get; }
    }
}
