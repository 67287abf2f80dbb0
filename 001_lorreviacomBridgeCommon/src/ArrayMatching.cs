/*
 * Walks two arrays side by side like a merge, using a comparison to decide at each step whether
 * the current items match or whether the X or Y item has no partner, then calls the matching
 * callback. Exec keeps one index per array, and doCheckMatch inspects both positions to tell Exec
 * which index or indices to advance, until both arrays are used up. The pairing is only meaningful
 * when both arrays are sorted ascending by that same comparison.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class ArrayMatching
    {
        /// <summary>
        /// These overloads pass null for callbacks that are not wanted; the walk still advances
        /// past those items, so they are simply skipped.
        /// </summary>
        public static void Exec<T>(T[] inObjectXs, T[] inObjectYs, Comparison<T> inCompare, Matching_Match<T> inMatching_Match)
        {
            Exec(inObjectXs, inObjectYs, inCompare, null, inMatching_Match, null);
        }

        public static void Exec<T>(T[] inObjectXs, T[] inObjectYs, Comparison<T> inCompare, Matching_OnlyX<T> inMatching_OnlyX, Matching_Match<T> inMatching_Match)
        {
            Exec(inObjectXs, inObjectYs, inCompare, inMatching_OnlyX, inMatching_Match, null);
        }

        public static void Exec<T>(T[] inObjectXs, T[] inObjectYs, Comparison<T> inCompare, Matching_Match<T> inMatching_Match, Matching_OnlyY<T> inMatching_OnlyY)
        {
            Exec(inObjectXs, inObjectYs, inCompare, null, inMatching_Match, inMatching_OnlyY);
        }

        public static void Exec<T>(T[] inObjectXs, T[] inObjectYs, Comparison<T> inCompare, Matching_OnlyX<T> inMatching_OnlyX, Matching_OnlyY<T> inMatching_OnlyY)
        {
            Exec(inObjectXs, inObjectYs, inCompare, inMatching_OnlyX, null, inMatching_OnlyY);
        }

        public static void Exec<T>(T[] inObjectXs, T[] inObjectYs, Comparison<T> inCompare, Matching_OnlyX<T> inMatching_OnlyX, Matching_Match<T> inMatching_Match, Matching_OnlyY<T> inMatching_OnlyY)
        {
            // Example with X=[1,3,5], Y=[3,4] and numeric comparison: 1 is OnlyX, 3 matches 3, 5
            // against 4 gives OnlyY(4), then Y is exhausted so 5 is OnlyX, then Close.
            int ix = 0;
            int iy = 0;
            while (true)
            {
                MatchingResult mr = doCheckMatch(inObjectXs, ix, inObjectYs, iy, inCompare);
                if (mr == MatchingResult.Close)
                {
                    break;
                }

                if (mr == MatchingResult.OnlyX)
                {
                    if (inMatching_OnlyX != null)
                    {
                        inMatching_OnlyX(inObjectXs[ix]);
                    }
                    ix++;
                    continue;
                }

                if (mr == MatchingResult.OnlyY)
                {
                    if (inMatching_OnlyY != null)
                    {
                        inMatching_OnlyY(inObjectYs[iy]);
                    }
                    iy++;
                    continue;
                }

                if (inMatching_Match != null)
                {
                    inMatching_Match(inObjectXs[ix], inObjectYs[iy]);
                }
                // A match consumes one item from each side, so duplicates pair one to one: X=[1,1]
                // with Y=[1] gives one match and then OnlyX for the second 1.
                ix++;
                iy++;
            }
        }

        private enum MatchingResult
        {
            Match,
            OnlyX,
            OnlyY,
            Close,
        }

        /// <summary>
        /// A negative comparison means the X item sorts first and cannot appear later in Y, so it
        /// is reported alone. Once one array is exhausted, every remaining item of the other is
        /// reported alone.
        /// </summary>
        private static MatchingResult doCheckMatch<T>(T[] inObjectXs, int inObjectXIndex, T[] inObjectYs, int inObjectYIndex, Comparison<T> inCompare)
        {
            if (inObjectXs.Length > inObjectXIndex)
            {
                if (inObjectYs.Length > inObjectYIndex)
                {
                    int d = inCompare(inObjectXs[inObjectXIndex], inObjectYs[inObjectYIndex]);
                    if(d == 0)
                    {
                        return MatchingResult.Match;
                    }
                    if(d < 0)
                    {
                        return MatchingResult.OnlyX;
                    }
                    return MatchingResult.OnlyY;
                }
                return MatchingResult.OnlyX;
            }
            if (inObjectYs.Length > inObjectYIndex)
            {
                return MatchingResult.OnlyY;
            }
            return MatchingResult.Close;
        }

        public delegate void Matching_Match<T>(T inObjectX, T inObjectY);
        public delegate void Matching_OnlyX<T>(T inObjectX);
        public delegate void Matching_OnlyY<T>(T inObjectY);
    }
}
