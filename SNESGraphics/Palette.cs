using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;

namespace SNESGraphics
{
    [Serializable]
    public class Palette : IEnumerable<PaletteRow>, ICloneable
    {
        protected PaletteRow[] _Rows;
        protected GraphicStyle _Format;
        protected string _FilePath;

        /// <summary>
        /// Number of rows in the palette
        /// </summary>
        public int RowCount { get { return _Rows.Length; } }
        /// <summary>
        /// Number of total colors in the palette
        /// </summary>
        public int ColorCount { get { return _Rows.Length * _Rows[0].Length; } }

        /// <summary>
        /// Returns the GraphicStyle used when creating the palette
        /// </summary>
        public GraphicStyle Format { get { return _Format; } }
        /// <summary>
        /// Returns the Type of palette that was loaded
        /// </summary>
        public PaletteFileType FileType { get; private set;}

        /// <summary>
        /// Initializes a new instance of the Palette.
        /// </summary>
        /// <param name="FilePath"></param>
        public Palette(string FilePath)
            : this(FilePath, GraphicStyle.bpp4)
        {
        }

        // Used internally to handle flexible Format input
        private Palette(string FilePath, GraphicStyle Format)
        {
            // The path is kept so that Save() without arguments writes back to the file that was
            // loaded.
            _FilePath = FilePath;
            _Format = Format;

            byte[] Data = File.ReadAllBytes(FilePath);
            int Increments;
            // The format is picked by file size alone. 514 is 512 bytes of 16-bit colors plus 2
            // trailing bytes, 516 is a 4-byte header plus 512, and 768 is 256 three-byte RGB
            // colors.
            switch(Data.Length)
            {
                case 514:
                    FileType = PaletteFileType.mw3;
                    Increments = 2; // Data is xxbbbbbggggrrrrr, in little endian
                    break;

                // FileType is set to tpl only when the 4-byte header matches.
                case 516:
                    // Checks if it's a decmpressed tpl
                    if (Data[0] == 0x54 && Data[1] == 0x50 && Data[2] == 0x4c && Data[3] == 0x02)
                        FileType = PaletteFileType.tpl;
                    Increments = 2; // Data is xxbbbbbggggrrrrr, in little endian
                    break;

                default:
                    if(Data.Length == 768)
                    {
                        FileType = PaletteFileType.pal;
                        Increments = 3;
                    }
                    else
                        throw new NotSupportedException(Path.GetExtension(FilePath) + " files aren't supported");
                    break;
            }

            _Rows = new PaletteRow[16];
            List<Color> TempList = new List<Color>();
            int RowCounter = 0;
            // For tpl, colors are read at i + 4 and i + 5, so the loop stops 4 bytes early to stay
            // inside the array.
            int End = FileType == PaletteFileType.tpl ? Data.Length - 4 : Data.Length;
            for (int i = 0; i < End; i += Increments)
            {
                switch(FileType)
                {
                    case PaletteFileType.pal:
                        TempList.Add(Color.FromArgb(Data[i], Data[i + 1], Data[i + 2]));
                        break;
                    case PaletteFileType.mw3:
                        // The second byte is passed as the high byte because the file is little
                        // endian.
                        TempList.Add(FromSNES(Data[i + 1], Data[i]));
                        break;
                    case PaletteFileType.tpl:
                        TempList.Add(FromSNES(Data[i + 5], Data[i + 4]));
                        break;
                }
                
                // A row is stored every (int)_Format colors. Colors left over at the end never
                // complete a row and are dropped, such as the 257th two-byte value of a 514-byte
                // file.
                if(TempList.Count == (int)_Format)
                {
                    _Rows[RowCounter] = new PaletteRow(TempList.ToArray());
                    RowCounter++;
                    TempList = new List<Color>();
                }
            }
        }
        /// <summary>
        /// Returns the palette row at the specified index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public PaletteRow this[int index] { get
            {
                if (index < 0)
                    throw new IndexOutOfRangeException("Index cannot be smaller than 0");
                if (index >= _Rows.Length)
                    throw new IndexOutOfRangeException();

                return _Rows[index];
            }
            set
            {
                // Every row must hold exactly (int)Format colors; Save and GetImage index rows by
                // that count.
                if (value.Length != (int)Format)
                    throw new InvalidOperationException("PaletteRows for this palette must have " +(int)Format + " colors");
                try
                {
                    _Rows[index] = value;
                }
                catch(IndexOutOfRangeException e)
                {
                    throw e;
                }
            }
        }

        public virtual IEnumerator<PaletteRow> GetEnumerator()
        {
            foreach (PaletteRow Row in _Rows)
                yield return Row;
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Clones the current palette
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            Palette NewPal = (Palette)this.MemberwiseClone();
            // A new array keeps row assignments made through the clone's indexer from replacing
            // rows in the original.
            NewPal._Rows = new PaletteRow[this._Rows.Length];
            Array.Copy(_Rows, NewPal._Rows, this._Rows.Length);

            return NewPal;
        }

        /// <summary>
        /// Saves the palette to the original palette file
        /// </summary>
        public virtual void Save()
        {
            if (FileType == PaletteFileType.pal)
            {
                Save(_FilePath);
                return;
            }
            // mw3 and tpl files keep their format: 16 bit colors, the tpl header and the bytes after the colors stay
            byte[] Data = File.ReadAllBytes(_FilePath);
            // Colors start after the 4-byte tpl header. Bytes past the last color are left as they
            // were read.
            int Start = FileType == PaletteFileType.tpl ? 4 : 0;
            for (int i = 0; i < ColorCount; i++)
            {
                // Color i sits in row i / Format at column i % Format. With 16 colors per row,
                // color 17 is row 1, column 1.
                UInt16 SNES = ToSNES(_Rows[i / (int)this.Format][i % (int)this.Format]);
                Data[Start + 2 * i] = (byte)SNES;
                Data[Start + 2 * i + 1] = (byte)(SNES >> 8);
            }
            File.WriteAllBytes(_FilePath, Data);
        }

        /// <summary>
        /// Saves the palette with the specified file
        /// </summary>
        /// <param name="PathToSave"></param>
        public virtual void Save(string PathToSave)
        {
            // the total size that will be saved
            byte[] Data = new byte[ColorCount * 3];
            
            for (int i = 0; i < Data.Length; i += 3)
            {
                // Byte i belongs to color i / 3. With 16 colors per row, i = 51 is color 17, so
                // row 1, column 1.
                Data[i] = _Rows[i / (3 * (int)this.Format)][(i / 3) % (int)this.Format].R;
                Data[i + 1] = _Rows[i / (3 * (int)this.Format)][(i / 3) % (int)this.Format].G;
                Data[i + 2] = _Rows[i / (3 * (int)this.Format)][(i / 3) % (int)this.Format].B;
            }

            try
            {
                File.WriteAllBytes(PathToSave, Data);
            }
            catch (FileNotFoundException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Gets an image representing the palette colors
        /// </summary>
        /// <param name="PixelSize"></param>
        /// <returns></returns>
        public virtual Image GetImage(int PixelSize)
        {
            // Each color becomes a PixelSize by PixelSize square. Columns are colors within a row
            // and image rows are palette rows.
            Bitmap Result = new Bitmap((int)this._Format * PixelSize, this._Rows.Length * PixelSize);

            for (int i = 0; i < _Rows.Length; i++)
            {
                for (int j = 0; j < (int)_Format; j++)
                {
                    for (int k = 0; k < PixelSize; k++)
                    {
                        for (int l = 0; l < PixelSize; l++)
                        {
                            Result.SetPixel(j * PixelSize + l, i * PixelSize + k, _Rows[i][j]);
                        }
                    }

                }
            }
            return Result;
        }

        /// <summary>
        /// Converts 2 bytes into a Color
        /// </summary>
        /// <param name="Highbyte"></param>
        /// <param name="Lowbyte"></param>
        /// <returns></returns>
        public static Color FromSNES(byte Highbyte, byte Lowbyte)
        {
            // Builds High * 256 + Low. For example, high 0x7C and low 0x1F give 0x7C1F.
            ushort Combined = Highbyte;
            Combined <<= 8;
            Combined += Lowbyte;

            return FromSNES(Combined);
        }
        /// <summary>
        /// Converts a 16 bit SNES color into a Color
        /// </summary>
        /// <param name="SNES"></param>
        /// <returns></returns>
        public static Color FromSNES(UInt16 SNES)
        {
            // Red is bits 0-4, green 5-9 and blue 10-14; bit 15 is ignored. Each 0..31 channel is
            // scaled to 0..248, so 0x7FFF gives (248, 248, 248).
            return Color.FromArgb((SNES & 0x001F) * 8, ((SNES >> 5) & 0x001F) * 8, ((SNES >> 10) & 0x001F) * 8);
        }
        /// <summary>
        /// Converts a color into a 16 bit SNES color
        /// </summary>
        /// <param name="Color"></param>
        /// <returns></returns>
        public static UInt16 ToSNES(Color Color)
        {
            // Dividing by 8 truncates, so only multiples of 8 survive a round trip; 255 and 248
            // both become 31. The largest result is 0x7FFF.
            return Convert.ToUInt16(Color.R / 8 + (Color.G / 8 << 5) + (Color.B / 8 << 10));
        }
    }
}
