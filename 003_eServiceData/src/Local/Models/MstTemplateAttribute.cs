/*
 * One typed attribute value and text for a functional point, with an IsSummarized flag and audit
 * stamps; FunctionalPointId matches the id of MstNotifFunctionalPoint.
 */
namespace eService.Data.Local.Models
{
    public class MstTemplateAttribute
    {
        public int TemplateAttributeId { get; set; }
        public int FunctionalPointId { get; set; }
        public string Type { get; set; }
        public bool IsSummarized { get; set; }
        public string AttributeValue { get; set; }
        public string AttributeText { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
