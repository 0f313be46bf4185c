using System.Collections.Generic;
using System.Drawing;

namespace SNESGraphics
{
    [System.Serializable]
    public class PaletteRow : IEnumerable<Color>
    {
        protected Color[] _Values;

        /// <summary>
        /// Length of the palette row
        /// </summary>
        public int Length
        {
            get { return _Values.Length; }
        }

        /// <summary>
        /// Initializes a new instance of the PaletteRow class
        /// </summary>
        /// <param name="Colors">Colors to make up the palette row</param>
        public PaletteRow(params Color[] Colors)
        {
            // The row keeps its own copy, so later changes to the caller's array do not reach it.
            // An empty call gives a row of length 0.
            this._Values = new Color[Colors.Length];
            System.Array.Copy(Colors, _Values, Colors.Length);
        }
        /// <summary>
        /// Returns the color at the specified index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Color this[int index] { get
            {
                if (index < 0)
                    throw new System.ArgumentOutOfRangeException("Index cannot be smaller than 0");
                if (index >= _Values.Length)
                    throw new System.ArgumentOutOfRangeException();

                return _Values[index];
            }
        }

        public virtual IEnumerator<Color> GetEnumerator()
        {
            foreach (Color c in _Values)
                yield return c;
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Delegating to the virtual enumerator means an override covers both interfaces.
            return this.GetEnumerator();
        }
    }
}
