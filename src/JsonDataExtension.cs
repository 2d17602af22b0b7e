using LitJson;

public static class JsonDataExtension
{
    /// <summary>
    /// The value under key as a string, or null when the object has no such key.
    /// </summary>
    public static string TryGetString(this JsonData data, string key)
    {
        if (data.IsObject && data.ContainsKey(key) && data[key] != null)
            return data[key].ToString();
        return null;
    }
}
