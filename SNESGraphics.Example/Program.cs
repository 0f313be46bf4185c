using System;
using System.Drawing.Imaging;
using SNESGraphics;

namespace SNESGraphics.Example{
	/// <summary>
	/// Renders one image of a GFX file with a palette row and saves it as a PNG.
	/// Usage: Example.exe GFXFile PaletteFile OutputPng [Tile=0] [SizeInTiles=2] [PaletteRow=8]
	/// </summary>
	class Program{
		static void Main(string[] args){
			if(args.Length < 3){
				Console.WriteLine("Usage: Example.exe GFXFile PaletteFile OutputPng [Tile=0] [SizeInTiles=2] [PaletteRow=8]");
				return;
			}
			int Tile = args.Length > 3 ? int.Parse(args[3]) : 0;
			// The number is the image edge in 8x8 tiles, so the default 2 saves a 16x16 image.
			GraphicsTileSize Size = (GraphicsTileSize)(args.Length > 4 ? int.Parse(args[4]) : 2);
			int Row = args.Length > 5 ? int.Parse(args[5]) : 8;

			GFX Graphics = new GFX(args[0]);
			Palette Colors = new Palette(args[1]);
			// GetImage throws ArgumentOutOfRangeException if the image would run past the 16-tile
			// row or the end of the file.
			Graphics.GetImage(Tile, Size, Colors[Row]).Save(args[2], ImageFormat.Png);
			Console.WriteLine("Saved tile " + Tile + " (" + (int)Size*8 + "x" + (int)Size*8 + ") with palette row " + Row + " to " + args[2]);
		}
	}
}
