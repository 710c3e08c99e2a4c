/*
 * Checks the toolkit's rules against shared static state: the parsed feed and saved settings in
 * Parametre, the shown list in ListViewDB, and the server address read from an environment
 * variable. Facts that change this state either restore it or set it fully before use, because
 * every fact sees the same statics. The water-park fact needs a service answering at
 * App.ServerUrl.
 */
using System.Collections.Generic;
using System.Linq;
using TorneVik.Toolkit;
using Xunit;

namespace TorneVik.Tests
{
    /// <summary>
    /// The rules the jobs rest on: feed parsing, search text, status and tag rules, the week
    /// split and the nearest-water-parks list.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void FeedThatDoesNotParseLeavesTheDataAndTheSavedFeedServesAgain()
        {
            // A minimal feed with one location, its region and one event tied to that location.
            string text = "{\"Strediska\":[{\"Id\":\"a\",\"Name\":\"Á\",\"Region\":{\"Name\":\"R\"},\"Loc_events\":{\"Event\":[{\"Id\":\"e\",\"Date_start\":\"20991231\",\"Loc_Id\":\"a\"}]}}]}";
            // Keep the current data and saved feed so the finally block can put them back.
            HiFeed before = Parametre.AppData;
            string lastFeed = Parametre.LastFeed;
            try
            {
                Assert.NotNull(Code.ParseFeed(text));
                // Reparsing the saved feed below must leave this stamp as it is.
                string update = Parametre.LastUpdate;
                Assert.Equal("e", Parametre.AppData.Eventy.Single().Id);
                // Neither non-JSON text nor JSON without Strediska parses, and the data from the
                // good parse stays in place.
                Assert.Null(Code.ParseFeed("<html>502</html>"));
                Assert.Null(Code.ParseFeed("{\"other\":1}"));
                Assert.Equal("a", Parametre.AppData.Strediska.Single().Id);
                Assert.NotNull(Code.ParseFeed(Parametre.LastFeed));
                Assert.Equal(update, Parametre.LastUpdate);
            }
            finally
            {
                Parametre.AppData = before;
                Parametre.LastFeed = lastFeed;
                // Writes the restored values so the saved settings no longer hold the test feed.
                Parametre.SaveParametre();
            }
        }

        [Fact]
        public void SearchTextIsLowerCaseWithoutSlovakAndCzechAccents()
        {
            // Š, Ľ, Ř and é lose their accents in Search, while NameUpper keeps them.
            var loc = new HiLocation { Name = "Štrbské Ľadové Řeky", Region = new HiRegion { Name = "Vysoké Tatry" } };
            Assert.Equal("strbske ladove reky", loc.Search);
            Assert.Equal("vysoke tatry", loc.Region.Search);
            Assert.Equal("VYSOKÉ TATRY", loc.Region.NameUpper);
        }

        [Fact]
        public void StatusCodesDecideWhatCountsAsOpenAndEmptyTagsAreNull()
        {
            var loc = new HiLocation
            {
                Loc_pools = new HiPoolWrapper { Pool = new List<HiPool> { new HiPool { Status_code = "1", Temp = "24" }, new HiPool { Status_code = "3", Temp = "31" }, new HiPool { Status_code = "2" } } },
                Loc_lifts = new HiLiftWrapper { Lift = new List<HiLift> { new HiLift { Status_code = "1" }, new HiLift { Status_code = "0" }, new HiLift { Status_code = "2" }, new HiLift { Status_code = "4" } } },
                Loc_slopes = new HiSlopeWrapper { Slope = new List<HiSlope> { new HiSlope { Status_code = "2", Length = "1200" }, new HiSlope { Status_code = "1", Length = "900" }, new HiSlope { Status_code = "2", Length = "950,5" } } },
            };
            // Two of three pools and two of four lifts count as open.
            Assert.Equal("2/3", loc.TagPools);
            Assert.Equal("2/4", loc.TagLiftsSummer);
            Assert.Equal("2", loc.Get_Lifts());
            // Only the status 2 slopes count: 1200 + 950,5 = 2150.5 m gives 2.2 km, so the comma
            // is read as a decimal point. The expected text uses the current culture's separator.
            Assert.Equal(string.Format("{0:0.0}", 2.2), loc.Get_Slopes());
            Assert.Contains("24", loc.TagTemps);
            Assert.Contains("31", loc.TagTemps);
            // With no bike or depth data the tags are null, not empty.
            Assert.Null(loc.TagBikes);
            Assert.Null(loc.TagDepths);
        }

        [Fact]
        public void OperationDaysSplitIntoThreeWeeksAndAMissingWeekIsEmpty()
        {
            // Twenty-one values split into three weeks of seven, in the order Skipping, Parking,
            // GastroOpen.
            var days = SummerList.SetActiveDays("1,1,1,1,1,0,0,0,0,0,0,0,1,1,1,0,1,0,1,0,1");
            Assert.Equal(new[] { "1", "1", "1", "1", "1", "0", "0" }, days.Skipping);
            Assert.Equal(new[] { "0", "0", "0", "0", "0", "1", "1" }, days.Parking);
            Assert.Equal(new[] { "1", "0", "1", "0", "1", "0", "1" }, days.GastroOpen);
            // Seven values fill only the first week.
            var week = SummerList.SetActiveDays("0,0,0,0,0,0,1");
            Assert.Equal(7, week.Skipping.Count);
            Assert.Empty(week.Parking);
            Assert.Empty(week.GastroOpen);
        }

        static LocInfo.ListItemAquapark Park(string id, double distance) => new LocInfo.ListItemAquapark { Id = id, Name = id, Distance = distance };

        [Fact]
        public void NearestListIsReorderedOnlyWhenTheSameParksMoved()
        {
            // The identifier must be set first so the list and the checks below use the water-park
            // list.
            ListViewDB._ListViewIdentifier = GlobalResources.AQUAPARK_LIST;
            var shown = new List<LocInfo.ListItemAquapark> { Park("a", 1), Park("b", 2), Park("c", 3) };
            ListViewDB.Aquapark_list = shown;
            // Same parks in the same order: no reorder is needed, and the new distances are copied
            // into the shown items.
            Assert.Null(ListViewDB.CheckDataDifference(new List<LocInfo.ListItemAquapark> { Park("a", 5), Park("b", 6), Park("c", 7) }));
            Assert.Equal(5, shown[0].Distance);
            // For each shown park, its place in the new list: a goes to 2, b to 0 and c to 1.
            Assert.Equal(new List<int> { 2, 0, 1 }, ListViewDB.CheckDataDifference(new List<LocInfo.ListItemAquapark> { Park("b", 1), Park("c", 2), Park("a", 3) }));
            // A different set of parks is not a reorder.
            Assert.Null(ListViewDB.CheckDataDifference(new List<LocInfo.ListItemAquapark> { Park("a", 1), Park("d", 2) }));

            // From 48.15 N 17.11 E to 47.96 N 18.64 E.
            shown[0].Lat = 47.96;
            shown[0].Lon = 18.64;
            // RefreshData takes longitude first, then latitude.
            ListViewDB.RefreshData(17.11, 48.15);
            Assert.Equal(115.7, shown[0].Distance, 1);
        }

        [Fact]
        public void WaterParkServiceAnswersTheParksNearestFirst()
        {
            // Point the client at the service under test.
            System.Environment.SetEnvironmentVariable("TORNEVIK_SERVER", App.ServerUrl);
            var list = LocInfo.ClsAPILocInfo.GetAquapark(APIDefinition.APIDefine_HTTP_GET, APIDefinition.APIMethodNames.ApiMethod_locationsummeraquapark,
                new List<object> { APIDefinition.APIParameterNames.ApiParam_Longitude, APIDefinition.APIParameterNames.ApiParam_Latitude, 17.11, 48.15 }).Result;
            Assert.Equal(new[] { "Termálny Park Zlatá Vlna", "Akvapark Horúci Prameň" }, list.Select(p => p.Name));
            Assert.Equal(45.4, list[0].Distance, 1);
            Assert.Equal(115.7, list[1].Distance, 1);
            // With nothing listening on a free port, the call yields null instead of throwing.
            System.Environment.SetEnvironmentVariable("TORNEVIK_SERVER", "http://127.0.0.1:" + App.FreePort());
            Assert.Null(LocInfo.ClsAPILocInfo.GetAquapark("GET", "locationsummeraquapark", new List<object> { "lon", "lat", 1.0, 2.0 }).Result);
        }
    }
}
