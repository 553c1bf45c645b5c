/*
 * Plain data classes for a fetched feed: an RSSFeed holds an observable list of items, and each
 * item carries text fields plus a nested author text and a link.
 */
using System.Collections.ObjectModel;
using Windows.Web.Syndication;

namespace JalleRix.RSS
{
    // The feed as GetFeeds hands it to the XAML page: its newest entries, newest first.
    public class RSSFeed
    {
        public ObservableCollection<RSSFeedItem> Items { get; set; }
    }

    public class RSSFeedItem
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public string Summary { get; set; }
        public string id { get; set; }
        public System.Uri eUriBase { get; set; }
        public bool hasThumb { get; set; }
        public string ThumbnailSource { get; set; }
        public string ThumbnailDetails { get; set; }
        public string SourceDetails { get; set; }
        /// <summary>
        /// PubArtist and Link start as fresh empty objects, so reading PubArtist.Text or Link.Url
        /// on a new item does not throw.
        /// </summary>
        public SyndicationText PubArtist { get; set; } = new SyndicationText();
        public RSSFeedLink Link { get; set; } = new RSSFeedLink();
    }

    public class RSSFeedLink
    {
        public string Title { get; set; }
        public string Url { get; set; }
    }
}
