// Stand-in for an iOS haptics plug-in: there is no device to buzz, so impacts do nothing.
public class iOSHapticController
{
    public static readonly iOSHapticController instance = new iOSHapticController();

    public void TriggerImpactMedium() { }
}
