using UnityEngine;

/// <summary>
/// Loads the data tables, views and art under Resources.
/// </summary>
public class ResourcesManager : Singleton<ResourcesManager>
{
    /// <summary>
    /// The text of the table Data/name, or string.Empty when there is none.
    /// </summary>
    public string GetJson(string name)
    {
        TextAsset text = Resources.Load<TextAsset>("Data/" + name);
        return text != null ? text.text : string.Empty;
    }

    /// <summary>
    /// A new instance of the view at path, named name, or null when there is no such view.
    /// </summary>
    public GameObject GetGameObject(string path, string name)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
        {
            return null;
        }
        GameObject go = Object.Instantiate(prefab);
        go.name = name;
        return go;
    }

    public Sprite GetSprite(string path)
    {
        return Resources.Load<Sprite>(path);
    }
}
