#:project ../src/RSSClient.csproj
// Prints the newest N entries of the feed at URL: dotnet run example/Example.cs -- URL N
var feed = await new JalleRix.RSS.RSSClient().GetFeeds(args[0], int.Parse(args[1]));
foreach (var item in feed.Items)
    Console.WriteLine($"{item.ThumbnailDetails} | {item.PubArtist.Text} | {item.Link.Url}");
