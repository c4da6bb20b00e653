/*
 * Carries one user's names and email as six independent string properties, with no validation or
 * linkage between them.
 */
namespace eService.Model.Master
{
  public  class ADUsers
    {
        public string userName { get; set; }
        public string loginName { get; set; }
        public string fullName { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string emailId { get; set; }
    }
}
