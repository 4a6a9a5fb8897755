namespace Evsavo
{
    internal partial class ItiObjectView
    {
        /// <summary>
        /// After a printer or paper change DrawPageArea reads the printer's printable area anew.
        /// </summary>
        public void ResetPrintArea()
        {
            bIsGot_print_area_info = false;
        }
    }
}
