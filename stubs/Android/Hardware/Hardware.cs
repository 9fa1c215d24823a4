// Stands in for Android.Hardware's sensor rates of Mono.Android (no sensors are here).
namespace Android.Hardware
{
    public enum SensorDelay
    {
        Fastest = 0,
        Game = 1,
        Ui = 2,
        Normal = 3
    }
}
