// Stand-in for the Tenjin attribution plug-in, which no registry serves here: called members only.
using System;

public class BaseTenjin
{
    readonly string apiKey;
    internal BaseTenjin(string apiKey) { this.apiKey = apiKey; }
    public void Connect() { Console.WriteLine("[Tenjin] connect " + apiKey); }
}

public static class Tenjin
{
    public static BaseTenjin getInstance(string apiKey) { return new BaseTenjin(apiKey); }
}
