/// <summary>
/// Holds fixed sample profile values, set once in the constructor and read-only from outside.
/// </summary>
public class Obdenix
{
    public Obdenix()
    {
        Name = "Sample Author";
        Age = 34;
        Url = "http://www.sample-author.example";
    }
    public string Name { get; private set; }
    public int Age { get; private set; }
    public string Url { get; private set; }
}
