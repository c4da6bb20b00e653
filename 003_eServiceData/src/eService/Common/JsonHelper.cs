using Newtonsoft.Json;

namespace eService.Common
{
    /// <summary>Reads JSON text as T; empty text gives the default of T.</summary>
    public static class JsonHelper<T>
    {
        public static T To(string json)
        {
            return string.IsNullOrEmpty(json) ? default : JsonConvert.DeserializeObject<T>(json);
        }
    }
}
