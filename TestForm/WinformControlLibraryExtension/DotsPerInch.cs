namespace WinformControlLibraryExtension
{
    /// <summary>
    /// 缩放比率 使用范例:
    /// DotsPerInch dpi;
    /// dpi.XScale = g.DpiX / 96.0f;
    /// dpi.YScale = g.DpiY / 96.0f;
    /// </summary>
    public struct DotsPerInch
    {
        public float XScale;
        public float YScale;
    }
}
