public static class Device
{
    private const string SAVE_ID = "vibrations";

    public static bool IsVibrationOn ()
    {
        return Data.LoadInt(SAVE_ID, 1) == 1;
    }

    public static void SwitchVibrations ()
    {
        Data.SaveInt(SAVE_ID, IsVibrationOn() ? 0 : 1);
    }
}
