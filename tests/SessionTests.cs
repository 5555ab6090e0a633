/*
 * xUnit tests fix the starting values of AppSession and AppSettings, which parts of a session
 * SetData replaces, and how a user JSON record binds to IndonetworkUser. Each test builds its own
 * objects, so no state is shared between tests. Timestamp checks bracket the call between two
 * UtcNow readings rather than comparing exact instants.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Xunit;

namespace Obsalin.Tests
{
    public class SessionTests
    {
        [Fact]
        public void NewRunStartsFromItsDefaults()
        {
            var cfg = new AppSettings();
            var before = DateTime.UtcNow;
            var s = new AppSession("C1", "Run", cfg);

            Assert.Equal("C1", s.Code);
            Assert.Equal("Run", s.Name);
            Assert.Same(cfg, s.Cfg);
            Assert.Equal("", s.LastProcess + s.SearchKeyword + s.Category);
            Assert.Empty(s.Targets);
            Assert.Empty(s.Results);
            Assert.Empty(s.Logs);
            Assert.Empty(s.ListIds);
            Assert.Empty(s.ListIdsStr);
            // Each expected value lines up with the property at the same position, e.g.
            // TargetLimit must be 10 and JmlIgnored 0.
            Assert.Equal(new[] { 1, 1, 10, 0, 0, 0 }, new[] { s.Page, s.ScrollKe, s.TargetLimit, s.JmlInsert, s.JmlUpdate, s.JmlIgnored });
            Assert.Equal(DateTimeKind.Utc, s.LastUpdate.Kind);
            Assert.InRange(s.LastUpdate, before, DateTime.UtcNow);

            Assert.Equal(new[] { 1, 5, 1, 5, 1, 5 }, new[] { cfg.IntervalListMin, cfg.IntervalListMax, cfg.IntervalNextPageMin, cfg.IntervalNextPageMax, cfg.IntervalDetailMin, cfg.IntervalDetailMax });
            Assert.Equal("", cfg.Username + cfg.Password + cfg.FilterPhoneInitial + cfg.FilterUrls);
            Assert.False(cfg.IsSaveOnlyHasPhone);
        }

        [Fact]
        public void SetDataSwapsResultsAndLogsOnly()
        {
            var s = new AppSession("C1", "Run", new AppSettings());
            s.ListIds.Add("a");
            s.JmlInsert = 3;
            // Clearing LastUpdate first means the later range check can only pass if SetData wrote
            // a fresh timestamp.
            s.LastUpdate = default;
            var before = DateTime.UtcNow;
            var results = new List<Lead> { new Lead() };

            // Passing null for the logs shows that SetData stores the list as given.
            s.SetData(results, null);

            Assert.Same(results, s.Results);
            Assert.Null(s.Logs);
            Assert.InRange(s.LastUpdate, before, DateTime.UtcNow);
            // ListIds, ListIdsStr and JmlInsert keep their earlier values, so SetData changes only
            // Results, Logs and LastUpdate.
            Assert.Equal(new[] { "a" }, s.ListIds);
            Assert.Empty(s.ListIdsStr);
            Assert.Equal(3, s.JmlInsert);
        }

        [Fact]
        public void UserRecordReadsFromJson()
        {
            var json = "{\"data\":{\"id\":7,\"name\":\"Toko\",\"phone\":\"0812\",\"has_phone\":true,\"is_phone_visible\":false,"
                + "\"images\":[{},{}],\"showroom_address\":{},\"locations\":[\"Jakarta\"]}}";

            var d = JsonSerializer.Deserialize<IndonetworkUser>(json).data;

            Assert.Equal(7, d.id);
            Assert.Equal("Toko", d.name);
            Assert.Equal("0812", d.phone);
            Assert.True(d.has_phone);
            Assert.False(d.is_phone_visible);
            // Two empty JSON objects still yield two image entries.
            Assert.Equal(2, d.images.Length);
            Assert.NotNull(d.showroom_address);
            // Locations are checked by comparing ToString with the raw JSON array text.
            Assert.Equal("[\"Jakarta\"]", d.locations.ToString());
        }
    }
}
