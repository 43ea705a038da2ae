namespace Sense.Algorithm.Chip
{
    /// <summary>业务入口：运行方式(主机/离线)，检测引擎在另一部分</summary>
    public static partial class BLL
    {
        /// <summary>主机：产品文件在 AlgorithmConfig/物料号/ 下</summary>
        public static bool IsHost => AppCfg.Cfg?.isHost ?? false;
        /// <summary>离线：不从平台下载文件</summary>
        public static bool IsOffline => AppCfg.Cfg?.isOffline ?? false;
    }
}
