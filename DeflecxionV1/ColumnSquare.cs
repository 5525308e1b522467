/*
 * Stores a PieceColor fixed at construction and exposes it read-only through Color.
 */
namespace DeflecxionV1
{
    public class ColumnSquare
    {
        private PieceColor mColor;
        

        public ColumnSquare(PieceColor color){
            mColor = color;

        }
        public PieceColor Color { get{
            return mColor;
        } }
    }
}
