/*
 * Computes a CRC over a bit array with a shift register that starts as a copy of Seed, one bit
 * shorter than the generator polynomial, and returns the final register as the checksum.
 */
namespace WelmeTra.Bera.Helper {
    using WelmeTra.Test;

    public class CRC {
        public bool[] GeneratorPolynom { get; private set; }

        public bool[] Seed { get; private set; }

        public CRC(bool[] generatorPolynom, bool[] seed) {
            Ensure.IsTrue(seed.Length == generatorPolynom.Length - 1, "seed.Length != generator.Length - 1");

            this.GeneratorPolynom = generatorPolynom;
            this.Seed = seed;
        }

        public bool[] Calculate(bool[] content) {
            bool[] r = (bool[])this.Seed.Clone();
            int nSeq = r.Length;
            for (int i = 0; i < content.Length; i++) {           
                // Feedback is the input bit XOR the leftmost register bit; each step shifts left,
                // inverting position j where polynomial bit j+1 is set and feedback is 1.
                bool bit = content[i] ^ r[0];
                if (bit) {
                    for (int j = 0; j < nSeq - 1; j++) {    
                        r[j] = this.GeneratorPolynom[j+1] ? !r[j+1]: r[j+1];
                    }
                }
                else {
                    for (int j = 0; j < nSeq - 1; j++) {
                        r[j] = r[j+1];
                    }
                }

                r[nSeq - 1] = this.GeneratorPolynom[nSeq] ? bit : false;
            }

            return r;
        }
    }
}
