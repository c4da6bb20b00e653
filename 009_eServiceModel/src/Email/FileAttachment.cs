/*
 * Names an attachment by file name, type and path, all as strings.
 */
namespace eService.Model.Email
{
    public class FileAttachment
    {
        public string filename { get; set; }
        public string filetype { get; set; }
        public string filepath { get; set; }
    }
}
