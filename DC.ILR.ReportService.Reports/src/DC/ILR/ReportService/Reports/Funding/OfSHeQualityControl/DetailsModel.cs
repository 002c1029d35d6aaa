namespace DC.ILR.ReportService.Reports.Funding.OfSHeQualityControl
{
    /// <summary>
    /// One flagged row: the check and the learner and aim it flagged.
    /// </summary>
    public class DetailsModel
    {
        public string Check { get; set; }

        public string FamilyName { get; set; }

        public string GivenName { get; set; }

        public string LearnerRef { get; set; }

        public long ULN { get; set; }

        public string AimSequenceNumber { get; set; }

        public string AimReferenceNumber { get; set; }
    }
}
