/*
 * Deserializes a StoreItemMajorRelease with one DataContractJsonSerializer and reuses that same
 * instance to serialize it back. The human-readable summary lines and the raw JSON both go to
 * standard output, in that order.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;

namespace NationalInstruments.PackageManagement.Store.Models.Example
{
    /// <summary>
    /// Reads the catalogue JSON of one major release named on the command line, prints its values
    /// and writes it back as JSON to standard output.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var serializer = new DataContractJsonSerializer(typeof(StoreItemMajorRelease));
            StoreItemMajorRelease release;
            // The first command-line argument is required; running with none throws
            // IndexOutOfRangeException.
            using (var input = File.OpenRead(args[0]))
            {
                release = (StoreItemMajorRelease)serializer.ReadObject(input);
            }

            // The "u" format does not convert by itself, so ToUniversalTime comes first to make
            // the trailing Z true.
            Console.WriteLine($"Major version {release.MajorVersion}, last updated {release.LastUpdated.ToUniversalTime():u}");
            foreach (var minor in release.MinorReleases)
            {
                Console.WriteLine($"  minor release {minor.MinorVersion}, released {minor.ReleaseDate.ToUniversalTime():u}, {minor.InstalledSize} bytes installed");
            }
            foreach (var repository in release.Repositories)
            {
                Console.WriteLine($"  repository package {repository.PackageName}, file {repository.File}, md5 {repository.Md5}");
            }

            using (var output = Console.OpenStandardOutput())
            {
                serializer.WriteObject(output, release);
            }
            // WriteObject adds no line break, so this ends the JSON line.
            Console.WriteLine();
        }
    }
}
