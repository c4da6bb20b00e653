/*
 * Pairs an Azure AD group's name with its identifier.
 */
namespace eService.Model.Master
{
    public class AzureADGroups
    {
        public string groupName { get; set; }
        public string groupId { get; set; }

    }
}
