/*
 * Switches the current product on a machine with no light hardware. The light type is written to
 * the product inside Cfg, the engine is reloaded for that product, and the configuration is
 * optionally saved.
 */
namespace Sense.Algorithm.Chip
{
    public static partial class BLL
    {
        /// <summary>检测引擎</summary>
        public static InspectEngine CWP { get; } = new InspectEngine();

        /// <summary>
        /// 切换料型：本机没有光源设备，只把光源类型记到当前产品上，并按该产品重新初始化检测引擎。
        /// save 时保存配置，showMsg 时弹出结果。
        /// </summary>
        public static bool ChangeProduct(int lightType, out string msg, bool save = false, bool showMsg = false)
        {
            ProductInfo p = AppCfg.Cfg?.GetProduct(AppCfg.Cfg.setProductID);
            if (p == null)
            {
                msg = "当前产品信息为空！";
                AppLog.Error(msg);
                return false;
            }
            p.LightType = lightType;
            // reload true forces the model and region files to be read again, even for the same
            // product.
            CWP.Init(p, true, IsHost);
            msg = $"本机无光源设备：光源类型{lightType}已记录到产品{p.id}，检测引擎已重新初始化";
            // A failed save still returns true; the failure is only added to the message.
            if (save && !AppCfg.Instance.SaveCfg(false)) msg += "，配置保存失败";
            AppLog.Info(msg);
            if (showMsg) AppUtil.ShowInfoBox(msg);
            return true;
        }
    }
}
