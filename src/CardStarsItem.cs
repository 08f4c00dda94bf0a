using UnityEngine;

/// <summary>
/// A row of stars: the first n shown.
/// </summary>
public class CardStarsItem : MonoBase
{
    public GameObject[] starList;

    public void showPetStars(int n)
    {
        for (int i = 0; i < starList.Length; i++)
        {
            starList[i].SetActive(i < n);
        }
    }
}
