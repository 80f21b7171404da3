/*
 * Static string helpers for prefix and suffix tests, taking left or right portions, stripping a
 * prefix, repeating text and cutting a string into fixed-width pieces. Ends, Starts and RemoveLeft
 * build on Left and Right, which return the whole string when the requested length is longer than
 * it, and Space builds on Characters. All methods except Characters and Space reject null strings
 * with ArgumentNullException.
 */
using System;
using System.Collections.Generic;

namespace ELRIREL.String
{
    public class Helper
    {
        /// <summary>
        /// Concatenates s onto itself len times, so ("ab", 3) gives "ababab" and a zero or negative
        /// len gives an empty string.
        /// </summary>
        public static string Characters(string s, int len)
        {
            string r = string.Empty;
            for (int i = 0; (i < len); i++)
            {
                r += s;
            }
            return r;
        }

        public static bool Ends(string s, string ending)
        {
            if (null == (s))
            {
                throw new ArgumentNullException("s", "One cannot compare nothing.");
            }
            if (null == (ending))
            {
                throw new ArgumentNullException("ending", "One cannot compare nothing.");
            }
            // An empty ending is treated as no match, although every string ends with "".
            if (string.Empty == ending)
            {
                return false;
            }
            // If ending is longer than s, Right returns all of s, and the lengths differ, so the
            // result is false.
            return (Right(s, ending.Length) == ending);
        }

        public static string Left(string s, int len)
        {
            if (null == (s))
            {
                throw new ArgumentNullException("s", "One cannot retrieve the left part of nothing.");
            }
            // A negative len passes this check and makes Substring throw
            // ArgumentOutOfRangeException.
            if (len > s.Length)
            {
                return s;
            }
            return s.Substring(0, len);
        }

        public static string RemoveLeft(string source, string remove)
        {
            if (null == (source))
            {
                throw new ArgumentNullException("source", "The source parameter must have contents.");
            }
            if (null == (remove))
            {
                throw new ArgumentNullException("remove", "The remove parameter must have contents.");
            }
            // An empty remove matches any source and removes zero characters.
            if (Left(source, remove.Length) == remove)
            {
                return source.Remove(0, remove.Length);
            }
            else
            {
                return source;
            }
        }

        public static string Right(string s, int len)
        {
            if (null == (s))
            {
                throw new ArgumentNullException("s", "One cannot retrieve the right part of nothing.");
            }
            if (len > s.Length)
            {
                return s;
            }
            // Takes the last len characters, so ("hello", 2) becomes Substring(3), which is "lo".
            return s.Substring(s.Length - len);
        }

        public static string Space(int len)
        {
            return Characters(" ", len);
        }

        public static List<string> Split(string s, int len)
        {
            if (null == (s))
            {
                throw new ArgumentNullException("s", "The string cannot be null.");
            }
            if (0 >= len)
            {
                throw new ArgumentException("The len must be 1 or more.", "len");
            }
            List<string> result = new List<string>();
            // Peels off len characters per pass, so ("abcde", 2) gives "ab", "cd", "e", and an
            // empty s gives an empty list.
            while (string.Empty != s)
            {
                result.Add(Left(s, len));
                if (s.Length > len)
                {
                    s = s.Substring(len);
                }
                else
                {
                    s = string.Empty;
                }
            }
            return result;
        }

        public static bool Starts(string s, string starting)
        {
            if (null == (s))
            {
                throw new ArgumentNullException("s", "One cannot compare nothing.");
            }
            if (null == (starting))
            {
                throw new ArgumentNullException("starting", "One cannot compare nothing.");
            }
            // As in Ends, an empty prefix never matches.
            if (string.Empty == starting)
            {
                return false;
            }
            return (Left(s, starting.Length) == starting);
        }
    }
}
