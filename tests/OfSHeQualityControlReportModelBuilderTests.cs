/*
 * Tests OfSHeQualityControlReportModelBuilder, which runs checks over learners' HE deliveries and
 * lists each failing one with its learner and aim. He builds a fund model 99 delivery on aim
 * HEAIM006 with HE data that passes the checks these tests look at, and each test alters only what
 * it wants flagged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DC.ILR.Model;
using DC.ILR.ReportService.Reports.Funding.OfSHeQualityControl;
using DC.ILR.ReportService.Service;
using ESFA.DC.DateTimeProvider;
using Xunit;
using static Tests.ReportData;

namespace Tests
{
    public class OfSHeQualityControlReportModelBuilderTests
    {
        private static readonly DateTime Start = new DateTime(2026, 9, 1);

        [Fact]
        public void CountsTheChecksOverTheFilteredDeliveries()
        {
            // Two checks fail on one of two deliveries; Count is the failing deliveries and Total
            // the checked ones, so mode of study gives 1 of 2.
            var flagged = He(Start);
            flagged.WithdrawReasonNullable = 98;
            ((LearningDeliveryHE)flagged.LearningDeliveryHEEntity).MODESTUD = 99;

            var model = Build(Learner("HE1", He(Start)), Learner("HE2", flagged));

            // Header values carry their labels, and the file name loses the UKPRN folder prefix it
            // has in the context.
            Assert.Equal("Provider: Test College", model.ProviderName);
            Assert.Equal("ILR File: ILR-10000001-2627-20261201-120000-01.xml", model.IlrFileName);
            Assert.Equal("LARS Data: 9.1", model.LarsDataVersion);
            Assert.Equal((1, 2), (model.ModeOfStudy.Count, model.ModeOfStudy.Total));
            Assert.Equal(1, model.WithdrawReason98.Count);
            Assert.Equal(0, model.Ethnicity.Count);
            Assert.Equal(new[] { "Mode of study", "Withdraw reason" }, model.UnknownDetailsModel.Select(d => d.Check));
            Assert.All(model.UnknownDetailsModel, d => Assert.Equal(("HE2", "1", "HEAIM006"), (d.LearnerRef, d.AimSequenceNumber, d.AimReferenceNumber)));
        }

        [Fact]
        public void ChecksOnlyHeDeliveriesActiveInTheYearAtDegreeLevels()
        {
            var ended = He(Start.AddYears(-1));
            ended.LearnActEndDateNullable = new DateTime(2026, 7, 31);
            var notHe = He(Start);
            notHe.LearningDeliveryHEEntity = null;

            // Only the first delivery is checked: one starts in August 2027, one ended in July
            // 2026, HEAIM003 has LARS level 3, notHe has no HE record, and ZPROG001 is left out
            // though LARS gives it level 6.
            var model = Build(Learner(
                "HE1",
                He(Start),
                He(new DateTime(2027, 8, 1)),
                ended,
                He(Start, "ZPROG001"),
                He(Start, "HEAIM003"),
                notHe));

            Assert.Equal(1, model.ModeOfStudy.Total);
        }

        [Fact]
        public void FlagsAMissingStuloadOrPcolab()
        {
            // A partner UKPRN brings in the STULOAD and PCOLAB checks; HE1 with both null fails
            // each, while HE2 with the defaults of 100 and 50 passes.
            var missing = He(Start);
            missing.PartnerUKPRNNullable = 10000002;
            var he = (LearningDeliveryHE)missing.LearningDeliveryHEEntity;
            he.STULOADNullable = null;
            he.PCOLABNullable = null;
            var present = He(Start);
            present.PartnerUKPRNNullable = 10000002;

            var model = Build(Learner("HE1", missing), Learner("HE2", present));

            Assert.Equal(1, model.LowOrMissingStuload.Count);
            Assert.Equal("HE1", model.CredibilityDetailsModel.Single(d => d.Check.StartsWith("Learners with very low")).LearnerRef);
            Assert.Equal(1, model.ProviderPercentageNotTaughtUnexpectedlyLow.Count);
            Assert.Equal("HE1", model.CredibilityDetailsModel.Single(d => d.Check.StartsWith("Percentage not taught")).LearnerRef);
        }

        [Fact]
        public void FailsWhenADeliveryAimIsMissingFromLars()
        {
            // An aim absent from the LARS reference data throws KeyNotFoundException rather than
            // being skipped.
            Assert.Throws<KeyNotFoundException>(() => Build(Learner("HE1", He(Start), Delivery(99, Start, 2, "NOTINLARS"))));
        }

        private static OfSHeQualityControlModel Build(params Learner[] learners)
        {
            return new OfSHeQualityControlReportModelBuilder(new DateTimeProvider(), new AcademicYearService()).Build(Context(), Data(learners));
        }

        private static LearningDelivery He(DateTime start, string learnAimRef = "HEAIM006")
        {
            var delivery = Delivery(99, start, 1, learnAimRef);
            delivery.LearningDeliveryHEEntity = new LearningDeliveryHE
            {
                MODESTUD = 1,
                TYPEYR = 1,
                STULOADNullable = 100,
                PCOLABNullable = 50,
                GROSSFEENullable = 9250,
                QUALENT3 = "P50",
                SSN = "SSN00001",
                HEPostCode = "AB1 2CD",
                PERMADDCOUNTRY = "XF",
            };
            return delivery;
        }
    }
}
