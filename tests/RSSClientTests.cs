/*
 * xUnit tests that write small RSS 2.0 documents to temporary files and pass their file: URIs to
 * RSSClient.GetFeeds, checking order, the item limit and how missing elements, authors, links and
 * enclosures come out.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using JalleRix.RSS;
using Xunit;

public class RSSClientTests
{
    static string Feed(string items)
    {
        var path = Path.GetTempFileName();
        File.WriteAllText(path, $"<rss version=\"2.0\"><channel><title>T</title>{items}</channel></rss>");
        // A file: URI lets the client load the file like a web address.
        return new Uri(path).AbsoluteUri;
    }

    /// <summary>
    /// A 0 is put before day, so it only suits days 1 to 9, such as 3 giving 03 Jan 2026.
    /// </summary>
    static string Item(string id, int day, string extra = "") =>
        $"<item><guid isPermaLink=\"false\">{id}</guid><title>N{id}</title><pubDate>0{day} Jan 2026 10:00:00 GMT</pubDate>{extra}</item>";

    [Fact]
    public async Task GetFeedsKeepsTheNewestItemsNewestFirst()
    {
        var url = Feed(Item("a", 1) + Item("c", 3,
            "<description>S</description><author>me@x.org</author><link>http://x/c</link><enclosure url=\"http://x/c.jpg\" length=\"1\" type=\"image/jpeg\"/>")
            + Item("b", 2));

        var items = (await new RSSClient().GetFeeds(url, 2)).Items;

        // Asking for 2 of a, c and b drops a (day 1) and puts c before b; ThumbnailDetails reads
        // id|hasThumb|title|thumbnail, which is empty for b.
        Assert.Equal(new[] { "c|True|Nc|http://x/c.jpg", "b|False|Nb|" }, new[] { items[0].ThumbnailDetails, items[1].ThumbnailDetails });
        Assert.Equal("S", items[0].Summary);
        Assert.Equal("me@x.org", items[0].PubArtist.Text);
        Assert.Equal("http://x/c ,http://x/c.jpg", items[0].Link.Url);
    }

    [Fact]
    public async Task GetFeedsBranches()
    {
        var client = new RSSClient();
        var url = Feed(Item("a", 1));
        Assert.Empty((await client.GetFeeds(url, 0)).Items);

        var item = (await client.GetFeeds(url, 5)).Items[0];
        Assert.Null(item.Content);
        Assert.Null(item.Summary);
        Assert.False(item.hasThumb);
        Assert.Equal("", item.ThumbnailSource);

        item = (await client.GetFeeds(Feed("<item><guid>g</guid><description>D</description></item>"), 1)).Items[0];
        Assert.Null(item.Title);
        Assert.Equal("", item.Link.Url);

        // A bare relative path has no scheme and is rejected.
        await Assert.ThrowsAsync<UriFormatException>(() => client.GetFeeds("feed.xml", 1));
    }
}
