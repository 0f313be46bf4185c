using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using SNESGraphics.ByteExtansions;

namespace SNESGraphics{
	public enum GraphicStyle{
		bpp4 = 16,
	}
	[System.SerializableAttribute()]
	public class GFX{
		/// <summary>
		/// 32 bytes per 8x8 tile. Bytes 2r and 2r+1 are bit planes 0 and 1 of pixel row r; bytes
		/// 16+2r and 17+2r are planes 2 and 3. Sixteen tiles (512 bytes) make one row.
		/// </summary>
		protected Byte[] _GFXPuffer;
		/// <summary>
		/// How Many 8x8 Tiles there are in the entire file.
		/// </summary>
		public int Size{
			get{ 
				// Trailing bytes short of a full tile are not counted, so 100 bytes give 3 tiles.
				return _GFXPuffer.Length / 32;
			}
		}
		/// <summary>
		/// Is the gfx file missing part of the last row of Tiles
		/// </summary>
		public bool HasIncompleteLastRow{
			get{ 
				return (_GFXPuffer.Length % 512) != 0;
			}
		}
		/// <summary>
		/// How Many bytes does the gfx file have.
		/// </summary>
		public int Bytes {
			get{ 
				return _GFXPuffer.Length;
			}
		}
		/// <summary>
		/// How many Rows (16 8x8 Tiles wide) does the gfx have
		/// </summary>
		public int Rows{
			get{ 
				// Only complete rows count, so 40 tiles give 2.
				return Size / 16;
			}
		}
		
		/// <summary>
		/// Create a new GFX file with emtpy data (4096 bytes)
		/// </summary>
		public GFX()
		{
			// 512 * 8 bytes are 8 full rows of 128 tiles.
			_GFXPuffer = new byte[512 * 8];
		}
		/// <summary>
		/// Load a previously created GFX file
		/// </summary>
		public GFX(String Path)
		{
			_GFXPuffer = System.IO.File.ReadAllBytes(Path);
		}
		/// <summary>
		/// Create a GFX file of a given size
		/// </summary>
		public GFX(int Bytes)
		{
			_GFXPuffer = new byte[Bytes];
		}
		/// <summary>
		/// Create a GFX file from an array of bytes.
		/// </summary>
		public GFX(Byte[] Graphics)
		{
			// The array itself is kept, so the caller's later changes show here until a resize
			// replaces the buffer.
			_GFXPuffer = Graphics;
		}
		
		#region Internal functions
		/// <summary>
		/// Flip an 8x8 image on the X axe
		/// </summary>
		private void XFlip8x8(int Tile){
			GFX.TestParams(this, Tile, GraphicsTileSize.x8);
			
			Byte[] temp = new byte[32];
			// Each step moves a whole two-byte row pair in both halves. Pixel rows reverse top to
			// bottom while the plane order inside each pair stays.
			for (int i = 0; i < 16; i+=2) {
				temp[i] = _GFXPuffer[32*Tile+(14-i)];
				temp[i+1] = _GFXPuffer[32*Tile+(15-i)];
				
				temp[i+16] = _GFXPuffer[32*Tile+(30-i)];
				temp[i+17] = _GFXPuffer[32*Tile+(31-i)];
				
			}
			// Written back only after temp is full, because the reads above need the unchanged
			// tile.
			for (int i = 0; i < 32; i++) {
				_GFXPuffer[Tile*32+i] = temp[i];
			}
		}
		/// <summary>
		/// Flips an 8x8 image on the Y axis
		/// </summary>
		private void YFlip8x8(int Tile){
			GFX.TestParams(this, Tile, GraphicsTileSize.x8);
			// Every byte is one bit plane of one pixel row, bit 7 the leftmost pixel. Flip is
			// applied to all 32 bytes so every plane is treated alike.
			for (int i = 0; i < 32; i++) {
				_GFXPuffer[32*Tile+i] = _GFXPuffer[32*Tile+i].Flip();
			}
		}
		/// <summary>
		/// Moves all pixels of an 8x8 Tile to the right. The ones which run off the end appear at the start.
		/// </summary>
		/// <param name="Tile">The Tile you want to move.</param>
		/// <param name="Pixel">How far you want to move the Tile.</param>
		private void ShiftRight_L8(int Tile, int Pixel, GraphicsTileSize Size){
			GFX.TestParams(this, Tile%16, Size);
			GFX.TestParams(this, Tile+(int)Size-1, GraphicsTileSize.x8);

			// Anything above 8 would make 8-Pixel+s point below bit 0.
			if(Pixel > 8) throw new ArgumentOutOfRangeException("Can't move bytes by more than 8 pixel at once");
			if (Pixel == 0) return;
			
			// j covers all 32 bytes, so every plane of every pixel row moves across the Size tiles
			// side by side.
			for (int j = 0; j < 32; j++) {
				Queue<int[]> HoldingQueue = new Queue<int[]>();
				int[] HoldingArray = new int[Pixel];
				//collects the data
				for (int i = 0; i < (int)Size; i++) {
					HoldingArray = new int[Pixel];
					int TileIndex = 32*Tile+(32*i+j);
					for (int s = 0; s < Pixel; s++) {
						// Bits 0 to Pixel-1 are the rightmost pixels, which leave this tile.
						HoldingArray[s] = ((_GFXPuffer[TileIndex] & (1 << s)) == 0) ? 0 : 1;
					}
					
					HoldingQueue.Enqueue(HoldingArray);
					// The rotation moves these bits to the top of the byte. The loop below
					// overwrites them with bits carried from the tile on the left.
					_GFXPuffer[TileIndex] = _GFXPuffer[TileIndex].RotateRight(Pixel);
				}
				//Does the actual transformation
				for (int i = 0; i < (int)Size; i++) {
					// The last tile wraps into the first. With Pixel 3 and Size 2, bits 0-2 of
					// tile 0 go to bits 5-7 of tile 1, and tile 1's go to tile 0.
					int SecondTile = (i+1)%((int)Size);
					
					int NextTileIndex = 32*Tile+(32*SecondTile+j);
					HoldingArray = HoldingQueue.Dequeue();
					for (int s = 0; s < Pixel; s++) {
						_GFXPuffer[NextTileIndex] = _GFXPuffer[NextTileIndex].SetBit(HoldingArray[s], 8-Pixel+s);
					}
				}
			}
		}
		
		/// <summary>
		///Compares the 8x8 Tiles at the given offset from each of the given Tiles against the one of the first Tile.
		/// </summary>
		/// <param name="Tiles">An array containg all Tiles to compare.</param>
		/// <param name="NotMatching">The Tiles which don't Match.</param>
		/// <returns><c>true</c>, if they are the same, <c>false</c> otherwise.</returns>
		private bool Compare_8x8(int[] Tiles, int TileOffset, out int[] NotMatching){
			Byte[] Original = new Byte[32];
			List<int> Missmatches = new List<int>();
			
			for(int j = 0; j < Original.Length; j++){
				Original[j] = _GFXPuffer[32*(Tiles[0]+TileOffset)+j];
			}
			// Tiles[0] is the reference and is compared with itself, so it never lands in the
			// list.
			foreach(int CompareTarget in Tiles){

				for(int j = 0; j < Original.Length; j++){
					if(Original[j] != _GFXPuffer[32*(CompareTarget+TileOffset)+j]){
						// Records the absolute 8x8 tile number, not the position in Tiles.
						Missmatches.Add(CompareTarget+TileOffset);
						break;
					}
				}
				
			}
			NotMatching = Missmatches.ToArray();
			if(Missmatches.Count == 0)
				return true;
			return false;
		}

		/// <summary>
		/// Rotates an 8x8 image by 90 degrees.
		/// </summary>
		/// <param name="Tile">The Tile you want to rotate</param>
		private void Rotate_8x8(int Tile){
			int[][] Temp = Palette8x8(Tile);
			int[,] ExpalndedPalette = new int[8,8];
			for(int i = 0; i < Temp.Length; i++){
				for(int j = 0; j < Temp[i].Length; j++){
					// Reversing j turns Palette8x8's bit-indexed rows into [row, column], with
					// column 0 leftmost.
					ExpalndedPalette[i,j] = Temp[i][7-j];
				}
			}
			ExpalndedPalette = ExpalndedPalette.Rotate90();
			for(int f = 0; f < 32; f++){
				_GFXPuffer[Tile*32+f] = 0;
			}
			for(int h = 0; h < 8; h++){
				for(int i = 0; i < 8; i++){
					int Value = ExpalndedPalette[h,i];
					
					
					// Writes back in the layout Palette8x8 reads. Planes 3 and 2 go to bytes 17+2h
					// and 16+2h, planes 1 and 0 to 1+2h and 2h, and column i to bit 7-i.
					_GFXPuffer[Tile*32+17+h*2] = _GFXPuffer[Tile*32+17+h*2].SetBit((Value&8), 7-i);
					_GFXPuffer[Tile*32+16+h*2] = _GFXPuffer[Tile*32+16+h*2].SetBit((Value&4), 7-i);
					
					_GFXPuffer[Tile*32+1+h*2] = _GFXPuffer[Tile*32+1+h*2].SetBit((Value&2), 7-i);
					_GFXPuffer[Tile*32+0+h*2] = _GFXPuffer[Tile*32+0+h*2].SetBit((Value&1), 7-i);
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Converts the Bytes of an 8x8 Image, into an Array with the tileindexes.
		/// </summary>
		/// <returns>The Array which represents the Pictures palette.</returns>
		/// <param name="tile">The Tile You want to get the palettes from</param>
		protected int[][] Palette8x8(int tile){
			int[] temp1 = new int[8];
			int[][] temp = new int[8][];
			
			// i steps over row pairs. The result is [row][bit], with bit 7 the leftmost pixel,
			// which is why GetImage reads index 7-y.
			for(int i = 0; i < 16; i+=2){
				int mask = 0b0000_0001;
				
				for(int j = 0; j < 16; j+=2){
					int value = 0b0000_0000;
					int set;

					// Each value is built from plane 3 (byte 17+i) down to plane 0 (byte i). If
					// bit 7 is set only in bytes i and 17+i, [row][7] is 8+1 = 9.
					set = _GFXPuffer[17+i+32*tile]&(mask);
					set>>=(j/2);
					value+=set;
					value <<= 1;
					
					set = _GFXPuffer[16+i+32*tile]&(mask);
					set>>=(j/2);
					value+=set;
					value <<= 1;
					
					set = _GFXPuffer[1+i+32*tile]&(mask);
					set>>=(j/2);
					value+=set;
					value <<= 1;
					
					set = _GFXPuffer[i+32*tile]&(mask);
					set>>=(j/2);
					value+=set;
					mask <<= 1;
					
					temp1[j/2] = value;
				}
				temp[i/2] = new int[8];
				// temp1 is reused for every row, so each row gets its own copy.
				for(int k = 0; k < 8; k++){
					temp[i/2][k] = temp1[k];
				}
				
			}
			return temp;
		}
		
		/// <summary>
		/// Tests if the parameters for on of the functions in range.
		/// </summary>
		/// <param name="Graphics">The gfx data, you want to use.</param>
		/// <param name="Tile">Tile number.</param>
		/// <param name="Size">Size of the image you want to ge (in Tiles).</param>
		protected static void TestParams(GFX Graphics, int Tile, GraphicsTileSize Size){
			// An image may not wrap past the 16-tile row. Tile 15 with Size 2 gives 15+2 = 17 and
			// throws.
			if(Tile%16+(int)Size > 16)
				throw new ArgumentOutOfRangeException("You can't read a value which exceeds the page's limit.\nThe page is only 16 8x8 tiles wide, as such you can only get images withing that range.");
			
			int Pages = Graphics.Size/16;
			int LastPageTiles = Graphics.Size%16;
			// Pages counts full rows only. Needing one row more is allowed if the columns fit the
			// partial last row. With 40 tiles (2 rows + 8), tile 32 at Size 1 passes and tile 40
			// throws.
			if(Tile/16+(int)Size > Pages){
				if((Tile/16+(int)Size == Pages+1) && Tile%16+(int)Size <= LastPageTiles)
					return;
				throw new ArgumentOutOfRangeException();
			}
		}
		
		/// <summary>
		/// Pads the gfx data with empty tiles, so that the last row is complete.
		/// </summary>
		public virtual void CompleteLastRow(){
			if(!HasIncompleteLastRow) throw new InvalidOperationException("Last row is already complet");
			// 1000 bytes leave 488 in the last row, so 24 zero bytes are added to reach 1024.
			int DiffrenceToNextRow = 512 - _GFXPuffer.Length%512;
			byte[] NewGFX = new byte[_GFXPuffer.Length+DiffrenceToNextRow];
			System.Array.Copy(_GFXPuffer, NewGFX, _GFXPuffer.Length);
			_GFXPuffer = NewGFX;
		}
		/// <summary>
		/// Shortcut for AddRow(SNESGraphics.GraphicsTileSize.x8, count: 1);
		/// </summary>
		public virtual void AddRow(){
			AddRow(GraphicsTileSize.x8, 1);
		}
		/// <summary>
		/// Shortcut for AddRow(RowSize, 1);
		/// </summary>
		public virtual void AddRow(GraphicsTileSize RowSize){
			AddRow(RowSize, 1);
		}
		/// <summary>
		/// Adds an aditional row to a GFX File. A row is 16 * 8x8 tiles wide.
		/// </summary>
		/// <param name="RowSize">Size (in Tiles) of one row.</param>
		/// <param name="NumberOfRows">Number of rows you want to add.</param>
		public virtual void AddRow(GraphicsTileSize RowSize,int NumberOfRows){
			// One row of RowSize-tall images is RowSize tile rows of 512 bytes, so RowSize 2 with
			// 3 rows adds 3072 bytes. The bytes go after the current end, and an incomplete last
			// row is not padded first.
			int AdditionalSize = 16*32*((int)RowSize)*NumberOfRows;
			Byte[] NewGFX = new byte[_GFXPuffer.Length+AdditionalSize];
			System.Array.Copy(_GFXPuffer, NewGFX, _GFXPuffer.Length);
			
			_GFXPuffer = NewGFX;
		}
		
		/// <summary>
		/// Shortcut for GetImage(Tile, Size, Palette, Zoom: 1, UseTransparency: true);
		/// </summary>
		/// <returns>Image from the underlying gfx file.</returns>
		/// <param name="Tile">Tile.</param>
		/// <param name="Size">Size.</param>
		/// <param name="Palette">Palette.</param>
		public virtual Image GetImage(int Tile, GraphicsTileSize Size, PaletteRow Palette){
			return GetImage(Tile, Size, Palette, 1, true);
		}
		/// <summary>
		/// Shortcut for GetImage(Tile, Size, Palette, Zoom, UseTransparency: true);
		/// </summary>
		/// <returns>Image from the underlying gfx file.</returns>
		/// <param name="Tile">Tile.</param>
		/// <param name="Size">Size.</param>
		/// <param name="Palette">Palette.</param>
		/// <param name="Zoom">Zoom.</param>
		public virtual Image GetImage(int Tile, GraphicsTileSize Size, PaletteRow Palette, int Zoom){
			return GetImage(Tile, Size, Palette, Zoom, true);
		}
		
		/// <summary>
		/// Gets an image from the GFX file.
		/// </summary>
		/// <returns>An Image filled with the specified tile, using the specified palette.</returns>
		/// <param name="Tile">Tile you want to get the image from.</param>
		/// <param name="Size">Physical size of the image (long side).</param>
		/// <param name="Palette">Palette used to get the color from.</param>
		/// <param name="Zoom">How much the image should be enlarged.</param>
		/// <param name="UseTransparency">If <c>true</c> 0 values will be transparent; otherwise 0 values will use 
		///color 0 of the palette</param>
		public virtual Image GetImage(int Tile, GraphicsTileSize Size, PaletteRow Palette, int Zoom, bool UseTransparency){
			if(Palette == null) throw new ArgumentNullException();
			if(Zoom <= 0) throw new ArgumentOutOfRangeException("Zoom factor can't be 0 or smaller");
			
			GFX.TestParams(this, Tile, Size);
			
			// Square bitmap: Size 2 at Zoom 3 is 48x48.
			Bitmap ImageToDraw = new Bitmap((int)Size*8*Zoom, (int)Size*8*Zoom);
			
			for(int i = 0; i < (int)Size; i++){
				for(int j = 0; j < (int)Size; j++){
					// j is the tile column and i the tile row, at 16 tiles per file row.
					int[][] GraphicsPalette = Palette8x8(Tile+j+16*i);
					
					// x is the pixel row and y the pixel column; each pixel becomes a Zoom x Zoom
					// block.
					for(int x = 0; x < 8; x++){
						for(int y = 0; y < 8; y++){
							
							Color DrawingColor;
							
							// Value 0 is transparent only with UseTransparency; otherwise it takes
							// palette entry 0.
							if(GraphicsPalette[x][7-y] == 0 && UseTransparency != false){
								DrawingColor = Color.Transparent;
							}
							else{
								DrawingColor = Palette[GraphicsPalette[x][7-y]];
							}
							for(int s = 0; s < Zoom; s++){
								for(int k = 0; k < Zoom; k++){
									ImageToDraw.SetPixel(y*Zoom+j*(8*Zoom)+k, 
									                     x*Zoom+i*(8*Zoom)+s,
									                     DrawingColor);
								}
							}
						}
					}
				}
			}
			return ImageToDraw;
		}

		/// <summary>
		/// Deletes all Tiles in the given range.
		/// </summary>
		/// <param name="Tile">Tile.</param>
		/// <param name="Size">Size (in Tiles).</param>
		public virtual void Delete(int Tile, GraphicsTileSize Size){
			GFX.TestParams(this, Tile, Size);
			
			for(int j = 0; j < (int)Size;j++){
				for(int i = 0; i < (int)Size;i++){
					for(int k = 0; k < 32; k++){
						_GFXPuffer[(Tile+j+16*i)*32+k] = 0;	
					}
				}
			}
		}
		/// <summary>
		/// Horizontaly flips an image (which can be multiple tiles wide)
		/// </summary>
		/// <param name="Tile">Tile.</param>
		/// <param name="Size">Size.</param>
		public virtual void XFlip(int Tile, GraphicsTileSize Size){
			GFX.TestParams(this, Tile, Size);
			
			// 8192 bytes are 16 rows of 16 tiles, room for any Size that passes the 16-column
			// check.
			GFX OrginalArea = new GFX(8192);
			int OriginalStart = Tile;
			for(int i = 0; i < (int)Size; i++){
				for(int j = 0; j < (int)Size; j++){
					XFlip8x8(Tile);
					Tile++;
				}
				Tile += (0x10-(int)Size);
			}
			Tile = OriginalStart;
			// Tiles are already flipped in place. Recogniser starts at the bottom tile row and
			// moves up one row per image row, so with Size 2 row 0 lands in scratch row 1.
			int Recogniser = ((int)Size-1)*16;
			for(int i = 0; i < (int)Size; i++){
				for(int j = 0; j < (int)Size; j++){
					GFX.CopyTile(this,Tile,OrginalArea,Recogniser, GraphicsTileSize.x8);
					Tile++;
					Recogniser++;
				}
				Tile += (0x10-(int)Size);
				Recogniser -= (0x10+(int)Size);
			}
			// Copied back as one block, so all original tiles are read before any is overwritten.
			GFX.CopyTile(OrginalArea, 0, this, OriginalStart, Size);
		}
		/// <summary>
		/// Vertically flips an image (which can be multiple tiles wide).
		/// </summary>
		/// <param name="Tile">Tile.</param>
		/// <param name="Size">Image Size.</param>
		public virtual void YFlip(int Tile, GraphicsTileSize Size){
			GFX.TestParams(this, Tile, Size);
			
			GFX OriginalArea = new GFX(8192);
			int OriginalStart = Tile;
			for(int i = 0; i < (int)Size; i++){
				for(int j = 0; j < (int)Size; j++){
					YFlip8x8(Tile);
					Tile++;
				}
				Tile += (0x10-(int)Size);
			}
			Tile = OriginalStart;
			// Recogniser counts down from the last column, reversing tile columns. Adding 16+Size
			// moves from column -1 of one row to the last column of the next.
			int Recogniser = ((int)Size-1);
			for(int i = 0; i < (int)Size; i++){
				for(int j = 0; j < (int)Size; j++){
					GFX.CopyTile(this,Tile,OriginalArea,Recogniser, GraphicsTileSize.x8);
					Tile++;
					Recogniser--;
				}
				Tile += (0x10-(int)Size);
				Recogniser += (0x10+(int)Size);
			}
			GFX.CopyTile(OriginalArea, 0, this, OriginalStart, Size);
		}
		/// <summary>
		/// Rotate an image. Can be more than one tile wide.
		/// </summary>
		/// <param name="Tile">Starting Tile</param>
		/// <param name="Size">Size of the image in tiles.</param>
		/// <param name="Turns">How often the image should be rotated.</param>
		public virtual void Rotate(int Tile, GraphicsTileSize Size, int Turns){
			GFX.TestParams(this, Tile, Size);
			
			// Negative Turns keep their sign under %, so the loop does nothing for them; 5 turns
			// become 1.
			Turns %= 4;
			for(int i = 0; i < Turns; i++){
				for(int j = 0; j < (int)Size; j++){
					for(int k = 0; k < (int)Size; k++){
						Rotate_8x8(Tile+j+0x10*k);
					}
				}
				
				GFX OriginialArea = new GFX(8192);
				for(int j = 0; j < (int)Size; j++){
					for(int k = 0; k < (int)Size; k++){
						// The tile at row Size-j-1, column k moves to row k, column j. With Size
						// 2, the bottom-left tile becomes the top-left one.
						GFX.CopyTile(this, Tile+(0x10*((int)Size-j-1)+k), OriginialArea, (j+0x10*k), GraphicsTileSize.x8);
					}
				}
				GFX.CopyTile(OriginialArea, 0, this, Tile, Size);
			}
		}

		/// <summary>
		/// Rotates or flips the specified image.
		/// </summary>
		/// <param name="Tile">Starting Tile.</param>
		/// <param name="Size">Size of the image in tiles.</param>
		/// <param name="Type">Type of Rotation or Flip.</param>
		public virtual void RotateFlip(int Tile, GraphicsTileSize Size, RotateFlipType Type){
			
			// XFlip reverses rows (top to bottom) and YFlip reverses columns (left to right), so
			// the FlipX cases use YFlip. One turn plus both flips makes 270 degrees.
			switch (Type) {
				case RotateFlipType.Rotate90FlipNone:
					{
						this.Rotate(Tile, Size, 1);
						break;
					}
				case RotateFlipType.Rotate90FlipX:
					{
						this.Rotate(Tile, Size, 1);
						this.YFlip(Tile, Size);
						break;
					}
				case RotateFlipType.Rotate270FlipNone:
					{
						this.Rotate(Tile, Size, 1);
						this.XFlip(Tile, Size);
						this.YFlip(Tile, Size);
						break;
					}
				// 270 degrees then a left-right mirror equals one turn then a top-bottom mirror.
				case RotateFlipType.Rotate270FlipX:
					{
						this.Rotate(Tile, Size, 1);
						this.XFlip(Tile, Size);
						break;
					}
				case RotateFlipType.RotateNoneFlipX:
					{
						this.YFlip(Tile, Size);
						break;
					}
				case RotateFlipType.Rotate180FlipNone:
					{
						this.XFlip(Tile, Size);
						this.YFlip(Tile, Size);
						break;
					}
				// 180 degrees then a left-right mirror equals a top-bottom mirror alone.
				case RotateFlipType.Rotate180FlipX:
					{
						this.XFlip(Tile, Size);
						break;
					}
                case RotateFlipType.RotateNoneFlipNone:
                    {
                        //do nothing.
                        break;
                    }
				// The eight cases cover every distinct RotateFlipType value, and the FlipY and
				// FlipXY names share these values. Only integers cast to the enum reach here.
				default:
					throw new NotImplementedException(Type.ToString() + " not implemented");
			}
		}
		/// <summary>
		/// Loads gfx data from the curresponding file/adress.
		/// </summary>
		public virtual void Load(String Path){
			if(!File.Exists(Path))
				throw new FileNotFoundException();
			
			_GFXPuffer = System.IO.File.ReadAllBytes(Path);
		}
		/// <summary>
		/// Saves the gfx data to the curresposing adress. Doesn't allow any overwritting.
		/// </summary>
		public virtual void Save(String Path){
			Save(Path, false);
		}
		/// <summary>
		/// Saves the gfx data to the curresposing adress.
		/// </summary>
		/// <param name="Overwrite">if set to <c>true</c> the image will be overwritten, if an image is already present.</param>
		public virtual void Save(String Path, bool Overwrite){
			if(File.Exists(Path) && !Overwrite)
				throw new IOException("A file with the same name has been found in the directory");
			
			System.IO.File.WriteAllBytes(Path, _GFXPuffer);
		}
		/// <summary>
		/// Shortcut for CopyTile(this, SourceTile, this, DestinationTile, Size)
		/// </summary>
		public virtual void CopyTile(int SourceTile, int DestinationTile, GraphicsTileSize Size){
			GFX.CopyTile(this, SourceTile, this, DestinationTile, Size);
		}
		/// <summary>
		/// Moves all pixels of an image to the right. The ones which run off the end appear at the start.
		/// </summary>
		/// <param name="Tile">Starting Tile</param>
		/// <param name="Pixel">How far you want to move.</param>
		/// <param name="Size">Size of the image in tiles.</param>
		public virtual void ShiftRight(int Tile, int Pixel, GraphicsTileSize Size){
			GFX.TestParams(this, Tile, Size);

			// A shift by the full image width changes nothing, so only the remainder is applied.
			Pixel %= (int)Size * 8;
			
			// Runs in passes of at most 8 pixels over every tile row. In a 16-pixel image, 12 runs
			// passes of 8 and 4. A multiple of 8 ends with a pass of 0, which ShiftRight_L8
			// returns from at once.
			do{
				for(int i = 0; i < (int)Size; i++){
					this.ShiftRight_L8(Tile+i*0x10,Pixel > 8 ? 8 : Pixel, Size);
				}
				Pixel -= 8;
			}while(Pixel >= 0);
		}
		/// <summary>
		/// Shortcut for ShiftRight by (Size - Pixel)
		/// </summary>
		public virtual void ShiftLeft(int Tile, int Pixel, GraphicsTileSize Size){
			Pixel %= (int)Size * 8;
			// Left by n equals right by width minus n, so Size 2 and 3 pixels give 13 to the
			// right. Pixel 0 gives the full width, which ShiftRight reduces to 0.
			ShiftRight(Tile, (int)Size * 8 - Pixel, Size);
		}
		/// <summary>
		/// Shortcut for Compare(Size, out NotMatching, Tiles)
		/// </summary>
		public virtual bool Compare(GraphicsTileSize Size, params int[] Tiles){
			int[] Mismatch;
			return Compare(Size, out Mismatch, Tiles);
		}
		/// <summary>
		/// Shortcut for Compare(Size, out NotMatching, false, Tiles)
		/// </summary>
		public virtual bool Compare(GraphicsTileSize Size, out int[] NotMatching, params int[] Tiles){
			return Compare(Size, out NotMatching, false, Tiles);
		}
		/// <summary>
		/// Compares multiple tiles of the same size against each other.
		/// </summary>
		/// <param name="Size">Size of the images you want to check, in Tiles</param>
		/// <param name="NotMatching">An array containing the tiles, which not matched.</param>
		/// <param name="FullList">If <c>false</c> only the first tile of the one not matching tile group will beadded to the list; otherwhise all tiles will be added</param>
		/// <param name="Tiles">An Array of tiles you want to test.</param>
		public virtual bool Compare(GraphicsTileSize Size, out int[] NotMatching, bool FullList, params int[] Tiles){
			if(Tiles.Length < 2) throw new ArgumentOutOfRangeException("You need at least two tiles to compare with each other");
			foreach(int Tile in Tiles){
				GFX.TestParams(this, Tile, Size);
			}
			int[] Mismatching;
            List<int> MisMatchList = new List<int>();
            //The actual comparison
            for (int i = 0; i < (int)Size; i++ )
            {
                for (int j = 0; j < (int)Size; j++ )
                {
                    // Each offset checks that 8x8 tile of every image against the same tile of
                    // Tiles[0].
                    if (!this.Compare_8x8(Tiles, j + 0x10 * i, out Mismatching))
                    {
                        MisMatchList.AddRange(Mismatching);
                    }
                }
            }
			NotMatching = MisMatchList.ToArray();
			if(MisMatchList.Count == 0)	return true;//quick case: all matched
			// With FullList the result holds 8x8 tile numbers; otherwise it is mapped back to the
			// start tiles.
			if(FullList)	return false; //no need to check again, if we got the full list
      		else{
				List<int> Arranged = new List<int>();
				for(int i = 0; i < Tiles.Length; i++){
					bool Added = false;//since we add the texture per 8x8 umber of texutes, we want to prevent adding it twice
					int CheckingAgainst = Tiles[i];
					for(int j = 0; j < (int)Size && !Added; j++){
						for(int k = 0; k < (int)Size && !Added; k++){
							// A start tile is listed once if any of its 8x8 tiles mismatched; a
							// tile given twice in Tiles is listed twice.
							if(NotMatching.Contains(CheckingAgainst+j+0x10*k)){
								Arranged.Add(CheckingAgainst);
								Added = true;
							}
						}
					}
				}
				NotMatching = Arranged.ToArray();
				return false;
			}
		}
		#region Painting functions
		/// <summary>
		/// Changes the Color of a Given Value,
		/// </summary>
		/// <param name="Tile">The 8x8 tile to work on.</param>
		/// <param name="X">horizontal position</param>
		/// <param name="Y">Vertical position</param>
		/// <param name="NewColor">01..15</param>
		public virtual void Paint(int Tile, int X, int Y, int NewColor){
			
			// Decoded as [row, column], so Y picks the row and X the column, both 0 to 7; other
			// values throw at the array index.
			int[][] Temp = Palette8x8(Tile);
			int[,] ExpalndedPalette = new int[8,8];
			for(int i = 0; i < Temp.Length; i++){
				for(int j = 0; j < Temp[i].Length; j++){
					ExpalndedPalette[i,j] = Temp[i][7-j];
				}
			}
			for(int f = 0; f < 32; f++){
				_GFXPuffer[Tile*32+f] = 0;
			}
			ExpalndedPalette[Y,X] = NewColor;

			for(int h = 0; h < 8; h++){
				for(int i = 0; i < 8; i++){
					int Value = ExpalndedPalette[h,i];
					// Only the low four bits are written, so NewColor 17 paints as 1.
					_GFXPuffer[Tile * 32 + 17+h*2] = _GFXPuffer[Tile*32+17+h*2].SetBit((Value&8), 7-i);
					_GFXPuffer[Tile * 32 + 16+h*2] = _GFXPuffer[Tile*32+16+h*2].SetBit((Value&4), 7-i);
					_GFXPuffer[Tile * 32 + 1+h*2]  = _GFXPuffer[Tile*32+1 +h*2].SetBit((Value&2), 7-i);
					_GFXPuffer[Tile * 32 + 0+h*2]  = _GFXPuffer[Tile*32+0 +h*2].SetBit((Value&1), 7-i);
				}
			}
		}
		/// <summary>
		/// Repaints the 8 by 8 Tile based on the array given.
		/// </summary>
		/// <param name="Tile">The 8 by 8 Tile to be painted</param>
		/// <param name="NewColors">Array of colors the Tile will have</param>
		public virtual void Paint(int Tile, int[,] NewColors){
			// NewColors is [row, column] and needs at least 8x8 entries; only the low four bits of
			// each value are kept.
			for(int h = 0; h < 8; h++){
				for(int i = 0; i < 8; i++){
					int Value = NewColors[h,i];
					_GFXPuffer[Tile * 32 + 17+h*2] = _GFXPuffer[Tile*32+17+h*2].SetBit((Value&8), 7-i);
					_GFXPuffer[Tile * 32 + 16+h*2] = _GFXPuffer[Tile*32+16+h*2].SetBit((Value&4), 7-i);
					_GFXPuffer[Tile * 32 + 1+h*2]  = _GFXPuffer[Tile*32+1 +h*2].SetBit((Value&2), 7-i);
					_GFXPuffer[Tile * 32 + 0+h*2]  = _GFXPuffer[Tile*32+0 +h*2].SetBit((Value&1), 7-i);
				}
			}
		}
		#endregion
		/// <summary>
		/// Copies an image from one General Graphics partition to another, at a given tile.
		/// </summary>
		/// <param name="SourceGFX">Source GFX.</param>
		/// <param name="SourceTile">Source Tile.</param>
		/// <param name="DestinationGFX">Destination GFX.</param>
		/// <param name="DestinationTile">Destination Tile.</param>
		/// <param name="Size">Size of the image in tiles.</param>
		public static void CopyTile(GFX SourceGFX, int SourceTile, GFX DestinationGFX, int DestinationTile, GraphicsTileSize Size){
			GFX.TestParams(SourceGFX, SourceTile, Size);
			GFX.TestParams(DestinationGFX, DestinationTile, Size);
			// If source and destination are the same GFX, the source is cloned. Overlapping
			// regions then copy the original data, not tiles already overwritten.
			if(SourceGFX == DestinationGFX) SourceGFX = new GFX((Byte[])SourceGFX._GFXPuffer.Clone());

			for(int i = 0; i < (int)Size; i++){
				for(int k = 0; k < (int)Size; k++){
					// Pairs j, j+1 and j+16, j+17 for even j below 16 cover all 32 bytes.
					for(int j = 0; j < 0x10; j+=2){
						DestinationGFX._GFXPuffer[DestinationTile*32+j] 	= SourceGFX._GFXPuffer[SourceTile*32+j];
						DestinationGFX._GFXPuffer[DestinationTile*32+j+1] 	= SourceGFX._GFXPuffer[SourceTile*32+j+1];
						DestinationGFX._GFXPuffer[DestinationTile*32+j+16] 	= SourceGFX._GFXPuffer[SourceTile*32+j+16];
						DestinationGFX._GFXPuffer[DestinationTile*32+j+17] 	= SourceGFX._GFXPuffer[SourceTile*32+j+17];
					}
					SourceTile++;
					DestinationTile++;
				}
				// Moves both indexes to the first column of the next tile row.
				SourceTile += (0x10 - (int)Size);
				DestinationTile += (0x10 - (int)Size);
			}
		}
	}
}
