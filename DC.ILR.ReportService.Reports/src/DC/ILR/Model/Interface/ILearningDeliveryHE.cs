/*
 * Read-only higher-education data of a delivery, reached through
 * ILearningDelivery.LearningDeliveryHEEntity; the Nullable-suffixed members may hold no value.
 */
namespace DC.ILR.Model.Interface
{
    public interface ILearningDeliveryHE
    {
        int MODESTUD { get; }

        int TYPEYR { get; }

        decimal? STULOADNullable { get; }

        decimal? PCOLABNullable { get; }

        int? GROSSFEENullable { get; }

        string QUALENT3 { get; }

        string SSN { get; }

        string HEPostCode { get; }

        string PERMADDCOUNTRY { get; }
    }
}
