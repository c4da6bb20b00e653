namespace eService.Logging
{
    /// <summary>
    /// Where a log call comes from; its name is passed as the callFrom text of the NLog checks.
    /// </summary>
    public enum NLogType
    {
        api
    }
}
