using System;

namespace SNESGraphics.ByteExtansions
{
    public static class Extansions
    {
        /// <summary>
        /// Performs a rotate left operation on the value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static byte RotateLeft(this byte value, int count)
        {
            // The int promotion keeps the bits shifted past bit 7 until the byte cast drops them.
            // A count of 0 or 8 returns the value unchanged.
            return (byte)((value << count) | (value >> (8 - count)));
        }
        /// <summary>
        /// Performs a rotate right operation on the value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static byte RotateRight(this byte value, int count)
        {
            return (byte)((value >> count) | (value << (8 - count)));
        }
        /// <summary>
        /// Changes the specified bit to the specified value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="NewValue"></param>
        /// <param name="Digit"></param>
        /// <returns></returns>
        public static byte SetBit(this byte value, int NewValue, int Digit)
        {
            if (Digit < 0 || Digit > 7)
                throw new ArgumentOutOfRangeException("Digit must be between 0 and 7");

            if (NewValue == 0)
                return (byte)(value & RotateLeft(0xfe, Digit));
            else
                return (byte)(value | RotateLeft(0x01, Digit));
        }
        /// <summary>
        /// Changes the specified bit to the specified value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="NewValue"></param>
        /// <param name="Digit"></param>
        /// <returns></returns>
        public static byte SetBit(this byte value, bool NewValue, int Digit)
        {
            if (Digit < 0 || Digit > 7)
                throw new ArgumentOutOfRangeException("Digit must be between 0 and 7");

            if (NewValue == false)
                return (byte)(value & RotateLeft(0xfe, Digit));
            else
                return (byte)(value | RotateLeft(0x01, Digit));
        }
        /// <summary>
        /// Flips the binary of the supplied value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte Flip(this byte value)
        {
            int Bits = 8;
            int[] Nums = new int[Bits];
            for (int i = 0; i < Bits; i++)
            {
                // Shift binds tighter than &, so this tests bit i alone.
                Nums[i] = (value & 1 << i) == 0 ? 0 : 1;
            }
            byte result = 0;
            for (int i = 0; i < Bits; i++)
            {
                // Bit i moves to position 7 - i, so 0x0B (00001011) becomes 0xD0 (11010000). Each
                // target bit is distinct, so the byte sum never carries.
                result += (byte)(Nums[i] << Bits - 1 - i);
            }
            return result;
        }
        /// <summary>
        /// Rotates an array 90 degrees clockwise
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Array"></param>
        /// <returns></returns>
        public static T[,] Rotate90<T>(this T[,] Array)
        {
            // The array is treated as a square of side GetLength(0).
            int Size = Array.GetLength(0);
            T[,] NewArray = new T[Size, Size];
            for (int x = 0; x < Size; x++)
                for (int y = 0; y < Size; y++)
                    NewArray[x, y] = Array[Size - y - 1, x];
            return NewArray;
        }
    }
}
