namespace eService.Common
{
    /// <summary>
    /// The notification functional points of the scheduling notices (the functional point id the
    /// notification setup and templates are kept under): an allocation is 1, as the allocation
    /// notices pass it, and a deallocation 2. A resize first withdraws the previous times, so its
    /// notice is the deallocation's, as the removal notices pass it.
    /// </summary>
    public enum MsgCode
    {
        Assigned = 1,
        Resize = 2
    }
}
