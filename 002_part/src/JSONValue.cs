using System;
using System.Text;

/**
 * Objects of this class represent the base datatypes in the JSON
 * Object model. This class is abstract and only Derived classes can
 * be instantiated.
 */

public abstract class JSONValue
{
    /// <summary>
    /// Type codes returned by getType. The typed getters in JSONObject and JSONArray compare
    /// against these before casting.
    /// </summary>
    public static int JSON_NULL    = 0;
    public static int JSON_NUMBER  = 1;
    public static int JSON_STRING  = 2;
    public static int JSON_ARRAY   = 3;
    public static int JSON_BOOLEAN = 4;
    public static int JSON_OBJECT  = 5;

    /**
     * Returns the type of this JSONValue.
     * @return an int value indicating the type of the JSONValue
     * @see #JSON_NULL
     * @see #JSON_NUMBER
     * @see #JSON_STRING
     * @see #JSON_ARRAY
     * @see #JSON_BOOLEAN
     * @see #JSON_OBJECT
     */

    public abstract int  getType();

    /**
     * Serializes the contents of this JSONValue using standard
     * JSON syntax.
     * @param sb is the string to which the contents are appended
     */

    public abstract void serialize(StringBuilder sb);

    /**
     * Returns a Human Readable string that represents the contents of
     * this JSONValue at the given level of indentation.
     */

    public abstract string toString(int level);
}
