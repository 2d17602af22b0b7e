using LitJson;

/// <summary>
/// Texts by key in the game language, from the Language table.
/// </summary>
public class LTLocalization
{
    static JsonData table;

    /// <summary>
    /// The key itself when the table has no text for it.
    /// </summary>
    public static string GetText(string key)
    {
        if (table == null)
            table = JsonMapper.ToObject(ResourcesManager.Instance.GetJson("Language"));
        string text = table.ContainsKey(key) ? table[key].TryGetString(GameController.Instance.gameLanguage) : null;
        return text ?? key;
    }
}
