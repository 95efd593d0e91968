using System;
using System.IO;

namespace LorsaZo
{
    /// <summary>
    /// プロキシ認証のユーザーとパスワード。設定は利用者ごとの LorsaZo.Setting に即時に保存し、読むたびにそこから取得する。
    /// </summary>
    public class ProxySetting
    {
        private static string SettingFilePath
        {
            get { return Path.Combine(AppEnvironment.GetCopypelnaSettingPath(), "LorsaZo.Setting"); }
        }

        public string ProxyUser
        {
            get { return AppSetting.GetSetting(SettingFilePath, "ProxyUser"); }
            set { AppSetting.SetSetting(SettingFilePath, "ProxyUser", value); }
        }

        public string ProxyPass
        {
            get { return AppSetting.GetSetting(SettingFilePath, "ProxyPass"); }
            set { AppSetting.SetSetting(SettingFilePath, "ProxyPass", value); }
        }
    }
}
