// Stand-in for the Megacool SDK (outside code): records nothing; it keeps whether it was asked to
// stop recording, so that a test can read it.
public class Megacool
{
    public static Megacool Instance { get; } = new Megacool();

    public bool stopRecordingAsked;

    public void StopRecording() => stopRecordingAsked = true;
}
