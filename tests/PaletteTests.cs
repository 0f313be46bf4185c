/*
 * Checks Palette and PaletteRow against files written into the test's folder: .pal files of 768
 * bytes, .mw3 of 514 and .tpl of 516, access to rows and colours and its limits, replacing a row
 * on a clone, saving back in the loaded format, drawing the palette as an image, and converting
 * colours to and from the 15-bit SNES form. Each test writes raw bytes and reads colours back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using SNESGraphics;
using Xunit;

namespace Tests
{
    public class PaletteTests : TempFolder
    {
        Palette Load(string Name, byte[] Data)
        {
            File.WriteAllBytes(Path.Combine(Dir, Name), Data);
            return new Palette(Path.Combine(Dir, Name));
        }

        static void AssertColor(int R, int G, int B, Color Actual)
        {
            // ToArgb includes alpha, so the colour must also be fully opaque.
            Assert.Equal(Color.FromArgb(R, G, B).ToArgb(), Actual.ToArgb());
        }

        [Fact]
        public void PalTplAndMw3FilesLoadTheirColours()
        {
            // Byte i is i / 3 + i % 3, so colour n is (n, n + 1, n + 2) and colour 255 wraps to
            // (255, 0, 1).
            byte[] Pal = Enumerable.Range(0, 768).Select(i => (byte)(i / 3 + i % 3)).ToArray();
            Palette Palette = Load("a.pal", Pal);
            Assert.Equal(PaletteFileType.pal, Palette.FileType);
            Assert.Equal(16, Palette.RowCount);
            Assert.Equal(256, Palette.ColorCount);
            AssertColor(18, 19, 20, Palette[1][2]); // colour 18
            AssertColor(255, 0, 1, Palette[15][15]);

            // SNES colours, little endian: colour 17 = 0x7C1F (red 31, blue 31), colour 255 = 0x03E0 (green 31)
            byte[] Mw3 = new byte[514];
            Mw3[34] = 0x1F; Mw3[35] = 0x7C;
            Mw3[510] = 0xE0; Mw3[511] = 0x03;
            Palette = Load("a.mw3", Mw3);
            Assert.Equal(PaletteFileType.mw3, Palette.FileType);
            // Each 5-bit channel is multiplied by 8, so 31 reads as 248.
            AssertColor(248, 0, 248, Palette[1][1]);
            AssertColor(0, 248, 0, Palette[15][15]);
            AssertColor(0, 0, 0, Palette[1][0]);

            byte[] Tpl = new byte[516];
            // A 4-byte header in front of the same 512 colour bytes as the mw3.
            new byte[] { 0x54, 0x50, 0x4C, 0x02 }.CopyTo(Tpl, 0);
            Array.Copy(Mw3, 0, Tpl, 4, 512);
            Palette = Load("a.tpl", Tpl);
            Assert.Equal(PaletteFileType.tpl, Palette.FileType);
            AssertColor(248, 0, 248, Palette[1][1]);
            AssertColor(0, 248, 0, Palette[15][15]);

            // One byte short of a .pal fits none of the formats.
            Assert.Throws<NotSupportedException>(() => Load("b.pal", new byte[767]));
            Assert.Throws<FileNotFoundException>(() => new Palette(Path.Combine(Dir, "missing.pal")));
            // Rows past 15 throw IndexOutOfRangeException, colours past 15 in a row
            // ArgumentOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => Palette[16]);
            Assert.Throws<ArgumentOutOfRangeException>(() => Palette[0][16]);
        }

        [Fact]
        public void RowsCanBeReplacedClonedSavedAndDrawn()
        {
            Palette Palette = Load("a.pal", Enumerable.Range(0, 768).Select(i => (byte)(i / 3)).ToArray());
            var Row = new PaletteRow(Enumerable.Range(0, 16).Select(k => Color.FromArgb(8 * k, 0, 255)).ToArray());

            // A row of a single colour is refused.
            Assert.Throws<InvalidOperationException>(() => Palette[0] = new PaletteRow(Color.Red));
            var Copy = (Palette)Palette.Clone();
            Copy[2] = Row;
            AssertColor(40, 0, 255, Copy[2][5]);
            // The original still holds colour 37, so the clone has rows of its own.
            AssertColor(37, 37, 37, Palette[2][5]);

            string Saved = Path.Combine(Dir, "saved.pal");
            Copy.Save(Saved);
            var Loaded = new Palette(Saved);
            Assert.Equal(PaletteFileType.pal, Loaded.FileType);
            Assert.Equal(Copy.SelectMany(r => r).Select(c => c.ToArgb()), Loaded.SelectMany(r => r).Select(c => c.ToArgb()));

            // mw3 and tpl files are saved back in their own format, with the tpl header and the mw3's last 2 bytes
            byte[] Mw3 = new byte[514];
            // Byte 513 lies after the 256 colours and must survive the save.
            Mw3[513] = 0x12;
            Palette Snes = Load("a.mw3", Mw3);
            Snes[2] = Row;
            Snes.Save();
            Mw3 = File.ReadAllBytes(Path.Combine(Dir, "a.mw3"));
            Assert.Equal(514, Mw3.Length);
            Assert.Equal(0x12, Mw3[513]);
            // Red 40 is 5 * 8 and survives the 5-bit round trip; 255 becomes 31 and reads back as
            // 248.
            AssertColor(40, 0, 248, new Palette(Path.Combine(Dir, "a.mw3"))[2][5]);
            byte[] Tpl = new byte[516];
            new byte[] { 0x54, 0x50, 0x4C, 0x02 }.CopyTo(Tpl, 0);
            Snes = Load("a.tpl", Tpl);
            Snes[2] = Row;
            Snes.Save();
            Snes = new Palette(Path.Combine(Dir, "a.tpl"));
            Assert.Equal(PaletteFileType.tpl, Snes.FileType);
            AssertColor(40, 0, 248, Snes[2][5]);

            // Scale 3 gives 3 pixels per colour, 16 across and 16 rows down: 48 by 48. (15, 6) and
            // (17, 8) fall in row 2 colour 5, (2, 8) in row 2 colour 0, and (8, 3) in row 1 colour
            // 2, which is colour 18.
            var Image = (Bitmap)Copy.GetImage(3);
            Assert.Equal(48, Image.Width);
            Assert.Equal(48, Image.Height);
            foreach (var Point in new[] { new Point(15, 6), new Point(17, 8) })
                AssertColor(40, 0, 255, Image.GetPixel(Point.X, Point.Y));
            AssertColor(0, 0, 255, Image.GetPixel(2, 8));
            AssertColor(18, 18, 18, Image.GetPixel(8, 3));
        }

        [Fact]
        public void SNESColoursConvertBothWays()
        {
            AssertColor(248, 0, 0, Palette.FromSNES(0x001F));
            AssertColor(0, 248, 0, Palette.FromSNES(0x03E0));
            AssertColor(0, 0, 248, Palette.FromSNES(0x7C00));
            // The two-byte form takes the high byte first: 0x0C41 holds red 1, green 2 and blue 3
            // in bits 0-4, 5-9 and 10-14, each times 8.
            AssertColor(8, 16, 24, Palette.FromSNES(0x0C, 0x41));
            Assert.Equal(0x0C41, Palette.ToSNES(Color.FromArgb(8, 16, 24)));
            Assert.Equal(0x7FFF, Palette.ToSNES(Color.White));
            // ToSNES divides by 8 and drops the remainder, so 7 becomes 0.
            Assert.Equal(0x001F, Palette.ToSNES(Color.FromArgb(255, 7, 7)));
        }
    }
}
