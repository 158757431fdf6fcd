namespace FMConfiguration
{
    /// <summary>
    /// Stage of a firmware update, reported with its progress.
    /// </summary>
    public enum FWUStatus
    {
        FWUConnecting,
        FWUSending,
        FWUWriting
    }
}
