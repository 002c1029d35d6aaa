// Stand-in for the ESFA.DC JSON serialization service: hands on to System.Text.Json, property
// names matched case-insensitively.
using System.Text.Json;
using ESFA.DC.Serialization.Interfaces;

namespace ESFA.DC.Serialization.Json
{
    public class JsonSerializationService : IJsonSerializationService
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

        public T Deserialize<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, Options);
        }
    }
}
