namespace Mivador
{
    /// <summary>
    /// A target indicator that the active-ability state confirms or cancels. Each call returns
    /// whether the indicator handled the input.
    /// </summary>
    public interface IIndicatorAction
    {
        bool OnConfirm();
        bool OnCancel();
    }
}
