/*
 * Tests change the returned objects after creation, for example giving a delivery HE data or a
 * learner employment statuses, before handing them to a builder or tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DC.ILR.Model;
using DC.ILR.Model.Interface;
using DC.ILR.ReportService.Models.ReferenceData;
using DC.ILR.ReportService.Models.ReferenceData.LARS;
using DC.ILR.ReportService.Models.ReferenceData.Organisations;
using DC.ILR.ReportService.Service;
using FM35Global = DC.ILR.ReportService.Models.Fm35.FM35Global;
using FM36Global = DC.ILR.ReportService.Models.Fm36.FM36Global;
using FM38Global = DC.ILR.ReportService.Models.Fm38.FM38Global;

namespace Tests
{
    /// <summary>
    /// Small report inputs: a context, reference data and learners with sensible defaults.
    /// </summary>
    public static class ReportData
    {
        public const int Ukprn = 10000001;

        /// <summary>
        /// The filename keeps its UKPRN folder prefix, which reports strip; the return period
        /// defaults to 3 and caps which funding periods tabs sum.
        /// </summary>
        public static ReportServiceContext Context(int returnPeriod = 3) => new ReportServiceContext
        {
            Ukprn = Ukprn,
            IlrReportingFilename = "10000001/ILR-10000001-2627-20261201-120000-01.xml",
            LastIlrFileUpdate = "01/12/2026 12:00:00",
            ReturnPeriod = returnPeriod,
            ServiceReleaseVersion = "1.2.3",
        };

        public static ReportServiceDependentData Data(IEnumerable<Learner> learners, FM35Global fm35 = null, FM36Global fm36 = null)
        {
            var data = new ReportServiceDependentData();
            // Set<IMessage> files the message under its interface type rather than under Message.
            data.Set<IMessage>(new Message { Learners = learners.ToList() });
            // One organisation named Test College, four LARS aims whose levels the HE tests rely
            // on, no HECoS entries and LARS version 9.1.
            data.Set(new ReferenceDataRoot
            {
                Organisations = new[] { new Organisation { UKPRN = Ukprn, Name = "Test College" } },
                LARSLearningDeliveries = new[]
                {
                    Aim("AIM00001", "Maths level 2", "2"),
                    Aim("ZPROG001", "Programme aim", "6"),
                    Aim("HEAIM006", "Degree", "6"),
                    Aim("HEAIM003", "Access", "3"),
                },
                LARSHeCoS = new LARSHeCoS[0],
                MetaDatas = new MetaData { ReferenceDataVersions = new ReferenceDataVersion { LarsVersion = new LarsVersion { Version = "9.1" } } },
            });
            // FM35 and FM36 fall back to empty globals, so a test passes only the funding output
            // it needs; FM38 is always empty.
            data.Set(fm35 ?? new FM35Global());
            data.Set(new FM38Global());
            data.Set(fm36 ?? new FM36Global());

            return data;
        }

        /// <summary>
        /// Every learner gets the same name, birth date of 17 May 2000, sex and postcode, so tests
        /// that match learners override those fields.
        /// </summary>
        public static Learner Learner(string learnRefNumber, params LearningDelivery[] deliveries) => new Learner
        {
            LearnRefNumber = learnRefNumber,
            FamilyName = "Smith",
            GivenNames = "Sam",
            DateOfBirthNullable = new DateTime(2000, 5, 17),
            Sex = "F",
            PostcodePrior = "AB1 2CD",
            LearningDeliveries = deliveries,
        };

        /// <summary>
        /// The planned end is 364 days after start, which A103 shows as the planned duration; aim
        /// type 3 and completion status 1 are fixed.
        /// </summary>
        public static LearningDelivery Delivery(int fundModel, DateTime start, int aimSeqNumber = 1, string learnAimRef = "AIM00001") => new LearningDelivery
        {
            LearnAimRef = learnAimRef,
            AimType = 3,
            AimSeqNumber = aimSeqNumber,
            FundModel = fundModel,
            LearnStartDate = start,
            LearnPlanEndDate = start.AddDays(364),
            CompStatus = 1,
        };

        public static LearnerEmploymentStatus Status(int empStat, DateTime dateEmpStatApp, params (string Type, int Code)[] monitorings) => new LearnerEmploymentStatus
        {
            EmpStat = empStat,
            DateEmpStatApp = dateEmpStatApp,
            EmploymentStatusMonitorings = monitorings.Select(m => new EmploymentStatusMonitoring { ESMType = m.Type, ESMCode = m.Code }).ToList(),
        };

        private static LARSLearningDelivery Aim(string learnAimRef, string title, string level) => new LARSLearningDelivery
        {
            LearnAimRef = learnAimRef,
            LearnAimRefTitle = title,
            LearnAimRefType = "0003",
            NotionalNVQLevelv2 = level,
        };
    }
}
