/*
 * Parses JSON text into a tree where a plain node stands for a missing value whose string is null.
 * JSON.Parse drives a recursive descent: ParseValue picks object, array, string or bare token by
 * the first non-space character, all helpers share one index passed by ref, and any exception from
 * a bad token or from running off the end becomes a null result. Numbers, true and false are kept
 * as their own text in JSONData.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    /// <summary>
    /// A node of a parsed JSON text. A plain JSONNode stands for a value that is not there: its string is null
    /// and it is not an array.
    /// </summary>
    public class JSONNode
    {
        public virtual JSONNode this[string aKey]
        {
            // Each read gives a new empty node and writes are dropped on a plain node.
            get { return new JSONNode(); }
            set { }
        }

        public virtual JSONNode this[int aIndex]
        {
            get { return new JSONNode(); }
        }

        /// <summary>
        /// null marks a value that is not there; the string conversion passes it through.
        /// </summary>
        public virtual string Value
        {
            get { return null; }
        }

        /// <summary>
        /// null for any node that is not a JSONArray, including a missing member.
        /// </summary>
        public JSONArray AsArray
        {
            get { return this as JSONArray; }
        }

        /// <summary>
        /// A null reference and a missing node both convert to null, so reading a string from a
        /// missing key gives null rather than an exception.
        /// </summary>
        public static implicit operator string(JSONNode d)
        {
            return ReferenceEquals(d, null) ? null : d.Value;
        }
    }

    public static class JSON
    {
        /// <summary>
        /// The tree of the text, or null when the text is not JSON.
        /// </summary>
        public static JSONNode Parse(string aJSON)
        {
            // One cursor shared by every helper; each leaves it just past what it consumed.
            int i = 0;
            try
            {
                JSONNode node = ParseValue(aJSON, ref i);
                SkipWhite(aJSON, ref i);
                // Text after the value, other than white space, rejects the whole input: "[1] x"
                // gives null.
                return i == aJSON.Length ? node : null;
            }
            catch (Exception)
            {
                // Reading past the end throws IndexOutOfRangeException inside the helpers, so an
                // empty or cut-off text such as "[1," also ends here as null.
                return null;
            }
        }

        /// <summary>
        /// char.IsWhiteSpace accepts more than JSON's four space characters, e.g. a non-breaking
        /// space.
        /// </summary>
        private static void SkipWhite(string s, ref int i)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i]))
                i++;
        }

        private static void Expect(string s, ref int i, char c)
        {
            SkipWhite(s, ref i);
            // The character is consumed even when it is wrong, but the throw discards the cursor
            // anyway.
            if (s[i++] != c)
                throw new FormatException("expected " + c);
        }

        private static JSONNode ParseValue(string s, ref int i)
        {
            SkipWhite(s, ref i);
            // s[i] throws at the end of the text, which is how a missing value is rejected.
            if (s[i] == '{')
            {
                JSONClass obj = new JSONClass();
                i++;
                SkipWhite(s, ref i);
                // An empty object, white space allowed inside, returns before the member loop,
                // which would otherwise demand a key.
                if (s[i] == '}')
                {
                    i++;
                    return obj;
                }
                do
                {
                    SkipWhite(s, ref i);
                    string key = ParseString(s, ref i);
                    Expect(s, ref i, ':');
                    obj[key] = ParseValue(s, ref i);
                    SkipWhite(s, ref i);
                } while (s[i++] == ',');
                // The loop consumed the character after each member: a comma repeats, anything
                // else must be the closing brace. {"a":1 "b":2} stops at the quote and throws; a
                // trailing comma throws in ParseString.
                if (s[i - 1] != '}')
                    throw new FormatException("expected }");
                return obj;
            }
            if (s[i] == '[')
            {
                JSONArray array = new JSONArray();
                i++;
                SkipWhite(s, ref i);
                if (s[i] == ']')
                {
                    i++;
                    return array;
                }
                do
                {
                    array.Add(ParseValue(s, ref i));
                    SkipWhite(s, ref i);
                } while (s[i++] == ',');
                // A trailing comma as in "[1,]" already threw above, because ParseValue read an
                // empty bare token at the bracket.
                if (s[i - 1] != ']')
                    throw new FormatException("expected ]");
                return array;
            }
            if (s[i] == '"')
                return new JSONData(ParseString(s, ref i));
            int start = i;
            // A bare token is the longest run of letters, digits, '-', '+' and '.', e.g. "-1.5e3";
            // it ends at any other character, so "1 2" yields "1" and leaves "2" behind.
            while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '-' || s[i] == '+' || s[i] == '.'))
                i++;
            string token = s.Substring(start, i - start);
            double number;
            if (token == "null")
                return new JSONData(null);
            // Numbers are checked with the invariant culture and Float style but kept as the
            // original text, so "1e3" stays "1e3"; the words are case-sensitive, so "True" throws.
            if (token == "true" || token == "false" || double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return new JSONData(token);
            throw new FormatException("unexpected " + token);
        }

        private static string ParseString(string s, ref int i)
        {
            // Called with the cursor on the opening quote; keys must be strings, so {a:1} throws
            // here.
            if (s[i++] != '"')
                throw new FormatException("expected a string");
            StringBuilder sb = new StringBuilder();
            // A string with no closing quote runs the index past the end and throws, which Parse
            // turns into null.
            while (s[i] != '"')
            {
                char c = s[i++];
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                // The character after a backslash picks the escape; a quote, a backslash and a
                // slash fall to the default and are appended as themselves.
                c = s[i++];
                switch (c)
                {
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u':
                        sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber));
                        i += 4;
                        break;
                    default: sb.Append(c); break;
                }
            }
            // Skips the closing quote so the cursor sits just past the string.
            i++;
            return sb.ToString();
        }
    }
}
