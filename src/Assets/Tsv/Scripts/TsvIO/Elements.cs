using System.Collections.Generic;

/// An element's children by key, each key holding the elements added under it in order.
public class Elements : Dictionary<string, List<TsvElement>>
{
}
