/*
 * A TsvElement is a tree node with three parts: a string array of attributes, a text block and
 * keyed children. The constructors turn numeric attributes into strings, and GetAttributes parses
 * them back to the type asked for. The indexer looks nodes up through Tsvio.ParseSelector. On
 * write it overwrites the node it finds or builds the path with CreateLevels, then sets
 * Tsvio.treeSettings.clearCache. AddTo and AddChild attach a node under a key and return false if
 * an exception is thrown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TsvElement
{

    static bool debug = false;

    // Contents

    public Attribute attr;
    public string text;
    public Elements children;


    /* -- Public methods -- */
    /// The returned type same as attributeType.
    public attributeType[] GetAttributes<attributeType>()
    {
        // Returns null when there are no attributes or when attributeType is not int, float,
        // double or string; malformed values make Parse throw here.
        if (attr != null && attr.array != null)
        {
            if (typeof(attributeType) == typeof(int))
            {
                // ConvertAll yields an int[], and the as cast to attributeType[] works only
                // because attributeType was just checked to be int; for example {"3","7"} gives
                // {3,7}.
                return Array.ConvertAll<string, int>(attr.array, value => int.Parse(value)) as attributeType[];
            }
            else if (typeof(attributeType) == typeof(float))
            {
                // Each value is parsed as a double and then narrowed, so "0.1" becomes the nearest
                // float.
                return Array.ConvertAll<string, float>(attr.array, value => (float)double.Parse(value)) as attributeType[];
            }
            else if (typeof(attributeType) == typeof(double))
            {
                return Array.ConvertAll<string, double>(attr.array, value => double.Parse(value)) as attributeType[];
            }
            else if (typeof(attributeType) == typeof(string))
            {
                // The stored array itself is returned, so a caller that edits it changes this
                // element's attributes.
                return attr.array as attributeType[];
            }
        }
        return null;
    }
    /// The setter supports only a single layer.
    public TsvElement this[string key]
    {
        get { return Tsvio.ParseSelector(key, this); }
        set
        {
            TsvElement e = Tsvio.ParseSelector(key, this);
            if (e != null)
            {
                // The found node takes value's attr and children objects by reference, so the two
                // nodes share them afterwards.
                e.attr = value.attr;
                e.children = value.children;
                e.text = value.text;
            }
            else
            {
                // No node matched the selector, so CreateLevels builds the path; its false result
                // is ignored.
                CreateLevels(key, value);
            }
            // The cache flag is set after either branch.
            Tsvio.treeSettings.clearCache = true;
        }
    }



    /* -- Constructor -- */
    public TsvElement()
    {
        children = new Elements();
        attr = new Attribute();
        text = "";
    }
    public TsvElement(string[] attributes)
    {
        children = new Elements();
        attr = new Attribute(attributes.Length);
        attributes.CopyTo(attr.array, 0);
        text = "";
    }
    public TsvElement(int[] attributes)
    {
        children = new Elements();
        attr = new Attribute(attributes.Length);
        // ToString uses the current culture, and so does the double.Parse in GetAttributes, which
        // keeps the round trip consistent on one machine.
        attr.array = Array.ConvertAll<int, string>(attributes, value => value.ToString());
        text = "";
    }
    public TsvElement(double[] attributes)
    {
        children = new Elements();
        attr = new Attribute(attributes.Length);
        attr.array = Array.ConvertAll<double, string>(attributes, value => value.ToString());
        text = "";
    }
    public TsvElement(string multilineText)
    {
        children = new Elements();
        attr = new Attribute();
        text = multilineText;
    }
    public TsvElement(string[] attributes, string multilineText)
    {
        children = new Elements();
        attr = new Attribute(attributes.Length);
        attributes.CopyTo(attr.array, 0);
        text = multilineText;
    }
    public TsvElement(int[] attributes, string multilineText)
    {
        children = new Elements();
        attr = new Attribute(attributes.Length);
        attr.array = Array.ConvertAll<int, string>(attributes, value => value.ToString());
        text = multilineText;
    }
    public TsvElement(double[] attributes, string multilineText)
    {
        children = new Elements();
        attr = new Attribute(attributes.Length);
        attr.array = Array.ConvertAll<double, string>(attributes, value => value.ToString());
        text = multilineText;
    }



    /* -- Public methods -- */
    public bool CreateLevels(string selector, TsvElement terminalElem)
    {
        TsvElement terminal = Tsvio.ParseSelector(selector, this, true);
        // A null from ParseSelector is the only failure case and is reported as false.
        if (terminal == null)
        {
            return false;
        }
        else
        {
            terminal.attr = terminalElem.attr;
            terminal.text = terminalElem.text;
            terminal.children = terminalElem.children;
            return true;
        }
    }
    public bool AddTo(string key, TsvElement parentElem)
    {
        try
        {
            // The first element under a key is wrapped by Tsvio.CreateTree; later elements go
            // through that entry's Add.
            if (!parentElem.children.ContainsKey(key))
                parentElem.children[key] = Tsvio.CreateTree(this);
            else
                parentElem.children[key].Add(this);
        }
        catch (System.Exception e)
        {
            // Any exception, such as one from a null parentElem, is swallowed and reported as
            // false; it is logged only when the static debug flag is set.
            if (debug)
                UnityEngine.Debug.Log("# TsvElement # Failed AddTo:\n\t" + e.Message);
            return false;
        }
        return true;
    }
    public bool AddChild(string key, TsvElement childElem)
    {
        try
        {
            // Same logic as AddTo, but here this element is the parent.
            if (!children.ContainsKey(key))
                children[key] = Tsvio.CreateTree(childElem);
            else
                children[key].Add(childElem);
        }
        catch (System.Exception e)
        {
            if (debug)
                UnityEngine.Debug.Log("# TsvElement # Failed AddChild:\n\t" + e.Message);
            return false;
        }
        return true;
    }
}
