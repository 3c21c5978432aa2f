namespace IOL
{
    /// <summary>
    /// IO-Link master as the application sees it; IOL_Master implements it.
    /// </summary>
    public interface IIOL_Master
    {
    }
}
