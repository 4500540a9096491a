/*
 * Names two capture modes: plain capture and loopback capture.
 */
namespace MysticLight
{
    public enum CaptureMode
    {
        Capture,
        LoopbackCapture
    }
}
