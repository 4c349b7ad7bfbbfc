/*
 * Parses JSON text into JSONObject, JSONArray and the other JSONValue types by recursive descent
 * over one string, using a single shared cursor named index. Only parseObject and parseArray
 * create a tokenizer. Each parse method starts at a given position, moves index past what it
 * consumed and past any whitespace after that, and returns null on a syntax error. parseValue
 * chooses the kind of value from the next character or literal and calls the matching parse
 * method. For objects and arrays, that method calls parseValue again for each element. A null from
 * any depth is passed straight up, so one error anywhere makes the whole parse return null.
 */
using System;
using System.Globalization;

public class JSONTokenizer
{
    public static bool DEBUG_ENABLED         = true;
    public static int  DEBUG_SPAN            = 5;
    /// <summary>
    /// Cursor shared by every parse method: each leaves it on the first character it has not
    /// consumed, which is where the caller next looks for a separator or closing bracket.
    /// </summary>
    private       int  index;
    private       string    str;

    /// <summary>
    /// Private, so a tokenizer exists only inside parseObject or parseArray, each of which makes
    /// one per input string.
    /// </summary>
    private JSONTokenizer(string parseString)
    {
        str   = parseString;
        index = 0;
    }

    /**
     * Determines if a JSON object.
     * @param str is the String being tested
     * @return True, if a JSON object, otherwise false
     */
    public static bool isObject(   string str)
    {
        if (str == null || str.Length == 0)
        {
            return false;
        }
        // Only the first character is checked, so leading whitespace makes this false even though
        // parseObject itself skips it.
        return str.StartsWith("{");
    }

    /**
     * Determines if a JSON array.
     * @param str is the String being tested
     * @return True, if a JSON array, otherwise false
     */

    public static bool isArray(   string str)
    {
        if (str == null || str.Length == 0)
        {
            return false;
        }
        return str.StartsWith("[");
    }

    /**
     * Parses an input string and returns a JSON object or null, if error.
     * @param str is the input string to be parsed
     * @return a JSON object or null, if error
     */

    public static JSONObject parseObject(string str)
    {
        // A valid object needs at least its two braces, so shorter input is rejected before a
        // tokenizer is built.
        if (str == null || str.Length < 2)
        {
            return null;
        }
        JSONTokenizer jt = new JSONTokenizer(str);
        JSONObject jobject  = jt.parseJSONObject(0);
        // Text left after the closing brace is a syntax error too.
        if (jt.index < str.Length)
        {
            return null;
        }
        return jobject;
    }

    /**
     * Parses an input string and returns a JSON array or null, if error.
     * @param str is the input string to be parsed
     * @return a JSON array or null, if error
     */

    public static JSONArray parseArray(string str)
    {

        if (str == null || str.Length < 2)
        {
            return null;
        }
        JSONTokenizer jt = new JSONTokenizer(str);
        JSONArray jarray  = jt.parseJSONArray(0);
        // As in parseObject, a parse that stops early, such as on "[1] x", leaves index short of
        // the length and is rejected.
        if (jt.index < str.Length)
        {
            return null;
        }
        return jarray;
    }

    private JSONObject parseJSONObject(        int startIndex)
    {
        string     key;
        JSONValue value;
        JSONObject jsonobject = new JSONObject();
        skipWhiteSpace(startIndex);
        if (isObject(              index))
        {
            skipWhiteSpace(index + 1);
            if (charAt(index) == '}')
            {
                skipWhiteSpace(index + 1);
                return jsonobject;
            }
            // Stepping back one lets the loop's skipWhiteSpace(index + 1) land on this same first
            // member, while on later passes that call steps over the comma; for {"a":1} index goes
            // from 1 to 0 and the loop resumes at 1.
            index--;
            while (true)
            {
                skipWhiteSpace(index + 1);

                if (isString(index))
                {
                    // The key is the raw text between the quotes; unlike string values, it is not
                    // passed through unescape.
                    key = extractString(index);
                    if (key == null)
                    {
                        return onObjectSyntaxError(index);
                    }
                    skipWhiteSpace(index);
                    if (charAt(index) == ':')
                    {
                        skipWhiteSpace(index + 1);
                        value = parseValue(index);
                        if (value == null)
                        {
                            return onObjectSyntaxError(index);
                        }
                        // addMember uses Dictionary.Add, so a key repeated in the input throws an
                        // exception, which this parser does not catch.
                        jsonobject.addMember(key, value);
                        skipWhiteSpace(index);
                    }
                    else
                    {
                        return onObjectSyntaxError(index);
                    }
                }
                else
                {
                    return onObjectSyntaxError(index);
                }
                // Any character but a comma ends the member list; a trailing comma fails on the
                // next pass because no quoted key follows.
                if (charAt(index) != ',')
                {
                    break;
                }
            }
            if (charAt(index) != '}')
            {
                return onObjectSyntaxError(index);
            }
        }
        else
        {
            return onObjectSyntaxError(index);
        }
        // Consumes the closing brace and any whitespace after it, so index ends on whatever
        // follows the object.
        skipWhiteSpace(index + 1);
        return jsonobject;
    }

    private JSONArray parseJSONArray(        int startIndex)
    {
        JSONValue value;
        JSONArray jarray = new JSONArray();
        skipWhiteSpace(startIndex);
        if (isArray(               index))
        {
            skipWhiteSpace(index + 1);
            if (charAt(index) == ']')
            {
                skipWhiteSpace(index + 1);
                return jarray;
            }
            // Same step-back as in parseJSONObject, so the first element and each element after a
            // comma are reached by one skipWhiteSpace(index + 1).
            index--;
            while (true)
            {
                skipWhiteSpace(index + 1);
                value = parseValue(index);
                if (value == null)
                {
                    return onArraySyntaxError(index);
                }
                // append keeps the elements in the order they appear in the text.
                jarray.append(value);
                skipWhiteSpace(index);
                if (charAt(index) != ',')
                {
                    break;
                }
            }
            if (charAt(index) != ']')
            {
                return onArraySyntaxError(index);
            }
        }
        else
        {
            return onArraySyntaxError(index);
        }
        skipWhiteSpace(index + 1);
        return jarray;
    }

    /// <summary>
    /// Tries the narrowest type first. It uses long only when the text overflowed int, and double
    /// for any other conversion failure. "3000000000" overflows Int32 and becomes a long, a text
    /// that overflows Int64 too becomes a double, and "1.5" fails with a format error and becomes
    /// a double. The text is read with the invariant culture, whose decimal separator is '.'.
    /// </summary>
    private JSONNumber parseNumber(int startIndex)
    {
        JSONNumber retVal = null;
        int         numLen = numberLength(startIndex);
        if (numLen > 0)
        {
            // The length argument reduces to numLen, so this is exactly the text numberLength
            // measured, e.g. "-12" taken from "-12,".
            String numString = str.Substring(startIndex, (startIndex + numLen) - (startIndex));
            try
            {
                // Base 10 parsing accepts only an optional minus sign and digits, so any fraction
                // or exponent throws a FormatException and ends in the double branch.
                int i = Convert.ToInt32(numString, 10);
                retVal = new JSONNumber(i);
            }
            catch (Exception ex)
            {
                try
                {
                    // The exact exception type picks the branch: OverflowException means the text
                    // was a whole number too large for int.
                    if( ex.GetType() == typeof( System.OverflowException))
                    {
                    try
                    {
                    long l = Convert.ToInt64(numString, CultureInfo.InvariantCulture);
                    retVal = new JSONNumber(l);
                    }
                    catch (OverflowException)
                    {
                    retVal = new JSONNumber(Convert.ToDouble(numString, CultureInfo.InvariantCulture));
                    }
                      
                    }
                    else
                    {
                    double d = Convert.ToDouble(numString, CultureInfo.InvariantCulture);
                    retVal = new JSONNumber(d);
                      
                    }
                }
                catch (Exception)
                {
                    return onNumberSyntaxError(startIndex);
                }
            }
            // Set only on success; on the error paths index stays where the caller left it.
            index = startIndex + numLen;
        }
        else
        {
            return onNumberSyntaxError(startIndex);
        }
        return retVal;
    }

    private static bool stringContains(        string toCheck, char target)
    {
        if (toCheck == null)
        {
            return false;
        }
        for (int i = 0; i < toCheck.Length; i++)
        {
            if (toCheck[i] == target)
            {
                return true;
            }
        }
        return false;
    }

    private JSONString parseString(int startIndex)
    {
        // extractString moves index past the closing quote only when it finds one.
        String messageString = extractString(startIndex);
        if (messageString == null)
        {
            return onStringSyntaxError(startIndex);
        }
        else
        {
            return new JSONString(unescape(messageString));
        }
    }

    /// <summary>
    /// Undoes what JSONString.serialize escapes: a backslash before a quote or a backslash is
    /// dropped, so a\"b reads as a"b and a stored name comes back as it was saved. Other escapes
    /// stay as written.
    /// </summary>
    private static string unescape(string raw)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder(raw.Length);
        for (int i = 0; i < raw.Length; i++)
        {
            // The i + 1 bound keeps a lone backslash at the very end as written.
            if (raw[i] == '\\' && i + 1 < raw.Length && (raw[i + 1] == '"' || raw[i + 1] == '\\'))
            {
                i++;
            }
            sb.Append(raw[i]);
        }
        return sb.ToString();
    }

    private JSONBoolean parsebool(         int startIndex)
    {
          // matchesAt checks only the literal, so "trueX" yields true here with index on X, and
          // the caller then rejects X as a missing separator.
          if( matchesAt(startIndex, "true"))
        {
            index = startIndex + 4;
          
            return new JSONBoolean( true);
        }

        if( matchesAt(startIndex, "false"))
        {
            index = startIndex + 5;
          
            return new JSONBoolean( false);
        }
        return onboolSyntaxError(startIndex);
    }


    private JSONValue  parseValue(int startIndex)
    {
        skipWhiteSpace(startIndex);

        if (isObject(   index))
        {
            return parseJSONObject(index);
        }
        if (isArray(startIndex))
        {
            return parseJSONArray(index);
        }
        // numberLength returns -1 unless a valid JSON number starts here, so a lone '-' or "+5"
        // falls through to the later checks and finally to the error branch.
        if (numberLength(index) != -1)
        {
            return parseNumber(index);
        }
        if (isString(index))
        {
            return parseString(index);
        }
        if (isbool(index))
        {
            return parsebool(index);
        }
        if (isNull(index))
        {
            // The null literal needs no parse method; the cursor just moves past its four
            // characters.
            index += 4;
            return new JSONNull();
        }
        else
        {
            // Restores the cursor so a failed value leaves index at its start before the error is
            // reported.
            index = startIndex;
            return onObjectSyntaxError(startIndex);
        }
    }

    private bool isObject(int startIndex)
    {
        return charAt(startIndex) == '{';
    }

    private bool isArray(int startIndex)
    {
        return charAt(startIndex) == '[';
    }

    private char charAt(int i)
    {
        // Positions out of range read as '\0', which none of the parser's tests look for, so
        // lookahead past the end fails a test instead of throwing.
        if (i < 0 || i >= str.Length)
        {
            return '\0';
        }
        return str[i];
    }

    private bool matchesAt(int startIndex, string literal)
    {
        // Bounds are checked before the ordinal comparison, so a literal cut off by the end of the
        // text, such as "tru", does not match.
        return startIndex >= 0 && startIndex + literal.Length <= str.Length
            && String.CompareOrdinal(str, startIndex, literal, 0, literal.Length) == 0;
    }

    /// <summary>
    /// Measures a number by the JSON grammar: an optional minus, then a lone 0 or a 1-9 digit
    /// followed by more digits, then an optional fraction and an optional exponent, each needing at
    /// least one digit. For "12.5," it stops at the comma and returns 4; "1." and "1e" return -1,
    /// and "01" returns 1, leaving the second digit for the caller to reject.
    /// </summary>
    private int numberLength(     int startIndex)
    {
        int i = startIndex;

        if( charAt(i) == '-')
        {
          i++;
        }

        if (isDigit19(charAt(i)))
        {
            i++;

            for (; isDigit(charAt(i)); i++){}
        }
        else if (charAt(i) == '0')
        {
            i++;
        }
        else
        {
            return -1;
        }
        if (charAt(i) == '.')
        {
            i++;
            if( !isDigit( charAt(i)))
            {
              return -1;
            }
            i++;

          for (; isDigit(charAt(i)); i++){}
        }
        if (charAt(i) == 'e' || charAt(i) == 'E')
        {
            i++;
            if (charAt(i) == '+' || charAt(i) == '-')
            {
                i++;
            }
            if( !isDigit( charAt(i)))
            {
              return -1;
            }
            i++;
            for (; isDigit(( charAt(i)));i++){}
        }
        return i - startIndex;
    }

    /// <summary>
    /// Only ASCII '0' to '9' count, unlike char.IsDigit, which also accepts other Unicode digits.
    /// </summary>
    private static bool isDigit(char c)
    {
        switch (c)
        {
            case '0':
                return true;
            case '1':
                return true;
            case '2':
                return true;
            case '3':
                return true;
            case '4':
                return true;
            case '5':
                return true;
            case '6':
                return true;
            case '7':
                return true;
            case '8':
                return true;
            case '9':
                return true;
            default:
              return false;
        }
    }

    /// <summary>
    /// Excludes '0' so numberLength can tell a multi-digit integer part from a lone leading zero.
    /// </summary>
    private static bool isDigit19(char c)
    {
        switch (c)
        {
            case '1':
                return true;
            case '2':
                return true;
            case '3':
                return true;
            case '4':
                return true;
            case '5':
                return true;
            case '6':
                return true;
            case '7':
                return true;
            case '8':
                return true;
            case '9':
                return true;
            default:
              return false;
        }
    }

    private bool isString(int startIndex)
    {
        return charAt(startIndex) == '"';
    }

    private bool isbool(int startIndex)
    {
        return matchesAt(startIndex, "true") || matchesAt(startIndex, "false");
    }

    private bool isNull(         int startIndex)
    {
        return matchesAt(startIndex, "null");
    }

    /// <summary>
    /// Returns the text between the quote at startIndex and the next quote not escaped by a
    /// backslash, moving index just past the closing quote; with no closing quote it returns null
    /// and leaves index unchanged.
    /// </summary>
    private string extractString(         int startIndex)
    {
        int        end, start;
        String retVal = null;

        start = findValidQuote(startIndex);
        // start must leave room for at least one more character, the closing quote.
        if (start != -1 && start < str.Length - 1)
        {
            end = findValidQuote(start + 1);
            if (end != -1)
            {
                if (end == start + 1)
                {
                    retVal = "";
                }
                else
                {
                    retVal = str.Substring(start + 1, (end) - (start + 1));
                }
                index = end + 1;
            }
        }
        return retVal;
    }

    /// <summary>
    /// A quote counts as escaped when an odd number of backslashes directly precede it, counting
    /// back no further than startIndex. For text a, backslash, quote, b, quote, the first quote is
    /// skipped; with two backslashes before a quote, it is the closing one.
    /// </summary>
    private int findValidQuote(   int startIndex)
    {
        if (startIndex < 0 || startIndex >= str.Length)
        {
            return -1;
        }
        // IndexOf gives -1 when no quote remains; the backslash count is then zero, the loop
        // breaks, and -1 is returned.
        int quote_loc = str.IndexOf('"', startIndex);
        if (quote_loc == startIndex)
        {
            return quote_loc;
        }
        while (true)
        {
            int num_backslashes = 0;
            for (int i = quote_loc - 1; i >= 0 && i >= startIndex && ( str[i] == '\\'); i--)
            {
                num_backslashes++;
            }
            if (num_backslashes % 2 != 0)
            {
                quote_loc = str.IndexOf('"', quote_loc + 1);
            }
            else
            {
                break;
            }
            // After a skipped quote, a failed search gives -1, which fails this test and returns
            // -1.
            if (quote_loc < str.Length && quote_loc > startIndex)
                continue;
            return -1;
        }

        return quote_loc;
    }

    private void skipWhiteSpace(         int i)
    {
        // Besides space, tab, newline and carriage return, backspace and form feed are skipped
        // too.
        while (i < str.Length && ( str[i] == ' ' || str[i] == '\t' || str[i] == '\n' || str[i] == '\r' || str[i] == '\b' || str[i] == '\f')) 
        {
            i++;
        }
        // index is always overwritten, so calling this with index + 1 both steps over the current
        // character and skips whitespace after it.
        index = i;
    }

    /// <summary>
    /// Each error helper returns null, and every caller passes that null upward, so an error at any
    /// depth makes parseObject or parseArray return null.
    /// </summary>
    private JSONObject onObjectSyntaxError(            int startIndex)
    {
        return null;
    }

    private JSONArray onArraySyntaxError(int startIndex)
    {
        return null;
    }

    private JSONNumber onNumberSyntaxError(             int startIndex)
    {
        return null;
    }

    private JSONString onStringSyntaxError(             int startIndex)
    {
        return null;
    }

    private JSONBoolean onboolSyntaxError(      int startIndex)
    {
        return null;
    }

    private void printSurroundingChars(  int startIndex)
    {
    }
}
