/// <summary>
/// Callback signatures: one passes a CEvent, the other passes nothing.
/// </summary>
public delegate void DataEventHandlerFunction(CEvent e);
public delegate void EventHandlerFunction();
