using System;
using System.Text;
/**
 * Objects of this class contain the actual characters that are part
 * of the JSON syntax.
 */

public class JSONString : JSONValue
{
    private String str;

    /**
     * Constructs a new JSONString object using an input
     * String
     * @param str is the input String that will make up this object;
     */

    public JSONString(String str)
    {
        // A null input is stored as "", so getString never returns null.
        if (str == null)
            this.str = "";
        else
            this.str = str;
    }

    /**
     * Returns the type of this JSON value.
     * @return JSON_STRING identifying the type of this object
     */

    public override int getType()
    {
        return JSON_STRING;
    }

    /**
     * Returns the string that makes up this JSONString
     * @return a String value indicating the type of JSONString
     */

    public String getString()
    {
        return str;
    }

    /**
     * Serializes the contents of this JSONString object using
     * standard JSON syntax.
     * @param sb is the string to which the contents are appended
     */

    public override void serialize(StringBuilder sb)
    {
        if (sb == null)
        {
            return;
        }
        sb.Append("\"");
        for (int i = 0; i < str.Length; i++)
        {
            if (str[i] == '"' || str[i] == '\\')
            {
                sb.Append('\\');
            }
            sb.Append(str[i]);
        }
        sb.Append("\"");
    }

    /**
     * Returns a Human Readable string that represents the contents of
     * this JSONString at the given level of indentation.
     */

    public override String toString(int level)
    {
        String retVal = "";
        for (int i = 0; i < level; i++)
            retVal += "\t";
        // The text is printed as stored, without escaping quotes or backslashes.
        retVal = retVal + "\"" + str + "\"";
        return retVal;
    }
}
