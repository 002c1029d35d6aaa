/*
 * Settable properties with no logic. The header fields are strings, so values such as the UKPRN
 * are converted to text before they are stored. Each check is a CheckModel giving a flagged count
 * out of the filtered delivery total, for example 3 of 120. Any check that is left unset stays
 * null.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Reports.Funding.OfSHeQualityControl
{
    /// <summary>
    /// The HE quality-control report: header lines, one count per check, and the flagged rows of
    /// the unknown-details and credibility checks.
    /// </summary>
    public class OfSHeQualityControlModel
    {
        public string ProviderName { get; set; }

        public string ProviderUkprn { get; set; }

        /// <summary>
        /// ExtractFileName can produce the value without its folder path, keeping only the text
        /// after the last '/'.
        /// </summary>
        public string IlrFileName { get; set; }

        public string IlrFileUpdate { get; set; }

        /// <summary>
        /// Text rather than a DateTime; FormatReportGeneratedAtDateTime gives the form HH:mm:ss
        /// 'on' dd/MM/yyyy.
        /// </summary>
        public string ReportGeneratedAt { get; set; }

        public string ApplicationVersion { get; set; }

        public string LarsDataVersion { get; set; }

        /// <summary>
        /// Each CheckModel below is set on its own, and none of them depends on another.
        /// </summary>
        public CheckModel LearningDifficultyDisabilityHealthProblems { get; set; }

        public CheckModel PermAddCountryInvalid { get; set; }

        public CheckModel PermAddCountryXK { get; set; }

        public CheckModel EntryQualifications { get; set; }

        public CheckModel Ethnicity { get; set; }

        public CheckModel ModeOfStudy { get; set; }

        public CheckModel PostcodePriorToEnrolment { get; set; }

        public CheckModel HECentreLocationPostcode { get; set; }

        public CheckModel HeCoSCodeCombinedGeneralOrNegotiatedStudies { get; set; }

        public CheckModel WithdrawReason98 { get; set; }

        public CheckModel GrossTuitionFee { get; set; }

        public CheckModel StartDate1AugustCurrentAcademicYear { get; set; }

        public CheckModel LearnersStartJuly { get; set; }

        public CheckModel LearnersEndEarly { get; set; }

        public CheckModel LowOrMissingStuload { get; set; }

        public CheckModel UnexpectedlyHighStuload { get; set; }

        public CheckModel WithdrawnStuloadGte100 { get; set; }

        public CheckModel NonStandardYearReturnStuloadGte100 { get; set; }

        public CheckModel PartTimeStuloadGte90 { get; set; }

        public CheckModel PartTimeWithdrawnStuloadGte60 { get; set; }

        public CheckModel PartTimeNonStandardYearReturnStuloadGte60 { get; set; }

        public CheckModel DisabliltyDetailsNotReturned { get; set; }

        public CheckModel PermAddCountryOutsideUkNonGenericPostcodePrior { get; set; }

        public CheckModel PermAddCountryUk3EntryQualifications { get; set; }

        public CheckModel ProviderPercentageNotTaughtUnexpectedlyLow { get; set; }

        public CheckModel LearningActivitiesCompletedOutcomeUnknown { get; set; }

        public CheckModel DegreeLevelLearningAimUnexpectedOutgrade { get; set; }

        public CheckModel StandardYearOfInstanceLearningActivitiesNotContainedAcademicYear { get; set; }

        public CheckModel UndergraduateReturnedNonStandardYearofInstance { get; set; }

        /// <summary>
        /// One DetailsModel per flagged row, naming the check, the learner and the aim.
        /// </summary>
        public List<DetailsModel> UnknownDetailsModel { get; set; }

        /// <summary>
        /// Flagged rows of the credibility checks, in the same DetailsModel shape as the
        /// unknown-details rows.
        /// </summary>
        public List<DetailsModel> CredibilityDetailsModel { get; set; }
    }
}
