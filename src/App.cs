public static class App
{
    public static bool IsRelease ()
    {
#if DEBUG
        return false;
#else
        return true;
#endif
    }
}
