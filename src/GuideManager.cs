using UnityEngine;

/// <summary>
/// The new player's guide: the step the player is at, from the login, moved on by doGuide.
/// </summary>
public class GuideManager
{
    /// <summary>
    /// The current step; 0 when the guide is over.
    /// </summary>
    public int guideSid;

    public static GuideManager Instance
    {
        get { return SingleManager.Instance.getInstance<GuideManager>(); }
    }

    /// <summary>
    /// Whether the player has passed that step. A finished guide has passed every step.
    /// </summary>
    public bool isOverStep(int sid)
    {
        return guideSid == 0 || guideSid > sid;
    }

    /// <summary>
    /// The current step is done: the guide moves on to the next one.
    /// </summary>
    public void doGuide()
    {
        if (guideSid != 0)
        {
            guideSid++;
        }
    }

    /// <summary>
    /// A window that the guide may point into has opened. The guide's pointer is not part of this
    /// client, so the step is only logged.
    /// </summary>
    public void guideEvent()
    {
        if (guideSid != 0)
        {
            Debug.Log("guide step " + guideSid);
        }
    }
}
