/*
 * Signature for handlers of events raised for each video frame.
 */
namespace Talretix.VideoId
{
    public delegate void FrameEventHandler(object sender, FrameEventArgs e);
}
