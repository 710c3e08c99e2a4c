// Stand-in for the app's backend and for OpenWeatherMap (see FeedServerApp.cs).
using FeedServer;

FeedServerApp.Build(args).Run();
