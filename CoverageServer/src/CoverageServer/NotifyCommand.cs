namespace CoverageServer
{
    /// <summary>
    /// What a ServerSocket reports through its Notify event.
    /// </summary>
    public enum NotifyCommand
    {
        Listen,
        Connected,
        Disconnected,
        ReceivedData
    }
}
