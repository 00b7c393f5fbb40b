/*
 * Loads the advert list that LabAD and PicAD show. The list's first line is the switch interval in
 * milliseconds; each further line is one advert, [text]<link>(image address), where the image
 * address may be relative to the list's own address.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace TestForm.AD
{
    /// <summary>
    /// 广告信息
    /// </summary>
    public class ADInfo
    {
        public string txt;
        public string url;
        public string img;
    }

    /// <summary>
    /// 广告管理
    /// </summary>
    public class ManageAD
    {
        public string defTxt = "旗舰店：https://store.example";
        public string defUrl = "https://store.example";

        /// <summary>
        /// True when the last GetADInfo read an interval and at least one advert.
        /// </summary>
        public bool result;
        /// <summary>
        /// 切换间隔(毫秒)
        /// </summary>
        public int time;
        public ADInfo currentAD;

        private List<ADInfo> ads = new List<ADInfo>();
        private int index;

        /// <summary>
        /// 获取广告信息
        /// </summary>
        public void GetADInfo()
        {
            string listUrl = Properties.Settings.Default.ADUrl;
            string[] lines = RemoteFileAPI.getUrlFileToStringArray(listUrl, Encoding.UTF8);
            List<ADInfo> list = new List<ADInfo>();
            int interval = 0;
            if (lines.Length > 0 && int.TryParse(lines[0].Trim(), out interval) && interval > 0)
            {
                for (int i = 1; i < lines.Length; i++)
                {
                    ADInfo ad = new ADInfo();
                    ad.txt = Utils.SplitStr("[", "]", lines[i]);
                    ad.url = Utils.SplitStr("<", ">", lines[i]);
                    ad.img = Utils.SplitStr("(", ")", lines[i]);
                    if (ad.txt.Length == 0)
                        continue;
                    if (ad.img.Length > 0)
                        ad.img = new Uri(new Uri(listUrl), ad.img).AbsoluteUri;
                    list.Add(ad);
                }
            }
            ads = list;
            index = 0;
            time = interval;
            result = list.Count > 0;
            currentAD = result ? list[0] : null;
        }

        /// <summary>
        /// 切换到下一条广告
        /// </summary>
        public void SwitchAD()
        {
            if (ads.Count == 0)
                return;
            index = (index + 1) % ads.Count;
            currentAD = ads[index];
        }

        /// <summary>
        /// 下载当前广告的图片, 没有或下载失败时返回 null
        /// </summary>
        public Image GetImage()
        {
            if (currentAD == null || currentAD.img.Length == 0)
                return null;
            try
            {
                // The stream stays open, as the image reads from it for as long as it lives.
                return Image.FromStream(new MemoryStream(RemoteFileAPI.GetUrlFileToBytes(currentAD.img)));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
