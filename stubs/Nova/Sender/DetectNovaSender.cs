// Stand-in for the detection of the LED controller (sending card) of the Nova sender library,
// which reports by a callback whether the controller is found. There is no controller here: the
// stand-in holds only what the program uses, the result type and ending the detection.
namespace Nova.Sender
{
    public class DetectNovaSender
    {
        /// <summary>
        /// The result of a detection (no value is read by the program).
        /// </summary>
        public enum GetSenderResultType
        {
        }

        /// <summary>
        /// Ends the detection (none runs here).
        /// </summary>
        public void TerminateDetect()
        {
        }
    }
}
