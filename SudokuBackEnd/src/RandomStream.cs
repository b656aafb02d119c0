using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace SudokuBackEnd
{
    /// <summary>
    /// Hands out each integer in min..max once, in random order, and throws once they are all used.
    /// </summary>
    public class RandomStream
    {
        private Random m_Random;
        private List<int> m_ListOfNumbers;

        public RandomStream(int min, int max)
        {
            this.m_Random = new Random(GetSeed());
            // The capacity is only a hint, so the list still holds all max - min + 1 values.
            this.m_ListOfNumbers = new List<int>(max - min);
            for (int i = min; i <= max; ++i)
            {
                this.m_ListOfNumbers.Add(i);
            }

        }

        public int Next()
        {
            if(this.m_ListOfNumbers == null || this.m_ListOfNumbers.Count() == 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            int index = m_Random.Next(m_ListOfNumbers.Count());
            // the number is the one that will be returned
            // remove the number from m_ListOfNumbers 
            // so that each number cannot be returned twice
            int number = this.m_ListOfNumbers[index];
            // Removing the drawn value keeps every later draw unique.
            this.m_ListOfNumbers.RemoveAt(index);
            return number;
        }
        /// <summary>
        /// Gets four random bytes and forms the seed as their product.
        /// </summary>
        /// <returns>Seed</returns>
        private int GetSeed()
        {
            byte[] rndByte = new byte[4];
            RNGCryptoServiceProvider random = new RNGCryptoServiceProvider();
            random.GetBytes(rndByte);
            // The product of four bytes can be zero if any byte is zero, and it can reach 255^4,
            // which is above int.MaxValue, so the int result can be negative.
            return rndByte[0] * rndByte[1] * rndByte[2] * rndByte[3];
        }
    }
}
