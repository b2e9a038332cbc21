/*
 * Runs the UpdateConfig command-line tool under mono and checks both its console output and the
 * image bytes it writes. Profile builds a minimal one-module profile with CRC generation off and
 * fixed offsets. Image builds a zero-filled 64K image marked at 0x7FF8. One test exports the
 * sample profile and checks register bytes and two CRC words. The other checks that a bad argument
 * count, an address out of range and overlapping addresses are reported.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace renraZo.Tests
{
    /// <summary>
    /// Runs UpdateConfig.exe on the sample profile and on profiles and images made here.
    /// </summary>
    public class UpdateConfigTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "UpdateConfig-" + Guid.NewGuid().ToString("N"));

        public UpdateConfigTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        static string Run(params string[] args)
        {
            // Only the executable path is quoted, and the arguments are joined with single spaces.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateConfig.exe") + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (var p = Process.Start(psi))
            {
                // Reads all of standard output before WaitForExit, so a full pipe buffer cannot
                // block the child while the test waits for it to exit.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        string Image()
        {
            // Byte 0x7FF8 = 1: one 32K block after the first one gets the second CRC.
            byte[] data = new byte[0x10000];
            data[0x7FF8] = 1;
            string path = Path.Combine(dir, "image.bin");
            File.WriteAllBytes(path, data);
            return path;
        }

        string Profile(string items)
        {
            string path = Path.Combine(dir, "p.xml");
            // Fixed offsets: VRTC at 0x0000, pages at 0x0100, binary offsets 0x1000 and 0x8000,
            // two pages, no CRC. The caller's RegItem elements go into the one group.
            File.WriteAllText(path, "<CfgRegProfile AdrVrtcOffset=\"0000\" AdrPageOffset=\"0100\" AdrBinaryOffsetVrtc=\"1000\" AdrBinaryOffsetVsb=\"8000\" PageCount=\"2\" GenerateCrc=\"false\"><ModuleCfgs><ModuleCfg Color=\"Red\"><RegGroup>"
                + items + "</RegGroup></ModuleCfg></ModuleCfgs></CfgRegProfile>");
            return path;
        }

        [Fact]
        public void ExportWritesRegistersAndCrc()
        {
            string image = Image();
            string output = Run(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "profile.xml"), image);
            Assert.Contains("Update Image ok", output);

            byte[] data = File.ReadAllBytes(image);
            Assert.Equal(0xAB, data[0x1010]);
            Assert.Equal(0x0F, data[0x1011]);   // Update register: mask F0 cleared, value 0F set
            Assert.Equal(0x5A, data[0x8005]);
            Assert.Equal(0xC3, data[0x8134]);
            // BitConverter reads each CRC word in the host's byte order.
            Assert.Equal(0x2CC40AB4u, BitConverter.ToUInt32(data, 0x7FF0));
            Assert.Equal(0x8D48F1F4u, BitConverter.ToUInt32(data, 0x7FF4));
        }

        [Fact]
        public void WrongArgumentsAndBadProfilesAreRefused()
        {
            // With a single argument the tool prints its usage line.
            Assert.Contains("Usage: UpdateConfig Profile Image", Run("only-one.xml"));

            string image = Image();
            string output = Run(Profile("<RegItem Address=\"0310\" Value=\"01\" Name=\"A\" />"), image);
            // The out-of-range address is reported, and then the profile check fails as a whole.
            Assert.Contains("Address out of range. 0x0310", output);
            Assert.Contains("<<CheckProfile failed.>>", output);

            output = Run(Profile("<RegItem Address=\"0010\" Value=\"01\" Name=\"A\" /><RegItem Address=\"0010\" Value=\"02\" Name=\"B\" />"), image);
            Assert.Contains("Overlap 0x0010", output);
            // Image() left this byte zero, so a zero here shows the overlapping profile wrote
            // nothing.
            Assert.Equal(0, File.ReadAllBytes(image)[0x1010]);
        }
    }
}
