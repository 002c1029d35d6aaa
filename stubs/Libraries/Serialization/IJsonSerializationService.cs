// Stand-in for the ESFA.DC.Serialization.Interfaces JSON contract: only the call this code base makes.
namespace ESFA.DC.Serialization.Interfaces
{
    public interface IJsonSerializationService
    {
        T Deserialize<T>(string json);
    }
}
