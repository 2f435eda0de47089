/*
 * Checks that the static readers return the program assembly's attribute values, and that the
 * example rain drop reports its name, version, informational version, description and author.
 */
using System;
using System.Reflection;
using SelvoTro.KanaPuddle.Examples.FindTheKana;
using SelvoTro.KanaPuddle.RainDrops;
using SelvoTro.KanaPuddle.Utils;
using Xunit;

namespace SelvoTro.KanaPuddle.Tests
{
    public class AssemblyUtilTests
    {
        [Fact]
        public void ReadsTheAttributesTheProjectsSet()
        {
            // Any type defined in the program assembly gives that assembly; the exception type is
            // used here.
            Assembly program = typeof(KanaPuddleException).Assembly;

            Assert.Equal("Kana Puddle", AssemblyUtil.GetAssemblyTitle(program));
            Assert.Equal("1.0", AssemblyUtil.GetAssemblyInformationalVersion(program));
            Assert.Equal("1.0.0.0", AssemblyUtil.GetAssemblyVersion(program));
            Assert.Equal("SelvoTro", AssemblyUtil.GetCompanyName(program));
            Assert.Equal("Copyright © SelvoTro", AssemblyUtil.GetCopyrightInformation(program));

            RainDropInformation about = new FindTheKanaRainDrop().About;

            Assert.Equal("Find the Kana", about.Name);
            // The rain drop's Version is compared as a Version object, whereas GetAssemblyVersion
            // above returns the same numbers as a string.
            Assert.Equal(new Version(1, 0, 0, 0), about.Version);
            Assert.Equal("1.0", about.InformationalVersion);
            Assert.Equal("Find on the board the kana whose romaji is asked.", about.Description);
            Assert.Equal("SelvoTro", about.Author);
        }
    }
}
