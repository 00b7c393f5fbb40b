/*
 * On first access to any member, the static constructor loads two embedded font files into one
 * private font collection. It then builds three pixel-sized fonts from the collection's first
 * family. These fonts depend on that collection staying alive, so all of them are static.
 */
using System;
using System.Runtime.InteropServices;

namespace TestForm
{
    /// <summary>
    /// 加载 UI窗口程序 必要资源
    /// </summary>
    public static class KUIManager
    {
        /// <summary>
        /// 字体管理器
        /// </summary>
        public static System.Drawing.Text.PrivateFontCollection PFCAwe;

        /// <summary>
        /// 阿里巴巴-普惠体 常规20
        /// </summary>
        public static System.Drawing.Font font_Alibaba_PuHuiTi_Regular_20;

        /// <summary>
        /// 阿里巴巴-普惠体 常规26
        /// </summary>
        public static System.Drawing.Font font_Alibaba_PuHuiTi_Regular_26;

        /// <summary>
        /// 阿里巴巴-普惠体 常规48
        /// </summary>
        public static System.Drawing.Font font_Alibaba_PuHuiTi_Regular_48;

        static KUIManager()
        {
            // 加载全局字体资源
            PFCAwe = new System.Drawing.Text.PrivateFontCollection();
            // Pinning gives the byte array a fixed address for AddMemoryFont, and the handle is
            // never freed, so the font data does not move while the collection uses it.
            GCHandle regularHandle = GCHandle.Alloc(Properties.Resources.Alibaba_PuHuiTi_Regular, GCHandleType.Pinned);
            PFCAwe.AddMemoryFont(regularHandle.AddrOfPinnedObject(), Properties.Resources.Alibaba_PuHuiTi_Regular.Length);

            GCHandle mediumHandle = GCHandle.Alloc(Properties.Resources.Alibaba_PuHuiTi_Medium, GCHandleType.Pinned);
            PFCAwe.AddMemoryFont(mediumHandle.AddrOfPinnedObject(), Properties.Resources.Alibaba_PuHuiTi_Medium.Length);


            // 字体资源版本 在绘图时出错容易堆内存问题
            font_Alibaba_PuHuiTi_Regular_20 = new System.Drawing.Font(PFCAwe.Families[0], 20, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // All three fonts use Families[0], the first family the collection reports; sizes are
            // in pixels, so they do not scale with DPI.
            font_Alibaba_PuHuiTi_Regular_26 = new System.Drawing.Font(PFCAwe.Families[0], 26, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            font_Alibaba_PuHuiTi_Regular_48 = new System.Drawing.Font(PFCAwe.Families[0], 40, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);

        }
    }
}
