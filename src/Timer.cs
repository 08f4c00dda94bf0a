using System.Collections.Generic;

/// <summary>
/// Calls its handlers each time its delay has passed, while started. Made by TimerManager.getTimer,
/// which ticks it with the frames' game time.
/// </summary>
public class Timer
{
    readonly long delay;
    readonly List<TimerHandle> handlers = new List<TimerHandle>();
    double elapsed;
    bool running;

    internal Timer(long delay)
    {
        this.delay = delay;
    }

    public void addOnTimer(TimerHandle handler)
    {
        handlers.Add(handler);
    }

    /// <summary>
    /// Starts counting from zero; a timer already running goes on as it was.
    /// </summary>
    public void start()
    {
        if (running)
        {
            return;
        }
        running = true;
        elapsed = 0;
    }

    public void stop()
    {
        running = false;
    }

    /// <summary>
    /// Adds ms of game time and fires once when the delay has passed, carrying the remainder on.
    /// </summary>
    internal void tick(double ms)
    {
        if (!running)
        {
            return;
        }
        elapsed += ms;
        if (elapsed < delay)
        {
            return;
        }
        elapsed -= delay;
        // A handler may stop this timer or add handlers while they run.
        foreach (TimerHandle handler in handlers.ToArray())
        {
            if (!running)
            {
                return;
            }
            handler();
        }
    }
}
