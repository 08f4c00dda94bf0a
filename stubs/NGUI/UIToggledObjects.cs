// Stand-in for NGUI's UIToggledObjects on a tab's UIToggle: clicking the tab shows its objects and hides the others'.
using System.Collections.Generic;
using UnityEngine;

public class UIToggledObjects : MonoBehaviour
{
    public List<GameObject> activate = new List<GameObject>();
    public List<GameObject> deactivate = new List<GameObject>();

    void OnClick()
    {
        foreach (GameObject go in activate) go.SetActive(true);
        foreach (GameObject go in deactivate) go.SetActive(false);
    }
}
