using UnityEngine;

/// <summary>
/// One line of MessageLineWindow: it rises from below to its slot, stays a few seconds, then
/// removes itself and asks the window for the next queued line.
/// </summary>
public class msgLineCtrl : MonoBehaviour
{
    public UILabel label;

    /// <summary>
    /// Seconds on screen.
    /// </summary>
    public float showTime = 3f;

    /// <summary>
    /// Rising speed, pixels a second.
    /// </summary>
    public float speed = 3000f;

    private MessageLineWindow window;

    private float targetY;

    private float age;

    public void Initialize(MessageLineWindow window, int y, string msg)
    {
        this.window = window;
        targetY = y;
        label.text = msg;
        age = 0;
    }

    void Update()
    {
        Vector3 pos = transform.localPosition;
        if (pos.y < targetY)
        {
            transform.localPosition = new Vector3(pos.x, Mathf.Min(targetY, pos.y + speed * Time.deltaTime), pos.z);
        }
        age += Time.deltaTime;
        if (age >= showTime)
        {
            // Removed at once, so the window sees how many lines are left.
            DestroyImmediate(gameObject);
            window.readOne();
        }
    }
}
