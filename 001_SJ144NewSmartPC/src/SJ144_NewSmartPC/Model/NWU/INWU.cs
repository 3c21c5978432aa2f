namespace SJ144_NewSmartPC.Model.NWU
{
    /// <summary>
    /// NWU implements this interface; no caller reads a member through it.
    /// </summary>
    public interface INWU
    {
    }
}
