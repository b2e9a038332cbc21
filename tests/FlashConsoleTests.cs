/*
 * Runs the console flasher under mono as a separate process and checks its exit codes, printed
 * text and the files it writes. Each test gets its own temporary folder, and the simulator keeps
 * its state in a sim subfolder of it. As a result, flash written by one Run is seen by the next
 * Run in the same test and by no other test. The chip and frozen fields are passed as environment
 * variables at every Run, so a test changes them before the runs that must see them. Image builds
 * random firmware files with OEM and build fields placed where the flasher reads them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace renraZo.Tests
{
    /// <summary>
    /// Runs renraZoFlash.exe as a user does, each test on a fresh simulated board of its own.
    /// </summary>
    public class FlashConsoleTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance, and xUnit makes one instance per test, so each test has a fresh
        /// folder and board that Dispose removes.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "renraZoFlash-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read at each Run and also by Image to pick the field offsets, so MmioChip switches it
        /// before building its image.
        /// </summary>
        string chip = "NCT6683";
        /// <summary>
        /// Passed as-is as the simulator's frozen flag; FrozenState expects /FCHK to exit 2 with
        /// "0" and 0 with "1".
        /// </summary>
        string frozen = "0";

        public FlashConsoleTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Recursive, so the images, the dumps and the simulator folder all go with the test.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Builds the mono command line with the exe path quoted and the arguments joined by single
        /// spaces, sets the simulator variables, and returns the exit code along with all of
        /// standard output.
        /// </summary>
        int Run(out string output, params string[] args)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "renraZoFlash.exe") + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
            };
            psi.EnvironmentVariables["RENRAZO_SIM_DIR"] = Path.Combine(dir, "sim");
            psi.EnvironmentVariables["RENRAZO_SIM_CHIP"] = chip;
            psi.EnvironmentVariables["RENRAZO_SIM_FROZEN"] = frozen;
            using (var p = Process.Start(psi))
            {
                // Closing input gives the flasher end-of-file at once if it reads the console, so
                // a run that waits for input ends instead of hanging the test.
                p.StandardInput.Close();
                // Standard output is read to the end before WaitForExit, because waiting first
                // could block once the pipe buffer fills.
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        /// <summary>
        /// For runs whose printed text is not checked.
        /// </summary>
        int Run(params string[] args)
        {
            string output;
            return Run(out output, args);
        }

        /// <summary>
        /// A firmware image with the version fields where the program's file readers look for them.
        /// </summary>
        string Image(string name, int size, string oem, byte[] build, int seed)
        {
            // The seed makes the image reproducible: the same seed gives the same bytes, and only
            // the fields written next differ.
            var data = new byte[size];
            new Random(seed).NextBytes(data);
            // The offsets depend on the chip field, so it must be set before calling. The OEM text
            // is padded with zero bytes to exactly 8, and the build bytes are copied at the length
            // given: 4 for the default chip and 3 in MmioChip.
            int oemAt = chip == "NCT6692" ? 0x4A0 : 0x7118;
            Array.Copy(Encoding.ASCII.GetBytes(oem.PadRight(8, '\0')), 0, data, oemAt, 8);
            Array.Copy(build, 0, data, chip == "NCT6692" ? 0x4A8 : 0x7304, build.Length);
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        string Image(string name, string oem = "FWCT10A")
        {
            // Seeds with the name length, so "a.bin" and "b.bin" hold the same random bytes and
            // differ only in OEM text. 0x40000 bytes is 256K, and the build bytes 24,3,15,1 are
            // what /V prints as 2024/03/15.01 and what /VER compares as 18030F01.
            return Image(name, 0x40000, oem, new byte[] { 24, 3, 15, 1 }, name.Length);
        }

        /// <summary>
        /// /? and a run with no arguments both print help and exit 0. An unknown switch reports its
        /// position as parameter 0, and a rejected /ISP size echoes its value; both exit 1.
        /// </summary>
        [Fact]
        public void UsageAndArgumentErrors()
        {
            string output;
            Assert.Equal(0, Run(out output, "/?"));
            Assert.Contains("renraZoFlash /p:filename", output);
            Assert.Equal(0, Run(out output));
            Assert.Contains("Lock Flash:", output);

            Assert.Equal(1, Run(out output, "/X"));
            Assert.Contains("Parameter 0 format not correct.", output);
            Assert.Equal(1, Run(out output, "/ISP=2K"));
            Assert.Contains("2K Invalid Argument.", output);
        }

        /// <summary>
        /// Each step is a separate process, so the second and third runs can see the image only
        /// through the simulator's flash file. The dump must match the programmed image byte for
        /// byte.
        /// </summary>
        [Fact]
        public void ProgramThenVersionAndDumpInNewRuns()
        {
            string image = Image("a.bin");
            string output;
            Assert.Equal(0, Run(out output, "/P:" + image));
            Assert.Contains("OK", output);

            Assert.Equal(0, Run(out output, "/V"));
            Assert.Contains("Build: 2024/03/15.01", output);
            Assert.Contains("FWCT10A", output);

            string dump = Path.Combine(dir, "dump.bin");
            Assert.Equal(0, Run("/D:" + dump));
            Assert.Equal(File.ReadAllBytes(image), File.ReadAllBytes(dump));
        }

        [Fact]
        public void PartialProgramChangesOnlyItsRegion()
        {
            // The image bytes are kept so the expected full dump can be built at the end.
            byte[] before = File.ReadAllBytes(Image("a.bin"));
            Run("/P:" + Path.Combine(dir, "a.bin"));
            // 4K of the pattern 0,1,...,255 repeated, easy to tell apart from the random image.
            byte[] region = Enumerable.Range(0, 0x1000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Path.Combine(dir, "r.bin"), region);

            // 4K inside a 64K erase unit: the rest of the unit is written back.
            Assert.Equal(0, Run("/PD:" + Path.Combine(dir, "r.bin"), "/DBASE=68K", "/DATA=4K"));
            // The dump takes the same base and size switches, so only the 4K at 68K is read back.
            Assert.Equal(0, Run("/D:" + Path.Combine(dir, "part.bin"), "/DBASE=68K", "/DATA=4K"));
            Assert.Equal(region, File.ReadAllBytes(Path.Combine(dir, "part.bin")));

            // A region that is no number or not given programs nothing.
            Assert.Equal(1, Run("/PD:" + Path.Combine(dir, "r.bin"), "/DBASE=abc", "/DATA=4K"));
            Assert.Equal(1, Run("/PD:" + Path.Combine(dir, "r.bin")));

            Run("/D:" + Path.Combine(dir, "all.bin"));
            byte[] all = File.ReadAllBytes(Path.Combine(dir, "all.bin"));
            // 68K is 0x11000. Putting the region there in the original image gives the expected
            // flash, and the match also shows that the two refused runs wrote nothing.
            Array.Copy(region, 0, before, 68 * 1024, region.Length);
            Assert.Equal(before, all);
        }

        [Fact]
        public void EraseUnitOnlyWithProgram()
        {
            string output;
            // A dump given /ERASE is refused before anything is read, so no dump file exists
            // afterwards; the same switch with /P is accepted.
            Assert.Equal(1, Run(out output, "/D:" + Path.Combine(dir, "d.bin"), "/ERASE=4K"));
            Assert.Contains("ERASE command format error", output);
            Assert.False(File.Exists(Path.Combine(dir, "d.bin")));

            Assert.Equal(0, Run("/P:" + Image("a.bin"), "/ERASE=4K"));
        }

        [Fact]
        public void ImageMustFitTheUserCodeSize()
        {
            string output;
            // A 256K image against /USER=60K exits 121 with 0x10000 named as the region size. A
            // 0x10000-byte image passes with the same switch, and a missing file gives 115.
            Assert.Equal(121, Run(out output, "/P:" + Image("a.bin"), "/USER=60K"));
            Assert.Contains("larger than the region size 0x10000", output);

            string small = Image("s.bin", 0x10000, "FWCT10A", new byte[] { 24, 3, 15, 1 }, 5);
            Assert.Equal(0, Run("/P:" + small, "/USER=60K"));
            Assert.Equal(115, Run("/P:" + Path.Combine(dir, "none.bin")));
        }

        [Fact]
        public void VersionChecks()
        {
            Run("/P:" + Image("a.bin"));
            // 18030F01 is the build bytes 24,3,15,1 in hex. An equal build exits 0, an older one 1
            // and a newer one 2, while a value too short to hold four bytes exits 255.
            Assert.Equal(0, Run("/VER=18030F01"));
            Assert.Equal(1, Run("/VER=18030F00"));
            Assert.Equal(2, Run("/VER=18031001"));
            Assert.Equal(255, Run("/VER=1803"));

            // OEM text is compared without case, and the exit code tells which part differs: 1 or
            // 2 when only the end is lower or higher, 3 when the first two characters differ, and
            // 4 when the next two do.
            Assert.Equal(0, Run("/VER-OEM=fwct10a"));
            Assert.Equal(1, Run("/VER-OEM=FWCT109"));
            Assert.Equal(2, Run("/VER-OEM=FWCT10B"));
            Assert.Equal(3, Run("/VER-OEM=XXCT10A"));
            Assert.Equal(4, Run("/VER-OEM=FWXX10A"));

            // The path after ':' keeps its case.
            string newer = Image("Newer.bin", "FWCT10C");
            // Exit 1 here comes from comparing FWCT10B with the FWCT10C read from the file, not
            // with the flash's FWCT10A, which gave 2 above.
            Assert.Equal(1, Run("/VER-OEM=FWCT10B:" + newer));
        }

        [Fact]
        public void SignedSensorValueKeepsItsSign()
        {
            // Runs the converter in this process without the flasher; the expected value is
            // negative, so the sign must survive the conversion.
            Assert.Equal(-63.5, renraZo.Util.MideroConverter.ParseData(0x8180, 1, 7, 8));
        }

        [Fact]
        public void FrozenState()
        {
            string output;
            // With the flag "0" the status reads UNPROTECTED and the exit code is 2; after the
            // field changes, the next Run reads FROZEN and exits 0.
            Assert.Equal(2, Run(out output, "/FCHK"));
            Assert.Contains("Status: UNPROTECTED", output);
            frozen = "1";
            Assert.Equal(0, Run(out output, "/FCHK"));
            Assert.Contains("Status: FROZEN", output);
        }

        [Fact]
        public void LockRefusesProgramUntilUnlocked()
        {
            string image = Image("a.bin");
            // The lock is kept on the simulated board, so later processes see it: programming
            // exits 129 until /UL runs.
            Assert.Equal(0, Run("/L"));
            Assert.Equal(129, Run("/P:" + image));
            Assert.Equal(0, Run("/UL"));
            Assert.Equal(0, Run("/P:" + image));
        }

        [Fact]
        public void PortAndMafSwitches()
        {
            // With /PORT1 the /V output still shows the default chip's OEM text.
            Run("/P:" + Image("a.bin"));
            string output;
            Run(out output, "/PORT1", "/V");
            Assert.Contains("FWCT10A", output);
            // NCT6687 has no /V layout: nothing is printed.
            Run(out output, "/MAF", "/V");
            Assert.DoesNotContain("FWCT10A", output);
            // Without the NCT6683 write-enable register the flash stays as it was.
            Assert.Equal(129, Run("/P:" + Image("b.bin", "FWCT10B"), "/MAF"));
        }

        [Fact]
        public void MmioChip()
        {
            // Set before Image, so the OEM text goes to 0x4A0 and the three build bytes to 0x4A8
            // of a 0x80000-byte image.
            chip = "NCT6692";
            string image = Image("m.bin", 0x80000, "M0CT10A", new byte[] { 24, 3, 15 }, 3);
            string output;
            Assert.Equal(0, Run(out output, "/P:" + image));
            Assert.Contains("Updating...", output);

            // This chip's /V prints the date without zero padding, so the bytes 24,3,15 appear as
            // 2024/3/15.
            Assert.Equal(0, Run(out output, "/V"));
            Assert.Contains("OEM Version: M0CT10A", output);
            Assert.Contains("Release Date: 2024/3/15", output);
            // OEM checks give the same codes on this chip: 0 for an equal OEM and 2 for a higher
            // one.
            Assert.Equal(0, Run("/VER-OEM=M0CT10A"));
            Assert.Equal(2, Run("/VER-OEM=M0CT10B"));

            string dump = Path.Combine(dir, "m-dump.bin");
            Assert.Equal(0, Run("/D:" + dump));
            Assert.Equal(File.ReadAllBytes(image), File.ReadAllBytes(dump));

            // The frozen check is not offered here: it exits 141 and prints Not Support.
            Assert.Equal(141, Run(out output, "/FCHK"));
            Assert.Contains("Not Support", output);
        }
    }
}
