namespace eService.Model.Common
{
    /// <summary>
    /// A grid column as defined before any user override.
    /// </summary>
    public class ColumnMaster
    {
    }
}
