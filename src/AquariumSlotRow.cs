/*
 * Reads one aquarium slot row: a price, then an integer code cast to ePriceType.
 */
using NLib;

public class AquariumSlotRow : TableRow
{
    private int m_price;
    private ePriceType m_priceType;

    public int price
    {
        get { return m_price; }
    }

    public ePriceType priceType
    {
        get { return m_priceType; }
    }

    public override void parse(string[] cells, ref int i)
    {
        base.parse(cells, ref i);

        m_price = toInt(cells, ref i);
        m_priceType = (ePriceType)toInt(cells, ref i);
    }
}
