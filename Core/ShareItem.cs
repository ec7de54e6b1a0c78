/*
 * Plain data holder describing content to share: message, caption, name, link and image link.
 */
namespace Core
{
    public class ShareItem
    {
        public ShareItem()
        {
        }

        public string Message { get; set; }

        public string Caption { get; set; }

        public string Name { get; set; }

        public string Url { get; set; }

        public string ImageUrl { get; set; }
    }
}
