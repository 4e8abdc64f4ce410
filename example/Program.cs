/*
 * Builds a small element tree under one root and prints values read back through slash-separated
 * selectors after adding, replacing and creating elements. Every step works on the same root, so
 * each later read sees the changes made before it.
 */
using System;

/// TsvIO example: builds a small tree, then reads and writes it through selectors.
public static class Program
{
    public static void Main()
    {
        TsvElement root = new TsvElement();
        root.AddChild("item", new TsvElement(new int[] { 1, 2 }, "first"));
        // AddTo is called on the child with the parent as its argument, so this element becomes
        // item[1], after the one added above.
        new TsvElement(new double[] { 0.5 }, "second").AddTo("item", root);

        TsvElement second = root["item[1]"];
        Console.WriteLine("item[1]: " + second.text + " " + second.GetAttributes<double>()[0]);

        root["item[0]"] = new TsvElement(new string[] { "a", "b" }, "replaced");
        Console.WriteLine("item[0]: " + root["item[0]"].text + " " + string.Join(",", root["item[0]"].GetAttributes<string>()));

        root["cfg/screen"] = new TsvElement(new int[] { 800, 600 });
        int[] size = root["cfg/screen"].GetAttributes<int>();
        Console.WriteLine("cfg/screen: " + size[0] + "x" + size[1]);

        root.CreateLevels("a/b/c", new TsvElement("deep"));
        Console.WriteLine("a/b/c: " + root["a/b/c"].text);
    }
}
