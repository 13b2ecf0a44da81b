/*
 * Derives two integer codes from a name and accepts a code equal to either one; the string
 * overload parses the code text first and then calls the integer overload.
 */
using System;
namespace A0
{
    public class V0
    {
        public V0()
        {
            
        }
        public int A21(string nom)
        {
            nom = nom.ToUpper();
            int val=0;
            
            for (int i = 0; i < nom.Length; i++)
            {
                // Sums the squared character codes of the upper-cased name; the cube below is
                // unchecked int arithmetic and wraps on overflow.
                val += nom[i] * nom[i];
            }
            val = val * val * val;
            // Subtracting val % 2103 moves val toward zero to a multiple of 2103 before the
            // constant is added.
            val = Math.Abs(val - val % 2103) + 5879;
            return val;
        }
        public int B21(string nom)
        {
            int val = 0;

            // The loop stops one short, so the last character never contributes.
            for (int i = 0; i < nom.Length-1; i++)
            {
                val += (int)Math.Floor(Math.Sqrt(Math.Abs(Math.Pow((int)nom[i], 3) % Convert.ToInt64(Math.Pow(2, 31)))));
            }
  
            val = (int)(val * val * val % Convert.ToInt64(Math.Pow(2, 31)));
            val = Math.Abs(val - val % 2203);
            return val;
        }

        public Boolean C21(string nom, int code)
        {
            // B21 is tried on the name as given, upper-cased and lower-cased, while A21
            // upper-cases the name itself.
            return code == this.A21(nom) || code == this.B21(nom) || code == this.B21(nom.ToUpper()) || code == this.B21(nom.ToLower());
        }
        public Boolean C21(string nom, string code)
        {
            try
            {
                return this.C21(nom, Int32.Parse(code));
            }
            catch (Exception)
            {
                // Any exception, such as text that is not an integer, yields false.
                return false;
            }
        }
    }
}
