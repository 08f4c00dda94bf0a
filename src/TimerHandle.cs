/// <summary>
/// What a Timer calls on each handler once its delay has passed.
/// </summary>
public delegate void TimerHandle();
