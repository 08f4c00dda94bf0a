using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the game's timers and ticks the started ones each frame by the frame's game time.
/// </summary>
public class TimerManager : MonoBehaviour
{
    static TimerManager instance;

    readonly List<Timer> timers = new List<Timer>();

    /// <summary>
    /// The scene's timer object, made again when the scene has lost it.
    /// </summary>
    public static TimerManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("TimerManager").AddComponent<TimerManager>();
            }
            return instance;
        }
    }

    /// <summary>
    /// A new stopped timer that fires every delay milliseconds once started.
    /// </summary>
    public Timer getTimer(long delay)
    {
        Timer timer = new Timer(delay);
        timers.Add(timer);
        return timer;
    }

    /// <summary>
    /// Stops the timer and lets it go: it fires no more.
    /// </summary>
    public void removeTimer(Timer timer)
    {
        if (timer == null)
        {
            return;
        }
        timer.stop();
        timers.Remove(timer);
    }

    void Update()
    {
        double ms = Time.deltaTime * 1000.0;
        // Handlers may add or remove timers while this runs.
        foreach (Timer timer in timers.ToArray())
        {
            timer.tick(ms);
        }
    }
}
