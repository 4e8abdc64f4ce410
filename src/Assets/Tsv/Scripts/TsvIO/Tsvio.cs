using System;
using System.Collections.Generic;

public static class Tsvio
{

    /* -- Settings -- */
    public class TreeSettings
    {
        /// <summary>
        /// A selector assignment sets this to true.
        /// </summary>
        public bool clearCache;
    }
    public static TreeSettings treeSettings = new TreeSettings();


    /* -- Public methods -- */
    /// Walks "key/key[n]/..." from root; null when a level is empty, missing or out of range.
    /// With create, missing keys get a new empty element.
    public static TsvElement ParseSelector(string selector, TsvElement root, bool create = false)
    {
        if (string.IsNullOrEmpty(selector))
            return null;
        string[] keys = selector.Split('/');
        int[] indexes = new int[keys.Length];
        for (int i = 0; i < keys.Length; i++)
        {
            int open = keys[i].IndexOf('[');
            if (open >= 0)
            {
                // The index is the text between the brackets: "item[1]" has open 4 and length 7,
                // giving Substring(5, 1), "1". A negative number parses here, but the range check
                // below rejects it.
                if (!keys[i].EndsWith("]") || !int.TryParse(keys[i].Substring(open + 1, keys[i].Length - open - 2), out indexes[i]))
                    return null;
                keys[i] = keys[i].Substring(0, open);
            }
            // This rejects empty levels such as "a//b", and a bare "[0]" with no key.
            if (keys[i] == "")
                return null;
        }
        TsvElement elem = root;
        for (int i = 0; i < keys.Length; i++)
        {
            // Every check above runs before this walk, so a malformed selector never creates a
            // level.
            if (!elem.children.ContainsKey(keys[i]))
            {
                // Created levels hold one element, so each index from here on must be 0.
                if (!create || Array.FindIndex(indexes, i, n => n != 0) >= 0)
                    return null;
                elem.children[keys[i]] = CreateTree(new TsvElement());
            }
            List<TsvElement> list = elem.children[keys[i]];
            if (indexes[i] < 0 || indexes[i] >= list.Count)
                return null;
            // A selector level with no brackets has index 0, the first element under its key.
            elem = list[indexes[i]];
        }
        return elem;
    }
    /// The new value for a key in Elements.
    public static List<TsvElement> CreateTree(TsvElement first)
    {
        // A new key's list holds only this element, so only index 0 reaches it.
        return new List<TsvElement> { first };
    }
}
