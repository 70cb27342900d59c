/*
 * Tests the three serializer helpers and ConfigurationManager on the transaction server's settings
 * model. Sample gives values unlike the defaults, and AssertSame compares the five fields the
 * tests set, so getting them back proves a round trip or a saved file. The configuration tests run
 * in a fresh working folder, where Initialize writes Configuration.xml with defaults if none is
 * there and a second manager reads what SaveSettings wrote.
 */
using System;
using System.IO;
using Rensato.Jaltetia.Common.Lib.Utilities.Serializers;
using Rensato.Wave.TransactionServer.ConfigurationCommon;
using Rensato.Wave.TransactionServer.ConfigurationCommon.Model;
using Xunit;

namespace Rensato.Tests.Libraries
{
    public class UtilitiesTests
    {
        /// <summary>
        /// Each value differs from the defaults asserted below, so reading it back proves it came
        /// from the saved file.
        /// </summary>
        private static WAVETransactionServerSettings Sample() => new WAVETransactionServerSettings
        {
            GatewayServerAddress = "localhost",
            GatewayServerPort = 8443,
            WaveTSAddress = "10.0.0.5",
            WaveTSPort = 9001,
            NetworkRecoveryRetryIntervalInMilliSeconds = 1234
        };

        /// <summary>
        /// Compares field by field, because each round trip returns a new object.
        /// </summary>
        private static void AssertSame(WAVETransactionServerSettings expected, WAVETransactionServerSettings actual)
        {
            Assert.Equal(expected.GatewayServerAddress, actual.GatewayServerAddress);
            Assert.Equal(expected.GatewayServerPort, actual.GatewayServerPort);
            Assert.Equal(expected.WaveTSAddress, actual.WaveTSAddress);
            Assert.Equal(expected.WaveTSPort, actual.WaveTSPort);
            Assert.Equal(expected.NetworkRecoveryRetryIntervalInMilliSeconds, actual.NetworkRecoveryRetryIntervalInMilliSeconds);
        }

        [Fact]
        public void ModelRoundTripsThroughTheThreeSerializers()
        {
            var model = Sample();

            // JSON and binary go through memory, while XML goes through a file.
            AssertSame(model, JsonSerializerUtility.Deserialize<WAVETransactionServerSettings>(JsonSerializerUtility.Serialize(model)));
            AssertSame(model, BinarySerializerUtility.Deserialize<WAVETransactionServerSettings>(BinarySerializerUtility.Serialize(model)));

            // GetTempFileName creates an empty file, which Serialize then writes into.
            string file = Path.GetTempFileName();
            try
            {
                XmlSerializerUtility.Serialize(model, file);
                AssertSame(model, XmlSerializerUtility.Deserialize<WAVETransactionServerSettings>(file));
            }
            finally
            {
                File.Delete(file);
            }

            // Bytes of another type are refused before anything of that type is made.
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() =>
                BinarySerializerUtility.Deserialize<WAVETransactionServerSettings>(BinarySerializerUtility.Serialize(new Version(1, 2))));
        }

        /// <summary>Runs the test in a new, empty working folder, where Configuration.xml is kept.</summary>
        private static void InNewWorkingFolder(Action<string> test)
        {
            // A unique folder name, so no run shares a Configuration.xml with another.
            string dir = Path.Combine(Path.GetTempPath(), "cfg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string old = Environment.CurrentDirectory;
            try
            {
                // ConfigurationManager uses Configuration.xml in the working folder, a
                // process-wide setting that this helper changes and then restores.
                Environment.CurrentDirectory = dir;
                test(dir);
            }
            finally
            {
                Environment.CurrentDirectory = old;
                // The true argument deletes the folder together with the files the test wrote.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ConfigurationManagerWritesDefaultsThenReadsASavedFile()
        {
            InNewWorkingFolder(dir =>
            {
                var manager = new ConfigurationManager();
                // In the empty folder, Initialize writes the file with its default values.
                manager.Initialize();

                Assert.True(File.Exists(Path.Combine(dir, "Configuration.xml")));
                var defaults = manager.GetSettings();
                // The ports are unsigned, hence the u suffix.
                Assert.Equal(8080u, defaults.GatewayServerPort);
                Assert.Equal(8088u, defaults.WaveTSPort);
                Assert.Equal(5000, defaults.NetworkRecoveryRetryIntervalInMilliSeconds);

                manager.SaveSettings(Sample());
                // A second manager, so the values come from the file and not from the first
                // manager's memory.
                var reread = new ConfigurationManager();
                reread.Initialize();
                AssertSame(Sample(), reread.GetSettings());
            });
        }

        [Fact]
        public void ABlankSavedAddressIsRefilledWithThisMachinesAddress()
        {
            InNewWorkingFolder(dir =>
            {
                var manager = new ConfigurationManager();
                manager.Initialize();
                var blank = Sample();
                // Set to an empty string, the case that the manager refills on reading.
                blank.WaveTSAddress = "";
                manager.SaveSettings(blank);

                var reread = new ConfigurationManager();
                reread.Initialize();
                // On reading, the blank address is replaced with what GetLocalIPAddress returns.
                Assert.Equal(ConfigurationManager.GetLocalIPAddress(), reread.GetSettings().WaveTSAddress);
            });
        }
    }
}
