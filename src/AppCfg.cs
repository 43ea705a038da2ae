/*
 * Keeps the whole configuration as one XML-serialized ConfigInfo. Load replaces the static Cfg
 * from Config.xml in the working directory, and SaveCfg writes Cfg back, optionally keeping the
 * previous file as Config.xml.bak. ByteToFile writes arbitrary bytes and creates any missing
 * folders. Cfg stays null until the first successful Load, so readers elsewhere guard it with
 * Cfg?.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Sense.Algorithm.Chip
{
    /// <summary>配置文件的内容：全部料型、当前料型与开关</summary>
    public class ConfigInfo
    {
        /// <summary>当前编辑的料型</summary>
        public int setProductID { get; set; } = 1;
        /// <summary>模板料型：新增料型时按它复制参数</summary>
        public int modelProductID { get; set; } = 1;
        /// <summary>本机为主机：产品文件在 AlgorithmConfig/物料号/ 下</summary>
        public bool isHost { get; set; }
        /// <summary>离线：不从平台下载文件</summary>
        public bool isOffline { get; set; }
        /// <summary>平台文件所在文件夹(平台/物料号/Pos n/文件名)</summary>
        public string platformFolder { get; set; } = "Platform";
        /// <summary>导入图片的文件夹</summary>
        public string singleImgPath { get; set; } = "Images";
        /// <summary>附加的粗定位模板个数</summary>
        public int roughModelCount { get; set; }
        /// <summary>输出缺陷类别</summary>
        public bool defectOutType { get; set; }
        /// <summary>检测结果带显示数据</summary>
        public bool showTest { get; set; }
        public bool procAll { get; set; }
        /// <summary>
        /// Products is serialized in list order; GetProduct returns the first entry with a matching
        /// id, so a later duplicate id is never reached.
        /// </summary>
        public List<ProductInfo> Products { get; set; } = new List<ProductInfo>();

        /// <summary>按 id 取料型(实例本身)，没有时为 null</summary>
        public ProductInfo GetProduct(int id) => Products.Find(p => p.id == id);
    }

    /// <summary>配置的读写：Cfg 为当前配置，Instance.SaveCfg 保存</summary>
    public class AppCfg
    {
        /// <summary>配置文件(相对于工作目录)</summary>
        public const string FileName = "Config.xml";
        /// <summary>
        /// One serializer, built when the type initializes and shared by Load and SaveCfg.
        /// </summary>
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(ConfigInfo));

        /// <summary>
        /// Replaced only by a successful Load; callers edit the returned ConfigInfo and its
        /// products in place, then call SaveCfg.
        /// </summary>
        public static ConfigInfo Cfg { get; private set; }
        public static AppCfg Instance { get; } = new AppCfg();
        public static JsonConfig ConfigManager { get; } = new JsonConfig("TypeConfig.json");

        /// <summary>(重新)读取配置文件；失败时 Cfg 不变</summary>
        public static bool Load(out string msg)
        {
            try
            {
                // Cfg is assigned only after Deserialize returns, so a missing or malformed file
                // leaves the previous configuration in place.
                using (var fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                    Cfg = (ConfigInfo)serializer.Deserialize(fs);
                msg = "";
                return true;
            }
            catch (Exception e)
            {
                // XmlSerializer wraps parse errors in an outer exception, so the inner message is
                // the one that names the actual problem.
                msg = (e.InnerException ?? e).Message;
                AppLog.Error("读取配置失败：" + e);
                return false;
            }
        }

        /// <summary>保存全部配置；showMsg 时提示成功，backup 时先把旧文件存为 .bak。失败时报错并返回 false</summary>
        public bool SaveCfg(bool showMsg = true, bool backup = true)
        {
            try
            {
                // Serializing into memory first means a serialization failure throws before the
                // old file is copied or overwritten.
                var ms = new MemoryStream();
                serializer.Serialize(ms, Cfg);
                // The copy overwrites any earlier .bak, so only the last saved version is kept.
                if (backup && File.Exists(FileName)) File.Copy(FileName, FileName + ".bak", true);
                File.WriteAllBytes(FileName, ms.ToArray());
                if (showMsg) AppUtil.ShowSuccessTip("配置保存成功！");
                return true;
            }
            catch (Exception e)
            {
                AppLog.Error("保存配置失败：" + e);
                AppUtil.ShowErrorBox("保存配置失败：" + (e.InnerException ?? e).Message);
                return false;
            }
        }

        /// <summary>写文件，缺少的文件夹一并创建</summary>
        public static void ByteToFile(string path, byte[] data)
        {
            // Paths built with either separator resolve the same way.
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            string dir = Path.GetDirectoryName(path);
            // A bare file name has no directory part, so no folder is created for it.
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllBytes(path, data);
        }
    }
}
