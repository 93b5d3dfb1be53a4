/*
 * Builds a five-character code by drawing characters from the input string with a cryptographic
 * random generator. NextIndex turns random bytes into an unbiased index for each draw.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Elrarel.Share.Extensions
{
    public static class SystemExtensions
    {
        public static string GenerateCode(this string nationalCode)
        {
            using (var random = RandomNumberGenerator.Create())
            {
                // Each of the five draws uses the whole input string on its own, so one character
                // can appear several times.
                var code = new string(Enumerable.Repeat(nationalCode, 5)
                    .Select(s => s[NextIndex(random, s.Length)]).ToArray());
                return code;
            }
        }

        private static int NextIndex(RandomNumberGenerator random, int maxValue)
        {
            if (maxValue <= 0)
                return 0;
            var bytes = new byte[4];
            uint range = (uint)maxValue;
            // The limit is the largest multiple of the range that fits in a uint. For range 10,
            // uint.MaxValue % 10 is 5, so the limit is 4294967290. Values from there up to
            // 4294967295 are drawn again, so each remainder is equally likely.
            uint limit = uint.MaxValue - (uint.MaxValue % range);
            uint value;
            do
            {
                random.GetBytes(bytes);
                value = BitConverter.ToUInt32(bytes, 0);
            } while (value >= limit);
            return (int)(value % range);
        }
    }
}
