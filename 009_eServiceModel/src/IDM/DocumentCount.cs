/*
 * Integer document counts split into images, videos, documents, forms and others.
 */
namespace eService.Model.IDM
{
    public class DocumentCount
    {
        public int ImagesCount { get; set; }
        public int VideosCount { get; set; }
        public int DocumentsCount { get; set; }
        public int FormsCount { get; set; }
        public int OtherDocCount { get; set; }
    }
}
