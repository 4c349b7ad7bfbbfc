using System;
using System.Text;
/**
 * Objects of this class represent a null value.
 */

public class JSONNull : JSONValue
{
    /**
     * Returns the type of the JSON object.
     * @return JSON_NULL indicating the type of this object.
     */

    public override int getType()
    {
        return JSON_NULL;
    }

    /**
     * Serializes this JSONNull object using standard JSON syntax.
     * @param sb is the string to which the contents are appended
     */

    public override void serialize(StringBuilder sb)
    {
        if (sb == null)
        {
            return;
        }
        sb.Append("null");
    }

    /**
     * Returns a Human Readable string that represents the contents of
     * this JSONNull at the given level of indentation.
     */

    public override String toString(int level)
    {
        // Indentation is one tab per level.
        String retVal = "";
        for (int i = 0; i < level; i++)
        {
            retVal += "\t";
        }
        retVal += "null";
        return retVal;
    }
}
