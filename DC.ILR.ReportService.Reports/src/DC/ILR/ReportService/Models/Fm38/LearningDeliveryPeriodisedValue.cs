/*
 * FM38 periodised attribute; all of its members come from AbstractPeriodisedValue.
 */
using DC.ILR.ReportService.Models.Abstract;

namespace DC.ILR.ReportService.Models.Fm38
{
    public class LearningDeliveryPeriodisedValue : AbstractPeriodisedValue
    {
    }
}
