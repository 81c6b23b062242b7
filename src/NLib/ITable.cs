namespace NLib
{
    /// <summary>
    /// What TableManager needs from a table: fill it from the text of its file, find a row.
    /// </summary>
    public interface ITable
    {
        void load(string text);

        TableRow getRow(int id);
    }
}
