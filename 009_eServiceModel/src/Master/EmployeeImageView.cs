namespace eService.Model.Master
{
    /// <summary>
    /// One employee's photo as the image screen shows and uploads it.
    /// </summary>
    public class EmployeeImageView
    {
    }
}
