/*
 * OnPieceDead passes its sender and arguments on to PieceDead subscribers.
 */
namespace DeflecxionV1
{
    public class Observer
    {
        public event DeflecxionEventHanlder PieceDead;

        public void OnPieceDead(object sender, DeflecxionEventArgs e)
        {
            // With no subscribers the event is null, and invoking it would throw.
            if (PieceDead != null)
                PieceDead(sender, e);
        }
    }
}
