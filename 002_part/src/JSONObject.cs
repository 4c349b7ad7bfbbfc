using System;
using System.Text;
using System.Collections.Generic;

/**
 * Objects of this class represent a JSON Object. A JSONObject contains
 * a set of key-value pairs. Each key is a string and the values are objects
 * that are derived from JSONValue.
 */

public class JSONObject : JSONValue
{
    /// <summary>
    /// Keys are unique. Enumeration follows the dictionary's order, which is not guaranteed to
    /// match input order.
    /// </summary>
    private Dictionary<String, JSONValue> members;

    /**
     * Constructs a new JSONObject for holding a set of key value pairs.
     */

    public JSONObject()
    {
        members = new Dictionary<String, JSONValue>();
    }

    /**
     * Returns the type of this JSON value.
     * @return JSON_OBJECT identifying this class
     */

    public override int getType()
    {
        return JSON_OBJECT;
    }

    /**
     * Adds a new key value pair to the JSONObject.
     * @param key is the key that is being added
     * @param value is the value being added
     */

    public void addMember(string key, JSONValue value)
    {
        // A null key or value is dropped without notice. A repeated key makes Dictionary.Add throw
        // ArgumentException, so parsing text with a duplicate key raises an exception instead of
        // returning null.
        if (key != null && value != null)
        {
            members.Add( key, value);
        }
    }

    /**
     * Returns all the keys contained in this object.
     * @return a collection containing all the keys
     */

    public Dictionary<String, JSONValue>.KeyCollection getKeys()
    {
        return members.Keys;
    }

    /**
     * Finds and returns a value given the lookup key.
     * @param key is the string that indicates the value that is needed
     * @return a JSONValue object or null if key is not present
     */
    public JSONValue getValue(string key)
    {
        // ContainsKey throws on a null key.
        if (members.ContainsKey( key))
            return members[key];

        return null;
    }

    /**
     * This is a convenience method for accessing JSONObjects.
     * @param key is the name for which the value is needed
     * @return the value corresponding to the key if it exists
     */

    public JSONObject getObject(String key)
    {
        JSONValue obj = getValue(key);

        if (obj != null && obj.getType() == JSON_OBJECT)
            return  (JSONObject) obj;
        return null;
    }

    /**
     * This is a convenience method for accessing JSONNumber
     * @param key is the name for which the value is needed
     * @return the value corresponding to the key if it exists
     */

    public JSONNumber getNumber(String key)
    {
        JSONValue obj = getValue(key);

        if (obj != null && obj.getType() == JSON_NUMBER)
            return (JSONNumber) obj;

        return null;
    }

    /**
     * This is a convenience method for accessing JSONStrings
     * @param key is the name for which the value is needed
     * @return the JSONString object or null if no match on key
     */

    public JSONString getString( String key)
    {
        JSONValue obj = getValue(key);

        if (obj != null && obj.getType() == JSON_STRING)
            return  (JSONString) obj;

        return null;
    }

    /**
     * This is a convenience method for accessing JSONStrings
     * It returns the literal string object of the JSONString object
     * @param key is the name for which the value is needed
     * @return the string for the JSONString object or "" if no match on key
     */

    public String getActualString( String key)
    {
        // Returns "" rather than null for a missing or non-string value, so an empty string value
        // cannot be told apart from absence.
        JSONValue obj = getValue(key);

        if (obj != null && obj.getType() == JSON_STRING)
          return  ((JSONString) obj).getString();

        return "";
    }


    /**
     * This is a convenience method for accessing JSONArrays.
     * @param key is the name for which the value is needed
     * @return the matching array if it exists else null
     */

    public JSONArray getArray(String key)
    {
        JSONValue obj = getValue(key);
        if (obj != null && obj.getType() == JSON_ARRAY)
            return (JSONArray) obj;

        return null;
     }

    /**
     * This is a convenience method for accessing JSONBooleans.
     * @param key is the name for which the value is needed
     * @return the matching JSON boolean if it exits else null
     */

    public JSONBoolean getBoolean(String key)
    {
        JSONValue obj = getValue(key);
        if (obj != null && obj.getType() == JSON_BOOLEAN)
            return (JSONBoolean) obj;

        return null;
     }

    /**
     * This is a convenience method for accessing JSONNulls.
     * @param key is the name for which the value is needed
     * @return the matching JSON null if it exits else null
     */

    public JSONNull getNull(String key)
    {
        JSONValue obj = getValue(key);
        if (obj != null && obj.getType() == JSON_NULL)
            return (JSONNull) obj;

        return null;
    }

    /**
     * Returns the number of keys in this JSONObject.
     * @return the number of keys in this JSONObject.
     */

    public int getSize()
    {
        return members.Keys.Count;
    }

    /**
     * Serializes the contents of this JSONObject using standard
     * JSON syntax.
     * @param sb is the string to which the contents are appended
     */

    public override void serialize(StringBuilder sb)
    {
        if (sb == null)
        {
            return;
        }
        sb.Append("{");

        int i = 0;
        foreach (String key in members.Keys)
        {
            sb.Append("\"" + key + "\":");
            members[key].serialize(sb);
            if (i < members.Count - 1)
            {
                sb.Append(",");
            }
            i++;
        }
        sb.Append("}");
    }

    /**
     * Returns a Human Readable string that represents the contents of
     * this JSONObject at the given level of indentation.
     */

    public override String toString(int level)
    {
        // The braces are written at this level and each key one tab deeper, with its value on the
        // next line at level + 1. Members are separated by a blank line. At level 0, {"a":1}
        // renders as "{\n\t\"a\" :\n\t1\n}".
        String padding = "";
        int    i;

        for (i = 0; i < level; i++)
        {
            padding += "\t";
        }

        string retVal = padding + "{\n";
        padding += "\t";

        i = 0;
        foreach (String key in members.Keys)
        {
            retVal += padding + "\"" + key + "\" :\n";
            retVal += members[key].toString(level + 1);

            if (i < members.Count - 1)
            {
                retVal += ",\n\n";
            }
            else
            {
                retVal += "\n";
            }
            i++;
        }

        // Drops the extra tab so the closing brace lines up with the opening one.
        padding = padding.Substring(0, padding.Length - 1);
        retVal     = retVal + padding + "}";
        return retVal;
    }
}
