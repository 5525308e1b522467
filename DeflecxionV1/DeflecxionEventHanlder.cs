/*
 * Declares the delegate signature that PieceDead handlers must match: sender plus
 * DeflecxionEventArgs.
 */
namespace DeflecxionV1
{
    public delegate void DeflecxionEventHanlder(object sender,DeflecxionEventArgs e);
}
