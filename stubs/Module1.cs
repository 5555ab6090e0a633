// Stand-in for the program's string helper: it decodes nothing and hands each string back as it is.
public static class Module1
{
    public static string SERT(string text, int key)
    {
        return text;
    }
}
