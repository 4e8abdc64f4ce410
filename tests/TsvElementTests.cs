/*
 * Checks TsvElement through xUnit facts: typed attribute read-back, the order of children under
 * one key, selector reads and assignments, and CreateLevels. The selector facts start from the
 * tree that Tree builds. One fact writes the shared static Tsvio.treeSettings, so it clears
 * clearCache itself before checking it.
 */
using Xunit;

public class TsvElementTests
{
    /// <summary>
    /// Builds two elements under item, and the first has its own inner child, so both item[1] and
    /// item/inner can be reached.
    /// </summary>
    static TsvElement Tree()
    {
        TsvElement root = new TsvElement();
        TsvElement first = new TsvElement("first");
        first.AddChild("inner", new TsvElement("inner"));
        root.AddChild("item", first);
        root.AddChild("item", new TsvElement("second"));
        return root;
    }

    [Fact]
    public void AttributesReadBackTyped()
    {
        TsvElement ints = new TsvElement(new int[] { 1, 2 });
        Assert.Equal(new int[] { 1, 2 }, ints.GetAttributes<int>());
        Assert.Equal(new string[] { "1", "2" }, ints.GetAttributes<string>());
        TsvElement doubles = new TsvElement(new double[] { 1.5 }, "text");
        Assert.Equal(new double[] { 1.5 }, doubles.GetAttributes<double>());
        Assert.Equal(new float[] { 1.5f }, doubles.GetAttributes<float>());
        Assert.Equal("text", doubles.text);
        Assert.Equal(new int[] { 3 }, new TsvElement(new string[] { "3" }).GetAttributes<int>());
        // Asking for long attributes from ints, or for attributes from a text-only element, is
        // expected to give null instead of an array.
        Assert.Null(ints.GetAttributes<long>());
        Assert.Null(new TsvElement("only text").GetAttributes<string>());
    }

    [Fact]
    public void ChildrenKeepOrderUnderKey()
    {
        TsvElement root = new TsvElement();
        TsvElement a = new TsvElement("a"), b = new TsvElement("b"), c = new TsvElement("c");
        Assert.True(root.AddChild("item", a));
        Assert.True(root.AddChild("item", b));
        Assert.True(c.AddTo("item", root));
        Assert.Equal(new TsvElement[] { a, b, c }, root.children["item"]);
        Assert.False(c.AddTo("item", null));
    }

    [Fact]
    public void SelectorReachesElements()
    {
        TsvElement root = Tree();
        Assert.Equal("second", root["item[1]"].text);
        Assert.Equal("inner", root["item/inner"].text);
        Assert.Null(root["missing/inner"]);
        // A failed read must not leave the missing key behind.
        Assert.False(root.children.ContainsKey("missing"));
        Assert.Null(root["item[2]"]);
        Assert.Null(root["item[x]"]);
        // An empty key between two slashes gives null, like an index out of range or an index that
        // is not a number.
        Assert.Null(root["item//inner"]);
    }

    [Fact]
    public void SelectorSetsInPlaceOrCreates()
    {
        TsvElement root = Tree();
        TsvElement second = root["item[1]"];
        TsvElement e = new TsvElement(new int[] { 5 }, "new");
        e.AddChild("sub", new TsvElement("sub"));
        // The flag is cleared first, so the later assertion proves that assigning through a
        // selector sets it.
        Tsvio.treeSettings.clearCache = false;
        root["item[1]"] = e;
        // The assignment is expected to copy into the element already at item[1] instead of
        // swapping in e, so the old reference sees the new attributes, text and children, and the
        // count stays at 2.
        Assert.Same(second, root["item[1]"]);
        Assert.Equal(new int[] { 5 }, second.GetAttributes<int>());
        Assert.Equal("new", second.text);
        Assert.Equal("sub", root["item[1]/sub"].text);
        Assert.Equal(2, root.children["item"].Count);
        Assert.True(Tsvio.treeSettings.clearCache);

        TsvElement fresh = new TsvElement();
        fresh["cfg/screen/size"] = new TsvElement(new int[] { 800, 600 });
        Assert.Equal(new int[] { 800, 600 }, fresh["cfg/screen/size"].GetAttributes<int>());
    }

    [Fact]
    public void CreateLevelsBuildsPath()
    {
        TsvElement root = new TsvElement();
        Assert.True(root.CreateLevels("x/y/z", new TsvElement("end")));
        Assert.Equal("end", root["x/y/z"].text);
        Assert.False(root.CreateLevels("", new TsvElement("end")));
        // A level that must be created only ever holds one element, so index 1 fails, and nothing
        // is left under n.
        Assert.False(root.CreateLevels("n/m[1]", new TsvElement("end")));
        Assert.False(root.children.ContainsKey("n"));
    }
}
