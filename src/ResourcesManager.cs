using UnityEngine;

public class ResourcesManager
{
    public static ResourcesManager Instance
    {
        get { return SingleManager.Instance.getInstance<ResourcesManager>(); }
    }

    /// <summary>
    /// Puts the texture at that path into the UITexture.
    /// </summary>
    public void LoadAssetBundleTexture(string path, UITexture texture)
    {
        texture.mainTexture = Resources.Load<Texture>(path);
    }
}
