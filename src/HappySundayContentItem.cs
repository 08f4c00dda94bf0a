using UnityEngine;

/// <summary>
/// A happy day row: its text, marked once done today.
/// </summary>
public class HappySundayContentItem : MonoBase
{
    public UILabel des;
    public GameObject done;

    public void SetData(HappySundaySample sample, NoticeWindow window)
    {
        des.text = sample.des;
        done.SetActive(HappySundayManagerment.Instance.isDone(sample.sid));
    }
}
