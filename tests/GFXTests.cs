/*
 * Exercises the GFX tile sheet through its public calls: loading and saving files, growing it by
 * rows, drawing images with a palette row, and editing the 8x8 tiles that make up 8x8, 16x16 and
 * 32x32 images. Most tests paint one pixel with Mark, change the sheet, then read the image back
 * as colour numbers through Pixels and the Gray row, so an edit is checked by where that pixel
 * lands. Tiles lie 16 to a sheet row, so a 16x16 image at tile T also covers T+1, T+16 and T+17.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using SNESGraphics;
using Xunit;

namespace Tests
{
    public class GFXTests : TempFolder
    {
        // colour k of this row is (k, k, k), so a pixel's red value is its colour number
        static readonly PaletteRow Gray = new PaletteRow(Enumerable.Range(0, 16).Select(k => Color.FromArgb(k, k, k)).ToArray());

        // colour numbers of an image, [y, x]
        static int[,] Pixels(GFX Graphics, int Tile, GraphicsTileSize Size)
        {
            // The trailing 1 and false ask for zoom 1 and for colour 0 to be drawn with the row's
            // colour 0 rather than as transparent, so every pixel carries a readable red value.
            return Pixels((Bitmap)Graphics.GetImage(Tile, Size, Gray, 1, false));
        }

        static int[,] Pixels(Bitmap Image)
        {
            // Indexed [y, x] so the result compares directly with Marked's arrays and with the
            // arrays handed to Paint.
            var Result = new int[Image.Height, Image.Width];
            for (int y = 0; y < Image.Height; y++)
                for (int x = 0; x < Image.Width; x++)
                    Result[y, x] = Image.GetPixel(x, y).R;
            return Result;
        }

        // paints one pixel of an empty image starting at Tile
        static void Mark(GFX Graphics, int Tile, int X, int Y, int Color)
        {
            var Colors = new int[8, 8];
            Colors[Y % 8, X % 8] = Color;
            // Mark hands Paint a whole 8x8 array that is 0 apart from the one pixel. Example: Tile
            // 1, X 10, Y 3 gives tile 1 + 0 + 1 = 2 and pixel (2, 3) within it.
            Graphics.Paint(Tile + Y / 8 * 16 + X / 8, Colors);
        }

        /// <summary>
        /// Expected colour numbers of a Size by Size image that is colour 0 except at (X, Y),
        /// indexed [y, x] like Pixels.
        /// </summary>
        static int[,] Marked(int Size, int X, int Y, int Color)
        {
            var Result = new int[Size, Size];
            Result[Y, X] = Color;
            return Result;
        }

        byte[] Bytes(GFX Graphics)
        {
            string Path = System.IO.Path.Combine(Dir, "Bytes.bin");
            // Saving with true overwrites the file of an earlier call, so one test can read the
            // raw bytes several times.
            Graphics.Save(Path, true);
            return File.ReadAllBytes(Path);
        }

        [Fact]
        public void FilesSaveLoadAndRefuseToOverwrite()
        {
            string Path = System.IO.Path.Combine(Dir, "GFX.bin");
            // 1024 bytes is two rows of 16 tiles of 32 bytes; i * 7 makes neighbouring bytes
            // differ, so a misplaced byte would show.
            byte[] Data = Enumerable.Range(0, 1024).Select(i => (byte)(i * 7)).ToArray();
            Assert.Throws<FileNotFoundException>(() => new GFX().Load(Path));

            new GFX(Data).Save(Path);
            Assert.Equal(Data, File.ReadAllBytes(Path));
            Assert.Equal(Data, Bytes(new GFX(Path)));
            var Loaded = new GFX();
            Loaded.Load(Path);
            Assert.Equal(Data, Bytes(Loaded));
            // A GFX built without arguments holds 4096 bytes, 128 tiles or 8 rows.
            Assert.Equal(4096, new GFX().Bytes);

            // Without the overwrite flag Save throws on an existing file and leaves its bytes as
            // they were.
            Assert.Throws<IOException>(() => new GFX().Save(Path));
            Assert.Equal(Data, File.ReadAllBytes(Path));
            new GFX(512).Save(Path, true);
            Assert.Equal(512, File.ReadAllBytes(Path).Length);
        }

        [Fact]
        public void RowsAreCompletedAndAdded()
        {
            // 600 bytes is one 512-byte row plus 88 bytes; Size counts whole tiles (600 / 32 = 18)
            // and Rows counts only the complete row.
            var Graphics = new GFX(600);
            Assert.Equal(18, Graphics.Size);
            Assert.Equal(1, Graphics.Rows);
            Assert.True(Graphics.HasIncompleteLastRow);

            // Completing pads to the next multiple of 512, here 1024, so a second call has nothing
            // to complete and throws.
            Graphics.CompleteLastRow();
            Assert.Equal(1024, Graphics.Bytes);
            Assert.Equal(2, Graphics.Rows);
            Assert.False(Graphics.HasIncompleteLastRow);
            Assert.Throws<InvalidOperationException>(() => Graphics.CompleteLastRow());

            // A row of 16x16 images is two tile rows, so two add 4 rows of 512 bytes; AddRow with
            // no arguments then adds one tile row, giving 2 + 4 + 1 = 7.
            Graphics.AddRow(GraphicsTileSize.x16, 2);
            Assert.Equal(1024 + 2048, Graphics.Bytes);
            Graphics.AddRow();
            Assert.Equal(7, Graphics.Rows);
        }

        [Fact]
        public void GetImageDrawsThePaletteRowsColours()
        {
            var Graphics = new GFX();
            Mark(Graphics, 1, 10, 3, 5); // tile 2, pixel (2, 3)
            // Colour k is (255, 16k, 0, 255 - k), so colour 5 reads as (80, 0, 250) and colour 0
            // as (0, 0, 255).
            var Row = new PaletteRow(Enumerable.Range(0, 16).Select(k => Color.FromArgb(255, 16 * k, 0, 255 - k)).ToArray());

            var Image = (Bitmap)Graphics.GetImage(1, GraphicsTileSize.x16, Row);
            Assert.Equal(16, Image.Width);
            Assert.Equal(Color.FromArgb(255, 80, 0, 250).ToArgb(), Image.GetPixel(10, 3).ToArgb());
            // By default colour 0 is drawn with alpha 0; false as the last argument draws it with
            // the row's colour instead.
            Assert.Equal(0, Image.GetPixel(9, 3).A);
            Assert.Equal(Color.FromArgb(255, 0, 0, 255).ToArgb(), ((Bitmap)Graphics.GetImage(1, GraphicsTileSize.x16, Row, 1, false)).GetPixel(9, 3).ToArgb());

            // Zoom 2 doubles each side, so source pixel (10, 3) fills (20, 6) to (21, 7), and (22,
            // 6) belongs to the colour 0 pixel (11, 3).
            var Zoomed = (Bitmap)Graphics.GetImage(1, GraphicsTileSize.x16, Row, 2);
            Assert.Equal(32, Zoomed.Width);
            foreach (var Point in new[] { new Point(20, 6), new Point(21, 6), new Point(20, 7), new Point(21, 7) })
                Assert.Equal(Color.FromArgb(255, 80, 0, 250).ToArgb(), Zoomed.GetPixel(Point.X, Point.Y).ToArgb());
            Assert.Equal(0, Zoomed.GetPixel(22, 6).A);

            Assert.Throws<ArgumentNullException>(() => Graphics.GetImage(0, GraphicsTileSize.x8, null));
            Assert.Throws<ArgumentOutOfRangeException>(() => Graphics.GetImage(0, GraphicsTileSize.x8, Row, 0));
            // Tile 15 ends its sheet row, so a 16x16 image there would run off the right edge;
            // tile 112 starts the last of the 8 rows, leaving no row for its lower half.
            Assert.Throws<ArgumentOutOfRangeException>(() => Graphics.GetImage(15, GraphicsTileSize.x16, Row));
            Assert.Throws<ArgumentOutOfRangeException>(() => Graphics.GetImage(112, GraphicsTileSize.x16, Row));
        }

        [Fact]
        public void ExampleWritesAPngOfOneImage()
        {
            var Graphics = new GFX();
            Mark(Graphics, 0, 9, 1, 3);
            // The Example program gets only its three required arguments, so it draws tile 0 at
            // size 2, a 16 pixel square, with palette row 8; the mark at (9, 1) is in tile 1.
            Graphics.Save(Path.Combine(Dir, "GFX00.bin"));
            // A 768-byte .pal holds 256 colours of three bytes, so row 8 colour 3 starts at byte
            // (8 * 16 + 3) * 3 = 393.
            byte[] Pal = new byte[768];
            Pal[(8 * 16 + 3) * 3] = 200; // row 8, colour 3: red 200
            File.WriteAllBytes(Path.Combine(Dir, "palette.pal"), Pal);

            MarioAssamblerTests.Mono("Example.exe", Dir, "", "GFX00.bin", "palette.pal", "out.png");

            using (var Image = new Bitmap(Path.Combine(Dir, "out.png")))
            {
                Assert.Equal(16, Image.Width);
                Assert.Equal(Color.FromArgb(255, 200, 0, 0).ToArgb(), Image.GetPixel(9, 1).ToArgb());
                Assert.Equal(0, Image.GetPixel(8, 1).A);
            }
        }

        [Fact]
        public void PaintAndDelete()
        {
            var Graphics = new GFX();
            var Colors = new int[8, 8];
            // (x + 2y) % 16 gives each pixel of a tile row its own number and differs between
            // rows, so a mirrored or transposed tile would fail.
            for (int y = 0; y < 8; y++)
                for (int x = 0; x < 8; x++)
                    Colors[y, x] = (x + 2 * y) % 16;
            // Tiles 16, 17, 32 and 33 form the 16x16 image at 16; tile 18 lies outside it and
            // shows Delete keeps to its image.
            foreach (int Tile in new[] { 16, 17, 32, 33, 18 })
                Graphics.Paint(Tile, Colors);

            var Image = Pixels(Graphics, 16, GraphicsTileSize.x8);
            for (int y = 0; y < 8; y++)
                for (int x = 0; x < 8; x++)
                    Assert.Equal((x + 2 * y) % 16, Image[y, x]);

            // This overload sets a single pixel; the whole-array compare checks the other 63 are
            // unchanged.
            Graphics.Paint(16, 5, 2, 15); // X = 5, Y = 2
            Colors[2, 5] = 15;
            Assert.Equal(Colors, Pixels(Graphics, 16, GraphicsTileSize.x8));

            Graphics.Delete(16, GraphicsTileSize.x16);
            Assert.Equal(new int[16, 16], Pixels(Graphics, 16, GraphicsTileSize.x16));
            // Tile 18 keeps its pattern: pixel [1, 7] is (7 + 2 * 1) % 16 = 9.
            Assert.Equal(9, Pixels(Graphics, 18, GraphicsTileSize.x8)[1, 7]);
        }

        [Fact]
        public void CopyTileCopiesTheFourTilesOfA16x16Image()
        {
            // Byte i belongs to tile i / 32, so every byte of tile t is t + 1 and a copied tile
            // shows its source, while 0 means untouched.
            var Source = new GFX(Enumerable.Range(0, 4096).Select(i => (byte)(i / 32 + 1)).ToArray());
            var Destination = new GFX();
            // The image at 20 covers tiles 20, 21, 36 and 37, which must land on 66, 67, 82 and
            // 83.
            GFX.CopyTile(Source, 20, Destination, 66, GraphicsTileSize.x16);

            byte[] Copied = Bytes(Destination);
            for (int Tile = 0; Tile < 128; Tile++)
            {
                int Expected = Tile == 66 ? 21 : Tile == 67 ? 22 : Tile == 82 ? 37 : Tile == 83 ? 38 : 0;
                Assert.All(Copied.Skip(Tile * 32).Take(32), b => Assert.Equal(Expected, b));
            }

            // Copying image 66 to 0 within one sheet puts source tile 36's value 37 into tile 16,
            // its lower left.
            Destination.CopyTile(66, 0, GraphicsTileSize.x16);
            Assert.Equal(37, Bytes(Destination)[16 * 32]);
        }

        [Fact]
        public void FlipsAndRotateMoveAMarkedPixel()
        {
            var Graphics = new GFX();
            // Pixel (1, 2) of the 16x16 image. Upside down maps y to 15 - y (2 to 13), left to
            // right maps x to 15 - x (1 to 14), and one clockwise quarter turn maps (x, y) to (15
            // - y, x), giving (13, 1).
            Mark(Graphics, 2, 1, 2, 7);
            Graphics.XFlip(2, GraphicsTileSize.x16); // on the X axis: upside down
            Assert.Equal(Marked(16, 1, 13, 7), Pixels(Graphics, 2, GraphicsTileSize.x16));

            Graphics = new GFX();
            Mark(Graphics, 2, 1, 2, 7);
            Graphics.YFlip(2, GraphicsTileSize.x16); // on the Y axis: left to right
            Assert.Equal(Marked(16, 14, 2, 7), Pixels(Graphics, 2, GraphicsTileSize.x16));

            Graphics = new GFX();
            Mark(Graphics, 2, 1, 2, 7);
            Graphics.Rotate(2, GraphicsTileSize.x16, 1); // clockwise
            Assert.Equal(Marked(16, 13, 1, 7), Pixels(Graphics, 2, GraphicsTileSize.x16));
            // Seven more quarter turns make eight, two full turns, so the pixel is back at (1, 2).
            Graphics.Rotate(2, GraphicsTileSize.x16, 7);
            Assert.Equal(Marked(16, 1, 2, 7), Pixels(Graphics, 2, GraphicsTileSize.x16));
        }

        [Fact]
        public void RotateFlipTurnsAndMirrorsAsImageRotateFlipDoes()
        {
            // Each RotateFlipType value is checked pixel for pixel against Bitmap.RotateFlip
            // applied to the rendered image.
            foreach (RotateFlipType Type in Enum.GetValues(typeof(RotateFlipType)))
            {
                var Graphics = new GFX();
                Mark(Graphics, 2, 1, 2, 7);
                var Expected = (Bitmap)Graphics.GetImage(2, GraphicsTileSize.x16, Gray, 1, false);
                Expected.RotateFlip(Type);
                Graphics.RotateFlip(2, GraphicsTileSize.x16, Type);
                Assert.Equal(Pixels(Expected), Pixels(Graphics, 2, GraphicsTileSize.x16));
            }
        }

        [Fact]
        public void ShiftWrapsThePixelsThatRunOff()
        {
            var Graphics = new GFX();
            // The 32x32 image at 0 covers tiles 0 to 3 of rows 0 to 3. Shifting right by 3 moves x
            // 30 to 33, wrapping to 1, and x 3 to 6; a shift of 19 gives 30 + 19 - 32 = 17 and 3 +
            // 19 = 22.
            Mark(Graphics, 0, 30, 5, 4);
            Mark(Graphics, 0, 3, 20, 6);
            Graphics.ShiftRight(0, 3, GraphicsTileSize.x32);
            var Expected = Marked(32, 1, 5, 4);
            Expected[20, 6] = 6;
            Assert.Equal(Expected, Pixels(Graphics, 0, GraphicsTileSize.x32));

            Graphics.ShiftLeft(0, 3, GraphicsTileSize.x32);
            Expected = Marked(32, 30, 5, 4);
            Expected[20, 3] = 6;
            Assert.Equal(Expected, Pixels(Graphics, 0, GraphicsTileSize.x32));

            Graphics.ShiftRight(0, 19, GraphicsTileSize.x32); // in steps of 8, 8 and 3
            Expected = Marked(32, 17, 5, 4);
            Expected[20, 22] = 6;
            Assert.Equal(Expected, Pixels(Graphics, 0, GraphicsTileSize.x32));

            // a 32x32 image in rows 4-7, at the bottom of the file
            Graphics = new GFX();
            // Pixel (31, 31) is in tile 64 + 3 * 16 + 3 = 115; shifting right by 2 wraps it to x
            // 1, and left by 2 back to 31.
            Mark(Graphics, 64, 31, 31, 9);
            Graphics.ShiftRight(64, 2, GraphicsTileSize.x32);
            Assert.Equal(Marked(32, 1, 31, 9), Pixels(Graphics, 64, GraphicsTileSize.x32));
            Graphics.ShiftLeft(64, 2, GraphicsTileSize.x32);
            Assert.Equal(Marked(32, 31, 31, 9), Pixels(Graphics, 64, GraphicsTileSize.x32));
        }

        [Fact]
        public void CompareListsTheImagesThatDiffer()
        {
            var Graphics = new GFX();
            // The mark lands in tile 17, so after the copies images 0, 2 and 4 each hold the same
            // one pixel.
            Mark(Graphics, 0, 12, 9, 3);
            Graphics.CopyTile(0, 2, GraphicsTileSize.x16);
            Graphics.CopyTile(0, 4, GraphicsTileSize.x16);
            Assert.True(Graphics.Compare(GraphicsTileSize.x16, 0, 2, 4));

            // Tile 19 is the lower right of image 2 (tiles 2, 3, 18, 19), so only that image now
            // differs.
            Graphics.Paint(19, 1, 1, 2);
            int[] NotMatching;
            Assert.False(Graphics.Compare(GraphicsTileSize.x16, out NotMatching, 0, 2, 4));
            Assert.Equal(new[] { 2 }, NotMatching);
            // With true the out array lists the differing 8x8 tiles instead of the images.
            Assert.False(Graphics.Compare(GraphicsTileSize.x16, out NotMatching, true, 0, 2, 4));
            Assert.Equal(new[] { 19 }, NotMatching);
            // At 8x8 only tiles 0, 2 and 4 are compared, which stay blank, so tile 19's change
            // goes unseen.
            Assert.True(Graphics.Compare(GraphicsTileSize.x8, 0, 2, 4));

            // A single image is refused, and so is 15, which can't start a 16x16 image.
            Assert.Throws<ArgumentOutOfRangeException>(() => Graphics.Compare(GraphicsTileSize.x16, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => Graphics.Compare(GraphicsTileSize.x16, 0, 15));
        }

        [Fact]
        public void GetTileFromCoordinatesAndCorners()
        {
            // Tile number is Y * 16 + X: 2 * 16 + 3 = 35. With a size and corner, GetTile returns
            // the upper left tile of the image that the given tile is that corner of, so all four
            // tiles of image 68 give 68, and X 0, Y 5 as lower left gives 64.
            Assert.Equal(35, SNESGraphics.Tile.GetTile(3, 2));
            // the 16x16 image whose upper left tile is at X=4, Y=4 (tile 68)
            Assert.Equal(68, SNESGraphics.Tile.GetTile(4, 4, GraphicsTileSize.x16, TileCornerPosition.UpperLeft));
            Assert.Equal(68, SNESGraphics.Tile.GetTile(5, 4, GraphicsTileSize.x16, TileCornerPosition.UpperRight));
            Assert.Equal(68, SNESGraphics.Tile.GetTile(4, 5, GraphicsTileSize.x16, TileCornerPosition.LowerLeft));
            Assert.Equal(68, SNESGraphics.Tile.GetTile(5, 5, GraphicsTileSize.x16, TileCornerPosition.LowerRigh));
            Assert.Equal(64, SNESGraphics.Tile.GetTile(0, 5, GraphicsTileSize.x16, TileCornerPosition.LowerLeft));

            // X must stay within the 16 columns, 0 to 15.
            Assert.Throws<ArgumentOutOfRangeException>(() => SNESGraphics.Tile.GetTile(16, 0, GraphicsTileSize.x8, TileCornerPosition.UpperLeft));
            Assert.Throws<ArgumentOutOfRangeException>(() => SNESGraphics.Tile.GetTile(-1, 0, GraphicsTileSize.x8, TileCornerPosition.UpperLeft));
        }
    }
}
