// Stand-in for the maker's hidden constant and string pools. The real pools are not here, and
// nothing in this project decodes them: each lookup hands back its own key and nothing else.

public static class ResourceAccess
{
    public static int GetInt(int key)
    {
        return key;
    }
}

public static class StringLookup
{
    public static string qa(int key)
    {
        return key.ToString();
    }
}
