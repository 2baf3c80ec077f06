/*
 * Holds a static bAlone flag and DictionaryList, which pairs a Dictionary for key lookup with a
 * List that records keys in insertion order, so values can be read by key or by position. The game
 * managers below use it for keyed tables that must keep their load order.
 */
using System;
using System.Collections.Generic;

 public class ParentAppConfig
{
     public static bool bAlone = false;
}

public class DictionaryList<T, S>
{
    public Dictionary<T, S> dictionary;

    public List<T> keyList;

    public DictionaryList()
    {
        dictionary = new Dictionary<T, S>();
        keyList = new List<T>();
    }

    /// <param name="key"></param>
    /// <param name="value"></param>
    public void Add(T key, S value)
    {
        if (keyList.Contains(key))
        {
            // A repeated key replaces the value but keeps the key's first position in keyList.
            dictionary[key] = value;
        }
        else
        {
            keyList.Add(key);
            dictionary.Add(key, value);
        }
    }
    /// <param name="key"></param>
    public void Remove(T key)
    {
        keyList.Remove(key);
        dictionary.Remove(key);
    }

    public S getValue(T key)
    {
        return dictionary[key];
    }

    public S getValueByIndex(int index)
    {
        // Positions follow first insertion; an index outside 0..Count-1 throws
        // ArgumentOutOfRangeException.
        return dictionary[keyList[index]];
    }

    /// <param name="key"></param>
    /// <returns></returns>
    public bool ContainsKey(T key)
    {
        return dictionary.ContainsKey(key);
    }

    /// <returns></returns>
    public int Length()
    {
        return keyList.Count;
    }
    /// <param name="value"></param>
    /// <returns></returns>
    public int getValueIndex(S value)
    {
        // Linear scan that returns the position of the first matching value, or -1 when none
        // matches.
        for (int i = 0; i < keyList.Count;i++ )
        {
            if (dictionary[keyList[i]].Equals(value))
            {
                return i;
            }
        }
        return -1;
    }

    
}
