/*
 * Drives the built MarioAssambler.exe end to end: Mono starts it with arguments and piped answers
 * for its prompts, and the tests check the files it writes and the text it prints. Two source
 * sheets with distinct bytes per tile are assembled into one combined sheet and disassembled
 * again, and single tiles are compared by their offsets, mirrored or shifted where the program is
 * expected to have changed them. Each test works in a folder of its own.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the built programs under mono in a folder of their own, as a user would.
    /// </summary>
    public class MarioAssamblerTests : TempFolder
    {
        internal static string Mono(string Exe, string Dir, string Input, params string[] Args)
        {
            // Only the exe path is quoted; the arguments are joined with spaces, so one containing
            // a space would reach the program as two.
            var Info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Exe) + "\" " + string.Join(" ", Args))
            {
                WorkingDirectory = Dir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process Program = Process.Start(Info))
            {
                // Closing standard input after the answers means a prompt they don't cover reads
                // end of input instead of waiting.
                Program.StandardInput.Write(Input);
                Program.StandardInput.Close();
                // Output is read to the end before waiting, so a full pipe can't stall the
                // program; on timeout the assert message shows what it printed.
                string Output = Program.StandardOutput.ReadToEnd();
                Assert.True(Program.WaitForExit(60000), Output);
                return Output;
            }
        }

        string Run(string Input, params string[] Args)
        {
            return Mono("MarioAssambler.exe", Dir, Input, Args);
        }

        // Every 8x8 tile gets bytes of its own.
        static byte[] Sheet(int Bytes, int Seed)
        {
            // (i / 32) * 3 repeats every 256 tiles once cast to a byte, so the XOR with i / 32 /
            // 256 keeps tile t and tile t + 256 apart. 4096 bytes is 128 tiles, 23808 is 744.
            return Enumerable.Range(0, Bytes).Select(i => (byte)(((i / 32) * 3 + (i % 32) * 7 + Seed) ^ (i / 32 / 256))).ToArray();
        }

        static byte[] Tile(byte[] Sheet, int Tile)
        {
            return Sheet.Skip(Tile * 32).Take(32).ToArray();
        }

        void MakeSources()
        {
            File.WriteAllBytes(Path.Combine(Dir, "GFX00.bin"), Sheet(4096, 1));
            File.WriteAllBytes(Path.Combine(Dir, "GFX32.bin"), Sheet(23808, 2));
        }

        byte[] Read(string Name)
        {
            return File.ReadAllBytes(Path.Combine(Dir, Name));
        }

        /// <summary>
        /// Mirrors the bit order, so 0x01 becomes 0x80; the assemble test expects a left-to-right
        /// flip to do this to every byte of a tile.
        /// </summary>
        static byte Reverse(byte Value)
        {
            int Result = 0;
            for (int i = 0; i < 8; i++)
                Result |= ((Value >> i) & 1) << (7 - i);
            return (byte)Result;
        }

        [Fact]
        public void AssamblePutsTheTilesInTheCombinedSheet()
        {
            MakeSources();
            Run("", "a", "GFX00.bin", "GFX32.bin", "Combined.bin");

            byte[] GFX00 = Read("GFX00.bin"), GFX32 = Read("GFX32.bin"), Combined = Read("Combined.bin");
            // 31232 bytes is 976 tiles of 32 bytes.
            Assert.Equal(31232, Combined.Length);
            // 16x16 from GFX32 tile 0 at 32, 8x8 from GFX00 tile 13 at 173
            Assert.Equal(Tile(GFX32, 0), Tile(Combined, 32));
            // Source tile 17 is the lower right of the 16x16 image at 0, so it lands at 32 + 17 =
            // 49.
            Assert.Equal(Tile(GFX32, 17), Tile(Combined, 49));
            Assert.Equal(Tile(GFX00, 13), Tile(Combined, 173));
            // GFX32 298 mirrored left to right at 104: each tile swaps with its neighbour and each byte reverses
            Assert.Equal(Tile(GFX32, 299).Select(Reverse), Tile(Combined, 104));
            Assert.Equal(Tile(GFX32, 314).Select(Reverse), Tile(Combined, 121));
            // GFX32 358 shifted 2 pixels right: tile 459 holds 359's first 6 columns after 358's last 2
            Assert.Equal(Tile(GFX32, 358).Select(b => (byte)(b >> 2)), Tile(Combined, 458));
            // b >> 2 moves each byte's pixels two places right and a << 6 brings in tile 358's
            // rightmost 2 pixels; the cast drops bits pushed past 8.
            Assert.Equal(Tile(GFX32, 359).Zip(Tile(GFX32, 358), (b, a) => (byte)((b >> 2) | (a << 6))), Tile(Combined, 459));

            // a quoted path at the prompt, as a dragged file gives it
            Run("\"Quoted.bin\"\n", "a", "GFX00.bin", "GFX32.bin");
            // With no output argument the program asks for a path on standard input and writes the
            // same bytes.
            Assert.Equal(Combined, Read("Quoted.bin"));
        }

        [Fact]
        public void DisassembleGivesTheTilesBack()
        {
            MakeSources();
            Run("", "a", "GFX00.bin", "GFX32.bin", "Combined.bin");
            string Output = Run("", "d", "Combined.bin", "Out00.bin", "Out32.bin");

            Assert.Contains("Disassambling Completed.", Output);
            // No mismatch.log means every group of shared tiles matched.
            Assert.False(File.Exists(Path.Combine(Dir, "mismatch.log")));
            byte[] GFX00 = Read("GFX00.bin"), GFX32 = Read("GFX32.bin"), Out00 = Read("Out00.bin"), Out32 = Read("Out32.bin");
            Assert.Equal(4096, Out00.Length);
            Assert.Equal(23808, Out32.Length);
            foreach (int i in new[] { 12, 13, 126 })
                Assert.Equal(Tile(GFX00, i), Tile(Out00, i));
            foreach (int i in new[] { 0, 17, 224, 358, 718 })
                Assert.Equal(Tile(GFX32, i), Tile(Out32, i));
            // tiles the sheet doesn't hold stay as in the GFX32 template
            Assert.Equal(new byte[32], Tile(Out32, 743));
        }

        [Fact]
        public void DisassembleLogsTheGroupThatDiffersUntilItMatches()
        {
            MakeSources();
            Run("", "a", "GFX00.bin", "GFX32.bin", "Combined.bin");
            byte[] Changed = Read("Combined.bin");
            // XOR with 0xFF changes byte 5 of tile 3, so that tile no longer matches the rest of
            // its group.
            Changed[3 * 32 + 5] ^= 0xFF; // tile 3 belongs to the 16x16 head at 002
            File.WriteAllBytes(Path.Combine(Dir, "Changed.bin"), Changed);

            string Output = Run("", "d", "Changed.bin", "Out00.bin", "Out32.bin");
            Assert.Contains("Not all of the tiles that share Mario's head are the same", Output);
            // Only the group that differs is reported.
            Assert.DoesNotContain("wallrunning", Output);
            string Log = File.ReadAllText(Path.Combine(Dir, "mismatch.log"));
            Assert.Contains("Mario Head error", Log);
            Assert.Contains("\t- 002", Log);

            // answers at the prompts: an empty output path saves under the default name, a quoted one is unquoted
            Output = Run("\n\"Quoted32.bin\"\n", "d", "Combined.bin");
            // The folder is reused, so the log from the mismatch run is gone once a run matches.
            Assert.False(File.Exists(Path.Combine(Dir, "mismatch.log")));
            Assert.Equal(Read("Out00.bin"), Read("GFX00_disassemble.bin"));
            Assert.Equal(Read("Out32.bin"), Read("Quoted32.bin"));
        }

        [Fact]
        public void PromptsAskAgainForAnUnknownModeAMissingFileAndAWrongSize()
        {
            MakeSources();
            // Answers in order: x is refused, a chooses assemble, missing.bin doesn't exist,
            // GFX32.bin has the wrong size for the first source, then both real sources, and an
            // empty line takes the default output name.
            string Output = Run("x\na\nmissing.bin\nGFX32.bin\nGFX00.bin\nGFX32.bin\n\n");

            Assert.Contains("\"x\" is an unknown input", Output);
            Assert.Contains("File not found, please try again", Output);
            Assert.Contains("This file is 23808 bytes long. Please try again.", Output);
            Assert.Contains("Tiles will be assambled", Output);
            Assert.Equal(31232, Read("Combined_assambled.bin").Length);
        }
    }
}
