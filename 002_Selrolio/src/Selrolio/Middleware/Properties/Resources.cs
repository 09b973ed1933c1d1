using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Selrolio.Middleware.Properties
{
    /// <summary>
    /// 程序图片：嵌入资源 Properties\Images\*.png / *.ico（占位图）
    /// </summary>
    internal static class Resources
    {
        private const string Prefix = "Selrolio.Middleware.Properties.Images.";
        private static readonly ImageResourceManager _resourceManager = new ImageResourceManager();

        internal static ImageResourceManager ResourceManager
        {
            get { return _resourceManager; }
        }

        internal static Bitmap ico_success { get { return _resourceManager.GetBitmap("ico_success"); } }
        internal static Bitmap ico_fail { get { return _resourceManager.GetBitmap("ico_fail"); } }
        internal static Bitmap btnpwdhide { get { return _resourceManager.GetBitmap("btnpwdhide"); } }
        internal static Bitmap btnpwdshow { get { return _resourceManager.GetBitmap("btnpwdshow"); } }
        internal static Bitmap ScanCode { get { return _resourceManager.GetBitmap("ScanCode"); } }
        internal static Bitmap pChooseBG { get { return _resourceManager.GetBitmap("pChooseBG"); } }
        internal static Bitmap Left_ChooseProduct { get { return _resourceManager.GetBitmap("Left_ChooseProduct"); } }
        internal static Bitmap Left_DataBaseSet { get { return _resourceManager.GetBitmap("Left_DataBaseSet"); } }
        internal static Bitmap Left_ShopInfoSet { get { return _resourceManager.GetBitmap("Left_ShopInfoSet"); } }

        internal static Icon YsMid
        {
            get
            {
                using (var s = typeof(Resources).Assembly.GetManifestResourceStream(Prefix + "YsMid.ico"))
                {
                    return new Icon(s);
                }
            }
        }

        /// <summary>
        /// 按名称取嵌入的图片，没有时返回 null；同名图片只加载一次
        /// </summary>
        internal class ImageResourceManager
        {
            private readonly Dictionary<string, Bitmap> _cache = new Dictionary<string, Bitmap>();

            public object GetObject(string name)
            {
                return string.IsNullOrEmpty(name) ? null : GetBitmap(name);
            }

            public Bitmap GetBitmap(string name)
            {
                lock (_cache)
                {
                    Bitmap bmp;
                    if (!_cache.TryGetValue(name, out bmp))
                    {
                        using (var s = typeof(Resources).Assembly.GetManifestResourceStream(Prefix + name + ".png"))
                        {
                            if (s != null)
                            {
                                using (var ms = new MemoryStream())
                                {
                                    s.CopyTo(ms);
                                    ms.Position = 0;
                                    bmp = new Bitmap(new Bitmap(ms));
                                }
                            }
                        }
                        _cache[name] = bmp;
                    }
                    return bmp;
                }
            }
        }
    }
}
