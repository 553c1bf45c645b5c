using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Windows.Web.Syndication;
using System.Collections.ObjectModel;

namespace JalleRix.RSS
{
    // This class does the actual work of fetching the RSS (XML format) from the web source 
    // and converts the incoming list to the internal feed (RSSFeed) representation, so we can 
    // display it in the XAML page
    public class RSSClient
    {
        /// <summary>
        /// The url must be a valid absolute address or the Uri constructor throws; a retrieval
        /// failure surfaces as an exception from the await.
        /// </summary>
        public async Task<RSSFeed> GetFeeds(string url, int maxItems)
        {
            RSSFeed retVal = new RSSFeed();

            // Create a SyndicationClient to get the RSS feed
            SyndicationClient client = new SyndicationClient();

            // Add the RSS feed Uri here
            Uri rssUri = new Uri(url);

            // Retrieve the feed as a SyndicationFeed object
            SyndicationFeed feed = await client.RetrieveFeedAsync(rssUri);

            // copy everything from the feed that we want on to the "feed" structure we use.

            // 0. make a list out of original feed items enumerator
            List<ISyndicationItem> syndicationFeedItems = feed.Items.ToList();

            // 1. order the items on the list in DESCENDING order of publishing date:
            var sortedItems = syndicationFeedItems.OrderByDescending (x => x.PublishedDate);

            // 2. trim this list to max amount allowed, then build a list of feed items 
            // and add the processed items as children
            retVal.Items = new ObservableCollection<RSSFeedItem>();
            // Sorting happens before Take, so the newest entries are the ones kept; a maxItems of
            // zero or less gives an empty collection, and a shorter feed is kept whole.
            foreach (var item in sortedItems.Take(maxItems))
            {
                RSSFeedItem castItem = new RSSFeedItem();

                // 2.1 copy item data through from original feed
                castItem.Title = item.Title != null ? item.Title.Text : null;
                // Title, Content and Summary can be absent; null is passed through, and string.Format
                // later renders it as empty.
                castItem.Content = item.Content != null ? item.Content.Text : null;
                castItem.Summary = item.Summary != null ? item.Summary.Text : null;
                castItem.id = item.Id;
                castItem.eUriBase = item.ExtraUri;
                castItem.hasThumb = castItem.eUriBase != null;
                // An empty string rather than null when there is no thumbnail.
                castItem.ThumbnailSource = castItem.hasThumb ? item.ExtraUri.AbsoluteUri : "";
                // For id "a1", no thumbnail and title "News" this gives "a1|False|News|".
                castItem.ThumbnailDetails = string.Format("{0}|{1}|{2}|{3}", castItem.id, castItem.hasThumb ,castItem.Title, castItem.ThumbnailSource);
                castItem.SourceDetails = string.Format("doing sumpin {0}, {1}, {2}", castItem.Content, castItem.Summary, castItem.id);
                // No authors gives an empty string.
                castItem.PubArtist.Text = string.Join(" ,", item.Authors.Select(a => a.Name));
                castItem.Link.Title = string.Join(" ,", item.Links.Select(a => a.Title));
                // Titles and addresses are joined in the same order, so their positions line up.
                castItem.Link.Url = string.Join(" ,", item.Links.Select(a => a.Uri.AbsoluteUri));

                // 2.2 add the newly-created item to child collection
                retVal.Items.Add(castItem);
            }

            return retVal;
        }
    }
}
