using System;
using System.IO;
using System.Linq;
using StandIn;
using Xunit;

// The app keeps static state (the database, the favourites), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace YellowBook.Tests
{
    /// <summary>Starts the head on the stand-in phone with its data in a fresh folder, and keeps
    /// what the phone prints.</summary>
    public abstract class PhoneTest
    {
        protected static readonly string DataHome = Directory.CreateTempSubdirectory().FullName;
        protected readonly StringWriter Output = new StringWriter();

        static PhoneTest()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
        }

        protected PhoneTest()
        {
            Console.SetOut(Output);
        }

        protected static string AppFolder => Path.Combine(DataHome, "YellowBook");

        protected static Phone Start() => new Phone();

        /// <summary>The list rows of a screen: a star, then DODIC / nomenclature.</summary>
        protected static string[] Rows(string screen) =>
            screen.Split('\n').Where(line => line.Contains("> ") && line.Contains(" / ")).ToArray();
    }
}
