/*
 * Carries an edition's id and name, as GetEditions lists them.
 */
namespace eService.Model.Master
{
    public class Edition
    {
        public int EditionId { get; set; }
        public string EditionName { get; set; }
    }
}
