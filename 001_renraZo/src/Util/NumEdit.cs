namespace renraZo.Util
{
    /// <summary>
    /// TextBox for a non-negative decimal number.
    /// </summary>
    public class NumEdit : BinEdit
    {
        public NumEdit()
        {
            IntType = false;
        }
    }
}
