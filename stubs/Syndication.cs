// Stand-in for the Windows-only Windows.Web.Syndication API, with only the members RSSClient
// calls; it reads RSS 2.0 and Atom by handing on to System.ServiceModel.Syndication.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using Sm = System.ServiceModel.Syndication;

namespace Windows.Web.Syndication
{
    public class SyndicationClient
    {
        // XmlReader reads http, https and file: addresses alike.
        public Task<SyndicationFeed> RetrieveFeedAsync(Uri uri) => Task.Run(() =>
        {
            using var reader = XmlReader.Create(uri.AbsoluteUri);
            var items = Sm.SyndicationFeed.Load(reader).Items;
            return new SyndicationFeed { Items = items.Select(i => (ISyndicationItem)new SyndicationItem(i)).ToList() };
        });
    }

    public class SyndicationFeed
    {
        public IList<ISyndicationItem> Items { get; set; }
    }

    public class SyndicationText
    {
        public string Text { get; set; }
    }

    public class SyndicationPerson
    {
        public string Name { get; set; }
    }

    public interface ISyndicationItem
    {
        SyndicationText Title { get; }
        SyndicationText Content { get; }
        SyndicationText Summary { get; }
        string Id { get; }
        DateTimeOffset PublishedDate { get; }
        IEnumerable<SyndicationPerson> Authors { get; }
        IEnumerable<Sm.SyndicationLink> Links { get; }
        // The entry's thumbnail: its enclosure link, null where it has none.
        Uri ExtraUri { get; }
    }

    public class SyndicationItem : ISyndicationItem
    {
        readonly Sm.SyndicationItem item;

        public SyndicationItem(Sm.SyndicationItem item) { this.item = item; }

        public SyndicationText Title => Text(item.Title);
        public SyndicationText Content => Text(item.Content as Sm.TextSyndicationContent);
        public SyndicationText Summary => Text(item.Summary);
        public string Id => item.Id;
        public DateTimeOffset PublishedDate => item.PublishDate;
        // RSS 2.0's <author> holds an e-mail address, which stands in for a missing name.
        public IEnumerable<SyndicationPerson> Authors => item.Authors.Select(a => new SyndicationPerson { Name = a.Name ?? a.Email });
        // Relative links, such as a non-address RSS guid, are left out.
        public IEnumerable<Sm.SyndicationLink> Links => item.Links.Where(l => l.Uri.IsAbsoluteUri);
        public Uri ExtraUri => Links.FirstOrDefault(l => l.RelationshipType == "enclosure")?.Uri;

        static SyndicationText Text(Sm.TextSyndicationContent t) => t == null ? null : new SyndicationText { Text = t.Text };
    }
}
