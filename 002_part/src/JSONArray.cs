using System;
using System.Text;

/**
 * Objects of this class contain one dimensional arrays of other objects
 * derived from JSONValue and can contain in any combination. JSONArrays
 * are typically part of JSONObjects.
 */

public class JSONArray : JSONValue
{
    /// <summary>
    /// Elements stay in insertion order. Only non-null JSONValue objects are stored, because add
    /// and append drop null.
    /// </summary>
    private System.Collections.ArrayList elements;

    /**
     * Constructs a new empty JSONArray.
     */

    public JSONArray()
    {
        elements = new System.Collections.ArrayList();
    }

    /**
     * Returns the type of this JSON value.
     * @return JSON_ARRAY identifying the type of this object
     */

    public override int getType()
    {
        return JSON_ARRAY;
    }

    /**
     * Adds a new JSONValue at the start of the Array.
     * @param newElt is the new element to be added.
     */

    public void add(JSONValue newElt)
    {
        if (newElt != null)
        {
            // Inserting at the front shifts every existing element, which takes O(n) time.
            elements.Insert(0, newElt);
        }
    }

    /**
     * Adds a new JSONValue at the end of the Array.
     * Works in O(1) amortized time.
     * @param newElt is the new element to be added.
     */
    public void append(JSONValue newElt)
    {
        if (newElt != null)
        {
            elements.Add(newElt);
        }
    }
    /**
     * Binary Indexer method for returning an element from the array.
     * @param i is the index of the element that is being requested
     * @return JSONValue at the requested index
     */

    public JSONValue getValue(int i)
    {
        // An out-of-range index returns null instead of throwing.
        if (i < 0 || i >= elements.Count)
        {
            return null;
        }

        return (JSONValue) elements[i];
    }

    /**
     * Binary indexer method for returning a JSONObject element from the array.
     * If the element at index is not a JSONObject, it returns null.
     * @param i is the index of the element that is being requested
     * @return JSONValue at the requested index
     */

    public JSONObject getObject(int i)
    {
        JSONValue element;

        if (i < 0 || i >= elements.Count)
            return null;

        element = (JSONValue) elements[i];
        // The element is never null, because nulls are never stored.
        if (element.getType() == JSON_OBJECT)
            return (JSONObject) element;

        return null;
    }

    /**
     * Binary indexer method for returning a JSONNumber element from the array.
     * If the element at index is not a JSONNumber, it returns null.
     * @param i is the index of the element that is being requested
     * @return JSONValue at the requested index
     */

    public JSONNumber getNumber(int i)
    {
        JSONValue element;
        if (i < 0 || i >= elements.Count)
            return null;

        element = (JSONValue) elements[i];
        if (element.getType() == JSON_NUMBER)
            return (JSONNumber) element;

        return null;
    }

    /**
     * Binary indexer method for returning a JSONString element from the array.
     * If the element at index is not a JSONString, it returns null.
     * @param i is the index of the element that is being requested
     * @return JSONValue at the requested index
     */

    public JSONString getString(int i)
    {
        JSONValue element;
        if (i < 0 || i >= elements.Count)
            return null;

        element = (JSONValue) elements[i];
        if (element.getType() == JSON_STRING)
            return (JSONString) element;

        return null;
    }

    /**
     * Binary indexer method for returning a JSONArray element from the array.
     * If the element at index is not a JSONArray, it returns null.
     * @param i is the index of the element that is being requested
     * @return JSONValue at the requested index
     */

    public JSONArray getArray(int i)
    {
      JSONValue element;
      if (i < 0 || i >= elements.Count)
          return null;

      element = (JSONValue) elements[i];
      if (element.getType() == JSON_ARRAY)
          return (JSONArray) element;

      return null;
    }

    /**
     * Binary indexer method for returning a JSONBoolean element from the array.
     * If the element at index is not a JSONBoolean, it returns null.
     * @param i is the index of the element that is being requested
     * @return JSONValue at the requested index
     */

     public JSONBoolean getBoolean(int i)
     {
        JSONValue element;
        if (i < 0 || i >= elements.Count)
            return null;

       element = (JSONValue) elements[i];
       if (element.getType() == JSON_BOOLEAN)
            return (JSONBoolean) element;

       return null;
     }

    /**
     * Returns the number of elements in the array.
     * @return the number of elements in the Array.
     */

    public int getSize()
    {
        return elements.Count;
    }


    /**
     * Serializes the contents of this JSONArray using standard
     * JSON syntax.
     * @param sb is the string to which the contents are appended
     */
    public override void serialize(StringBuilder sb)
    {
        if (sb == null)
        {
            return;
        }
        sb.Append("[");
        for (int i = 0; i < elements.Count; i++)
        {
            ((JSONValue) elements[i]).serialize(sb);
            if (i != elements.Count - 1)
            {
                sb.Append(",");
            }
        }
        sb.Append("]");
    }

    /**
     * Returns a Human Readable string that represents the contents of
     * this JSONArray at the given level of indentation.
     */

    public override String toString(int level)
    {
        String padding = "";
        int    i;
        for (i = 0; i < level; i++)
        {
            padding += "\t";
        }

        string retVal = padding;
        retVal += "[\n";
        // Each element is on its own line at level + 1, and all but the last are followed by a
        // comma. At level 0, [1,2] renders as "[\n\t1,\n\t2\n]".
        for (i = 0; i < elements.Count; i++)
        {
            retVal += ((JSONValue) elements[i]).toString(level + 1);
            if (i != elements.Count - 1)
            {
                retVal += ",\n";
            }
            else
            {
                retVal += "\n";
            }
        }
        retVal = retVal + padding + "]";
        return retVal;
    }
}
