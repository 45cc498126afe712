namespace ZendaRa
{
    /// <summary>
    /// Event handlers that take the sender and up to four typed arguments.
    /// </summary>
    public delegate void EventHandlerEx(object sender);
    public delegate void EventHandlerEx<T>(object sender, T arg);
    public delegate void EventHandlerEx<T1, T2>(object sender, T1 arg1, T2 arg2);
    public delegate void EventHandlerEx<T1, T2, T3, T4>(object sender, T1 arg1, T2 arg2, T3 arg3, T4 arg4);
}
