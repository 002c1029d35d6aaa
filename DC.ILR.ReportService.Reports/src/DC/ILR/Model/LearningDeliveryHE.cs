/*
 * Settable implementation of ILearningDeliveryHE; the Nullable-suffixed members stay null unless
 * they are set, and the string members may be null.
 */
using DC.ILR.Model.Interface;

namespace DC.ILR.Model
{
    public class LearningDeliveryHE : ILearningDeliveryHE
    {
        public int MODESTUD { get; set; }

        public int TYPEYR { get; set; }

        public decimal? STULOADNullable { get; set; }

        public decimal? PCOLABNullable { get; set; }

        public int? GROSSFEENullable { get; set; }

        public string QUALENT3 { get; set; }

        public string SSN { get; set; }

        public string HEPostCode { get; set; }

        public string PERMADDCOUNTRY { get; set; }
    }
}
