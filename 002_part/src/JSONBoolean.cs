using System;
using System.Text;
/**
 * Objects of this class represent a boolean value in the
 * JSON object model. Boolean objects are typically encountered in
 * the context of a JSONArray or a JSONObject.
 */

public class JSONBoolean : JSONValue
{
    /// <summary>
    /// Set only by the constructor.
    /// </summary>
    private bool value;

    /**
     * Constructs a new JSONBoolean object from a bool value.
     * @param value is the actual value of the boolean object
     */

    public JSONBoolean(bool value)
    {
        this.value = value;
    }

    /**
     * Returns the type of this JSON value.
     * @return JSON_BOOLEAN identifying the type of this object
     */

    public override int getType()
    {
        return JSON_BOOLEAN;
    }

    /**
     * Returns the actual bool value represented by this object.
     * @return a bool value indicating the type of JSONBoolean
     */

    public bool getValue()
    {
        return value;
    }

    /**
     * Serializes the contents of this JSONBoolean object using
     * standard JSON syntax.
     * @param sb is the string to which the contents are appended
     */
    public override void serialize(StringBuilder sb)
    {
        if (sb == null)
        {
            return;
        }
        if (value == true)
        {
            sb.Append("true");
        }
        else
        {
            sb.Append("false");
        }
    }

    /**
     * Returns a Human Readable string that represents the contents of
     * this JSONBoolean object at a given level of indentation.
     */

    public override string toString(int level)
    {
        // Indentation is one tab per level, placed before the value.
        string retVal = "";
        for (int i = 0; i < level; i++)
        {
            retVal += "\t";
        }
        if (value == true)
        {
            retVal += "true";
        }
        else
        {
            retVal += "false";
        }
        return retVal;
    }
}
