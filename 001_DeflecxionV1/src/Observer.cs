namespace DeflecxionV1
{
    public class Observer
    {
        public event DeflecxionEventHanlder PieceDead;
    }
}
