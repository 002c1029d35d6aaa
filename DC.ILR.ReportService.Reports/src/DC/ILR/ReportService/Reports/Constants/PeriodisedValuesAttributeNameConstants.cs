/*
 * SumPayments matches every name in a group exactly, using Contains, against each periodised
 * value's AttributeName and adds up all the matches. A name that appears in no delivery's output
 * adds nothing, so the column then stays 0.
 */
namespace DC.ILR.ReportService.Reports.Constants
{
    /// <summary>
    /// FM36 periodised attribute names that are summed together into one report column.
    /// </summary>
    public static class PeriodisedValuesAttributeNameConstants
    {
        /// <summary>
        /// Summed into A205's FM36AppInstalments column.
        /// </summary>
        public static readonly string[] FM36ApprenticeshipInstallmentsAttributeNames =
        {
            "ProgrammeAimOnProgPayment",
            "ProgrammeAimBalPayment",
        };

        /// <summary>
        /// Summed into A205's FM36UpliftYoungApp column.
        /// </summary>
        public static readonly string[] FM36UpliftYoungAppAttributeNames =
        {
            "LDApplic1618FrameworkUpliftOnProgPayment",
            "LDApplic1618FrameworkUpliftBalancingPayment",
            "LDApplic1618FrameworkUpliftCompletionPayment",
        };

        /// <summary>
        /// Summed into A205's FM36AdditionalYoungApp column, which counts four attributes.
        /// </summary>
        public static readonly string[] FM36AdditionalYoungAppAttributeNames =
        {
            "LearnDelFirstEmp1618Pay",
            "LearnDelSecondEmp1618Pay",
            "LearnDelFirstProv1618Pay",
            "LearnDelSecondProv1618Pay",
        };

        /// <summary>
        /// Summed into A205's FM36AdditionalDisadvantage column.
        /// </summary>
        public static readonly string[] FM36AdditionalDisadvantageAttributeNames =
        {
            "DisadvFirstPayment",
            "DisadvSecondPayment",
        };
    }
}
