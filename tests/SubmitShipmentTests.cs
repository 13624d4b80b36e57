/*
 * Runs the built console program as a child process against the StandIn service and checks what it
 * prints and saves. Each test gets its own temporary folder holding a request with two shipments:
 * one complete and one without a PO number. Dispose deletes the folder together with everything
 * the program wrote into it. Run quotes each argument, starts the program through mono when the
 * tests run on Mono, and returns all of its standard output once it ends.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace TELROLIX.Tests
{
    /// <summary>
    /// Runs the console program as built, against the stand-in TELROLIX web service.
    /// </summary>
    public class SubmitShipmentTests : IDisposable
    {
        readonly string Folder = Path.Combine(Path.GetTempPath(), "telrolix-" + Guid.NewGuid().ToString("N"));
        readonly string Request;

        public SubmitShipmentTests()
        {
            // The service must be listening before the program runs, and Ensure starts it at most
            // once for all tests.
            StandIn.Ensure();
            Directory.CreateDirectory(Folder);
            Request = Path.Combine(Folder, "request.xml");
            File.WriteAllText(Request, "<WebShipment><TestShipment>false</TestShipment>"
                + "<Shipment><PONumber>PO-7</PONumber><Weight>1000</Weight></Shipment>"
                + "<Shipment><Weight>40</Weight></Shipment></WebShipment>");
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        static string Run(params string[] args)
        {
            // The program is expected to sit beside the test assembly in the build output.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TELROLIXSubmitShipment.exe");
            string arguments = string.Join(" ", args.Select(a => "\"" + a + "\""));
            bool mono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + arguments : arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // This variable only affects runs under Mono.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(info))
            {
                // Output is read to the end before waiting, so a full output pipe cannot stall the
                // child process.
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                return output;
            }
        }

        [Fact]
        public void SubmitReportsEachShipmentAndSavesTheResponseFile()
        {
            string responseFile = Path.Combine(Folder, "answer.xml");

            string output = Run(Request, responseFile);

            Assert.Contains("Shipment 1: Success - Shipment accepted.", output);
            Assert.Contains("  PO Number: PO-7", output);
            // A weight of 1000 gives a base of 1000 × 0.25 = 250.00 and a fuel surcharge of 250 ×
            // 0.18 = 45.00. With no accessorials, the net is 295.00.
            Assert.Contains("  Charges: Base 250.00, FSC 45.00, Accessorials 0.00, Net 295.00", output);
            Assert.Contains("Shipment 2: Failure - PONumber is required.", output);
            XNamespace ns = "http://services.myuts.net/";
            // The failed shipment still carries an empty PONumber, so the saved file holds two of
            // them, and the second is empty.
            Assert.Equal(new[] { "PO-7", "" }, XDocument.Load(responseFile).Descendants(ns + "PONumber").Select(e => e.Value));
        }

        [Fact]
        public void SaveIntoAFolderUsesATimeStampedName()
        {
            string output = Run(Request, Folder);

            Assert.Contains("Shipment 1: Success", output);
            // Exactly one file matching the response pattern must be saved in the folder.
            string saved = Assert.Single(Directory.GetFiles(Folder, "*_response.xml"));
            Assert.Contains("PO-7", File.ReadAllText(saved));
        }

        [Fact]
        public void BadArgumentsGiveTheUsageAndSendNothing()
        {
            // No arguments and three arguments both fall outside the one or two arguments that
            // ArgumentValidation accepts.
            foreach (string[] args in new[] { new string[0], new[] { Request, Folder, "extra" } })
            {
                string output = Run(args);

                Assert.StartsWith("Usage: TELROLIXSubmitShipment.exe <request file>", output);
                Assert.DoesNotContain("Shipment 1", output);
            }
        }

        [Fact]
        public void AnUnreadableRequestEndsInTheUnexpectedError()
        {
            string output = Run(Path.Combine(Folder, "missing.xml"));

            Assert.StartsWith("Encountered an unexpected error.", output);
            // The error output must name the missing file.
            Assert.Contains("missing.xml", output);
        }
    }
}
