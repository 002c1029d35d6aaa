/*
 * FM36 periodised attribute; all of its members come from AbstractPeriodisedValue.
 */
using DC.ILR.ReportService.Models.Abstract;

namespace DC.ILR.ReportService.Models.Fm36
{
    public class LearningDeliveryPeriodisedValue : AbstractPeriodisedValue
    {
    }
}
