using System;
using System.Text;
using System.Globalization;
/**
 * Objects of this class represent number values. Number values can be
 * int, float, double or long.
 */

public class JSONNumber : JSONValue
{
    public const  int   TYPE_INT    = 0;
    public const  int   TYPE_LONG   = 1;
    public const  int   TYPE_FLOAT  = 2;
    public const  int   TYPE_DOUBLE = 3;
    /// <summary>
    /// Every kind of number is stored as a double, and type records which constructor was used.
    /// Longs beyond 2^53 in magnitude lose precision in this field.
    /// </summary>
    private       double    value;
    private       int    type;

    /**
     * Creates a new JSONNumber with a given int value.
     * @param i is the int value to create a number object
     */

    public JSONNumber(int i)
    {
        value = i;
        type = TYPE_INT;
    }

    /**
     * Creates a new JSONNumber with a given float value.
     * @param f is the float value to create a number object
     */


    public JSONNumber(float f)
    {
        value = f;
        type = TYPE_FLOAT;
    }

    /**
     * Creates a new JSONNumber with a long value
     * @param l is the long value to create a number object
     */

    public JSONNumber(long l)
    {
        value = l;
        type = TYPE_LONG;
    }

    /**
     * Creates a new JSONNumber with a given double value.
     * @param d is the double value to create a number object
     */

    public JSONNumber(double d)
    {
        value = d;
        type = TYPE_DOUBLE;
    }

    /**
     * Returns the type of the JSON object.
     * @return JSON_NUMBER indicating the type of this JSON object
     */

    public override int getType()
    {
        return JSON_NUMBER;
    }

    /**
     * Returns the data type in which this number is represented.
     * @return an int value indicating the data type in which this object
     *         is represented.
     */

    public int getDataType()
    {
        return type;
    }

    /**
     * Returns the int value.
     * @return an int
     */

    public int getInt()
    {
        // Positive values round half up: 2.5 gives 3 and 2.4 gives 2. For negative values the cast
        // truncates toward zero, making the fraction zero or less, so -2.7 gives -2.
        double fraction = value - (int) value;
        if (fraction < 0.5)
            return (int) value;
        else
            return (int) value + 1;
    }

    /**
     * Returns the float value.
     * @return a float
     */

    public float getFloat()
    {
        return (float) value;
    }

    /**
     * Returns the long value.
     * @return a long
     */

    public long getLong()
    {
        // The cast truncates toward zero.
        return (long) value;
    }


    /**
     * Returns the double value.
     * @return a double
     */

    public double getDouble()
    {
        return value;
    }



    /**
     * Serializes the contents of this JSONNumber using standard
     * JSON syntax.
     * @param sb is the string to which the contents are appended
     */

    public override void serialize(StringBuilder sb)
    {
        if( sb == null)
        {
          return;
        }
        switch (type)
        {
          case TYPE_INT:
              sb.Append((int) value);
              break;
          case TYPE_LONG:
              sb.Append((long) value);
              break;
          case TYPE_FLOAT:
              sb.Append(((float) value).ToString(CultureInfo.InvariantCulture));
              break;
          case TYPE_DOUBLE:
          default:
            sb.Append(value.ToString(CultureInfo.InvariantCulture));
              break;
        }
    }


    /**
     * Returns a Human Readable string that represents the contents of
     * this JSONNumber at the given level of indentation.
     */

    public override String toString(int level)
    {
        string retVal = "";
        for (int i = 0; i < level; i++)
        {
            retVal += "\t";
        }
        // Int and long kinds print with no decimal point. Other kinds use the default formatting
        // of float or double for the current culture.
        switch (type)
        {
            case TYPE_INT:
                retVal += (int) value;
                break;
            case TYPE_LONG:
                retVal += (long) value;
                break;
            case TYPE_FLOAT:
                retVal += (float) value;
                break;
            default:
              retVal += value;
                break;
        }
        return retVal;
    }
}
