using System;
using System.Collections.Generic;

namespace Ixbetia.WinACL
{
    /// <summary>
    /// Compares two texts line by line (or character by character) and returns the blocks that
    /// differ, as the shortest edit script of the O(ND) difference algorithm (Myers) finds them,
    /// worked from both ends in linear space.
    /// </summary>
    public static class DiffEngine
    {
        /// <summary>
        /// How the texts are compared.
        /// </summary>
        [Flags]
        public enum DiffOption
        {
            None = 0,
            /// <summary>Lines are compared with each run of four spaces taken as a tab.</summary>
            FourSpace = 1,
            /// <summary>The texts are compared character by character instead of line by line.</summary>
            Characters = 2
        }

        /// <summary>
        /// One block that differs: DeletedA items from StartA in the first text are replaced by
        /// InsertedB items from StartB in the second. Items are lines, or characters with
        /// <see cref="DiffOption.Characters"/>; positions are 0-based.
        /// </summary>
        public class DiffInfo
        {
            public int StartA { get; }
            public int StartB { get; }
            public int DeletedA { get; }
            public int InsertedB { get; }

            public DiffInfo(int startA, int startB, int deletedA, int insertedB)
            {
                StartA = startA;
                StartB = startB;
                DeletedA = deletedA;
                InsertedB = insertedB;
            }

            public override string ToString() => $"{StartA}.{DeletedA}.{StartB}.{InsertedB}";
        }

        /// <summary>
        /// The blocks by which <paramref name="textB"/> differs from <paramref name="textA"/>, in
        /// order; empty when they are the same.
        /// </summary>
        public static DiffInfo[] GetDiff(string textA, string textB, DiffOption option)
        {
            int[] a, b;
            if ((option & DiffOption.Characters) != 0)
            {
                a = ToCodes(textA ?? string.Empty);
                b = ToCodes(textB ?? string.Empty);
            }
            else
            {
                // Equal lines get equal numbers, so the lines are compared as numbers.
                var codes = new Dictionary<string, int>(StringComparer.Ordinal);
                a = ToCodes(SplitLines(textA, option), codes);
                b = ToCodes(SplitLines(textB, option), codes);
            }

            var modA = new bool[a.Length + 2];
            var modB = new bool[b.Length + 2];
            int max = a.Length + b.Length + 1;
            var down = new int[2 * max + 2];
            var up = new int[2 * max + 2];
            Lcs(a, 0, a.Length, b, 0, b.Length, modA, modB, down, up);
            return CreateDiffs(modA, a.Length, modB, b.Length);
        }

        private static string[] SplitLines(string text, DiffOption option)
        {
            if (string.IsNullOrEmpty(text)) return new string[0];
            var lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            if ((option & DiffOption.FourSpace) != 0)
            {
                for (int i = 0; i < lines.Length; i++)
                    lines[i] = lines[i].Replace("    ", "\t");
            }
            return lines;
        }

        private static int[] ToCodes(string[] lines, Dictionary<string, int> codes)
        {
            var result = new int[lines.Length];
            for (int i = 0; i < lines.Length; i++)
            {
                if (!codes.TryGetValue(lines[i], out int code))
                {
                    code = codes.Count;
                    codes.Add(lines[i], code);
                }
                result[i] = code;
            }
            return result;
        }

        private static int[] ToCodes(string text)
        {
            var result = new int[text.Length];
            for (int i = 0; i < text.Length; i++) result[i] = text[i];
            return result;
        }

        /// <summary>
        /// Marks the items of a[lowerA..upperA) and b[lowerB..upperB) that are not in their
        /// longest common subsequence: equal ends are skipped, then the range is split at the
        /// middle snake and each half is done the same way.
        /// </summary>
        private static void Lcs(int[] a, int lowerA, int upperA, int[] b, int lowerB, int upperB, bool[] modA, bool[] modB, int[] down, int[] up)
        {
            while (lowerA < upperA && lowerB < upperB && a[lowerA] == b[lowerB]) { lowerA++; lowerB++; }
            while (lowerA < upperA && lowerB < upperB && a[upperA - 1] == b[upperB - 1]) { upperA--; upperB--; }

            if (lowerA == upperA)
            {
                while (lowerB < upperB) modB[lowerB++] = true;
            }
            else if (lowerB == upperB)
            {
                while (lowerA < upperA) modA[lowerA++] = true;
            }
            else
            {
                MiddleSnake(a, lowerA, upperA, b, lowerB, upperB, down, up, out int x, out int y);
                Lcs(a, lowerA, x, b, lowerB, y, modA, modB, down, up);
                Lcs(a, x, upperA, b, y, upperB, modA, modB, down, up);
            }
        }

        /// <summary>
        /// The point (x, y) where the forward and the backward search for the shortest edit path
        /// first overlap; both halves of the range on either side of it have shorter paths.
        /// </summary>
        private static void MiddleSnake(int[] a, int lowerA, int upperA, int[] b, int lowerB, int upperB, int[] down, int[] up, out int rx, out int ry)
        {
            int max = a.Length + b.Length + 1;
            int downK = lowerA - lowerB;
            int upK = upperA - upperB;
            int delta = (upperA - lowerA) - (upperB - lowerB);
            bool oddDelta = (delta & 1) != 0;
            int downOffset = max - downK;
            int upOffset = max - upK;
            int maxD = ((upperA - lowerA + upperB - lowerB) / 2) + 1;

            down[downOffset + downK + 1] = lowerA;
            up[upOffset + upK - 1] = upperA;

            for (int d = 0; d <= maxD; d++)
            {
                // Forward paths, one per diagonal k.
                for (int k = downK - d; k <= downK + d; k += 2)
                {
                    int x;
                    if (k == downK - d)
                        x = down[downOffset + k + 1];
                    else
                    {
                        x = down[downOffset + k - 1] + 1;
                        if (k < downK + d && down[downOffset + k + 1] >= x)
                            x = down[downOffset + k + 1];
                    }
                    int y = x - k;
                    while (x < upperA && y < upperB && a[x] == b[y]) { x++; y++; }
                    down[downOffset + k] = x;

                    if (oddDelta && upK - d < k && k < upK + d && up[upOffset + k] <= down[downOffset + k])
                    {
                        rx = down[downOffset + k];
                        ry = rx - k;
                        return;
                    }
                }

                // Backward paths.
                for (int k = upK - d; k <= upK + d; k += 2)
                {
                    int x;
                    if (k == upK + d)
                        x = up[upOffset + k - 1];
                    else
                    {
                        x = up[upOffset + k + 1] - 1;
                        if (k > upK - d && up[upOffset + k - 1] < x)
                            x = up[upOffset + k - 1];
                    }
                    int y = x - k;
                    while (x > lowerA && y > lowerB && a[x - 1] == b[y - 1]) { x--; y--; }
                    up[upOffset + k] = x;

                    if (!oddDelta && downK - d <= k && k <= downK + d && up[upOffset + k] <= down[downOffset + k])
                    {
                        rx = down[downOffset + k];
                        ry = rx - k;
                        return;
                    }
                }
            }

            throw new InvalidOperationException("The difference search ended without meeting.");
        }

        /// <summary>
        /// Joins each run of marked items into one block.
        /// </summary>
        private static DiffInfo[] CreateDiffs(bool[] modA, int lengthA, bool[] modB, int lengthB)
        {
            var result = new List<DiffInfo>();
            int lineA = 0, lineB = 0;
            while (lineA < lengthA || lineB < lengthB)
            {
                if (lineA < lengthA && !modA[lineA] && lineB < lengthB && !modB[lineB])
                {
                    lineA++;
                    lineB++;
                }
                else
                {
                    int startA = lineA, startB = lineB;
                    while (lineA < lengthA && (lineB >= lengthB || modA[lineA])) lineA++;
                    while (lineB < lengthB && (lineA >= lengthA || modB[lineB])) lineB++;
                    if (startA < lineA || startB < lineB)
                        result.Add(new DiffInfo(startA, startB, lineA - startA, lineB - startB));
                }
            }
            return result.ToArray();
        }
    }
}
