/*
 * Builds a window of at most ten page links around the current page from the item count, the
 * requested page and the page size; the other members are plain settable values.
 */
namespace eService.Model.Common
{
    public class Pager
    {
        /// <summary>
        /// A null or zero page becomes 1; a pageSize of 0 throws DivideByZeroException in the
        /// decimal division.
        /// </summary>
        public Pager(int totalItems, int? page, int pageSize = 10)
        {
            var totalPages = (int)Math.Ceiling((decimal)totalItems / (decimal)pageSize);
            List<int> pages = new List<int>();
            var currentPage = page != null && page != 0 ? (int)page : 1;

            // This runs after totalPages is computed, so zero items gives TotalPages 0 and
            // TotalItems 10.
            totalItems = totalItems == 0 ? 10 : totalItems;

            var startPage = currentPage - 5;
            var endPage = currentPage + 4;
            // Shift the window right when it starts before page 1: page 3 gives -2..7, which
            // becomes 1..10.
            if (startPage <= 0)
            {
                endPage -= (startPage - 1);
                startPage = 1;
            }
            // Clamp the window to the last page: with 25 pages, page 24 gives 19..28, which
            // becomes 16..25.
            if (endPage > totalPages)
            {
                endPage = totalPages;
                if (endPage > 10)
                {
                    startPage = endPage - 9;
                }
            }

            TotalItems = totalItems;
            CurrentPage = currentPage;
            PageSize = pageSize;
            TotalPages = totalPages;
            StartPage = startPage;
            EndPage = endPage;


        }
        public int TotalItems { get; set; }
        public int CurrentPage { get; set; }
        public int PageSize { get; set; }
        public int TotalPages { get; set; }
        public int StartPage { get; set; }
        public int EndPage { get; set; }
        public string Filter { get; set; }
        public int ActualRecordPerPage { get; set; }
        public string PageURL { get; set; }
        public string CallFor { get; set; }
        public string TransactionType { get; set; }
    }
}
