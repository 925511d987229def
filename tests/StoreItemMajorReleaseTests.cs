/*
 * Tests the JSON wire format of StoreItemMajorRelease and its nested repositories and minor
 * releases by running DataContractJsonSerializer through two helpers. Read turns JSON text into an
 * object, and Write turns an object into JSON text. Each test builds its own objects, so the fixed
 * Date is the only state they share. Dates are compared after ToUniversalTime because the wire
 * text has no offset and is expected to stand for UTC. One test changes the current culture and
 * puts it back in finally.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace NationalInstruments.PackageManagement.Store.Models.Tests
{
    public class StoreItemMajorReleaseTests
    {
        /// <summary>
        /// Has no fractional seconds, so it fits exactly in the "yyyy-MM-ddTHH:mm:ss" text and can
        /// survive a round trip unchanged.
        /// </summary>
        private static readonly DateTime Date = new DateTime(2026, 7, 8, 9, 10, 11, DateTimeKind.Utc);

        private static StoreItemMajorRelease Read(string json)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                // ReadObject returns object, so the cast is needed. A new serializer per call
                // keeps the tests independent of each other.
                return (StoreItemMajorRelease)new DataContractJsonSerializer(typeof(StoreItemMajorRelease)).ReadObject(stream);
            }
        }

        private static string Write(StoreItemMajorRelease release)
        {
            using (var stream = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(StoreItemMajorRelease)).WriteObject(stream, release);
                // ToArray copies the whole buffer whatever the stream position is, so the stream
                // does not need to be rewound after writing.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        [Fact]
        public void ReadsEveryWireName()
        {
            // Names every wire field once. The second minor release leaves most fields out. The
            // installed size of 5000000000 is larger than the range of a 32-bit integer.
            var release = Read(@"{""guid"":""g-1"",""lastUpdated"":""2026-07-08T09:10:11"",""majorVersion"":""2026"",""visible"":true,
                ""repositories"":[{""packageName"":""pkg-a"",""file"":""a.pkg"",""md5Checksum"":""aaa"",""repositoryPath"":""r/a"",""feedType"":""stable""},
                    {""packageName"":""pkg-b"",""file"":""b.pkg"",""md5Checksum"":""bbb"",""repositoryPath"":""r/b"",""feedType"":""beta""}],
                ""minorReleases"":[{""minorVersion"":""1"",""installedSize"":5000000000,""releaseNotes"":""notes"",""releaseDate"":""2026-07-08T09:10:11"",
                        ""hardwareSupport"":""hw"",""softwareSupport"":""sw"",""packageName"":""pkg-a"",""packageVersion"":""26.1.0"",""architecture"":""x64"",""metadata"":[{}]},
                    {""minorVersion"":""2"",""installedSize"":12}],
                ""suiteContents"":[{},{}]}");

            Assert.Equal("g-1", release.Guid);
            // ToUniversalTime makes the comparison independent of the Kind the read value carries.
            Assert.Equal(Date, release.LastUpdated.ToUniversalTime());
            Assert.Equal("2026", release.MajorVersion);
            Assert.True(release.IsVisible);
            Assert.Equal(new[] { "pkg-a", "pkg-b" }, release.Repositories.ConvertAll(r => r.PackageName));
            var repository = release.Repositories[1];
            Assert.Equal(new[] { "b.pkg", "bbb", "r/b", "beta" }, new[] { repository.File, repository.Md5, repository.RepositoryPath, repository.FeedType });
            var first = release.MinorReleases[0];
            Assert.Equal(new[] { "1", "notes", "hw", "sw", "pkg-a", "26.1.0", "x64" },
                new[] { first.MinorVersion, first.ReleaseNotes, first.HardwareSupport, first.SoftwareSupport, first.PackageName, first.PackageVersion, first.Architecture });
            Assert.Equal(5000000000UL, first.InstalledSize);
            Assert.Equal(Date, first.ReleaseDate.ToUniversalTime());
            Assert.Single(first.Metadata);
            // Fields missing from the JSON are expected to read as null, not as empty strings.
            Assert.Null(release.MinorReleases[1].PackageVersion);
            Assert.Null(release.MinorReleases[1].Architecture);
            // Empty objects still count as list entries, so two {} give a count of 2.
            Assert.Equal(2, release.SuiteContents.Count);
        }

        [Fact]
        public void WritesEachDateOnceAsFixedFormatText()
        {
            var release = new StoreItemMajorRelease
            {
                Guid = "g-1",
                LastUpdated = Date,
                Repositories = new List<StoreItemRepository> { new StoreItemRepository { PackageName = "pkg-a", Md5 = "aaa" } },
                MinorReleases = new List<StoreItemMinorRelease> { new StoreItemMinorRelease { MinorVersion = "1", InstalledSize = 5000000000UL, ReleaseDate = Date } },
            };

            string json = Write(release);

            // A single match for each name proves the date is written only once and under its
            // camelCase wire name.
            foreach (string name in new[] { "lastUpdated", "releaseDate" })
            {
                Assert.Single(Regex.Matches(json, "\"" + name + "\":"));
                Assert.Contains("\"" + name + "\":\"2026-07-08T09:10:11\"", json);
            }
            // Checks that no member name in PascalCase reaches the output next to the wire name.
            Assert.DoesNotContain("LastUpdated", json);
            Assert.DoesNotContain("ReleaseDate", json);
            var read = Read(json);
            Assert.Equal(Date, read.LastUpdated.ToUniversalTime());
            Assert.Equal("aaa", read.Repositories[0].Md5);
            Assert.Equal(5000000000UL, read.MinorReleases[0].InstalledSize);
            Assert.Equal(Date, read.MinorReleases[0].ReleaseDate.ToUniversalTime());
        }

        [Fact]
        public void MissingOrMalformedDatesReadAsMinValue()
        {
            Assert.Equal(DateTime.MinValue, new StoreItemMajorRelease().LastUpdated);
            Assert.Equal(DateTime.MinValue, new StoreItemMinorRelease().ReleaseDate);

            // A day/month form and free text both fail to match the fixed format, and the test
            // expects MinValue instead of an exception.
            var release = Read(@"{""lastUpdated"":""08/07/2026 09:10"",""minorReleases"":[{""releaseDate"":""not a date""}]}");

            Assert.Equal(DateTime.MinValue, release.LastUpdated);
            Assert.Equal(DateTime.MinValue, release.MinorReleases[0].ReleaseDate);
        }

        [Fact]
        public void DatesRoundTripUnderAnotherCalendar()
        {
            var culture = CultureInfo.CurrentCulture;
            try
            {
                // By default, th-TH uses the Thai Buddhist calendar, whose year numbers differ
                // from Gregorian ones. Any date text produced through the current culture would
                // then carry a different year.
                CultureInfo.CurrentCulture = new CultureInfo("th-TH");
                var release = new StoreItemMajorRelease { LastUpdated = Date };
                var minor = new StoreItemMinorRelease { ReleaseDate = Date };

                Assert.Equal(Date, release.LastUpdated.ToUniversalTime());
                Assert.Equal(Date, minor.ReleaseDate.ToUniversalTime());
            }
            finally
            {
                // Restores the culture so that later tests on the same thread do not run under
                // th-TH.
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
