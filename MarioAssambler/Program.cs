/*
 * Converts between two separate graphics files and one combined tile sheet, in either direction,
 * driven by command-line arguments or console prompts. Main picks the direction from args[0] or a
 * prompt, then Assamble or Disassemble loads the input files, accepting each only at one exact
 * byte size, runs a fixed table of GFX.CopyTile moves and saves the result. Assembly copies some
 * source tiles to many sheet positions. Disassembly first uses Combined.Compare to check that
 * those repeated positions still agree, logs any disagreement to mismatch.log through WriteError,
 * and then copies one representative of each group back. Argument positions 1 to 3 hold the input
 * and output paths, and an empty output path falls back to a default file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SNESGraphics;
using MarioAssambler.Properties;

namespace MarioAssambler
{
    class Program
    {
        /// <summary>
        /// Loops until a known mode is given, runs one of the two conversions, then waits for a key
        /// before exiting. args is passed on unchanged to the chosen method, which reads its own
        /// paths from positions 1 to 3.
        /// </summary>
        static void Main(string[] args)
        {
            string mode;
            // Each pass takes the mode from args[0] or asks for it; an unknown mode prints a
            // message and the pass repeats.
            while (true)
            {
                // The sentinel "%ignr%" marks args[0] as already rejected, so the next pass
                // prompts instead of retrying the same bad argument forever. Argument text is
                // compared as given, with no lowering of case, while typed input is lowered below.
                if (args.Length > 0 && args[0] != "%ignr%")
                    mode = args[0];
                else
                {
                    Console.Write("Would you like to assamble or disassemble Mario's graphics? (a/d): ");
                    mode = Console.ReadLine().ToLower();
                }

                // The short and long forms are both accepted; typed "A" or "ASSAMBLE" also matches
                // because of ToLower.
                if (mode == "a" || mode == "assamble")
                {
                    Console.WriteLine("Tiles will be assambled");
                    Console.WriteLine();
                    // break leaves the retry loop only after the conversion returns, so the
                    // closing prompt comes after the output files are saved.
                    Assamble(args);
                    break;
                }
                else if (mode == "d" || mode == "disassemble")
                {
                    Console.WriteLine("Tiles will be disassembled");
                    Console.WriteLine();
                    Disassemble(args);
                    break;
                }
                else
                {
                    Console.WriteLine("\"" + mode + "\" is an unknown input, please write either \"assamble\", \"disassemble\", \"a\" or \"d\"");
                    Console.WriteLine();
                    // Overwriting args[0] in place is what sends the next pass into the prompt
                    // branch. With no arguments there is nothing to overwrite, and the prompt is
                    // used anyway.
                    if (args.Length > 0) args[0] = "%ignr%";
                }
            }
            // ReadKey holds the console open until a key is pressed, so the final messages stay
            // readable.
            Console.Write("Finish. Press any key to quit:");
            Console.ReadKey();
        }

        #region Assamble
        /// <summary>
        /// Reads GFX00 from args[1] or a prompt and GFX32 from args[2] or a prompt, asking again
        /// for each until the file exists and has the exact expected byte count. It then creates
        /// the combined sheet, fills it through DoAssambling and saves it to args[3], a typed path
        /// or a default name.
        /// </summary>
        static void Assamble(string[] args)
        {
            // Both are assigned only inside the loops below, and those loops exit by break only
            // after a successful load, so both are definitely assigned after the loops.
            GFX GFX00, GFX32;

            // usearg starts true only when a GFX00 path was passed. Any failure clears it, so
            // later attempts prompt rather than retrying the same argument.
            bool usearg = args.Length > 1;
            string GFX00path;
            while (true)
            {
                if (usearg)
                    GFX00path = args[1];
                else
                {
                    Console.WriteLine("Please input the path for the GFX00.bin (dragdrop possible)");
                    // Trim('"') strips the double quotes that a dragged-in path can carry, so that
                    // File.Exists sees a bare path.
                    GFX00path = Console.ReadLine().Trim('"');
                }

                // A missing file loops back before any GFX is built, so the constructor is only
                // given paths that existed at the time of the check.
                if (!System.IO.File.Exists(GFX00path))
                {
                    Console.WriteLine("File not found, please try again");
                    usearg = false;
                    continue;
                }

                // The file is loaded first and its size checked afterwards through Bytes, so a
                // wrongly sized file is still read once before it is rejected.
                GFX00 = new GFX(GFX00path);

                // Only exactly 4096 ends the loop. Larger and smaller files are both rejected, and
                // the count printed in the message comes from the loaded object.
                if (GFX00.Bytes == 4096)
                    break;
                else
                {
                    Console.WriteLine("Incorrect filesize! GFX00.bin should be exactly 4kbytes (4096 bytes) large.");
                    Console.WriteLine("This file is " + GFX00.Bytes + " bytes long. Please try again.");
                    usearg = false;
                    continue;
                }
            }


            // The same retry pattern repeats for GFX32 with its own argument slot, args[2]. usearg
            // is recomputed, so a rejected GFX00 argument does not stop a valid GFX32 argument
            // from being used.
            usearg = args.Length > 2;
            string GFX32path;
            while (true)
            {
                if (usearg)
                    GFX32path = args[2];
                else
                {
                    Console.WriteLine("Please input the path for the GFX32.bin (dragdrop possible)");
                    GFX32path = Console.ReadLine().Trim('"');
                }

                if (!System.IO.File.Exists(GFX32path))
                {
                    Console.WriteLine("File not found, please try again");
                    usearg = false;
                    continue;
                }

                GFX32 = new GFX(GFX32path);

                // 23808 is the only accepted size; the message writes it with a dot as the
                // thousands separator.
                if (GFX32.Bytes == 23808)
                    break;
                else
                {
                    Console.WriteLine("Incorrect filesize! GFX32.bin should be exactly 23.808 bytes large.");
                    Console.WriteLine("This file is " + GFX32.Bytes + " bytes long. Please try again.");
                    usearg = false;
                    continue;
                }
            }

            // 31232 is the same value Disassemble requires of a combined file's Bytes, which keeps
            // the two directions compatible. Sheet positions that DoAssambling never writes stay
            // as this constructor leaves them.
            GFX Combined = new GFX(31232);
            // DoAssambling writes only into Combined and into its own scratch objects; GFX00 and
            // GFX32 are only read.
            DoAssambling(GFX00, GFX32, Combined);

            Console.WriteLine("Assambling Completed.");

            string path;
            // The output path comes from args[3] when present and is typed otherwise. In both
            // cases an empty string selects the default name below.
            if (args.Length > 3)
                path = args[3];
            else
            {
                Console.WriteLine("Please input path for the combined file to be saved to: ");
                path = Console.ReadLine().Trim('"');
            }

            // Relative paths, including the default name, resolve against the current working
            // directory.
            if (path == string.Empty)
                Combined.Save("Combined_assambled.bin", true);
            else
                Combined.Save(path, true);
        }
        /// <summary>
        /// Fills Combined from a fixed table of CopyTile calls, each naming a source sheet and tile
        /// index, a destination index and a tile size. Some source tiles go to many destinations;
        /// GFX32 224, for example, lands at 000, 002, 004, 064, 066, 068, 132 and more, and
        /// DoDisassambling reads back only one copy and checks the rest with Compare. The log text
        /// there pairs n with n+16 as one 8x16 tile, so rows are sixteen 8x8 indices wide, and a
        /// 16x16 copy at n covers n, n+1, n+16 and n+17. Any changed destination needs a matching
        /// read and index list in DoDisassambling.
        /// </summary>
        static void DoAssambling(GFX GFX00, GFX GFX32, GFX Combined)
        {
            #region Copy from GFX32 to Combined
            // 000 gets GFX32 224 and the tile below it, 032, gets GFX32 000. The same 224 repeats
            // at 002 and 004 with different tiles below them, building the head group that
            // DoDisassambling checks against 000.
            GFX.CopyTile(GFX32, 224, Combined, 000, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 000, Combined, 032, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 224, Combined, 002, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 002, Combined, 034, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 224, Combined, 004, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 004, Combined, 036, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 232, Combined, 006, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 006, Combined, 038, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 256, Combined, 008, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 008, Combined, 040, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 012, Combined, 042, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 352, Combined, 012, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 108, Combined, 044, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 288, Combined, 014, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 032, Combined, 046, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 224, Combined, 064, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 076, Combined, 096, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 224, Combined, 066, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 078, Combined, 098, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 224, Combined, 068, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 096, Combined, 100, GraphicsTileSize.Size16x16);
            // An odd destination index is allowed; this 16x16 copy covers 071, 072, 087 and 088.
            GFX.CopyTile(GFX32, 266, Combined, 071, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 298, Combined, 102, GraphicsTileSize.Size16x16);
            // 104 gets a second copy of GFX32 298, right after the copy at 102, and is then
            // transformed in place by YFlip. DoDisassambling reads only 102 back, so the content
            // at 104 depends entirely on that same source tile.
            GFX.CopyTile(GFX32, 298, Combined, 104, GraphicsTileSize.Size16x16);
            // Must follow the copy, because YFlip works on what is already at 104; in the other
            // order the copy would overwrite the flipped result.
            Combined.YFlip(104, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 358, Combined, 074, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 366, Combined, 106, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 398, Combined, 076, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 420, Combined, 108, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 264, Combined, 078, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 014, Combined, 110, GraphicsTileSize.Size16x16);
            // 128 and 130 both get GFX32 320, the MarioLookUp pair that Compare checks in
            // DoDisassambling.
            GFX.CopyTile(GFX32, 320, Combined, 128, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 004, Combined, 160, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 320, Combined, 130, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 098, Combined, 162, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 224, Combined, 132, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 100, Combined, 164, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 294, Combined, 134, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 326, Combined, 166, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 462, Combined, 168, GraphicsTileSize.Size16x16);
            // 153 covers 153, 154, 169 and 170, and the 168 copy just before it covers 168, 169,
            // 184 and 185. Because this copy comes second, its pixels win at the shared 169.
            GFX.CopyTile(GFX32, 046, Combined, 153, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 070, Combined, 140, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 328, Combined, 142, GraphicsTileSize.Size16x16);
            // An 8x8 copy of GFX00 013. The same tile also goes to 221 and 269, forming the group
            // checked as MarioHandWallRun.
            GFX.CopyTile(GFX00, 013, Combined, 173, GraphicsTileSize.Size8x8);
            // Heads at 192, 195, 198 and 201 step by three. Each 16x16 copy covers n and n+1,
            // which leaves n+2 in the row below free for the 8x8 tile from GFX00 at 226, 229, 232
            // and 235.
            GFX.CopyTile(GFX32, 224, Combined, 192, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 036, Combined, 224, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX00, 012, Combined, 226, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 224, Combined, 195, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 038, Combined, 227, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX00, 012, Combined, 229, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 224, Combined, 198, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 040, Combined, 230, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX00, 012, Combined, 232, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 224, Combined, 201, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 042, Combined, 233, GraphicsTileSize.Size16x16);
            // This slot uses two different GFX00 tiles, 026 and 027, stacked at 235 and 251
            // (235+16), instead of the shared 012.
            GFX.CopyTile(GFX00, 026, Combined, 235, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX00, 027, Combined, 251, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 072, Combined, 188, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 328, Combined, 190, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX00, 013, Combined, 221, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 074, Combined, 236, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 328, Combined, 238, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX00, 013, Combined, 269, GraphicsTileSize.Size8x8);
            // Each swimming frame has a head from 224, a body from GFX32 and two GFX00 8x8 tiles
            // at n and n+16 (290 and 306 here) forming one 8x16 strip. The same strips repeat at
            // 354 and 370 further down, and DoDisassambling requires the two copies to match.
            GFX.CopyTile(GFX32, 224, Combined, 256, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 102, Combined, 288, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX00, 034, Combined, 290, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX00, 035, Combined, 306, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 224, Combined, 259, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 104, Combined, 291, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX00, 050, Combined, 293, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX00, 051, Combined, 309, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 224, Combined, 262, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 106, Combined, 294, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX00, 010, Combined, 296, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX00, 011, Combined, 312, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 330, Combined, 266, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 362, Combined, 298, GraphicsTileSize.Size16x16);
            // 297 is a single 8x8 slot between the 8x8 strip at 296 and the 16x16 tile at 298,
            // filled from GFX00 126.
            GFX.CopyTile(GFX00, 126, Combined, 297, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 468, Combined, 284, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 484, Combined, 300, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 470, Combined, 286, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 486, Combined, 302, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 224, Combined, 320, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 290, Combined, 352, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX00, 034, Combined, 354, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX00, 035, Combined, 370, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 224, Combined, 323, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 292, Combined, 355, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX00, 050, Combined, 357, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX00, 051, Combined, 373, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 224, Combined, 326, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 322, Combined, 358, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX00, 010, Combined, 360, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX00, 011, Combined, 376, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 260, Combined, 329, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 262, Combined, 361, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX00, 032, Combined, 347, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX00, 033, Combined, 363, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 228, Combined, 332, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 230, Combined, 364, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX00, 048, Combined, 350, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX00, 049, Combined, 366, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 198, Combined, 384, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 388, Combined, 416, GraphicsTileSize.Size16x16);
            // 386 and 388 both get GFX32 194, the MarioRidingYoshi pair.
            GFX.CopyTile(GFX32, 194, Combined, 386, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 384, Combined, 418, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 194, Combined, 388, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 386, Combined, 420, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 424, Combined, 390, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 456, Combined, 422, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 526, Combined, 392, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 558, Combined, 424, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 640, Combined, 394, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 672, Combined, 426, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 642, Combined, 396, GraphicsTileSize.Size16x16);
            // 428 and 430 both get GFX32 674, the MarioBlownUp pair.
            GFX.CopyTile(GFX32, 674, Combined, 428, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 644, Combined, 398, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 674, Combined, 430, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 646, Combined, 448, GraphicsTileSize.Size16x16);
            // GFX32 004 goes to 480 and 482 here, and also went to 036 and 160 above; the four
            // form the SmallMarioHead group.
            GFX.CopyTile(GFX32, 004, Combined, 480, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 648, Combined, 450, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 004, Combined, 482, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 682, Combined, 452, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 714, Combined, 484, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 684, Combined, 454, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 716, Combined, 486, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 686, Combined, 456, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 718, Combined, 488, GraphicsTileSize.Size16x16);

            // GFX32Mario4 is a scratch GFX: GFX32 358 is copied to its index 0, shifted right by 2
            // within the 32x32 area at index 0, and its 16x16 tiles at 000 and 001 are placed at
            // 458 and 459. DoDisassambling does not read 458 or 459; GFX32 358 is restored from
            // 074 instead.
            GFX GFX32Mario4 = new GFX();
            GFX.CopyTile(GFX32, 358, GFX32Mario4, 000, GraphicsTileSize.Size16x16);
            GFX32Mario4.ShiftRight(0, 2, GraphicsTileSize.Size32x32);
            GFX.CopyTile(GFX32Mario4, 000, Combined, 458, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32Mario4, 001, Combined, 459, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 196, Combined, 490, GraphicsTileSize.Size16x16);
            // 390 and 391 go to adjacent indices 461 and 462, so the second copy replaces the
            // shared column at 462 and 478. The same 391 also goes to 494, which makes 463 and
            // 495, and 479 and 511, copies of the same tile column; these are the
            // SmallMarioHatWallrun8_16 and SmallMarioHatBlownUp8_16 pairs.
            GFX.CopyTile(GFX32, 390, Combined, 461, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 391, Combined, 462, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 391, Combined, 494, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 422, Combined, 493, GraphicsTileSize.Size16x16);

            // GFX32 176 is placed at fourteen positions here and once more at 620. DoDisassambling
            // compares every left 8x8 half against 512 and every right half against 513.
            GFX.CopyTile(GFX32, 176, Combined, 512, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 176, Combined, 514, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 176, Combined, 516, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 176, Combined, 518, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 176, Combined, 520, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 176, Combined, 522, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 176, Combined, 524, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 176, Combined, 526, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 176, Combined, 560, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 176, Combined, 562, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 176, Combined, 564, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 176, Combined, 566, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 176, Combined, 568, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 176, Combined, 570, GraphicsTileSize.Size16x16);

            GFX.CopyTile(GFX32, 192, Combined, 528, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 226, Combined, 530, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 300, Combined, 532, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 296, Combined, 534, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 302, Combined, 536, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 324, Combined, 538, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 332, Combined, 540, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 334, Combined, 542, GraphicsTileSize.Size16x16);

            GFX.CopyTile(GFX32, 354, Combined, 576, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 356, Combined, 578, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 360, Combined, 580, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 258, Combined, 582, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 268, Combined, 584, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 270, Combined, 586, GraphicsTileSize.Size16x16);
            // 572 and 574 both get GFX32 380, which also goes to 718 and 754; the four form the
            // SmallMarioHeadFacingAway group.
            GFX.CopyTile(GFX32, 380, Combined, 572, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 396, Combined, 588, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 380, Combined, 574, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 416, Combined, 590, GraphicsTileSize.Size16x16);

            // Each tile here has a partner 16 indices below (608 over 624), stacking two 16x16
            // tiles. 608 and 612 both take 442, and 610 and 622 both take 444; these are pairs
            // that DoDisassambling compares.
            GFX.CopyTile(GFX32, 442, Combined, 608, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 458, Combined, 624, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 444, Combined, 610, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 460, Combined, 626, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 442, Combined, 612, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 490, Combined, 628, GraphicsTileSize.Size16x16);
            // 614 gets 446, then 630 gets 494. Since 630 is 614+16, that later copy overwrites the
            // lower half of 614 (630 and 631), which is why DoDisassambling reads 614 back as two
            // 8x8 tiles.
            GFX.CopyTile(GFX32, 446, Combined, 614, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 494, Combined, 630, GraphicsTileSize.Size16x16);
            // 616 and 618 both take 464, the SmallMarioHead616 and SmallMarioHead617 pairs.
            GFX.CopyTile(GFX32, 464, Combined, 616, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 480, Combined, 632, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 464, Combined, 618, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 482, Combined, 634, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 176, Combined, 620, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 488, Combined, 636, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 444, Combined, 622, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 492, Combined, 638, GraphicsTileSize.Size16x16);

            GFX.CopyTile(GFX32, 592, Combined, 656, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 608, Combined, 672, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 594, Combined, 658, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 610, Combined, 674, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 596, Combined, 660, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 612, Combined, 676, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 598, Combined, 662, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 614, Combined, 678, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 600, Combined, 664, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 616, Combined, 680, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 602, Combined, 666, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 618, Combined, 682, GraphicsTileSize.Size16x16);
            // 670 covers 670, 671, 686 and 687, and 685 covers 685, 686, 701 and 702. The later
            // 685 copy wins at the shared 686.
            GFX.CopyTile(GFX32, 588, Combined, 670, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 590, Combined, 685, GraphicsTileSize.Size16x16);

            // 704 and 706 both take 530. The tiles at 720 and 722 sit 16 below them and overwrite
            // their lower halves, as at 614; the same happens to 708 and 710 through 724 and 726.
            GFX.CopyTile(GFX32, 530, Combined, 704, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 544, Combined, 720, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 530, Combined, 706, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 546, Combined, 722, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 534, Combined, 708, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 548, Combined, 724, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 568, Combined, 710, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 554, Combined, 726, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 418, Combined, 728, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 652, Combined, 730, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 678, Combined, 732, GraphicsTileSize.Size16x16);
            // 718 is another copy of 380 and belongs to the SmallMarioHeadFacingAway group.
            GFX.CopyTile(GFX32, 380, Combined, 718, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 706, Combined, 734, GraphicsTileSize.Size16x16);

            // 754 below is a further copy of 380, and 756 and 758 both take 696, the
            // SmallMarioHead756 and SmallMarioHead757 pairs.
            GFX.CopyTile(GFX32, 692, Combined, 752, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 708, Combined, 768, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 380, Combined, 754, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 710, Combined, 770, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 696, Combined, 756, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 712, Combined, 772, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 696, Combined, 758, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 650, Combined, 774, GraphicsTileSize.Size16x16);

            // 762 gets GFX32 288, which also went to 014; the two form the SmallMarioHat16_8 pair.
            GFX.CopyTile(GFX32, 168, Combined, 760, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 450, Combined, 792, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 288, Combined, 762, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 704, Combined, 794, GraphicsTileSize.Size16x16);
            // 766 covers 766, 767, 782 and 783. The 8x8 copies to 781 and 765 fill the slots
            // directly to its left.
            GFX.CopyTile(GFX32, 142, Combined, 766, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 129, Combined, 781, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX00, 075, Combined, 765, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 520, Combined, 796, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 522, Combined, 798, GraphicsTileSize.Size16x16);

            // 800 gets 146 and 832 gets 178, and then 848 gets 556, which overwrites the lower
            // half of 832. DoDisassambling rebuilds GFX32 162 from the 16x16 at 816, which is made
            // of 800's lower half and 832's remaining upper half.
            GFX.CopyTile(GFX32, 146, Combined, 800, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 178, Combined, 832, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 556, Combined, 848, GraphicsTileSize.Size16x16);
            // 802 and 803 overlap by one column, so the 803 copy replaces 803 and 819 from the
            // first. DoDisassambling reads them back in the same order into adjacent GFX32 tiles
            // 237 and 238.
            GFX.CopyTile(GFX32, 237, Combined, 802, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 238, Combined, 803, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 130, Combined, 836, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 550, Combined, 834, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 238, Combined, 803, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 237, Combined, 802, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 550, Combined, 834, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 130, Combined, 836, GraphicsTileSize.Size8x8);
            // 806 is written before 805, so the 805 copy wins at the shared 806 and 822. Both
            // writes put GFX32 235's pixels in that column, so the read-back in either order
            // agrees.
            GFX.CopyTile(GFX32, 235, Combined, 806, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 234, Combined, 805, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 524, Combined, 837, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 144, Combined, 839, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX00, 090, Combined, 855, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 512, Combined, 824, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 140, Combined, 826, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 516, Combined, 857, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX00, 074, Combined, 856, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 128, Combined, 859, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32, 202, Combined, 830, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 200, Combined, 844, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 145, Combined, 829, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX00, 091, Combined, 863, GraphicsTileSize.Size8x8);

            // GFX32Mario3 is a scratch GFX: GFX32 170 is copied to index 0, shifted right by 3
            // within that 16x16 area, and only its quarters 001, 016 and 017 are placed. They land
            // at 862, 877 and 878, which are 861+1, 861+16 and 861+17, so the shifted tile sits at
            // 861 without its top-left quarter.
            GFX GFX32Mario3 = new GFX();
            GFX.CopyTile(GFX32, 170, GFX32Mario3, 000, GraphicsTileSize.Size16x16);
            GFX32Mario3.ShiftRight(0, 3, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32Mario3, 001, Combined, 862, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32Mario3, 016, Combined, 877, GraphicsTileSize.Size8x8);
            GFX.CopyTile(GFX32Mario3, 017, Combined, 878, GraphicsTileSize.Size8x8);

            GFX.CopyTile(GFX32, 064, Combined, 880, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 066, Combined, 882, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 068, Combined, 884, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 034, Combined, 886, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 136, Combined, 888, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 138, Combined, 890, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 174, Combined, 892, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 132, Combined, 894, GraphicsTileSize.Size16x16);

            GFX.CopyTile(GFX32, 010, Combined, 912, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 044, Combined, 914, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 206, Combined, 916, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 110, Combined, 918, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 164, Combined, 920, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 166, Combined, 922, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 134, Combined, 924, GraphicsTileSize.Size16x16);
            GFX.CopyTile(GFX32, 204, Combined, 926, GraphicsTileSize.Size16x16);

            // 944 is the last write of the table; DoDisassambling's last read takes the same tile
            // back.
            GFX.CopyTile(GFX32, 172, Combined, 944, GraphicsTileSize.Size16x16);
            #endregion
        }
        #endregion
        #region Disassemble
        /// <summary>
        /// Reads a combined sheet from args[1] or a prompt, retrying until the file exists and is
        /// exactly 31232 bytes. DoDisassambling then splits it into a new GFX00 and a GFX32 that
        /// starts from the GFX32_Empty resource, and the two results are saved to args[2] and
        /// args[3] or to typed paths.
        /// </summary>
        static void Disassemble(string[] args)
        {
            GFX Combined;

            // Same retry rule as in Assamble: a failed argument clears usearg, so every later
            // attempt prompts.
            bool usearg = args.Length > 1;
            string Combinedpath;
            while (true)
            {
                if (usearg)
                    Combinedpath = args[1];
                else
                {
                    Console.WriteLine("Please input the path for the combined bin file: (dragdrop possible)");
                    Combinedpath = Console.ReadLine().Trim('"');
                }

                if (!System.IO.File.Exists(Combinedpath))
                {
                    Console.WriteLine("File not found, please try again");
                    usearg = false;
                    continue;
                }

                Combined = new GFX(Combinedpath);

                // 31232 matches the size Assamble gives a new combined sheet, so sheets produced
                // by this program pass this check.
                if (Combined.Bytes == 31232)
                    break;
                else
                {
                    Console.WriteLine("Incorrect filesize! The combined graphics should be a bin file exactly 31232 bytes large.");
                    Console.WriteLine("This file is " + Combined.Bytes + " bytes long. Please try again.");
                    usearg = false;
                    continue;
                }
            }

            // GFX00 starts from the parameterless constructor and GFX32 from the GFX32_Empty
            // resource. DoDisassambling overwrites only the tiles in its table, so every other
            // tile in the saved files comes from these starting objects.
            GFX GFX00 = new GFX();
            GFX GFX32 = new GFX(Resources.GFX32_Empty);
            DoDisassambling(GFX00, GFX32, Combined);

            Console.WriteLine("Disassambling Completed.");

            string path;
            if (args.Length > 2)
                path = args[2];
            else
            {
                Console.WriteLine("Please input path for the new GFX00.bin to be saved to:");
                path = Console.ReadLine().Trim('"');
            }

            // An empty path, whether passed or typed, falls back to a default name in the working
            // directory. Both outputs are saved even when mismatches were logged.
            if (path == string.Empty)
                GFX00.Save("GFX00_disassemble.bin", true);
            else
                GFX00.Save(path, true);

            // args[3] is the GFX32 output, so with only three arguments the GFX00 path comes from
            // the command line and the GFX32 path is still prompted.
            if (args.Length > 3)
                path = args[3];
            else
            {
                Console.WriteLine("Please input path for the new GFX32.bin to be saved to:");
                path = Console.ReadLine().Trim('"');
            }

            if (path == string.Empty)
                GFX32.Save("GFX32_disassemble.bin", true);
            else
                GFX32.Save(path, true);
        }
        /// <summary>
        /// Works in two phases. It first compares every group of Combined positions that
        /// DoAssambling filled from one source tile, printing a line and adding a log entry for
        /// each group that fails. It then copies one representative of each group, plus the tiles
        /// that appear only once, back into GFX00 and GFX32. Copying happens whatever the
        /// comparisons returned, so in a mismatching group only the representative's edits survive.
        /// At the end mismatch.log is written, or an old one is deleted when nothing failed.
        /// </summary>
        static void DoDisassambling(GFX GFX00, GFX GFX32, GFX Combined)
        {
            // Messages accumulate here with \n separators and are split into lines only when the
            // file is written.
            string log = "";

            // These arrays are filled by the out overload of Compare and are read only for groups
            // whose log entry lists the failing indices. The two-index groups use the overload
            // without an out array, since a mismatch there can only be between those two.
            int[] Error1 = null, Error3 = null, Error4 = null, Error5 = null, Error9 = null, Error13 = null, Error14 = null, Error16 = null, Error17 = null;

            // The seventeen positions filled from GFX32 224. Going by the log text, the out array
            // holds the indices that differ from the first one, 000, which is also the copy read
            // back.
            var MarioHead = new int[] { 0, 2, 4, 64, 66, 68, 132, 192, 195, 198, 201, 256, 259, 262, 320, 323, 326 };
            bool suc1 = Combined.Compare(GraphicsTileSize.Size16x16, out Error1, MarioHead);

            // Both come from GFX32 320; 128 is the copy read back.
            var MarioLookUp = new int[] { 128, 130 };
            bool suc2 = Combined.Compare(GraphicsTileSize.Size16x16, MarioLookUp);

            // All three come from GFX32 328; 142 is read back.
            var MarioHeadWallrun = new int[] { 142, 190, 238 };
            bool suc3 = Combined.Compare(GraphicsTileSize.Size16x16, out Error3, MarioHeadWallrun);

            // Compared as 8x8 because these were copied from GFX00 013 as 8x8; 173 is read back.
            var MarioHandWallRun = new int[] { 173, 221, 269 };
            bool suc4 = Combined.Compare(GraphicsTileSize.Size8x8, out Error4, MarioHandWallRun);

            var MarioHand = new int[] { 226, 229, 232 };
            bool suc5 = Combined.Compare(GraphicsTileSize.Size8x8, out Error5, MarioHand);

            // Each swim strip is two 8x8 tiles at n and n+16, so a frame is compared half by half,
            // and the two results are joined in one message below.
            var MarioSwim1 = new int[] { 290, 354 };
            bool suc6_1 = Combined.Compare(GraphicsTileSize.Size8x8, MarioSwim1);
            var MarioSwim2 = new int[] { 306, 370 };
            bool suc6_2 = Combined.Compare(GraphicsTileSize.Size8x8, MarioSwim2);
            var MarioSwim3 = new int[] { 293, 357 };
            bool suc6_3 = Combined.Compare(GraphicsTileSize.Size8x8, MarioSwim3);
            var MarioSwim4 = new int[] { 309, 373 };
            bool suc6_4 = Combined.Compare(GraphicsTileSize.Size8x8, MarioSwim4);
            var MarioSwim5 = new int[] { 296, 360 };
            bool suc6_5 = Combined.Compare(GraphicsTileSize.Size8x8, MarioSwim5);
            var MarioSwim6 = new int[] { 312, 376 };
            bool suc6_6 = Combined.Compare(GraphicsTileSize.Size8x8, MarioSwim6);

            var MarioRidingYoshi = new int[] { 386, 388 };
            bool suc7 = Combined.Compare(GraphicsTileSize.Size16x16, MarioRidingYoshi);

            var MarioBlownUp = new int[] { 428, 430 };
            bool suc8 = Combined.Compare(GraphicsTileSize.Size16x16, MarioBlownUp);

            // All four come from GFX32 004; 036 is read back.
            var SmallMarioHead = new int[] { 036, 160, 480, 482 };
            bool suc9 = Combined.Compare(GraphicsTileSize.Size16x16, out Error9, SmallMarioHead);

            // 014 and 762 both hold GFX32 288; 014 is read back.
            var SmallMarioHat16_8 = new int[] { 014, 762 };
            bool suc10 = Combined.Compare(GraphicsTileSize.Size16x16, SmallMarioHat16_8);

            // 463 and 495 are the right columns of GFX32 391 as placed at 462 and 494, so only
            // that 8x8 column can be compared; 479 and 511 below them are checked next.
            var SmallMarioHatWallrun8_16 = new int[] { 463, 495 };
            bool suc11 = Combined.Compare(GraphicsTileSize.Size8x8, SmallMarioHatWallrun8_16);

            var SmallMarioHatBlownUp8_16 = new int[] { 479, 511 };
            bool suc12 = Combined.Compare(GraphicsTileSize.Size8x8, SmallMarioHatBlownUp8_16);

            // Only the left 8x8 half of each copy of GFX32 176 is listed here, and the right
            // halves form the next list. The lower halves at n+16 are later overwritten in
            // DoAssambling, for 512 by the tile at 528, so they are not compared.
            var SmallMarioHat = new int[] { 512, 514, 516, 518, 520, 522, 524, 526, 560, 562, 564, 566, 568, 570, 620 };
            bool suc13 = Combined.Compare(GraphicsTileSize.Size8x8, out Error13, SmallMarioHat);

            var SmallMarioHatFlip = new int[] { 513, 515, 517, 519, 521, 523, 525, 527, 561, 563, 565, 567, 569, 571, 621 };
            bool suc14 = Combined.Compare(GraphicsTileSize.Size8x8, out Error14, SmallMarioHatFlip);

            // 572, 574, 718 and 754 all hold GFX32 380 and are checked as two 8x8 columns, like
            // the hat group.
            var SmallMarioHeadFacingAway = new int[] { 572, 574, 718, 754 };
            bool suc16 = Combined.Compare(GraphicsTileSize.Size8x8, out Error16, SmallMarioHeadFacingAway);

            var SmallMarioHeadFacingAwayF = new int[] { 573, 575, 719, 755 };
            bool suc17 = Combined.Compare(GraphicsTileSize.Size8x8, out Error17, SmallMarioHeadFacingAwayF);

            // 608 and 612 both hold GFX32 442. From here on, each pair is split into left and
            // right 8x8 tiles, and only the top row is compared, because the row below is
            // overwritten by the tile stacked 16 indices lower.
            var SmallMarioHead608 = new int[] { 608, 612 };
            bool suc18 = Combined.Compare(GraphicsTileSize.Size8x8, SmallMarioHead608);

            var SmallMarioHead609 = new int[] { 609, 613 };
            bool suc19 = Combined.Compare(GraphicsTileSize.Size8x8, SmallMarioHead609);

            var SmallMarioHead610 = new int[] { 610, 622 };
            bool suc20 = Combined.Compare(GraphicsTileSize.Size8x8, SmallMarioHead610);

            var SmallMarioHead611 = new int[] { 611, 623 };
            bool suc21 = Combined.Compare(GraphicsTileSize.Size8x8, SmallMarioHead611);

            var SmallMarioHead616 = new int[] { 616, 618 };
            bool suc22 = Combined.Compare(GraphicsTileSize.Size8x8, SmallMarioHead616);

            var SmallMarioHead617 = new int[] { 617, 619 };
            bool suc23 = Combined.Compare(GraphicsTileSize.Size8x8, SmallMarioHead617);

            var SmallMarioHead704 = new int[] { 704, 706 };
            bool suc24 = Combined.Compare(GraphicsTileSize.Size8x8, SmallMarioHead704);

            var SmallMarioHead705 = new int[] { 705, 707 };
            bool suc25 = Combined.Compare(GraphicsTileSize.Size8x8, SmallMarioHead705);

            var SmallMarioHead756 = new int[] { 756, 758 };
            bool suc26 = Combined.Compare(GraphicsTileSize.Size8x8, SmallMarioHead756);

            var SmallMarioHead757 = new int[] { 757, 759 };
            bool suc27 = Combined.Compare(GraphicsTileSize.Size8x8, SmallMarioHead757);

            // Each failed check prints one summary line and adds a block to log. The hex indices
            // in the text are the decimal positions above, for example 132 is 084 and 192 is 0C0.
            if (!suc1)
            {
                Console.WriteLine("Not all of the tiles that share Mario's head are the same");
                log += "Mario Head error:\nThe 16x16 tiles that should be the same are:\n000, 002, 004, 040, 042, 044, 084, 0C0, 0C3, 0C6, 0C9, 100, 103, 106, 140, 143, 146" +
                    "\nOut of which the following didn't match with tile 000:\n" + WriteError(Error1);
            }
            if (!suc2)
            {
                Console.WriteLine("The tiles that are used for Mario looking up aren't the same");
                log += "Mario looking up error:\nThe 16x16 tiles that should be the same are:\n080, 082\n\n\n";
            }
            if (!suc3)
            {
                Console.WriteLine("Not all of the tiles that share Mario's head while wallrunning are the same");
                log += "Mario's head while wallrunning error:\nThe 16x16 tiles that should be the same are:\n08E, 0BE, 0EE" +
                    "\nOut of which the following didn't match with tile 08E:\n" + WriteError(Error3);
            }
            if (!suc4)
            {
                Console.WriteLine("Not all of the tiles that share Mario's hand while wallrunning are the same");
                log += "Mario's hand while wallrunning error:\nThe 8x8 tiles that should be the same are:\n0AD, 0DD, 10D" +
                    "\nOut of which the following didn't match with tile 0AD:\n" + WriteError(Error4);
            }
            if (!suc5)
            {
                Console.WriteLine("Not all of the tiles that share Mario's hand while running are the same");
                log += "Mario's hand while running error:\nThe 8x8 tiles that should be the same are:\n0E2, 0E5, 0E8" +
                    "\nOut of which the following didn't match with tile 0E2:\n" + WriteError(Error5);
            }
            // 00E and 2FA are 014 and 762 in decimal, the SmallMarioHat16_8 pair.
            if (!suc10)
            {
                Console.WriteLine("The tiles that are used for Mario's head while facing away aren't the same");
                log += "Mario's head facing away error:\nThe 16x16 tiles that should be the same are:\n00E, 2FA\n\n\n";
            }
            // A frame fails if either half of its 8x16 strip differs; the message does not say
            // which half.
            if (!suc6_1 ||
                !suc6_2)
            {
                Console.WriteLine("The tiles that make up Mario's swimming frame 1 aren't the same");
                log += "Mario swimming error 1:\nThe 8x16 tiles that should be the same are:\n122, 162\n\n\n";
            }
            if (!suc6_3 ||
                !suc6_4)
            {
                Console.WriteLine("The tiles that make up Mario's swimming frame 2 aren't the same");
                log += "Mario swimming error 3:\nThe 8x16 tiles that should be the same are:\n125, 165\n\n\n";
            }
            if (!suc6_5 ||
                !suc6_6)
            {
                Console.WriteLine("The tiles that make up Mario's swimming frame 3 aren't the same");
                log += "Mario swimming error 5:\nThe 8x16 tiles that should be the same are:\n128, 168\n\n\n";
            }
            if (!suc7)
            {
                Console.WriteLine("The tiles that are used for Mario's head while riding Yoshi aren't the same");
                log += "Mario riding Yoshi error:\nThe 16x16 tiles that should be the same are:\n182, 184\n\n\n";
            }
            if (!suc8)
            {
                Console.WriteLine("The tiles that are used for Mario's body beeing blown up aren't the same");
                log += "Mario blown up error:\nThe 16x16 tiles that should be the same are:\n1AC, 1AE\n\n\n";
            }
            if (!suc9)
            {
                Console.WriteLine("Not all of the tiles that share Mario's body while standing still are the same");
                log += "Mario's body standing error:\nThe 16x16 tiles that should be the same are:\n024, 0A0, 1E0, 1E2" +
                    "\nOut of which the following didn't match with tile 024:\n" + WriteError(Error9);
            }
            if (!suc11 || !suc12)
            {
                Console.WriteLine("The tiles that are used for small mario's hat while wallrunning aren't the same");
                log += "Small Mario hat while wallrunngin error:\nThe 8x16 tiles that should be the same are:\n1CF, 1EF\n\n\n";
            }
            // Hat groups produce two error lists. TrimEnd('\n') removes the blank lines WriteError
            // adds after the first list, so the second header follows directly.
            if (!suc13 ||
                !suc14)
            {
                Console.WriteLine("Not all of the tiles that share small Mario's hat are the same");
                log += "Small Mario hat error:\nThe 16x8 tiles that should be the same are:\n200, 202, 204, 206, 208, 20A, 20C, 20E, 230, 232, 234, 236, 238, 23A, 26C" +
                    "\nOut of which the following 8x8 tiles didn't match with tile 200:\n" + WriteError(Error13).TrimEnd('\n') +
                    "\nAnd the following 8x8 tiles didn't match tile 201:\n" + WriteError(Error14);
            }
            if (!suc16 ||
                !suc17)
            {
                Console.WriteLine("Not all of the tiles that share small Mario's hat while facing away are the same");
                log += "Small Mario hat while facing away error:\nThe 16x8 tiles that should be the same are:\n23C, 23E, 2CE, 2F2" +
                    "\nOut of which the following 8x8 tiles didn't match with tile 23C:\n" + WriteError(Error16).TrimEnd('\n') +
                    "\nAnd the following 8x8 tiles didn't match tile 23D:\n" + WriteError(Error17);
            }
            if (!suc18 ||
                !suc19)
            {
                Console.WriteLine("The tiles that are used for small Mario's hat while facing the camera aren't the same");
                log += "Small Mario hat while facing camera error:\nThe 16x8 tiles that should be the same are:\n260, 264\n\n\n";
            }
            if (!suc20 ||
                !suc21)
            {
                Console.WriteLine("The tiles that are used for small Mario's head while making the victory sign aren't the same");
                log += "Small Mario head while victory error:\nThe 16x8 tiles that should be the same are:\n262, 26E\n\n\n";
            }
            if (!suc22 ||
                !suc23)
            {
                Console.WriteLine("The tiles that are used for small Mario's head while riding Yoshi aren't the same");
                log += "Small Mario riding Yoshi error:\nThe 16x8 tiles that should be the same are:\n268, 26A\n\n\n";
            }
            if (!suc24 ||
                !suc25)
            {
                Console.WriteLine("The tiles that are used for small Mario's head while looking up aren't the same");
                log += "Small Mario looking up error:\nThe 16x8 tiles that should be the same are:\n2C0, 2C2\n\n\n";
            }
            if (!suc26 ||
                !suc27)
            {
                Console.WriteLine("The tiles that are used for small Mario's head after being blown up aren't the same");
                log += "Small Mario blown up error:\nThe 16x8 tiles that should be the same are:\n2F4, 2F6\n\n\n";
            }

            #region Copy from Combined to GFX32
            // Reads one representative of each checked group, plus the tiles placed once, back
            // into the separate files. For the head group GFX32 224 comes from 000, the first
            // position in MarioHead.
            GFX.CopyTile(Combined, 000, GFX32, 224, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 006, GFX32, 232, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 008, GFX32, 256, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 012, GFX32, 352, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 014, GFX32, 288, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 032, GFX32, 000, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 034, GFX32, 002, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 036, GFX32, 004, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 038, GFX32, 006, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 040, GFX32, 008, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 042, GFX32, 012, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 044, GFX32, 108, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 046, GFX32, 032, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 071, GFX32, 266, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 074, GFX32, 358, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 076, GFX32, 398, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 078, GFX32, 264, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 096, GFX32, 076, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 098, GFX32, 078, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 100, GFX32, 096, GraphicsTileSize.Size16x16);
            // GFX32 298 is read only from 102; the transformed copy at 104 is not read back.
            GFX.CopyTile(Combined, 102, GFX32, 298, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 106, GFX32, 366, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 108, GFX32, 420, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 110, GFX32, 014, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 128, GFX32, 320, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 134, GFX32, 294, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 153, GFX32, 046, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 140, GFX32, 070, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 142, GFX32, 328, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 162, GFX32, 098, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 164, GFX32, 100, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 166, GFX32, 326, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 168, GFX32, 462, GraphicsTileSize.Size16x16);

            // Every copy into GFX00 is 8x8, matching the 8x8 copies taken out of GFX00 during
            // assembly.
            GFX.CopyTile(Combined, 173, GFX00, 013, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 188, GFX32, 072, GraphicsTileSize.Size16x16);


            GFX.CopyTile(Combined, 224, GFX32, 036, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 227, GFX32, 038, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 230, GFX32, 040, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 233, GFX32, 042, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 236, GFX32, 074, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 226, GFX00, 012, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 235, GFX00, 026, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 251, GFX00, 027, GraphicsTileSize.Size8x8);

            GFX.CopyTile(Combined, 266, GFX32, 330, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 298, GFX32, 362, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 288, GFX32, 102, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 291, GFX32, 104, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 294, GFX32, 106, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 284, GFX32, 468, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 300, GFX32, 484, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 286, GFX32, 470, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 302, GFX32, 486, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 290, GFX00, 034, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 306, GFX00, 035, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 293, GFX00, 050, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 309, GFX00, 051, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 296, GFX00, 010, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 312, GFX00, 011, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 297, GFX00, 126, GraphicsTileSize.Size8x8);

            GFX.CopyTile(Combined, 329, GFX32, 260, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 332, GFX32, 228, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 352, GFX32, 290, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 355, GFX32, 292, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 358, GFX32, 322, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 361, GFX32, 262, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 364, GFX32, 230, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 347, GFX00, 032, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 363, GFX00, 033, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 350, GFX00, 048, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 366, GFX00, 049, GraphicsTileSize.Size8x8);

            GFX.CopyTile(Combined, 384, GFX32, 198, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 386, GFX32, 194, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 390, GFX32, 424, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 392, GFX32, 526, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 394, GFX32, 640, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 396, GFX32, 642, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 398, GFX32, 644, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 416, GFX32, 388, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 418, GFX32, 384, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 420, GFX32, 386, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 422, GFX32, 456, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 424, GFX32, 558, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 426, GFX32, 672, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 428, GFX32, 674, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 448, GFX32, 646, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 450, GFX32, 648, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 452, GFX32, 682, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 454, GFX32, 684, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 456, GFX32, 686, GraphicsTileSize.Size16x16);
            // 461 and 462 are read in the order they were written. The second read replaces the
            // shared column with what 462 holds after assembly, which is GFX32 391's own left
            // column.
            GFX.CopyTile(Combined, 461, GFX32, 390, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 462, GFX32, 391, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 484, GFX32, 714, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 486, GFX32, 716, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 488, GFX32, 718, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 490, GFX32, 196, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 493, GFX32, 422, GraphicsTileSize.Size16x16);

            // Only 512 is read back for GFX32 176; the other fifteen copies are covered by the
            // SmallMarioHat checks.
            GFX.CopyTile(Combined, 512, GFX32, 176, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 528, GFX32, 192, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 530, GFX32, 226, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 532, GFX32, 300, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 534, GFX32, 296, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 536, GFX32, 302, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 538, GFX32, 324, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 540, GFX32, 332, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 542, GFX32, 334, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 572, GFX32, 380, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 576, GFX32, 354, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 578, GFX32, 356, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 580, GFX32, 360, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 582, GFX32, 258, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 584, GFX32, 268, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 586, GFX32, 270, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 588, GFX32, 396, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 590, GFX32, 416, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 608, GFX32, 442, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 624, GFX32, 458, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 610, GFX32, 444, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 626, GFX32, 460, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 628, GFX32, 490, GraphicsTileSize.Size16x16);
            // 614 is read as two 8x8 tiles because the 16x16 at 630 overwrote its lower half
            // during assembly, so only the top row still holds GFX32 446.
            GFX.CopyTile(Combined, 614, GFX32, 446, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 615, GFX32, 447, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 630, GFX32, 494, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 616, GFX32, 464, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 632, GFX32, 480, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 634, GFX32, 482, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 636, GFX32, 488, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 638, GFX32, 492, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 656, GFX32, 592, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 672, GFX32, 608, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 658, GFX32, 594, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 674, GFX32, 610, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 660, GFX32, 596, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 676, GFX32, 612, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 662, GFX32, 598, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 678, GFX32, 614, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 664, GFX32, 600, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 680, GFX32, 616, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 666, GFX32, 602, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 682, GFX32, 618, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 670, GFX32, 588, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 685, GFX32, 590, GraphicsTileSize.Size16x16);

            // 704, 708 and 710 are read back as top rows only, for the same reason as 614: the
            // tiles 16 below them replaced their lower halves.
            GFX.CopyTile(Combined, 704, GFX32, 530, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 705, GFX32, 531, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 720, GFX32, 544, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 722, GFX32, 546, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 708, GFX32, 534, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 709, GFX32, 535, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 724, GFX32, 548, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 710, GFX32, 568, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 711, GFX32, 569, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 726, GFX32, 554, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 728, GFX32, 418, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 730, GFX32, 652, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 732, GFX32, 678, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 734, GFX32, 706, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 752, GFX32, 692, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 768, GFX32, 708, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 770, GFX32, 710, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 756, GFX32, 696, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 772, GFX32, 712, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 774, GFX32, 650, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 760, GFX32, 168, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 792, GFX32, 450, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 794, GFX32, 704, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 766, GFX32, 142, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 796, GFX32, 520, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 798, GFX32, 522, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 781, GFX32, 129, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 765, GFX00, 075, GraphicsTileSize.Size8x8);

            GFX.CopyTile(Combined, 800, GFX32, 146, GraphicsTileSize.Size16x16);
            // DoAssambling never writes to 816 directly. A 16x16 read here takes the lower half of
            // 800 and the upper half of 832, which are exactly GFX32 162, 163, 178 and 179 as
            // placed by the 146 and 178 copies.
            GFX.CopyTile(Combined, 816, GFX32, 162, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 848, GFX32, 556, GraphicsTileSize.Size16x16);

            // Read in the order the copies were written during assembly, so the overlapping
            // columns resolve the same way.
            GFX.CopyTile(Combined, 802, GFX32, 237, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 803, GFX32, 238, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 834, GFX32, 550, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 836, GFX32, 130, GraphicsTileSize.Size8x8);

            GFX.CopyTile(Combined, 805, GFX32, 234, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 806, GFX32, 235, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 837, GFX32, 524, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 839, GFX32, 144, GraphicsTileSize.Size8x8);



            GFX.CopyTile(Combined, 855, GFX00, 090, GraphicsTileSize.Size8x8);

            GFX.CopyTile(Combined, 824, GFX32, 512, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 826, GFX32, 140, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 857, GFX32, 516, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 856, GFX00, 074, GraphicsTileSize.Size8x8);

            GFX.CopyTile(Combined, 859, GFX32, 128, GraphicsTileSize.Size8x8);

            // GFX32Mario1 is scratch space that undoes the shifted placement of GFX32 170. The
            // 32x32 block at 828, which contains 861 through 878, is shifted left by 3, the same
            // amount the assembly shifted right, and the 16x16 at scratch index 033 goes to GFX32
            // 170. With sixteen per row, 033 is two rows down and one across, matching Combined
            // 861.
            GFX GFX32Mario1 = new GFX();
            GFX.CopyTile(Combined, 828, GFX32Mario1, 000, GraphicsTileSize.Size32x32);
            GFX32Mario1.ShiftLeft(0, 3, GraphicsTileSize.Size32x32);
            GFX.CopyTile(GFX32Mario1, 033, GFX32, 170, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 830, GFX32, 202, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 844, GFX32, 200, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 829, GFX32, 145, GraphicsTileSize.Size8x8);
            GFX.CopyTile(Combined, 863, GFX00, 091, GraphicsTileSize.Size8x8);

            GFX.CopyTile(Combined, 880, GFX32, 064, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 882, GFX32, 066, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 884, GFX32, 068, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 886, GFX32, 034, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 888, GFX32, 136, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 890, GFX32, 138, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 892, GFX32, 174, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 894, GFX32, 132, GraphicsTileSize.Size16x16);

            GFX.CopyTile(Combined, 912, GFX32, 010, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 914, GFX32, 044, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 916, GFX32, 206, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 918, GFX32, 110, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 920, GFX32, 164, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 922, GFX32, 166, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 924, GFX32, 134, GraphicsTileSize.Size16x16);
            GFX.CopyTile(Combined, 926, GFX32, 204, GraphicsTileSize.Size16x16);

            // The last read of the table, matching the last write in DoAssambling.
            GFX.CopyTile(Combined, 944, GFX32, 172, GraphicsTileSize.Size16x16);
            #endregion

            // log is empty only when every Compare succeeded. Otherwise each \n-separated piece
            // becomes one line of mismatch.log in the working directory, replacing any earlier
            // file; when nothing failed, a leftover log from an earlier run is deleted.
            if (log != "")
            {
                System.IO.File.WriteAllLines("mismatch.log", log.Split('\n'));
                Console.WriteLine("For further information on all the mismatching tiles, check out mismatch.log");
            }
            else if (System.IO.File.Exists("mismatch.log")) System.IO.File.Delete("mismatch.log");
        }

        /// <summary>
        /// Formats a list of tile indices as three-digit uppercase hex joined by ", ", behind a tab
        /// and a dash, followed by three newlines that separate log entries. For {36, 160} the loop
        /// builds "024, 0A0, ", TrimEnd removes the trailing comma and space, and the result is
        /// "\t- 024, 0A0\n\n\n". An empty list yields "\t- " followed by the newlines.
        /// </summary>
        static string WriteError(IEnumerable<int> Error)
        {
            string msg = "";
            foreach (int i in Error)
            {
                // X3 pads to at least three digits, so 13 becomes 00D, matching the fixed-width
                // labels in the log text.
                msg += i.ToString("X3") + ", ";
            }
            return "\t- " + msg.TrimEnd(',', ' ') + "\n\n\n";
        }
        #endregion
    }
}
