/// <summary>
/// Gets the MessageHandle that BuyWindow fills with its event and count.
/// </summary>
public delegate void CallBackMsg(MessageHandle msg);
