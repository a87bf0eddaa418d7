/*
 * Checks DiffEngine.GetDiff two ways. For random character texts, it replays the returned blocks
 * to rebuild the second text and compares the changed-item total with a longest-common-subsequence
 * count. A fixed line example pins the blocks' text form and the tab-versus-four-spaces option.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixbetia.WinACL;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // The diff editor marks the blocks DiffEngine returns: they must turn the first text into the
    // second, with as few changed items as the longest common subsequence allows.
    public class DiffEngineTests
    {
        /// <summary>
        /// Replays the blocks in order. It copies a's untouched items up to each block's StartA,
        /// then the block's InsertedB items from b, and skips the block's DeletedA items of a. The
        /// tail after the last block is copied as is. Blocks must come sorted by StartA without
        /// overlap, or Substring gets a negative length and throws.
        /// </summary>
        private static string Apply(string a, string b, DiffEngine.DiffInfo[] diffs)
        {
            var result = new List<char>();
            int posA = 0;
            foreach (var d in diffs)
            {
                result.AddRange(a.Substring(posA, d.StartA - posA));
                result.AddRange(b.Substring(d.StartB, d.InsertedB));
                posA = d.StartA + d.DeletedA;
            }
            result.AddRange(a.Substring(posA));
            return new string(result.ToArray());
        }

        /// <summary>
        /// Builds the usual table in which t[i, j] is the common-subsequence length of the first i
        /// items of a and the first j of b. Row and column 0 stay 0. Example: "abc" and "acb" give
        /// 2, so the fewest changes are 3 + 3 - 2 * 2 = 2.
        /// </summary>
        private static int LcsLength(string a, string b)
        {
            var t = new int[a.Length + 1, b.Length + 1];
            for (int i = 1; i <= a.Length; i++)
                for (int j = 1; j <= b.Length; j++)
                    t[i, j] = a[i - 1] == b[j - 1] ? t[i - 1, j - 1] + 1 : Math.Max(t[i - 1, j], t[i, j - 1]);
            return t[a.Length, b.Length];
        }

        [Fact]
        public void CharacterBlocksRebuildTheSecondTextWithTheFewestChanges()
        {
            // The fixed seed makes the 300 cases the same on every run.
            var random = new Random(7);
            for (int n = 0; n < 300; n++)
            {
                // Lengths run from 0 to 24 over three letters, so the cases include empty texts
                // and many repeated letters.
                string a = new string(Enumerable.Range(0, random.Next(0, 25)).Select(_ => (char)('a' + random.Next(3))).ToArray());
                string b = new string(Enumerable.Range(0, random.Next(0, 25)).Select(_ => (char)('a' + random.Next(3))).ToArray());
                var diffs = DiffEngine.GetDiff(a, b, DiffEngine.DiffOption.Characters);
                Assert.Equal(b, Apply(a, b, diffs));
                // Every item outside the common subsequence is either deleted from a or inserted
                // from b, so this total is the least possible.
                Assert.Equal(a.Length + b.Length - 2 * LcsLength(a, b), diffs.Sum(d => d.DeletedA + d.InsertedB));
            }
        }

        [Fact]
        public void LineBlocksCountLinesAndFourSpacesMatchATab()
        {
            var diffs = DiffEngine.GetDiff("one\r\ntwo\r\nthree\r\nfour", "one\r\n2\r\nthree\r\nfour\r\nfive", DiffEngine.DiffOption.None);
            Assert.Equal(new[] { "1.1.1.1", "4.0.4.1" }, diffs.Select(d => d.ToString()));

            // With FourSpace, a tab and four spaces compare equal, so the texts match. With None,
            // the second line differs and forms one block.
            Assert.Empty(DiffEngine.GetDiff("if (x)\n\treturn;", "if (x)\n    return;", DiffEngine.DiffOption.FourSpace));
            Assert.Single(DiffEngine.GetDiff("if (x)\n\treturn;", "if (x)\n    return;", DiffEngine.DiffOption.None));
        }
    }
}
