using System;
namespace SNESGraphics
{
	/// <summary>
	/// Size of an image (in Tile) given in the described square.
	/// </summary>
	public enum GraphicsTileSize{
		/// <summary>
		/// Each value is the number of 8x8 tiles along one side of the image; x16 is 2 by 2 tiles.
		/// </summary>
		x8 = 1,
		x16 = 2,
		x32 = 4,
		x64 = 8,
		x128 = 16,
		Size8x8 = x8,
		Size16x16 = x16,
		Size32x32 = x32
	}
        /// <summary>
        /// Which corner of the image the given coordinates describe.
        /// </summary>
        public enum TileCornerPosition{
            UpperLeft,
            UpperRight,
            LowerLeft,
            LowerRigh
        }
	/// <summary>
	/// A static class for functions related to 8x8 Tiles.
	/// </summary>
	public static class Tile
	{
		/// <summary>
		/// Returns the Tile Number which corresponds to the given coordinates.
		/// X.. 0..15
		/// Y.. 0..
		/// </summary>
		/// <returns>The Tile Number which corresponds to the given coordinates</returns>
		/// <param name="X">X position</param>
		/// <param name="Y">Y position</param>
		public static int GetTile(int X, int Y){
			// Tiles are numbered 16 per row, so X = 3, Y = 2 gives tile 35.
			return Y*16+X;
		}
                /// <summary>
                /// Generic GetTile function - works for all images, but needs additional information for non square images.
                /// </summary>
                /// <param name="X">X position (0..15)</param>
                /// <param name="Y">Y position</param>
                /// <param name="Size">if Size is x8, then all other possible options are invalid and will cause unintended errors</param>
                /// <param name="Position">The corner the coordinates describe.</param>
                /// <returns>The number of the upper left Tile of the image.</returns>
                public static int GetTile(int X, int Y, GraphicsTileSize Size, TileCornerPosition Position){
                    if(X < 0 || X > 15) throw new ArgumentOutOfRangeException("X cannot be smaller than 0 or bigger than 15");
                    switch (Position)
                    {
                        case TileCornerPosition.UpperLeft:
                            return GetTile(X, Y);
                        case TileCornerPosition.UpperRight:
                            // The given corner is moved back to the upper left by Size - 1 tiles.
                            // A 16x16 image whose upper right is X = 5 starts at X = 4.
                            return GetTile(X+1-(int)Size, Y);
                        case TileCornerPosition.LowerLeft:
                            return GetTile(X, Y+1-(int)Size);
                        case TileCornerPosition.LowerRigh:
                            return GetTile(X+1-(int)Size, Y+1-(int)Size);
                        default:
                            throw new InvalidOperationException();
                    }
                    
                }
	}
}
