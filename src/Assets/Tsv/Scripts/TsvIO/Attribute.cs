/// An element's attributes, kept as strings.
public class Attribute
{
    /// <summary>
    /// This is null when built with the parameterless constructor.
    /// </summary>
    public string[] array;


    /* -- Constructor -- */
    public Attribute()
    {
    }
    public Attribute(int length)
    {
        array = new string[length];
    }
}
