using System;
using System.IO;
using System.Reflection;
using System.Drawing;

namespace TestForm.AD
{
   class Utils
   {
       /// <summary>
       /// 文本截取方法,s1开始字段,s2结束字段,data被截取的文本
       /// </summary>
       /// <param name="s1"></param>
       /// <param name="s2"></param>
       /// <param name="data"></param>
       /// <returns></returns>
       public static string SplitStr(string s1, string s2, string data)
       {
           try
           {
               return data.Substring(data.IndexOf(s1) + s1.Length, data.IndexOf(s2) - data.IndexOf(s1) - s1.Length).Trim();
           }
           catch
           {
               return "";
           }
       }

       /// <summary>
       /// 从资源(Resources.resx)中读取图像资源
       /// </summary>
       /// <param name="name"></param>
       /// <returns></returns>
       public static Bitmap GetResourceBmp_Resources(string name)
       {
           string resName = @"MySSCOM.Resources." + name;
           using (Stream s = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resName))
           using (Bitmap b = new Bitmap(s))
           {
               // A bitmap reads from its stream for as long as it lives, so a copy that needs
               // none is returned.
               return new Bitmap(b);
           }
       }
   }
}
