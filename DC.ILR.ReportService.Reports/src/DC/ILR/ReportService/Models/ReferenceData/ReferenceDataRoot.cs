/*
 * Root of the reference data: organisations, learning aims, HeCoS codes and metadata.
 * A205ModelBuilder reads only Organisations, allows it to be null, and uses an empty name when no
 * UKPRN matches.
 */
using System.Collections.Generic;
using DC.ILR.ReportService.Models.ReferenceData.LARS;
using DC.ILR.ReportService.Models.ReferenceData.Organisations;

namespace DC.ILR.ReportService.Models.ReferenceData
{
    public class ReferenceDataRoot
    {
        public IReadOnlyCollection<Organisation> Organisations { get; set; }

        public IReadOnlyCollection<LARSLearningDelivery> LARSLearningDeliveries { get; set; }

        public IReadOnlyCollection<LARSHeCoS> LARSHeCoS { get; set; }

        public MetaData MetaDatas { get; set; }
    }
}
